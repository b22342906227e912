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
			EngineLoop.Frame(1f / 60f);
			Assert.NotNull(ScreenView.Find("SplashPanel"));

			Login();

			Assert.Null(ScreenView.Find("CreditLoginPanel"));
			Assert.Contains("1</color>关", ScreenView.Dump());
			Assert.Contains("金币 800", ScreenView.Dump());
			Assert.True(ScreenView.Tap("MenuPanel/m_BtnTask"));
			EngineLoop.Frame(1f / 60f);
			Assert.NotNull(ScreenView.Find("CreditTaskPanel"));
		}
	}
}
