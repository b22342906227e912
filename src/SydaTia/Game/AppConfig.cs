/*
 * Writes the app's version and runtime platform to the log when InitAppConfig is called.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// 应用配置: 启动时记录版本和平台.
    /// </summary>
    public class AppConfig : TSingleton<AppConfig>
    {
        public void InitAppConfig()
        {
            Log.i("AppConfig: version {0}, platform {1}", Application.version, Application.platform);
        }
    }
}
