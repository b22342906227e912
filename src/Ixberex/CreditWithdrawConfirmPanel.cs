/*
 * Shows the invite condition for a withdrawal and asks the server for the player's invite record.
 * The fetched totals fill in the counts and can switch the button from "go invite" to "withdraw
 * now". The button's behaviour depends on the m_CanWithdraw flag set by the fetch.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace Ixberex
{
    public class CreditWithdrawConfirmPanel : AbstractPanel
    {
        [SerializeField] private Text m_TxtRule;
        [SerializeField] private Text m_TxtInvited;
        [SerializeField] private Text m_TxtOK;
        [SerializeField] private Button m_BtnWithdraw;
        [SerializeField] private Button m_BtnBack;
        [SerializeField] private Text m_TxtButton;
        private string m_MissionId;
        private bool m_CanWithdraw;
        protected override void OnUIInit()
		{
            m_BtnWithdraw.onClick.AddListener(OnClickWithdraw);
            m_BtnBack.onClick.AddListener(OnClickBack);
		}

		protected override void OnPanelOpen(params object[] args)
		{
            OpenDependPanel(EngineUI.MaskPanel);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditInviteInfoFetched, OnCreditInviteInfoFetched);
            // The record arrives later through OnCreditInviteInfoFetched, so the flag and button
            // label start in the not-yet-eligible state below.
            TSingleton<CreditServerMgr>.S.GetInviteRecord();
            m_CanWithdraw = false;
            // The rule text reads both required values from the remote invitation settings, the
            // friend count and the coins each friend must earn.
            m_TxtRule.text = string.Format("最后一步：邀请{0}位好友且每位好友在游戏中获得{1}金币即可提现", TSingleton<CreditRemoteConfMgr>.S.invitationHandler.inviteCountNeed, TSingleton<CreditRemoteConfMgr>.S.invitationHandler.inviteCoinNeed);
            m_TxtButton.text = "去邀请";
            if(args != null && args.Length > 0)
            {
                m_MissionId = args[0].ToString();
            }
        }

        private void OnClickBack()
        {
            CloseSelfPanel();
        }

        private void OnClickWithdraw()
        {
            // When eligible, only this panel closes.
            if(m_CanWithdraw)
            {
                CloseSelfPanel();
                return;
            }
            CloseSelfPanel();
            // When not eligible, the withdraw panel behind this one also closes.
            TMonoSingleton<UIMgr>.S.ClosePanelAsUIID<CreditUI>(CreditUI.CreditWithdrawPanel);
        }

        private void OnCreditInviteInfoFetched(int key, params object[] args)
        {
            if(args != null && args.Length > 0)
            {
                // args[0] must be the invitation-record sub-data, or the cast throws.
                CreditHttpPortData.Get_Invitation_Record.SubData data = (CreditHttpPortData.Get_Invitation_Record.SubData)args[0];
                m_TxtInvited.text = string.Format("已邀请好友：{0}人", data.total);
                m_TxtOK.text = string.Format("达标人数：{0}人", data.valid);
                // Both the total invited and the number meeting the target must reach the required
                // count. For example, with 3 needed, 5 invited but 2 valid stays ineligible.
                if(data.total >= TSingleton<CreditRemoteConfMgr>.S.invitationHandler.inviteCountNeed && data.valid >= TSingleton<CreditRemoteConfMgr>.S.invitationHandler.inviteCountNeed)
                {
                    m_TxtButton.text = "立即提现";
                    m_CanWithdraw = true;
                }
            }
        }
    }
}
