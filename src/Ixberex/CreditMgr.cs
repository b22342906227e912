/*
 * Runs the credit module from the game side. It wires the WeChat login callbacks, starts the
 * credit sub-managers, registers the UI panels and data tables, and relays mission rewards and
 * shares to the server manager. InitInfo creates the local info holders and subscribes the three
 * login handlers, which OnApplicationQuit removes. Init resets daily data on a new day, starts the
 * managers and registers event handlers, then asks for user info. Once the info-fetched event
 * arrives, mission and withdraw data are requested and the invite share text is built. Local
 * credit data is saved whenever the app changes focus or quits.
 */
using UnityEngine;
using System.Collections.Generic;
using SydaTia.Game;
using UnityEngine.Events;
using Ixberex;

namespace Ixberex
{
	public class CreditMgr : TMonoSingleton<CreditMgr>
	{
		private CreditLocalInfoMgr m_LocalInfo;
		private CreditJPInfoMgr m_JpInfo;

		/// <summary>
		/// Share text used by DoShare; it stays empty until SetShareSlogan runs after user info is
		/// fetched, so a share made before then sends empty strings.
		/// </summary>
		private string m_ShareTitle = "";
		private string m_ShareDesc = "";
		private string m_ShareUrl = "";

		public override void OnSingletonInit()
		{

		}

		public void InitInfo()
		{
			m_LocalInfo = new CreditLocalInfoMgr();
			m_JpInfo = new CreditJPInfoMgr();

			TSingleton<WeShareMgr>.S.Init();

			// These are static events, so the subscriptions outlive this instance unless
			// OnApplicationQuit removes them.
			WeShareMgr.OnLoginSuccess += this.OnWechatLoginSuccess;
			WeShareMgr.OnLoginCancel += this.OnWechatLoginCancel;
			WeShareMgr.OnLoginFailed += this.OnWechatLoginFailed;

		}

		public void Init(string wechatId = default(string))
		{
			// Daily counters are reset only when CheckIsNewDay reports a positive value for
			// SIGN_DAY_KEY. The reset happens before any sub-manager starts, so the managers see
			// the reset values.
			if(CustomExtensions.CheckIsNewDay(CreditDefine.SIGN_DAY_KEY) > 0)
			{
				//重置每日任务
				DataClassHandler<CreditLocalData>.data.ResetDailyParams();

			}

			TSingleton<CreditServerMgr>.S.Init();

			TSingleton<CreditTaskMgr>.S.Init();

			TSingleton<CreditWheelMgr>.S.Init();

			TSingleton<CreditRemoteConfMgr>.S.Init();
			
			Log.i("CreditMgr inited");

			// Handlers are registered before InitUserInfo so that the info-fetched event caused by
			// that request has a listener.
			TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditTaskRewardGet, OnCreditTaskRewardGet);
			TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditUserInfoFetched, OnUserInfoFetched);

			TSingleton<CreditServerMgr>.S.InitUserInfo(wechatId);

			// The sign check is raised last, after the task manager has been initialised above.
			TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskTrigger, CreditTaskType.CheckSign);

		}

		/// <summary>
		/// The invite code is formatted into both the share title and the description, and the
		/// share URL comes from CreditHttpConfig.shareLink.
		/// </summary>
		void OnUserInfoFetched(int key, params object[] args)
		{
			// 获取当前用户任务信息
			TSingleton<CreditServerMgr>.S.GetMissionInfo();
			// 拉取用户提现记录
			TSingleton<CreditServerMgr>.S.GetWithdrawInfos();
            // 拿到userId之后设置分享url
            TMonoSingleton<CreditMgr>.S.SetShareSlogan(
                TDCreditLanguageTable.GetFormat("InviteTitle", DataClassHandler<CreditLocalData>.data.inviteCode),
                TDCreditLanguageTable.GetFormat("InviteDesc", DataClassHandler<CreditLocalData>.data.inviteCode),
                CreditHttpConfig.shareLink);
        }

		/// <summary>
		/// Each group of panels is added right after its own SetABMode call: the login panel with
		/// AB mode off, and the common and extra panels with it on. Moving a registration call
		/// moves that panel under the other mode.
		/// </summary>
		public void RegisterPanels()
		{
			UIDataTable.SetABMode(false);
			RegisterCreditsPanel_NoAB();

			UIDataTable.SetABMode(true);
			RegisterCreditsPanel_Common();
			RegisterCreditsPanel_Extra();
		}

		/// <summary>
		/// Appends the 12 credit tables after the caller's tables and keeps the caller's order; for
		/// example, 5 game tables give 17 entries, with the credit tables at indices 5 to 16.
		/// </summary>
		public TDTableMetaData[] CombineMetaData(TDTableMetaData[] origin)
		{
			var newMetas = new TDTableMetaData[]{
				TDCreditAchievementTable.metaData,
				TDCreditConstTable.metaData,
				TDCreditWheelTable.metaData,
				TDCreditWithdrawTable.metaData,
				TDCreditTaskTable.metaData,
				TDCreditSignTable.metaData,
				TDCreditJackpotItemTable.metaData,
				TDCreditDrawRuleTable.metaData,
				TDCreditJPTaskTable.metaData,
				TDCreditPrizeTable.metaData,
				TDCreditLanguageTable.GetLanguageMetaData(),
				TDCreditNotificatorTable.metaData
				};

			TDTableMetaData[] combineMetas = new TDTableMetaData[origin.Length + newMetas.Length];
			origin.CopyTo(combineMetas, 0);
			newMetas.CopyTo(combineMetas, origin.Length);

			return combineMetas;
		}

		/// <summary>
		/// Call this after the credit tables are loaded. It fills the const values and the
		/// server-side lookups for achievements, tasks, sign, jackpot tasks and jackpot items.
		/// </summary>
		public void OnTableLoaded()
		{
			TDCreditConstTable.InitConst();
			TDCreditAchievementTable.InitAchievementServerDict();
			TDCreditTaskTable.InitTaskServerDict();
			TDCreditSignTable.InitServerDict();
			TDCreditJPTaskTable.InitServerDict();
			TDCreditJackpotItemTable.InitServerDict();
		}

		public void ShowEntryUI()
		{
			UIMgr.S.OpenTopPanel(CreditUI.CreditTopEntryPanel);
		}

		public void SetShareSlogan(string title, string desc, string url)
		{
			m_ShareTitle = title;
			m_ShareDesc = desc;
			m_ShareUrl = url;
		}

		/// <summary>
		/// Shares, then adds the share bonus.
		/// </summary>
		public void DoShare()
		{
			// The bonus is added as soon as ShareTextWithURL returns, with no check of the share's
			// outcome.
			TSingleton<SocialMgr>.S.ShareTextWithURL(m_ShareTitle, m_ShareDesc, m_ShareUrl);

			DataClassHandler<CreditLocalData>.data.DoShareBonus();
		}

		public void AddCreditsToken(BigInteger count)
		{
			DataClassHandler<CreditLocalData>.data.AddPtCount(count);
		}

		void OnCreditTaskRewardGet(int key, params object[] args)
		{
			// The first event argument is the mission name; a null or empty argument list is
			// ignored.
			if(args == null || args.Length == 0)
				return;

			string missionName = args[0].ToString();
			// Daily missions are turned into staged ids, except jackpot ones. "daily_share" is
			// staged, while "act_chancedaily" also contains "daily" but holds "act_", so it is
			// submitted as is.
			if(missionName.Contains("daily") && !missionName.Contains(CreditDefine.MISSION_JACKPOT))
			{
				missionName = CreditUtils.GetStagedMissionId(missionName);
			}
			TSingleton<CreditServerMgr>.S.MissionSubmit(missionName, 0, 0, 1);
		}

		void RegisterCreditsPanel_NoAB()
		{
			UIDataTable.AddPanelData(CreditUI.CreditLoginPanel, null, "CreditLoginPanel/CreditLoginPanel");
		}

		void RegisterCreditsPanel_Common()
		{
			UIDataTable.AddPanelData(CreditUI.CreditDrawPanel, null, "CreditPanels_Common/CreditDrawPanel/CreditDrawPanel");
			UIDataTable.AddPanelData(CreditUI.CreditBreakEggPanel, null, "CreditPanels_Common/CreditBreakEggPanel/CreditBreakEggPanel");
			UIDataTable.AddPanelData(CreditUI.CreditServerConnectPanel, null, "CreditPanels_Common/CreditServerConnectPanel/CreditServerConnectPanel");
			UIDataTable.AddPanelData(CreditUI.CreditInvitationPanel, null, "CreditPanels_Common/CreditInvitationPanel/CreditInvitationPanel");
			UIDataTable.AddPanelData(CreditUI.CreditGetInvitationPanel, null, "CreditPanels_Common/CreditGetInvitationPanel/CreditGetInvitationPanel");
			UIDataTable.AddPanelData(CreditUI.CreditPopPrizePanel, null, "CreditPanels_Common/CreditPopPrizePanel/CreditPopPrizePanel");
			UIDataTable.AddPanelData(CreditUI.CreditCommonPopPanel, null, "CreditPanels_Common/CreditCommonPopPanel/CreditCommonPopPanel");
			UIDataTable.AddPanelData(CreditUI.CreditMixAdDisplayPanel, null, "CreditPanels_Common/CreditMixAdDisplayPanel/CreditMixAdDisplayPanel");
			UIDataTable.AddPanelData(CreditUI.CreditJackpotPanel, null, "CreditPanels_Common/CreditJackpotPanel/CreditJackpotPanel");
			UIDataTable.AddPanelData(CreditUI.CreditJackpotPopPanel, null, "CreditPanels_Common/CreditJackpotPopPanel/CreditJackpotPopPanel");
			UIDataTable.AddPanelData(CreditUI.CreditPrizeAddressPanel, null, "CreditPanels_Common/CreditPrizeAddressPanel/CreditPrizeAddressPanel");
			UIDataTable.AddPanelData(CreditUI.CreditWithdrawPanel, null, "CreditPanels_Common/CreditWithdrawPanel/CreditWithdrawPanel");
			UIDataTable.AddPanelData(CreditUI.CreditWithdrawConfirmPanel, null, "CreditPanels_Common/CreditWithdrawConfirmPanel/CreditWithdrawConfirmPanel");
			UIDataTable.AddPanelData(CreditUI.CreditPopRecordPanel, null, "CreditPanels_Common/CreditPopRecordPanel/CreditPopRecordPanel");
			UIDataTable.AddPanelData(CreditUI.CreditWithdrawCommitPanel, null, "CreditPanels_Common/CreditWithdrawConfirmPanel/CreditWithdrawCommitPanel");
			UIDataTable.AddPanelData(CreditUI.CreditTaskPanel, null, "CreditPanels_Common/CreditTaskPanel/CreditTaskPanel");
			UIDataTable.AddPanelData(CreditUI.CreditSignPanel, null, "CreditPanels_Common/CreditTaskPanel/CreditSignPanel");
			UIDataTable.AddPanelData(CreditUI.CreditPrivacyPanel, null, "CreditPanels_Common/CreditPrivacyPanel/CreditPrivacyPanel");
			UIDataTable.AddPanelData(CreditUI.CreditLogoutPanel, null, "CreditPanels_Common/CreditLogoutPanel/CreditLogoutPanel");

			UIDataTable.AddPanelData(CreditUI.CreditRankPanel, null, "CreditPanels_Common/CreditRankPanel/CreditRankPanel");
			UIDataTable.AddPanelData(CreditUI.CreditTopEntryPanel, null, "CreditPanels_Common/CreditTopEntryPanel/CreditTopEntryPanel");
			UIDataTable.AddPanelData(CreditUI.CreditMainPanel, null, "CreditPanels_Common/CreditMainPanel/CreditMainPanel");
			UIDataTable.AddPanelData(CreditUI.CreditWheelPanel, null, "CreditPanels_Common/CreditWheelPanel/CreditWheelPanel");
			UIDataTable.AddPanelData(CreditUI.CreditAchievementPanel, null, "CreditPanels_Common/CreditAchievementPanel/CreditAchievementPanel");
			UIDataTable.AddPanelData(CreditUI.CreditJackpotRulePanel, null, "CreditPanels_Common/CreditJackpotRulePanel/CreditJackpotRulePanel");
		}
		void RegisterCreditsPanel_Extra()
		{
			UIDataTable.AddPanelData(CreditUI.MyInfoPanel, null, "CreditPanel_Extra/CreditMyInfoPanel/MyInfoPanel");
			UIDataTable.AddPanelData(CreditUI.GetPropertyPanel, null, "CreditPanel_Extra/CreditGetPropertyPanel/GetPropertyPanel");
			UIDataTable.AddPanelData(CreditUI.GuidePropertyPanel, null, "CreditPanel_Extra/CreditGetPropertyPanel/GuidePropertyPanel");
		}

		/// <summary>
		/// Unity calls this both when the app gains focus and when it loses focus, so data is saved
		/// at each switch.
		/// </summary>
		void OnApplicationFocus(bool focusStatus)
		{
			DataClassHandler<CreditLocalData>.Save(false);
		}

		void OnApplicationQuit()
		{
			DataClassHandler<CreditLocalData>.Save(false);

			WeShareMgr.OnLoginSuccess -= this.OnWechatLoginSuccess;
			WeShareMgr.OnLoginCancel -= this.OnWechatLoginCancel;
			WeShareMgr.OnLoginFailed -= this.OnWechatLoginFailed;

		}

		void OnWechatLoginSuccess(string tmpCode) 
		{
			Log.e(">>>>>> wechat login code received");

            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditUserWechatLogined, tmpCode);

            // The login event is sent in every case, but the WeChat account is bound only when a
            // user id already exists; otherwise the code is left to the listeners of the event.
            if (!string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
            {
                TSingleton<CreditServerMgr>.S.BindUserWechat(CreditHttpConfig.wxAppid, tmpCode);
            }
        }

		void OnWechatLoginFailed(string info)
		{
			TSingleton<FloatMessage>.S.ShowMsg("微信登录失败，请重试");
		}

        void OnWechatLoginCancel(string info)
        {
			TSingleton<FloatMessage>.S.ShowMsg("您已取消微信登录");
        }

		public void RegisterNotifications(params int[] hours)
		{
			// A null array returns before clearing, while an empty array clears all scheduled
			// notifications and schedules none.
			if(hours == null)
				return;

			TMonoSingleton<NotificationMgr>.S.CleanNotification();

			for(int i=0; i< hours.Length; i++)
			{
				SendRandomNotification(hours[i]);
			}
		}

		void SendRandomNotification(int hour)
		{
			// Errors from one notification are logged and swallowed, so the remaining hours in
			// RegisterNotifications are still scheduled.
			try
			{
				var rData = TDCreditNotificatorTable.GetRandomData();
				if(rData != null)
				{
					// The row's title and message are language keys, resolved through the language
					// table before scheduling.
					TMonoSingleton<NotificationMgr>.S.SendNotification(TDCreditLanguageTable.Get(rData.title), TDCreditLanguageTable.Get(rData.msg), hour, true);
				}
			}
			catch(System.Exception e)
			{
				Debug.LogError(e.Message);
			}
		}
	}
}
