using System;
using System.Globalization;
using TaurusXAdSdk.Api;
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 通用扩展: 日期检查、时间戳、渠道、字符串转枚举、按类名创建、广告、震动.
	/// </summary>
	public static class CustomExtensions
	{
		private static readonly DateTime s_Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		private const string DEFAULT_CHANNEL = "local";

		private static Action s_AdCommonCallback;

		/// <summary>
		/// 与key下记录的日期比较: 返回距上次记录过去的天数(首次为1), 不是同一天时记下今天; 同一天返回0.
		/// </summary>
		public static int CheckIsNewDay(string key)
		{
			DateTime today = DateTime.Now.Date;
			string last = PlayerPrefs.GetString(key, string.Empty);
			DateTime lastDay;
			int days = DateTime.TryParse(last, CultureInfo.InvariantCulture, DateTimeStyles.None, out lastDay)
				? (int)(today - lastDay.Date).TotalDays
				: 1;
			if (days != 0)
			{
				PlayerPrefs.SetString(key, today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			}
			return days;
		}

		/// <summary>
		/// 本地时间的毫秒时间戳(自1970-01-01).
		/// </summary>
		public static string GetTimeStamp()
		{
			return ((long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
		}

		/// <summary>
		/// 某一时刻的秒级Unix时间戳.
		/// </summary>
		public static string GetTimeStamp(DateTime time)
		{
			return ((long)(time.ToUniversalTime() - s_Epoch).TotalSeconds).ToString();
		}

		/// <summary>
		/// 当前的毫秒级Unix时间戳.
		/// </summary>
		public static string GetTimeStampUni()
		{
			return ((long)(DateTime.UtcNow - s_Epoch).TotalMilliseconds).ToString();
		}

		/// <summary>
		/// 当前的秒级Unix时间戳.
		/// </summary>
		public static string GetTimeStampUniSec()
		{
			return ((long)(DateTime.UtcNow - s_Epoch).TotalSeconds).ToString();
		}

		/// <summary>
		/// 毫秒级Unix时间戳转为UTC时间.
		/// </summary>
		public static DateTime GetTimeFromTimestamp(this string timestamp)
		{
			return s_Epoch.AddMilliseconds(long.Parse(timestamp));
		}

		/// <summary>
		/// 安装包的渠道名(AndroidManifest的meta-data "CHANNEL"), 没有时为"local".
		/// </summary>
		public static string GetSDKChannel()
		{
			string channel = null;
#if UNITY_ANDROID
			using (var unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (var activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			using (var packageManager = activity.Call<AndroidJavaObject>("getPackageManager"))
			using (var applicationInfo = packageManager.Call<AndroidJavaObject>("getApplicationInfo", Application.identifier, 128))
			using (AndroidJavaObject metaData = applicationInfo.Get<AndroidJavaObject>("metaData"))
			{
				if (metaData != null)
				{
					channel = metaData.Call<string>("getString", "CHANNEL");
				}
			}
#endif
			return string.IsNullOrEmpty(channel) ? DEFAULT_CHANNEL : channel;
		}

		/// <summary>
		/// 按名字取枚举值; 不是该枚举的名字时返回默认值.
		/// </summary>
		public static T GetStringEnum<T>(this string value) where T : struct
		{
			T result;
			return Enum.TryParse(value, out result) ? result : default(T);
		}

		/// <summary>
		/// 按类名(可不带命名空间)创建T或其子类的实例.
		/// </summary>
		public static T CreateHandler<T>(string className) where T : class
		{
			foreach (Type type in typeof(T).Assembly.GetTypes())
			{
				if ((type.Name == className || type.FullName == className) && typeof(T).IsAssignableFrom(type))
				{
					return (T)Activator.CreateInstance(type);
				}
			}
			Log.e("Not Find Handler Class:" + className);
			return null;
		}

		/// <summary>
		/// 每次激励广告看完后都会调用(如统计看广告任务).
		/// </summary>
		public static void SetAdCommonCallback(Action callback)
		{
			s_AdCommonCallback = callback;
		}

		public static bool IsAdReady(string adName)
		{
			return AdService.IsReady(adName);
		}

		public static bool IsMixViewAdReady(string name)
		{
			return AdService.IsReady(name);
		}

		/// <summary>
		/// 在placement广告位播放激励广告(tag用于统计), 获得奖励时callback(是否点击了广告).
		/// </summary>
		public static void PlayAd(this string tag, Action<bool> callback, string adName, string placement)
		{
			AdDisplayer.Builder()
				.SetOnAdShowResultCallback((isShowSuccess, isRewardSuccess, isClickAd, rewardID) =>
				{
					if (!isRewardSuccess)
					{
						Log.w("Ad {0} of {1} not rewarded", tag, adName);
						return;
					}
					if (s_AdCommonCallback != null)
					{
						s_AdCommonCallback();
					}
					if (callback != null)
					{
						callback(isClickAd);
					}
				})
				.SetPlacementID(placement)
				.Show(tag);
		}

		public static void DoBuzz()
		{
			Handheld.Vibrate();
		}
	}
}
