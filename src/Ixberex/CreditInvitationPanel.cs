/*
 * Invite overview dialog: it shows the player's invite code from local data, asks the server
 * manager for the invite record, and fills the invited count and reward texts when the invite-info
 * event delivers the record. Buttons copy the code or the share link to the clipboard, start a
 * share through CreditMgr, or close; closing sends the settings-back event.
 */
using UnityEngine;
using Ixberex;

namespace Ixberex
{
    public class CreditInvitationPanel : AbstractPanel
    {
        [SerializeField]
        UnityEngine.UI.Text m_TxtStatus;
        [SerializeField]
        UnityEngine.UI.Text m_TxtReward;
        [SerializeField]
        UnityEngine.UI.Text m_TxtCode;
        [SerializeField]
        UnityEngine.UI.Text m_TxtLink;
        [SerializeField]
        UnityEngine.UI.Button m_BtnCopyCode;
        [SerializeField]
        UnityEngine.UI.Button m_BtnCopyLink;
        [SerializeField]
        UnityEngine.UI.Button m_BtnShare;
        [SerializeField]
        UnityEngine.UI.Button m_BtnBack;

        int m_Count = 0;


        protected override void OnUIInit()
        {
            m_BtnCopyCode.onClick.AddListener(OnClickCopyCode);
            m_BtnCopyLink.onClick.AddListener(OnClickCopyLink);
            m_BtnShare.onClick.AddListener(OnClickShare);
            m_BtnBack.onClick.AddListener(OnClickBack);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            // Registered before the request so that a reply raised while GetInviteRecord runs
            // still reaches the handler.
            RegisterEvent(CreditEventID.OnCreditInviteInfoFetched, OnCreditInviteInfoFetched);
            this.OpenDependPanel<EngineUI>(Ixberex.EngineUI.MaskPanel);
            TSingleton<CreditServerMgr>.S.GetInviteRecord();
            m_Count = 0;
            m_TxtCode.text = string.Format("我的邀请码:{0}", DataClassHandler<CreditLocalData>.data.inviteCode);
            // Called with no arguments, so the handler's guard leaves the status and reward texts
            // as they are until the event brings data.
            OnCreditInviteInfoFetched(0);
            
        }

        protected override void OnClose()
        {
            base.OnClose();
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditSettingBack);
        }

        void OnClickCopyLink()
        {
            UniClipboard.SetText(CreditHttpConfig.shareLink);
        }

        void OnClickCopyCode()
        {
            UniClipboard.SetText(DataClassHandler<CreditLocalData>.data.inviteCode);
        }

        void OnClickBack()
        {
            CloseSelfPanel();
        }

        void OnCreditInviteInfoFetched(int key, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                // The first event argument must be a Get_Invitation_Record.SubData; any other type
                // makes this cast throw.
                var inviteInfo = (CreditHttpPortData.Get_Invitation_Record.SubData)args[0];
                m_TxtStatus.text = string.Format("已邀请人数:{0}人", inviteInfo.total);
                m_TxtReward.text = string.Format("获得奖励:{0}", inviteInfo.bound_coin);
            }
        }

        void OnClickShare()
        {
            TMonoSingleton<CreditMgr>.S.DoShare();
        }

        public override BackKeyCodeResult OnBackKeyDown()
        {
            OnClickBack();
            // The key press is consumed after closing.
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }

    }
}
