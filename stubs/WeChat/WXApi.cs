// Stand-in for the WeChat open SDK on the device (sign-in and share): there is no WeChat app here. Sign-in
// answers success with a fresh one-time code on a later frame; a share answers success.
using System;
using UnityEngine;

namespace WeChat
{
	public static class WXApi
	{
		public const int ERR_OK = 0;
		public const int ERR_NOT_REGISTERED = -1;

		public static string appId { get; private set; }

		public static void Register(string wxAppId)
		{
			appId = wxAppId;
		}

		// onResp(errCode, code) on the next frame.
		public static void SendAuth(string scope, Action<int, string> onResp)
		{
			bool registered = !string.IsNullOrEmpty(appId);
			string code = registered ? Guid.NewGuid().ToString("N") : null;
			EngineLoop.Post(() => onResp?.Invoke(registered ? ERR_OK : ERR_NOT_REGISTERED, code));
		}

		public static void ShareWebPage(string title, string description, string url, Action<int> onResp)
		{
			EngineLoop.Post(() => onResp?.Invoke(!string.IsNullOrEmpty(appId) ? ERR_OK : ERR_NOT_REGISTERED));
		}
	}
}
