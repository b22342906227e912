/*
 * Init does nothing besides calling AdService.Initialize of the TaurusX ad SDK.
 */
using Ixberex;
using TaurusXAdSdk.Api;

namespace SydaTia.Game
{
    /// <summary>
    /// 三方SDK初始化: 广告SDK在开屏广告之前初始化.
    /// </summary>
    public class SDKMgr : TSingleton<SDKMgr>
    {
        public void Init()
        {
            AdService.Initialize();
        }
    }
}
