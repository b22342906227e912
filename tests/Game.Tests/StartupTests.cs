/*
 * Starts the app the way the scene does, from a bare object carrying AppLoader, and checks which
 * panels open as frames run. Login, Until and TextOf come from GameTest. ScreenView finds and taps
 * objects by path and dumps all on-screen text.
 */
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StartupTests : GameTest
	{
		[Fact]
		public void FirstStartGoesFromSplashThroughLoginToTheMenu()
		{
			// As the scene does: one object carrying AppLoader, then frames.
			new GameObject("AppLoader").AddComponent<AppLoader>();
			// One 60 Hz frame is enough for AppLoader to put up the splash panel.
			EngineLoop.Frame(1f / 60f);
			Assert.NotNull(ScreenView.Find("SplashPanel"));

			Login();

			Assert.Null(ScreenView.Find("CreditLoginPanel"));
			// Dump returns all screen text, so these checks find the level label and coin count
			// wherever they appear.
			Assert.Contains("1</color>关", ScreenView.Dump());
			Assert.Contains("金币 800", ScreenView.Dump());
			Assert.True(ScreenView.Tap("MenuPanel/m_BtnTask"));
			EngineLoop.Frame(1f / 60f);
			Assert.NotNull(ScreenView.Find("CreditTaskPanel"));
		}

		[Fact]
		public void WeChatLoginRegistersTheWeChatUserAndOpensTheMenuWithItsCoins()
		{
			new GameObject("AppLoader").AddComponent<AppLoader>();
			// Until polls the condition and returns whether it came true, so a timeout fails here.
			Assert.True(Until(() => ScreenView.Find("CreditPrivacyPanel/m_BtnAgree") != null));
			Assert.True(ScreenView.Tap("CreditPrivacyPanel/m_BtnAgree"));
			string code = null;
			// Subscribed before the login tap so that the code issued during login is captured.
			WeShareMgr.OnLoginSuccess += answer => code = answer;

			Assert.True(ScreenView.Tap("CreditLoginPanel/m_ToggleAgree"));
			Assert.True(ScreenView.Tap("CreditLoginPanel/m_BtnLogin"));
			// Waits for both the menu and the 800-coin balance, since the panel can appear before
			// the balance arrives.
			Assert.True(Until(() => ScreenView.Find("MenuPanel") != null && DataClassHandler<CreditLocalData>.data.strPt == "800"));

			// register_by_sns made the user from the WeChat code: the server's WeChat id for it comes back with the user.
			Assert.NotNull(code);
			// The user's WeChat id is the login code prefixed with "wx_".
			Assert.Equal("wx_" + code, DataClassHandler<CreditLocalData>.data.wechatId);
			Assert.Null(ScreenView.Find("CreditLoginPanel"));
			Assert.Equal("金币 800", TextOf("WorldUIPanel/m_CtrllerInfo/m_TxtCoins"));
		}
	}
}
