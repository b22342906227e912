/*
 * Drives the running game through its credit features and checks the coins and text each one
 * shows: guest login, daily tasks, level rewards and their doubling, withdrawals, invitations,
 * sign-in, draws, pop coins, account deletion, server time, notifications and request signing.
 * xUnit builds one CreditGame for the class and hands it to a new CreditJobsTests instance for
 * each test, so all tests share one game, one server and one logged-in user. Because of this, each
 * test measures coins against a value it reads when it starts, and any daily limit a test uses up
 * stays used up for the tests after it. OtherPlayer creates further users on the same server by
 * briefly swapping the device id that the server manager sends.
 */
using System;
using System.IO;
using System.Reflection;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.GameTest;

namespace Game.Tests
{
	// One game, started from AppLoader against its own credit server stand-in and logged in as a guest, shared
	// by the credit jobs' tests: each takes it as the others left it.
	public class CreditGame : GameTest
	{
		/// <summary>
		/// Read once after login; tests use it to call the server directly as this player.
		/// </summary>
		public readonly string userId;

		/// <summary>
		/// The GameTest constructor runs first, so StartToMenu starts from reset statics and a
		/// running server; xUnit builds this once per class and disposes it after the class's last
		/// test.
		/// </summary>
		public CreditGame()
		{
			StartToMenu();
			// Read only after StartToMenu, whose login waits for the server's coins to arrive, so
			// the guest registration has already been answered.
			userId = DataClassHandler<CreditLocalData>.data.userId;
		}
	}

	/// <summary>
	/// xUnit makes one instance per test and passes each the same CreditGame; Dispose runs after
	/// every test.
	/// </summary>
	public class CreditJobsTests : IClassFixture<CreditGame>, IDisposable
	{
		private readonly CreditGame m_Game;

		public CreditJobsTests(CreditGame game)
		{
			m_Game = game;
		}

		// Each test leaves the menu as it found it.
		public void Dispose()
		{
			// Credit panels are listed by CreditUI id and game panels by UIID, hence the two
			// groups; a test that opens a panel left out of them may leave it on top for the next
			// test.
			foreach (CreditUI id in new[] { CreditUI.GetPropertyPanel, CreditUI.CreditCommonPopPanel, CreditUI.CreditTaskPanel, CreditUI.MyInfoPanel,
				CreditUI.CreditWithdrawPanel, CreditUI.CreditWithdrawCommitPanel, CreditUI.CreditSignPanel, CreditUI.CreditGetInvitationPanel, CreditUI.CreditServerConnectPanel,
				CreditUI.CreditDrawPanel, CreditUI.CreditPopPrizePanel, CreditUI.CreditInvitationPanel, CreditUI.CreditLogoutPanel, CreditUI.CreditWithdrawConfirmPanel })
			{
				TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(id);
			}
			TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(UIID.LevelRewardPanel);
			TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(UIID.ShakeRewardPanel);
			TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(UIID.SettingPanel);
			TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(UIID.SupplyStaminaPanel);
			// Runs a tenth of a second of frames so the closes play out before the next test looks
			// at the screen.
			EngineLoop.Run(0.1f);
		}

		[Fact]
		public void AGuestLoginGetsAServerUserAndItsCoins()
		{
			Assert.False(string.IsNullOrEmpty(m_Game.userId));
			Assert.Null(ScreenView.Find("CreditLoginPanel"));
			// The HUD label has to match the local coin count, which shows that the server's coins
			// reached the display.
			Assert.Equal("金币 " + Coins, TextOf("WorldUIPanel/m_CtrllerInfo/m_TxtCoins"));
		}

		[Fact]
		public void ClaimingTheCompletedDailyTaskCreditsItsBonus()
		{
			// Coins other tests earned are already counted, so only the change is checked.
			int coins = Coins;
			Assert.True(ScreenView.Tap("MenuPanel/m_BtnTask"));
			EngineLoop.Run(0.5f);
			// Logging in completes the sign-in task: its row offers the claim.
			Assert.True(ScreenView.Tap("CreditTaskPanel/m_GroupDaily/m_Scroll/m_Content/m_ItemBase/m_BtnFinish"));

			// The claim goes to the server, so Until keeps running frames for up to 10 s until the
			// reward panel appears.
			Assert.True(Until(() => ScreenView.Find("GetPropertyPanel") != null));
			Assert.Equal("获得300金币", TextOf("GetPropertyPanel/m_TxtMainValue"));
			Assert.Equal(coins + 300, Coins);
		}

		[Fact]
		public void ASecondClaimPastTheDailyLimitIsRefused()
		{
			// Three shakes complete the shake task (creditTask row 3).
			for (int i = 0; i < 3; i++)
			{
				Assert.True(ScreenView.Tap("MenuPanel/m_BtnShake"));
				EngineLoop.Run(0.2f);
			}
			// The daily map is keyed by task row.
			CreditTaskRecorder task = DataClassHandler<CreditLocalData>.data.taskData.GetDailyMap()[3];
			Assert.True(task.completed);
			int coins = Coins;
			// Called directly rather than from the task panel; the first request succeeds and sets
			// rewarded.
			task.RequestReward();
			Assert.True(Until(() => task.rewarded));
			Assert.Equal(coins + 300, Coins);

			// Clears the first reward's panel before the second, refused request.
			TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(CreditUI.GetPropertyPanel);
			// The same task, already rewarded: a popup carries the refusal and coins stay at coins
			// + 300.
			task.RequestReward();
			Assert.True(Until(() => ScreenView.Find("CreditCommonPopPanel") != null));
			Assert.Contains("当前奖励超出每日领取次数上限", ScreenView.Dump());
			Assert.Equal(coins + 300, Coins);
		}

		[Fact]
		public void ALevelRewardIsDoubledByTheServer()
		{
			int coins = Coins;
			// Level 3 pays 50 coins.
			TMonoSingleton<LevelMgr>.S.SubmitLevelComplete(3);
			Assert.True(Until(() => ScreenView.Find("LevelRewardPanel") != null));
			Assert.Equal("+50金币", TextOf("LevelRewardPanel/m_TxtMainValue"));
			Assert.Equal(coins + 50, Coins);

			// The rewarded ad, then the server's multiply.
			Assert.True(ScreenView.Tap("LevelRewardPanel/m_BtnDouble"));
			// The double brings the shown reward to 100 but adds only another 50 to coins, for
			// coins + 100 in all, not + 150.
			Assert.True(Until(() => TextOf("LevelRewardPanel/m_TxtMainValue") == "+100金币"));
			Assert.Equal(coins + 100, Coins);

			// A level the mission info did not list: the reward still shows, with no double offered.
			TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(UIID.LevelRewardPanel);
			// Missions are keyed "level_N"; removing level_5 through reflection makes level 5 one
			// the mission info never listed.
			FieldInfo missions = typeof(CreditTaskMgr).GetField("m_DictServerMissions", BindingFlags.Instance | BindingFlags.NonPublic);
			((System.Collections.IDictionary)missions.GetValue(TSingleton<CreditTaskMgr>.S)).Remove("level_5");
			TMonoSingleton<LevelMgr>.S.SubmitLevelComplete(5);
			Assert.True(Until(() => ScreenView.Find("LevelRewardPanel") != null));
			Assert.Null(ScreenView.Find("LevelRewardPanel/m_BtnDouble"));
		}

		// Another player, on another device, as his own client starts: registers as a guest and takes the new
		// player's coins; given a code, he binds it. Gives his invitation code.
		private static string OtherPlayer(string device, string bindCode = null)
		{
			// A separate handler, but it still reads the game's CreditServerMgr singleton.
			CreditHttpHandler client = new CreditHttpHandler();
			FieldInfo uuid = typeof(CreditServerMgr).GetField("m_UUID", BindingFlags.Instance | BindingFlags.NonPublic);
			string mine = TSingleton<CreditServerMgr>.S.uuId;
			CreditHttpPortData.UserData user = null;
			// RegisterGuest sends CreditServerMgr's device id, so the server sees a new device and
			// makes a new user.
			uuid.SetValue(TSingleton<CreditServerMgr>.S, device);
			client.RegisterGuest(data => user = data.data);
			// Put back before waiting for the answer, so the game's own requests in the meantime
			// keep its device.
			uuid.SetValue(TSingleton<CreditServerMgr>.S, mine);
			Assert.True(Until(() => user != null));
			// One answer is expected per request sent: 1 without a code, 2 with one.
			int answers = 0;
			client.MissionSubmit(user.id, "initial_coin", data => answers++);
			if (bindCode != null)
			{
				client.BindInviteCode(user.id, bindCode, data => answers++);
			}
			Assert.True(Until(() => answers == (bindCode == null ? 1 : 2)));
			// Returned so this player can bind it.
			return user.invitation_code;
		}

		// Picks the tier, withdraws, and commits with a name and an ID card number.
		private static void WithdrawTier(string item)
		{
			// item names a toggle under m_ToggleGroup, such as m_Item1.
			Assert.True(ScreenView.Tap("CreditWithdrawPanel/m_ToggleGroup/" + item));
			Assert.True(ScreenView.Tap("CreditWithdrawPanel/m_BtnWithdraw"));
			Assert.True(ScreenView.Type("CreditWithdrawCommitPanel/m_InputName", "张三"));
			Assert.True(ScreenView.Type("CreditWithdrawCommitPanel/m_InputID", "110101199001011234"));
			// Sends the request; callers wait for its result.
			Assert.True(ScreenView.Tap("CreditWithdrawCommitPanel/m_BtnWithdraw"));
		}

		[Fact]
		public void AWithdrawShortOfCoinsIsRefusedThenGranted()
		{
			// A friend joins with this player's code: the one invitation the withdrawal asks for. The coins it
			// earns him come with his user info, as on the next start.
			OtherPlayer("friend-device", DataClassHandler<CreditLocalData>.data.inviteCode);
			int invited = Coins;
			// Asks the server for this player's info again, which brings the 500 coins the
			// invitation earned.
			TSingleton<CreditServerMgr>.S.GetUserInfo();
			Assert.True(Until(() => Coins == invited + 500));
			// The panel asks for the invitation records as it opens.
			bool invitesFetched = false;
			// Kept in a variable so that the same delegate can be unregistered.
			OnEvent fetched = (key, args) => invitesFetched = true;
			TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditInviteInfoFetched, fetched);
			Assert.True(ScreenView.Tap("WorldUIPanel/m_CtrllerInfo/m_BtnClick"));
			Assert.True(ScreenView.Tap("MyInfoPanel/m_BtnWithdraw"));
			// Nothing is tapped in the withdraw panel until its invitation records have arrived.
			Assert.True(Until(() => invitesFetched));
			TSingleton<EventSystem>.S.UnRegister(CreditEventID.OnCreditInviteInfoFetched, fetched);
			Assert.Equal(Coins.ToString(), TextOf("CreditWithdrawPanel/m_TxtTokens"));

			// The 20 yuan tier (20000 coins) is out of reach.
			int coins = Coins;
			Assert.True(ScreenView.Tap("CreditWithdrawPanel/m_ToggleGroup/m_Item3"));
			Assert.Equal("所需金币 20000", TextOf("CreditWithdrawPanel/m_TxtNeed"));
			Assert.True(ScreenView.Tap("CreditWithdrawPanel/m_BtnWithdraw"));
			// Gives the refusal time to show; no commit panel may follow.
			EngineLoop.Run(0.2f);
			Assert.Contains("金币不足", ScreenView.Dump());
			Assert.Null(ScreenView.Find("CreditWithdrawCommitPanel"));

			// The 1 yuan tier takes 1000 of them.
			WithdrawTier("m_Item1");
			Assert.True(Until(() => ScreenView.Find("CreditServerConnectPanel") == null));
			Assert.Contains("提现申请已提交", ScreenView.Dump());
			// 1 yuan takes 1000: coins - 1000.
			Assert.Equal(coins - 1000, Coins);

			// The 0.3 yuan tier is asked for as it shows, and takes 300.
			Assert.Equal("0.3元", TextOf("CreditWithdrawPanel/m_ToggleGroup/m_Item4/m_TxtCash"));
			WithdrawTier("m_Item4");
			// 1000 for the 1 yuan tier plus 300 for the 0.3 yuan tier: coins - 1300.
			Assert.True(Until(() => Coins == coins - 1300));
		}

		[Fact]
		public void BindingAnInviteCodeCreditsTheInvitee()
		{
			// The inviter is a separate user made on the server, so this player can bind his code.
			string code = OtherPlayer("inviter-device");
			Assert.True(ScreenView.Tap("WorldUIPanel/m_CtrllerInfo/m_BtnClick"));
			Assert.True(ScreenView.Tap("MyInfoPanel/m_BtnGetInvite"));
			// An empty code just closes the panel.
			Assert.True(ScreenView.Tap("CreditGetInvitationPanel/m_BtnConfirm"));
			EngineLoop.Run(0.1f);
			Assert.Null(ScreenView.Find("CreditGetInvitationPanel"));

			int coins = Coins;
			Assert.True(ScreenView.Tap("MyInfoPanel/m_BtnGetInvite"));
			Assert.True(ScreenView.Type("CreditGetInvitationPanel/m_InputCode", code));
			Assert.True(ScreenView.Tap("CreditGetInvitationPanel/m_BtnConfirm"));
			// The panel closes once the server accepts the code.
			Assert.True(Until(() => ScreenView.Find("CreditGetInvitationPanel") == null));
			Assert.Contains("成功受邀,奖励500金币", ScreenView.Dump());
			// Binding pays the invitee 500.
			Assert.Equal(coins + 500, Coins);
		}

		[Fact]
		public void SigningInOnDayOneCreditsItsCoins()
		{
			int coins = Coins;
			// Opened directly, not through the menu.
			TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditSignPanel);
			EngineLoop.Run(0.5f);
			Assert.True(ScreenView.Tap("CreditSignPanel/m_BtnSign"));

			Assert.True(Until(() => ScreenView.Find("GetPropertyPanel") != null));
			Assert.Equal("获得100金币", TextOf("GetPropertyPanel/m_TxtMainValue"));
			Assert.Equal(coins + 100, Coins);
			// The first day signed gives signId 1.
			Assert.Equal(1, DataClassHandler<CreditLocalData>.data.signData.signId);
			Assert.Equal("已签", TextOf("CreditSignPanel/m_SignContainer/m_Day1/m_TxtDays"));
		}

		[Fact]
		public void AnEggDrawCreditsAPrizeOfTheDrawRulesAndCountsDown()
		{
			int coins = Coins;
			TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditDrawPanel);
			// A single frame lets the panel fill its labels.
			EngineLoop.Frame(1f / 60f);
			// The remaining draws, which the label shows.
			int left = DataClassHandler<CreditLocalData>.data.drawData.dailyCount;
			Assert.Equal("剩余" + left + "次", TextOf("CreditDrawPanel/m_TxtLeft"));
			Assert.True(ScreenView.Tap("CreditDrawPanel/m_BtnDraw"));

			Assert.True(Until(() => ScreenView.Find("GetPropertyPanel") != null));
			// The prize is random: the check passes if any rule in the draw table accounts for
			// both the coin gain and the text shown.
			Assert.Contains(TDCreditDrawRuleTable.dataList, rule => Coins == coins + rule.amount && TextOf("GetPropertyPanel/m_TxtMainValue") == "获得" + rule.amount + "金币");
			// One draw used: the count drops by one.
			Assert.Equal("剩余" + (left - 1) + "次", TextOf("CreditDrawPanel/m_TxtLeft"));
		}

		[Fact]
		public void APopCoinIsCreditedOnceForItsValue()
		{
			TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditPopPrizePanel);
			// The coins show their values once the panel has scaled in.
			EngineLoop.Run(0.5f);
			int coins = Coins;
			// The label reads "+N"; trimming the plus leaves N, so "+30" gives 30.
			int value = int.Parse(TextOf("CreditPopPrizePanel/m_Coins_0/m_TxtGas").TrimStart('+'));
			// TapForMission returns null when no answer comes; ?. then makes the assert fail
			// instead of throwing.
			Assert.Equal("daily_popcoin", TapForMission("CreditPopPrizePanel/m_Coins_0/m_BtnCoin")?.record.mission_id);
			Assert.Equal(coins + value, Coins);
			Assert.Contains("金币+" + value, ScreenView.Dump());

			// The same coin again submits nothing.
			Assert.Null(TapForMission("CreditPopPrizePanel/m_Coins_0/m_BtnCoin", 1));
			Assert.Equal(coins + value, Coins);
		}

		[Fact]
		public void TheInfoButtonShowsThePlayersCoinsAndInvitationCode()
		{
			string code = DataClassHandler<CreditLocalData>.data.inviteCode;
			// The invitation code must come with login.
			Assert.False(string.IsNullOrEmpty(code));
			Assert.True(ScreenView.Tap("WorldUIPanel/m_CtrllerInfo/m_BtnClick"));
			Assert.Equal(Coins.ToString(), TextOf("MyInfoPanel/m_TxtCoins"));
			Assert.Equal("邀请码:" + code, TextOf("MyInfoPanel/m_TxtInviteCode"));
		}

		[Fact]
		public void TheInvitationPanelCountsAPlayerWhoBindsThisPlayersCode()
		{
			// Invitees that other tests brought count too.
			int before = -1;
			// before starts at -1, so the wait can tell when the answer has come, even when the
			// total is 0.
			new CreditHttpHandler().GetInviteRecord(m_Game.userId, false, data => before = data.data.total);
			Assert.True(Until(() => before >= 0));
			int coins = Coins;
			OtherPlayer("invitee-device", DataClassHandler<CreditLocalData>.data.inviteCode);
			// The reward comes with the user info, as on the next start.
			TSingleton<CreditServerMgr>.S.GetUserInfo();
			Assert.True(Until(() => Coins == coins + 500));

			Assert.True(ScreenView.Tap("WorldUIPanel/m_CtrllerInfo/m_BtnClick"));
			Assert.True(ScreenView.Tap("MyInfoPanel/m_BtnShare"));
			// With before = 1, the status shows 2 invited and the reward 2 × 500 = 1000.
			Assert.True(Until(() => TextOf("CreditInvitationPanel/m_TxtStatus") == "已邀请人数:" + (before + 1) + "人"));
			Assert.Equal("获得奖励:" + (before + 1) * 500, TextOf("CreditInvitationPanel/m_TxtReward"));
		}

		[Fact]
		public void TheDeletionRequestFromTheSettingsNeedsTheTickThenIsStored()
		{
			Assert.True(ScreenView.Tap("WorldUIPanel/m_CtrllerInfo/m_BtnClick"));
			Assert.True(ScreenView.Tap("MyInfoPanel/m_BtnSetting"));
			Assert.True(ScreenView.Tap("SettingPanel/m_BtnLogout"));
			// Agree tapped without ticking the toggle.
			Assert.True(ScreenView.Tap("CreditLogoutPanel/m_BtnAgree"));
			EngineLoop.Run(0.2f);
			Assert.Contains("请您确认阅读协议,或者点击取消退出", ScreenView.Dump());
			// The refusal keeps the panel open.
			Assert.NotNull(ScreenView.Find("CreditLogoutPanel"));

			Assert.True(ScreenView.Tap("CreditLogoutPanel/m_ToggleOn"));
			Assert.True(ScreenView.Tap("CreditLogoutPanel/m_BtnAgree"));
			Assert.True(Until(() => ScreenView.Dump().Contains("帐号注销申请已成功提交")));
			Assert.Null(ScreenView.Find("CreditLogoutPanel"));
			// The server holds the request: storing it again overwrites it.
			bool? overwritten = null;
			// Stores under the same key for this user; overwritten true shows that the panel's
			// request had already stored a value there.
			new CreditHttpHandler().StoreUserData(m_Game.userId, "user_logout_request", m_Game.userId, data => overwritten = data.overwritten);
			// The nullable tells "no answer yet" apart from false.
			Assert.True(Until(() => overwritten != null));
			Assert.True(overwritten.Value);
		}

		[Fact]
		public void TheSupplyPanelTakesTheTimeFromTheServer()
		{
			// The server time the game holds is a day old.
			FieldInfo time = typeof(CreditServerMgr).GetField("m_ServerTimestamp", BindingFlags.Instance | BindingFlags.NonPublic);
			long asked = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			// 86400 s back, stored as a string like the field holds it.
			time.SetValue(TSingleton<CreditServerMgr>.S, (asked - 86400).ToString());
			Assert.True(ScreenView.Tap("MenuPanel/m_BtnStamina"));
			// A value at least as new as asked cannot be the stale one, so it came from the server
			// when the panel opened.
			Assert.True(Until(() => long.Parse(TSingleton<CreditServerMgr>.S.ServerTimestamp) >= asked));
			// It also cannot be later than now.
			Assert.True(long.Parse(TSingleton<CreditServerMgr>.S.ServerTimestamp) <= DateTimeOffset.UtcNow.ToUnixTimeSeconds());
		}

		[Fact]
		public void TheWithdrawRuleNamesTheRemoteInvitationNeed()
		{
			// invite_need "1|1000" from the remote config, in place of the default 5 friends with 250000 coins.
			TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditWithdrawConfirmPanel, 1);
			EngineLoop.Frame(1f / 60f);
			Assert.Equal("最后一步：邀请1位好友且每位好友在游戏中获得1000金币即可提现", TextOf("CreditWithdrawConfirmPanel/m_TxtRule"));
		}

		[Fact]
		public void NotificationsAreScheduledAtEachHourFromTheTables()
		{
			StringWriter log = new StringWriter();
			TextWriter console = Console.Out;
			// Captures console output; restored in finally so that a throw does not leave it
			// captured.
			Console.SetOut(log);
			try
			{
				// Schedules notifications at hours 9 and 21.
				TMonoSingleton<CreditMgr>.S.RegisterNotifications(9, 21);
			}
			finally
			{
				Console.SetOut(console);
			}
			foreach (int hour in new[] { 9, 21 })
			{
				// For each hour, at least one table row's title and message, looked up in the
				// language table, must appear in one logged line after "[Notification] H:00 ".
				Assert.Contains(TDCreditNotificatorTable.dataList, row =>
					log.ToString().Contains("[Notification] " + hour + ":00 " + TDCreditLanguageTable.Get(row.title) + " - " + TDCreditLanguageTable.Get(row.msg)));
			}
		}

		[Fact]
		public void ARequestWithAWrongSignIsRefused()
		{
			// The key is read through reflection and saved so it can be restored.
			FieldInfo key = typeof(CreditHttpConfig).GetField("m_SignKey", BindingFlags.Instance | BindingFlags.NonPublic);
			object signKey = key.GetValue(CreditHttpConfig.S);
			int coins = Coins;
			// Any other key gives a sign the server rejects.
			key.SetValue(CreditHttpConfig.S, "ANOTHER_KEY");
			try
			{
				TMonoSingleton<LevelMgr>.S.SubmitLevelComplete(4);
				// Waits only 2 s; no panel means the request was refused, and coins stay the same.
				Assert.False(Until(() => ScreenView.Find("LevelRewardPanel") != null, 2));
				Assert.Equal(coins, Coins);
			}
			finally
			{
				// Restored in finally: the game is shared, so later tests must sign with the right
				// key.
				key.SetValue(CreditHttpConfig.S, signKey);
			}
			// The same request signed with the server's key goes through.
			TMonoSingleton<LevelMgr>.S.SubmitLevelComplete(4);
			Assert.True(Until(() => ScreenView.Find("LevelRewardPanel") != null));
			// Level 4 pays 50 coins.
			Assert.Equal(coins + 50, Coins);
		}
	}
}
