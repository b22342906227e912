/*
 * Asks the user to confirm an account deletion request. The agreement toggle is mirrored into
 * m_Agree, and confirming without it only shows a prompt. With agreement, the panel closes, the
 * "user_logout_request" entry is stored for the user id through CreditServerMgr, and a success
 * message appears in its callback. An analytics event records the user id on confirm or "cancel"
 * on refusal. On open, the product name is put into the title, content and link texts.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class CreditLogoutPanel : AbstractPanel
    {
        #region 常量&变量
        [SerializeField]
        private Button m_BtnAgree = null;
        [SerializeField]
        private Button m_BtnDisAgree = null;
        [SerializeField]
        private Toggle m_ToggleOn = null;
        [SerializeField]
        private Text m_TxtTitle = null;
        [SerializeField]
        private Text m_TxtContent = null;
        [SerializeField]
        private Text m_TxtLink = null;
        [SerializeField]
        private Button m_BtnUA = null;

        /// <summary>
        /// Taken from the toggle at init because onValueChanged only reports later changes.
        /// </summary>
        private bool m_Agree = false;//是否已经同意

        #endregion

        #region Overrides

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnUA.onClick.AddListener(OnClickUA);
            m_BtnAgree.onClick.AddListener(OnClickAgree);
            m_BtnDisAgree.onClick.AddListener(OnClickDisAgree);
            m_ToggleOn.onValueChanged.AddListener(OnToggleOn);

            m_Agree = m_ToggleOn.isOn;
        }

        protected override void OnOpen()
        {
            base.OnOpen();

            OpenDependPanel(EngineUI.MaskPanel);
            // Each text's own content is the format string, so its {0} placeholder is replaced by
            // the product name.
            m_TxtTitle.text = string.Format(m_TxtTitle.text, Application.productName);
            m_TxtContent.text = string.Format(m_TxtContent.text, Application.productName);
            m_TxtLink.text = string.Format(m_TxtLink.text, Application.productName);
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        #endregion

        #region 逻辑

        // 点击链接
        private void OnClickUA()
        {
            Application.OpenURL(CreditHttpConfig.logoutAgreement);
        }
        // 确认注销
        private void OnClickAgree()
        {
		    if (!m_Agree)
		    {
			    TSingleton<FloatMessage>.S.ShowMsg("请您确认阅读协议,或者点击取消退出");
                return;
            }
            // The panel closes before the request is sent; only the success callback shows a
            // message.
            CloseSelfPanel();
            TSingleton<CreditServerMgr>.S.StoreUserData("user_logout_request", 
                DataClassHandler<CreditLocalData>.data.userId, (data) => { TSingleton<FloatMessage>.S.ShowMsg("帐号注销申请已成功提交"); });
            // The same event name carries either the user id here or "cancel" on refusal, so the
            // two outcomes differ only by value.
            TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("CreditLogout", DataClassHandler<CreditLocalData>.data.userId);
        }
        // 拒绝
        private void OnClickDisAgree()
        {
            CloseSelfPanel();
            TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("CreditLogout", "cancel");
        }
        // 激活变化
        private void OnToggleOn(bool isOn)
        {
            m_Agree = isOn;
        }

        #endregion
    }
}
