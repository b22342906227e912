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
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16,
		WebGLPlayer = 17,
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2,
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return true; } }
		public static bool isPlaying { get { return true; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static string identifier { get { return "com.sydatia.game"; } }
		public static string productName { get { return "SydaTia Game"; } }
		public static string companyName { get { return "SydaTia"; } }
		public static string version { get { return "1.0.0"; } }
		public static string dataPath { get { return EngineLoop.dataFolder; } }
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

		public static void OpenURL(string url) { Debug.Log("[Application.OpenURL] " + url); }

		// Quits at the end of the frame (EngineLoop.quitRequested tells the host).
		public static void Quit() { EngineLoop.RequestQuit(); }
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
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
		public static float dpi { get { return 440f; } }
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
		public static string operatingSystem { get { return "Android OS 10 / API-29"; } }
	}
}
