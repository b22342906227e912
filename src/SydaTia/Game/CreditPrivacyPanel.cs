/*
 * Shows the privacy consent dialog over a mask panel. Two buttons open the privacy and user
 * agreement addresses from CreditHttpConfig. Agreeing closes the dialog and logs "true"; refusing
 * keeps it open, warns that the app cannot be used without consent, and logs "false".
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    // 隐私协议面板
    public class CreditPrivacyPanel : AbstractPanel
    {
        #region 常量&变量
        [SerializeField]
        private Button m_BtnAgree = null;
        [SerializeField]
        private Button m_BtnDisAgree = null;
        [SerializeField]
        private Button m_BtnUA = null;
        [SerializeField]
        private Button m_BtnPA = null;
        #endregion

        #region Overrides

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnPA.onClick.AddListener(OnClickPA);
            m_BtnUA.onClick.AddListener(OnClickUA);
            m_BtnAgree.onClick.AddListener(OnClickAgree);
            m_BtnDisAgree.onClick.AddListener(OnClickDisAgree);
        }

        protected override void OnOpen()
        {
            base.OnOpen();
            OpenDependPanel(EngineUI.MaskPanel);
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        #endregion

        #region 逻辑

        // 点击隐私协议
        private void OnClickPA()
        {
            Application.OpenURL(CreditHttpConfig.privacyAgreement);
        }
        // 点击用户协议
        private void OnClickUA()
        {
            Application.OpenURL(CreditHttpConfig.userAgreement);
        }
        // 确认
        private void OnClickAgree()
        {
            // Agreeing is the only way this panel closes itself.
            CloseSelfPanel();
            TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("CreditPrivacy", "true");
        }
        // 拒绝
        private void OnClickDisAgree()
        {
            // The panel stays open, so the user remains on this dialog until they agree.
            TSingleton<FloatMessage>.S.ShowMsg("请您同意授权，否则无法使用本APP");
            TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("CreditPrivacy", "false");
        }
        #endregion
    }
}
