/*
 * Platform login that logs nobody in: InitPlatformLogin runs the callback at once, synchronously,
 * and skips a null one.
 */
using System;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// 平台登录: 本版本没有平台账号登录, 直接回调.
    /// </summary>
    public class PlatformLoginMgr : TSingleton<PlatformLoginMgr>
    {
        public void InitPlatformLogin(Action callback)
        {
            if (callback != null)
            {
                callback();
            }
        }
    }
}
