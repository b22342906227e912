/*
 * Registers the app with WeChat and asks for user-info authorisation. The reply goes to the static
 * handlers: success carries the auth code, and any other error code goes to OnLoginFailed as text.
 */
using System;
using WeChat;

namespace Ixberex
{
	/// <summary>
	/// 微信登录: 登录结果以静态事件发出, 成功时带微信授权code.
	/// </summary>
	public class WeShareMgr : TSingleton<WeShareMgr>
	{
		public static Action<string> OnLoginSuccess;
		public static Action<string> OnLoginCancel;
		public static Action<string> OnLoginFailed;

		public void Init()
		{
			WXApi.Register(CreditHttpConfig.wxAppid);
		}

		public void Login(LoginType type)
		{
			WXApi.SendAuth("snsapi_userinfo", OnAuthResp);
		}

		private void OnAuthResp(int errCode, string code)
		{
			if (errCode == WXApi.ERR_OK)
			{
				if (OnLoginSuccess != null)
				{
					OnLoginSuccess(code);
				}
			}
			else if (OnLoginFailed != null)
			{
				OnLoginFailed(errCode.ToString());
			}
		}
	}
}
