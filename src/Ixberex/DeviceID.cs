using UnityEngine;
using System;

namespace Ixberex
{
    /// <summary>
    /// 设备ID
    /// </summary>
    public class DeviceID
    {

        public static string Get()
        {
            var msg = "";
            #if UNITY_EDITOR
            msg = "editor_1234567890";
            #elif UNITY_ANDROID
            try
            {
                AndroidJavaClass aj = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = aj.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
                AndroidJavaClass settingsSecure = new AndroidJavaClass("android.provider.Settings$Secure");
                msg = settingsSecure.CallStatic<string>("getString", contentResolver, "android_id");
			}
			catch (Exception e)
			{
				Debug.LogError(e.Message);
			} 

            if (string.IsNullOrEmpty(msg))
            {
                msg = "android";
            }
            #elif UNITY_IPHONE
            try
            {
                msg = UnityEngine.iOS.Device.vendorIdentifier;
                if (string.IsNullOrEmpty(msg)) {
                    msg = UnityEngine.iOS.Device.advertisingIdentifier;
                }
                if (string.IsNullOrEmpty(msg)) {
                    msg = "ios";
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            #else
            msg = "other_12345678";
            #endif
            return msg + "_" + SystemInfo.deviceUniqueIdentifier;
        }
    }

    public static class DeviceInfoHelper
    {
        /// <summary>
        /// 获取苹果设备广告ID
        /// </summary>
        public static string GetIDFA()
        {
            string idfa = "";

    #if UNITY_EDITOR
            idfa = "";
    #elif UNITY_IOS
            try {
                idfa = AdvertisingIdentifier.advertisingIdentifier;
            }
            catch (Exception e) {
                Debug.Log("获取IDFA出错 : " + e.ToString());
            }
    #elif UNITY_ANDROID
            idfa = "";
    #endif
            return idfa;
        }

        /// <summary>
        /// 获取设备型号名
        /// </summary>
        public static string GetDeviceModel()
        {
            return SystemInfo.deviceModel;
        }

        /// <summary>
        /// 获取唯一标识码
        /// </summary>
        /// <returns></returns>
        public static string GetUUID()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>
        /// 是否支持IDFA
        /// </summary>
        public static Boolean HasIDFA()
        {
            return false;
        }
    }
}
