using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// The credit flow where a limit is reached or the server refuses.
	public class CreditRefusalTests : GameTest
	{
		private int m_Verified;

		public CreditRefusalTests()
		{
			GiveLevels();
			StartToMenu();
			TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditMissionVerified, (key, args) => m_Verified++);
		}

		[Fact]
		public void EggBreaksCountDownToTheDailyLimit()
		{
			TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditBreakEggPanel);
			EngineLoop.Frame(1f / 60f);
			for (int left = 9; left >= 0; left--)
			{
				Assert.True(ScreenView.Tap("CreditBreakEggPanel/m_BtnDraw"));
				Assert.True(Until(() => m_Verified == 10 - left));
				Assert.Equal("剩余" + left + "次", TextOf("CreditBreakEggPanel/m_TxtLeft"));
			}

			// The eleventh tap breaks no egg.
			Assert.True(ScreenView.Tap("CreditBreakEggPanel/m_BtnDraw"));
			Assert.False(Until(() => ScreenView.Find("CreditBreakEggPanel/m_EggAfter").GetComponent<Image>().enabled, 1));
			Assert.Equal(10, m_Verified);
		}

		[Fact]
		public void AClaimedLevelMissionStartsTheNextLevelWithoutReward()
		{
			// The server already paid this player's level 1 (as on an earlier install).
			bool paid = false;
			new CreditHttpHandler().MissionSubmit(DataClassHandler<CreditLocalData>.data.userId, "level_1", data => paid = data.code == 0);
			Assert.True(Until(() => paid));
			int coins = Coins;

			Assert.True(ScreenView.Tap("MenuPanel/m_BtnPlay"));
			EngineLoop.Run(0.5f);
			foreach (string cell in new[] { "0_0", "0_1", "0_2", "1_0", "1_1", "1_2" })
			{
				Assert.True(ScreenView.Tap("GamingPanel/m_GridHandler/Cell_" + cell));
			}
			Assert.True(Until(() => ScreenView.Dump().Contains("第2关")));
			Assert.Null(ScreenView.Find("LevelRewardPanel"));
			Assert.Equal(coins, Coins);
		}

		[Fact]
		public void ASecondDoubleIsRefused()
		{
			CreditHttpPortData.Mission_Submit_Multi.SubData doubled = null;
			TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditMissionDoubled, (key, args) => doubled = (CreditHttpPortData.Mission_Submit_Multi.SubData)args[0]);
			TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditSignPanel);
			EngineLoop.Run(0.5f);
			Assert.True(ScreenView.Tap("CreditSignPanel/m_BtnSign"));
			Assert.True(Until(() => ScreenView.Find("GetPropertyPanel/m_BtnDouble") != null));
			int coins = Coins;

			// The rewarded ad, then the server's multiply.
			Assert.True(ScreenView.Tap("GetPropertyPanel/m_BtnDouble"));
			Assert.True(Until(() => doubled != null));
			Assert.Equal(coins + 100, Coins);

			string record = doubled.record.id;
			doubled = null;
			TSingleton<CreditServerMgr>.S.MissionSubmitMultple("sign_1", record);
			Assert.False(Until(() => doubled != null, 1));
			Assert.Equal(coins + 100, Coins);
		}
	}
}
