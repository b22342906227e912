using System;
using System.Globalization;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// What a restart finds in the saves that the last session left.
	public class RestartTests : GameTest
	{
		[Fact]
		public void StaminaGoesOnRecoveringAfterARestart()
		{
			// The last session left 5 stamina, last recovered 2380 s ago: one whole recovery (1200 s) while away,
			// the next one 20 s after the start.
			StaminaData saved = DataClassHandler<GameData>.data.staminaData;
			saved.AddStamina(-5);
			saved.SetLastRecoverTime((DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 2380).ToString());
			DataClassHandler<GameData>.Save(true);

			StartToMenu();
			Assert.True(Until(() => TextOf("WorldUIPanel/m_CtrllerStamina/m_TxtStamina") == "6"));
			EngineLoop.Run(20f);
			Assert.True(Until(() => DataClassHandler<GameData>.data.staminaData.stamina == 7));
		}

		[Fact]
		public void TheFirstStartOfANewDayResetsTheDailyCountsButNotCoinsOrLevel()
		{
			StartToMenu();
			// The last session, yesterday: two shakes drawn, both stamina supplies taken, the login task claimed,
			// level 3 cleared.
			GameData game = DataClassHandler<GameData>.data;
			game.shakeDrawData.AddDrawRecord(1);
			game.shakeDrawData.AddDrawRecord(2);
			game.staminaData.AddSupplyCount();
			game.staminaData.SetFullSupply();
			game.SetMaxLevel(3);
			Assert.True(DataClassHandler<CreditLocalData>.data.taskData.GetDailyMap()[1].GetReward());
			DataClassHandler<GameData>.Save(true);
			DataClassHandler<CreditLocalData>.Save(true);
			string yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
			PlayerPrefs.SetString(Define.SIGN_DAY_KEY, yesterday);
			PlayerPrefs.SetString(CreditDefine.SIGN_DAY_KEY, yesterday);
			int coins = Coins;

			EngineLoop.Reset();
			ResetStatics();
			new GameObject("AppLoader").AddComponent<AppLoader>();
			Assert.True(Until(() => ScreenView.Find("MenuPanel") != null));
			Assert.Equal("剩余" + TDShakeDrawTable.count + "次", TextOf("MenuPanel/m_TxtShake"));
			StaminaData stamina = DataClassHandler<GameData>.data.staminaData;
			Assert.Equal(0, stamina.staminaSupplyCount);
			Assert.False(stamina.staminaFullSupply);
			Assert.False(DataClassHandler<CreditLocalData>.data.taskData.GetDailyMap()[1].rewarded);
			Assert.Equal("已到第<color=#A4F66D>4</color>关", TextOf("MenuPanel/m_TxtLevel"));
			Assert.Equal("金币 " + coins, TextOf("WorldUIPanel/m_CtrllerInfo/m_TxtCoins"));
		}

		[Fact]
		public void AJackpotPieceSurvivesARestart()
		{
			StartToMenu();
			TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditJackpotPanel);
			Assert.True(Until(() => DataClassHandler<CreditJackpotData>.data.m_DrawCount > 0));
			// The second draw of a round is the phone piece's (creditJackpotItem ShotTime 2), unless the first drew it.
			CreditDrawItemData phone = DataClassHandler<CreditJackpotData>.data.GetDrawItemData()[1];
			CreditDrawGroup group = ScreenView.Find("CreditJackpotPanel/m_DrawGroup").GetComponent<CreditDrawGroup>();
			for (int i = 0; i < 2 && phone.m_DrawNum == 0; i++)
			{
				Assert.True(ScreenView.Tap("CreditJackpotPanel/m_BtnDraw"));
				Assert.True(Until(() => group.IsDrawStop()));
			}
			Assert.Equal(1, phone.m_DrawNum);

			// The process ends before the next auto-save; the next one reads the save.
			EngineLoop.Reset();
			ResetStatics();
			Assert.Equal(1, DataClassHandler<CreditJackpotData>.data.GetDrawItemData()[1].m_DrawNum);

			// A save from before the table had the TV piece: the piece joins it and its draw is kept as well.
			DataClassHandler<CreditJackpotData>.data.m_CreditDrawItemDataList.RemoveAll(item => item.id == 4);
			DataClassHandler<CreditJackpotData>.Save(true);
			EngineLoop.Reset();
			ResetStatics();
			DataClassHandler<CreditJackpotData>.data.GetDrawItemData()[4].AddOneTime();
			EngineLoop.Reset();
			ResetStatics();
			Assert.Equal(1, DataClassHandler<CreditJackpotData>.data.GetDrawItemData()[4].m_DrawNum);
		}

		[Fact]
		public void TheSignInOfAStartInAnotherLanguageCreditsTheDay()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			try
			{
				// The first start, on a phone set to Chinese, keeps its day; the next start is in English.
				CultureInfo.CurrentCulture = new CultureInfo("zh-CN");
				StartToMenu();
				DataClassHandler<CreditLocalData>.Save(true);
				CultureInfo.CurrentCulture = new CultureInfo("en-US");
				EngineLoop.Reset();
				ResetStatics();
				new GameObject("AppLoader").AddComponent<AppLoader>();
				Assert.True(Until(() => ScreenView.Find("MenuPanel") != null));
				int coins = Coins;

				TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditSignPanel);
				EngineLoop.Run(0.5f);
				Assert.True(ScreenView.Tap("CreditSignPanel/m_BtnSign"));
				Assert.True(Until(() => Coins == coins + 100));
				Assert.Equal("已签", TextOf("CreditSignPanel/m_SignContainer/m_Day1/m_TxtDays"));
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}
	}
}
