using Ixberex;
using SydaTia.Game;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class UIMgrTests : GameTest
	{
		public UIMgrTests()
		{
			// Panels are registered as the game does at start-up.
			TMonoSingleton<GameMgr>.S.AddCom<UIDataModule>();
		}

		[Fact]
		public void OpenedPanelShowsItsArgsAndClosesWithItsMaskAndEvents()
		{
			TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, "网络请求超时，请重试");
			EngineLoop.Frame(1f / 60f);

			AbstractPanel panel = TMonoSingleton<UIMgr>.S.FindPanel(CreditUI.CreditCommonPopPanel);
			Assert.NotNull(panel);
			Assert.NotNull(TMonoSingleton<UIMgr>.S.FindPanel(EngineUI.MaskPanel));
			Assert.Contains("网络请求超时，请重试", ScreenView.Dump());

			int heard = 0;
			panel.RegisterEvent(CreditEventID.OnCreditPtUpdate, (key, args) => heard++);
			TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditPtUpdate);
			Assert.Equal(1, heard);

			Assert.True(ScreenView.Tap("CreditCommonPopPanel/m_BtnBack"));
			EngineLoop.Frame(1f / 60f);

			Assert.Null(TMonoSingleton<UIMgr>.S.FindPanel(CreditUI.CreditCommonPopPanel));
			Assert.Null(TMonoSingleton<UIMgr>.S.FindPanel(EngineUI.MaskPanel));
			Assert.DoesNotContain("网络请求超时", ScreenView.Dump());
			TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditPtUpdate);
			Assert.Equal(1, heard);
		}

		[Fact]
		public void FloatMessageShowsItsTextThenItsPanelCloses()
		{
			TSingleton<FloatMessage>.S.ShowMsg("请您同意授权");
			// Messages are shown at least 0.1 s apart, counted from the start.
			EngineLoop.Run(0.5f);
			Assert.Contains("请您同意授权", ScreenView.Dump());

			// The item moves for a second and fades for another, then the idle panel closes itself.
			EngineLoop.Run(2.5f);
			Assert.Null(TMonoSingleton<UIMgr>.S.FindPanel(EngineUI.FloatMessagePanel));
			Assert.DoesNotContain("请您同意授权", ScreenView.Dump());
		}
	}
}
