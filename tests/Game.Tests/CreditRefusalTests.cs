/*
 * Checks what happens where a limit is reached or the credit server refuses, and that these cases
 * change neither coins nor stamina. This class takes no fixture: each test gets its own instance,
 * and with it a fresh game, server and save folder from GameTest. The constructor gives two known
 * levels, starts to the menu and counts every OnCreditMissionVerified event in m_Verified, so a
 * test can wait on that count for server answers. Tests that time a refusal use short Until waits
 * and treat false as "nothing came".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// Where a limit is reached (the game's stamina and shakes, the credit flow's counts) or the credit server refuses.
	public class CreditRefusalTests : GameTest
	{
		/// <summary>
		/// The egg test expects exactly one per break.
		/// </summary>
		private int m_Verified;

		public CreditRefusalTests()
		{
			// Must come before StartToMenu so that play uses these levels.
			GiveLevels();
			StartToMenu();
			TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditMissionVerified, (key, args) => m_Verified++);
		}

		[Fact]
		public void EggBreaksCountDownToTheDailyLimit()
		{
			TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditBreakEggPanel);
			EngineLoop.Frame(1f / 60f);
			// After the nth tap (n = 10 - left) the count is n: the first tap leaves 9 and gives
			// 1.
			for (int left = 9; left >= 0; left--)
			{
				Assert.True(ScreenView.Tap("CreditBreakEggPanel/m_BtnDraw"));
				Assert.True(Until(() => m_Verified == 10 - left));
				Assert.Equal("剩余" + left + "次", TextOf("CreditBreakEggPanel/m_TxtLeft"));
			}

			// The eleventh tap breaks no egg.
			Assert.True(ScreenView.Tap("CreditBreakEggPanel/m_BtnDraw"));
			// Waits 1 s for the broken egg to show; false means it never did, and the count stays
			// at 10.
			Assert.False(Until(() => ScreenView.Find("CreditBreakEggPanel/m_EggAfter").GetComponent<Image>().enabled, 1));
			Assert.Equal(10, m_Verified);
		}

		[Fact]
		public void AClaimedLevelMissionStartsTheNextLevelWithoutReward()
		{
			// The server already paid this player's level 1 (as on an earlier install).
			bool paid = false;
			// Submitted directly before playing; code 0 is success.
			new CreditHttpHandler().MissionSubmit(DataClassHandler<CreditLocalData>.data.userId, "level_1", data => paid = data.code == 0);
			Assert.True(Until(() => paid));
			int coins = Coins;

			Assert.True(ScreenView.Tap("MenuPanel/m_BtnPlay"));
			EngineLoop.Run(0.5f);
			// The six taps clear the first given level; the level label's change then shows that
			// the next level has begun.
			foreach (string cell in new[] { "0_0", "0_1", "0_2", "1_0", "1_1", "1_2" })
			{
				Assert.True(ScreenView.Tap("GamingPanel/m_GridHandler/Cell_" + cell));
			}
			Assert.True(Until(() => ScreenView.Dump().Contains("第2关")));
			Assert.Null(ScreenView.Find("LevelRewardPanel"));
			// Already paid, so no reward panel and coins unchanged.
			Assert.Equal(coins, Coins);
		}

		[Fact]
		public void ASecondDoubleIsRefused()
		{
			CreditHttpPortData.Mission_Submit_Multi.SubData doubled = null;
			// args[0] carries the server's answer to the double.
			TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditMissionDoubled, (key, args) => doubled = (CreditHttpPortData.Mission_Submit_Multi.SubData)args[0]);
			TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditSignPanel);
			EngineLoop.Run(0.5f);
			Assert.True(ScreenView.Tap("CreditSignPanel/m_BtnSign"));
			Assert.True(Until(() => ScreenView.Find("GetPropertyPanel/m_BtnDouble") != null));
			int coins = Coins;

			// The rewarded ad, then the server's multiply.
			Assert.True(ScreenView.Tap("GetPropertyPanel/m_BtnDouble"));
			Assert.True(Until(() => doubled != null));
			// The double adds another 100 on top of the sign-in reward.
			Assert.Equal(coins + 100, Coins);

			// The record of the double already granted, submitted again directly.
			string record = doubled.record.id;
			doubled = null;
			TSingleton<CreditServerMgr>.S.MissionSubmitMultiple("sign_1", record);
			// No answer within 1 s, and coins unchanged.
			Assert.False(Until(() => doubled != null, 1));
			Assert.Equal(coins + 100, Coins);
		}

		[Fact]
		public void PlayWithNoStaminaOffersStaminaForAnAdInsteadOfTheBoard()
		{
			// Takes away all 10 stamina.
			TSingleton<StaminaMgr>.S.AddStamina(-10);
			Assert.True(ScreenView.Tap("MenuPanel/m_BtnPlay"));
			EngineLoop.Run(0.5f);
			Assert.Null(ScreenView.Find("GamingPanel"));
			Assert.Equal("剩余次数10/10", TextOf("LackStaminaPanel/m_TxtCount"));

			// The rewarded ad, then three stamina.
			Assert.True(ScreenView.Tap("LackStaminaPanel/m_BtnGet"));
			Assert.True(Until(() => ScreenView.Find("LackStaminaPanel") == null));
			// The ad gives 3 stamina.
			Assert.Equal("3", TextOf("WorldUIPanel/m_CtrllerStamina/m_TxtStamina"));
		}

		[Fact]
		public void FullStaminaIsClaimedInTheClaimHoursOnceADay()
		{
			// The claim hours (15 to 20) are the server's time read in the local time zone: a zone where it is 17 now.
			string zone = Environment.GetEnvironmentVariable("TZ");
			// The offset that makes local time 17: at 10 UTC, (17 - 10 + 24) % 24 = 7.
			int offset = (17 - DateTime.UtcNow.Hour + 24) % 24;
			// Above 14 it turns negative, at 20 UTC 21 becomes -3; Etc zone names flip the sign,
			// so +7 is "Etc/GMT-7" and -3 is "Etc/GMT+3".
			offset = offset > 14 ? offset - 24 : offset;
			Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset));
			// Resets TimeZone.CurrentTimeZone too, which the panel reads, not only TimeZoneInfo.
			CultureInfo.CurrentCulture.ClearCachedData();
			try
			{
				// From 5 stamina, a full supply visibly reaches 10.
				TSingleton<StaminaMgr>.S.AddStamina(-5);
				Assert.True(ScreenView.Tap("MenuPanel/m_BtnStamina"));
				Assert.True(Until(() => TextOf("SupplyStaminaPanel/m_TxtBtnWord") == "立即领取"));
				Assert.True(ScreenView.Tap("SupplyStaminaPanel/m_BtnGet"));
				Assert.True(Until(() => TextOf("WorldUIPanel/m_CtrllerStamina/m_TxtStamina") == "10"));

				// Opened again the same day, its Get gives nothing.
				TSingleton<StaminaMgr>.S.AddStamina(-5);
				Assert.True(ScreenView.Tap("SupplyStaminaPanel/m_BtnClose"));
				EngineLoop.Frame(1f / 60f);
				Assert.True(ScreenView.Tap("MenuPanel/m_BtnStamina"));
				EngineLoop.Run(0.5f);
				Assert.Equal("今日已领取", TextOf("SupplyStaminaPanel/m_TxtBtnWord"));
				Assert.True(ScreenView.Tap("SupplyStaminaPanel/m_BtnGet"));
				// Stamina stays at 5 for 1 s.
				Assert.False(Until(() => TextOf("WorldUIPanel/m_CtrllerStamina/m_TxtStamina") != "5", 1));
			}
			finally
			{
				// Restored, with its cache cleared, even if an assert fails.
				Environment.SetEnvironmentVariable("TZ", zone);
				CultureInfo.CurrentCulture.ClearCachedData();
			}
		}

		[Fact]
		public void EachShakeShowsOneOfTheDaysPrizesUntilNoneAreLeft()
		{
			// A set, so five distinct prizes give five entries.
			HashSet<string> prizes = new HashSet<string>();
			for (int left = 4; left >= 0; left--)
			{
				Assert.True(ScreenView.Tap("MenuPanel/m_BtnShake"));
				EngineLoop.Frame(1f / 60f);
				Assert.Equal("剩余" + left + "次", TextOf("MenuPanel/m_TxtShake"));
				// A miss shows its text in m_TxtDes rather than in the main value.
				prizes.Add(TextOf(ScreenView.Find("ShakeRewardPanel/m_TxtMainValue") != null ? "ShakeRewardPanel/m_TxtMainValue" : "ShakeRewardPanel/m_TxtDes"));
				// Close unlocks after 3 s.
				EngineLoop.Run(3f);
				Assert.True(ScreenView.Tap("ShakeRewardPanel/m_BtnClose"));
				EngineLoop.Frame(1f / 60f);
			}
			// The five draws of the day, each once, with the prizes that the remote shake_params give them.
			Assert.Equal(new HashSet<string> { "金币+100", "体力+1", "提醒道具+1", "金币+200", "很遗憾, 您与奖品擦肩而过" }, prizes);

			// A sixth shake, after all five of the day are used.
			Assert.True(ScreenView.Tap("MenuPanel/m_BtnShake"));
			EngineLoop.Run(0.5f);
			Assert.Null(ScreenView.Find("ShakeRewardPanel"));
			Assert.Contains("今日抽奖次数已用完,明日再来哦", ScreenView.Dump());
		}
	}
}
