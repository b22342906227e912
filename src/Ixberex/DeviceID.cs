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
            var deviceId = "";
            #if UNITY_EDITOR
            deviceId = "editor_1234567890";
            #elif UNITY_ANDROID
            try
            {
                AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
                AndroidJavaClass settingsSecure = new AndroidJavaClass("android.provider.Settings$Secure");
                deviceId = settingsSecure.CallStatic<string>("getString", contentResolver, "android_id");
			}
			catch (Exception e)
			{
				Debug.LogError(e.Message);
			} 

            if (string.IsNullOrEmpty(deviceId))
            {
                deviceId = "android";
            }
            #elif UNITY_IPHONE
            try
            {
                deviceId = UnityEngine.iOS.Device.vendorIdentifier;
                if (string.IsNullOrEmpty(deviceId)) {
                    deviceId = UnityEngine.iOS.Device.advertisingIdentifier;
                }
                if (string.IsNullOrEmpty(deviceId)) {
                    deviceId = "ios";
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            #else
            deviceId = "other_12345678";
            #endif
            return deviceId + "_" + SystemInfo.deviceUniqueIdentifier;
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
