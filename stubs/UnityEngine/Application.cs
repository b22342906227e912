// Stands in for Unity's Application, Screen, SystemInfo, QualitySettings, GUIUtility's clipboard and Handheld,
// as on an Android phone.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		IPhonePlayer = 8,
		Android = 11,
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaLocalAreaNetwork = 2,
	}

	public static class Application
	{
		/// <summary>
		/// Always Android and always reachable over a local network here, whatever the machine;
		/// Unity reports the real platform and connection.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static int targetFrameRate { get; set; } = -1;
		public static string identifier { get { return "com.sydatia.game"; } }
		public static string productName { get { return "SydaTia Game"; } }
		public static string version { get { return "1.0.0"; } }
		public static string streamingAssetsPath { get { return Path.Combine(EngineLoop.dataFolder, "StreamingAssets"); } }

		public static string persistentDataPath
		{
			get
			{
				var p = EngineLoop.persistentDataPath;
				Directory.CreateDirectory(p);
				return p;
			}
		}

		/// <summary>
		/// Only logs the URL; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("[Application.OpenURL] " + url); }
	}

	// The system clipboard of the stand-in device (kept in memory).
	public static class GUIUtility
	{
		public static string systemCopyBuffer { get; set; } = "";
	}

	// The stand-in device has no vibrator.
	public static class Handheld
	{
		public static void Vibrate() { }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed portrait screen; Unity gives the real size.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	public static class SystemInfo
	{
		private static string s_Id;

		// A stable made-up id of this machine (32 hex digits, as Android's).
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_Id == null)
				{
					using (var md5 = MD5.Create())
					{
						var hash = md5.ComputeHash(Encoding.UTF8.GetBytes("stand-in device " + Environment.MachineName));
						s_Id = BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
					}
				}
				return s_Id;
			}
		}

		public static string deviceModel { get { return "StandIn Android Phone"; } }
	}
}
