/*
 * Lets the player pick a withdrawal amount and start a withdrawal. Toggles in a group choose the
 * item, whose point cost is shown. The token text and item list update from credit events. An
 * invite record fetched on each open decides which confirm panel opens. A bind button logs in with
 * WeChat when no account is linked; otherwise the linked nickname and portrait are shown.
 */
namespace Ixberex
{
	using UnityEngine;
	using UnityEngine.UI;
	using SydaTia.Game;
	using DG.Tweening;
	using System;
	
	public class CreditWithdrawPanel : AbstractPanel
	{
		[SerializeField]
		Text m_TxtTokens;

		[SerializeField]
		Button m_BtnReport;

		[SerializeField]
		Button m_BtnBind;

		[SerializeField]
		ScrollRect m_Scroll;

		[SerializeField]
		ToggleGroup m_ToggleGroup;

		[SerializeField]
		Button m_BtnBack;

		[SerializeField]
		Button m_BtnWithdraw;

		[SerializeField]
		Text m_TxtNeed;

		[SerializeField]
		Text m_TxtWechat;

		[SerializeField]
		NetImageView m_Portrait;

		Toggle[] m_Toggles;

		CreditWithdrawItemBase[] m_WithdrawItems;

		CreditWithdrawItemBase m_CurItem;

		bool m_CanWithdraw;

		/// <summary>
		/// Runs once on setup. Items and toggles are collected from the same group, and each
		/// toggle's old listeners are cleared before the picker is added.
		/// </summary>
		protected override void OnUIInit()
		{
			m_BtnBack.onClick.AddListener(OnClickBack);
			m_BtnWithdraw.onClick.AddListener(OnClickWithdraw);
			m_BtnReport.onClick.AddListener(OnClickReport);
			// The report button is wired but hidden.
			m_BtnReport.gameObject.SetActive(false);
			m_BtnBind.onClick.AddListener(OnClickBind);
			UpdateWithdrawWayUI();

			m_WithdrawItems = m_ToggleGroup.GetComponentsInChildren<CreditWithdrawItemBase>();
			m_Toggles = m_ToggleGroup.GetComponentsInChildren<Toggle>();

			for (int i = 0; i < m_Toggles.Length; i++)
			{
				m_Toggles[i].onValueChanged.RemoveAllListeners();
				m_Toggles[i].onValueChanged.AddListener(OnTogglePick);
			}
		}

		/// <summary>
		/// The withdraw flag resets on every open and becomes true only when the invite record
		/// arrives.
		/// </summary>
		protected override void OnPanelOpen(params object[] args)
		{
			m_CanWithdraw = false;
			RegisterEvent<CreditEventID>(CreditEventID.OnCreditPtUpdate, UpdateToken);
			RegisterEvent<CreditEventID>(CreditEventID.OnCreditWithdrawInfoFetched, UpdateItems);
			RegisterEvent<CreditEventID>(CreditEventID.OnCreditUserInfoFetched, UpdateUI);
			RegisterEvent<CreditEventID>(CreditEventID.OnCreditInviteInfoFetched, OnCreditInviteInfoFetched);

			TSingleton<CreditServerMgr>.S.GetInviteRecord();

			// The current toggle must be read before UpdateItems, which reads the selected item's
			// cost.
			GetCurToggle();
			UpdateToken();
			UpdateItems();
		}

		public void UpdateWithdrawWayUI()
		{
			// An empty WeChat id shows the bind button; otherwise the nickname and portrait
			// replace it.
			if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wechatId))
			{
				m_TxtWechat.gameObject.SetActive(false);
				m_BtnBind.gameObject.SetActive(true);
			}
			else
			{
				m_TxtWechat.gameObject.SetActive(true);
				m_BtnBind.gameObject.SetActive(false);

				m_Portrait.imageUrl = DataClassHandler<CreditLocalData>.data.headImgurl;

				m_TxtWechat.text = DataClassHandler<CreditLocalData>.data.nickname;
			}
		}

		private void UpdateUI(int key, params object[] param)
		{
			UpdateWithdrawWayUI();
		}

		protected override void OnClose()
		{
			base.OnClose();
			TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditSettingBack);
		}

		void UpdateToken(int key = 0, params object[] args)
		{
			m_TxtTokens.text = string.Format("{0}", DataClassHandler<CreditLocalData>.data.strPt);
		}

		/// <summary>
		/// Shows one item per withdraw entry and hides the rest. With 6 items and 4 entries, items
		/// 4 and 5 are hidden.
		/// </summary>
		void UpdateItems(int key = 0, params object[] args)
		{
			for (int i = 0; i < m_WithdrawItems.Length; i++)
			{
				if (i < DataClassHandler<CreditLocalData>.data.withdrawData.lstItems.Count)
				{
					m_WithdrawItems[i].gameObject.SetActive(true);
					m_WithdrawItems[i].UpdateItem(i, DataClassHandler<CreditLocalData>.data.withdrawData.lstItems[i]);
				}
				else
				{
					m_WithdrawItems[i].gameObject.SetActive(false);
				}
			}

			m_TxtNeed.text = string.Format("所需金币 {0}", m_CurItem.needPt);
		}

		void OnCreditInviteInfoFetched(int key, params object[] args)
		{
			// Both the total and the valid counts must reach the remote threshold. With a
			// threshold of 3, total 5 and valid 2 leave the flag false.
			if (args != null && args.Length > 0)
			{
				var item = (CreditHttpPortData.Get_Invitation_Record.SubData)args[0];
				if (item.total >= TSingleton<CreditRemoteConfMgr>.S.invitationHandler.inviteCountNeed && item.valid >= TSingleton<CreditRemoteConfMgr>.S.invitationHandler.inviteCountNeed)
				{
					m_CanWithdraw = true;
				}
			}
		}

		/// <summary>
		/// Every toggle in the group fires on a switch, so only the one turning on updates the
		/// selection.
		/// </summary>
		void OnTogglePick(bool isOn)
		{
			if (isOn)
			{
				GetCurToggle();
			}
		}

		void GetCurToggle()
		{
			m_CurItem = m_ToggleGroup.GetActive().GetComponent<CreditWithdrawItemBase>();
			m_TxtNeed.text = string.Format("所需金币 {0}", m_CurItem.needPt);
		}

		void OnClickBack()
		{
			CloseSelfPanel();
		}

		/// <summary>
		/// Points are checked first. After that, a met invite condition opens the commit panel with
		/// the cash amount; otherwise the confirm panel opens with the item index.
		/// </summary>
		void OnClickWithdraw()
		{
			if (m_CurItem != null)
			{
				if (DataClassHandler<CreditLocalData>.data.GetPts() < m_CurItem.needPt)
				{
					TSingleton<FloatMessage>.S.ShowMsg("金币不足");
					return;
				}

				if (m_CanWithdraw)
				{
					TMonoSingleton<UIMgr>.S.OpenTopPanel(CreditUI.CreditWithdrawCommitPanel, null, m_CurItem.cash);
				}
				else
				{
					TMonoSingleton<UIMgr>.S.OpenTopPanel(CreditUI.CreditWithdrawConfirmPanel, null, m_CurItem.index);
				}
			}
		}

		void OnClickReport()
		{
			TMonoSingleton<UIMgr>.S.OpenTopPanel(CreditUI.CreditPopRecordPanel, null);
		}

		/// <summary>
		/// Login starts only when no WeChat id is stored; UpdateUI refreshes the view when user
		/// info arrives.
		/// </summary>
		void OnClickBind()
		{
			if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wechatId))
			{
				TSingleton<WeShareMgr>.S.Login(LoginType.Wechat);
			}
		}

		/// <summary>
		/// Back closes this panel, and the result stops the key from reaching other panels.
		/// </summary>
		public override BackKeyCodeResult OnBackKeyDown()
		{
			OnClickBack();
			return BackKeyCodeResult.PROCESS_AND_BLOCK;
		}
	}
}
