/*
 * Invite-code entry dialog over a mask panel: confirm sends the typed code to the server manager.
 * The dialog closes itself when the invite-award event comes back, or at once when the field is
 * empty. Every close, whether by button, back key or award, sends the settings-back event.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace Ixberex
{
    /// <summary>
    ///
    /// CreditGetInvitationPanel
    /// 输入邀请码面板
    /// </summary>
    public class CreditGetInvitationPanel : AbstractPanel
    {
       
        [SerializeField]
        InputField m_InputCode;
        [SerializeField]
        Button m_BtnConfirm;
        [SerializeField]
        Button m_BtnBack;
     

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnConfirm.onClick.AddListener(OnClickConfirm);
            m_BtnBack.onClick.AddListener(OnClickBack);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            this.OpenDependPanel<EngineUI>(Ixberex.EngineUI.MaskPanel);
            RegisterEvent(CreditEventID.OnCreditInviteAward, OnCreditInviteAward);      
        }

        protected override void OnClose()
        {
            base.OnClose();
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditSettingBack);
        }

        void OnClickConfirm()
        {
            // An empty field is treated as cancel rather than sent.
            if (string.IsNullOrEmpty(m_InputCode.text))
            {
                CloseSelfPanel();
            }
            else
            {
                // The panel stays open here; OnCreditInviteAward closes it once the award event
                // arrives.
                TSingleton<CreditServerMgr>.S.BindInviteCode(m_InputCode.text);
            }
        }

        void OnClickBack()
        {
            CloseSelfPanel();
        }

        void OnCreditInviteAward(int key, params object[] args)
        {
            CloseSelfPanel();
        }

        public override BackKeyCodeResult OnBackKeyDown()
        {
            OnClickBack();
            // The back key acts like the back button, and the key press goes no further.
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }
    }
}
