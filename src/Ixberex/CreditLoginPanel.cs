/*
 * Gates login behind a consent toggle. The WeChat button starts a WeChat login and the tourist
 * button reports a guest login, both only when the toggle is on; otherwise a prompt is shown. The
 * result goes out through the static OnLoginCallBack event, carrying the string from the logged-in
 * event or null for a guest. Three buttons open agreement URLs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditLoginPanel : AbstractPanel
    {
        [SerializeField] private Button m_BtnLogin;
        [SerializeField] private Toggle m_ToggleAgree;
        [SerializeField] private Button m_BtnTouristLogin;

        [SerializeField] private Button m_BtnPrivacy;
        [SerializeField] private Button m_BtnAccount;
        [SerializeField] private Button m_BtnUser;

        /// <summary>
        /// Static, so subscribers attach to the type rather than to a panel instance. A null
        /// argument marks a tourist login.
        /// </summary>
        public static event Action<string> OnLoginCallBack;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnLogin.onClick.AddListener(OnBtnLoginClick);
            m_BtnTouristLogin.onClick.AddListener(OnBtnTouristClick);
            m_BtnPrivacy.onClick.AddListener(OnBtnPrivacyClick);
            m_BtnUser.onClick.AddListener(OnBtnUserClick);
            // The account agreement button is optional and may be left unassigned.
            if (m_BtnAccount != null)
            {
                m_BtnAccount.onClick.AddListener(OnBtnUserAccount);
            }
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            RegisterEvent(CreditEventID.OnCreditUserWechatLogined, OnCreditUserWechatLogined);
            // Opens the privacy panel alongside this one, passing 2 as its argument.
            OpenDependPanel<CreditUI>(CreditUI.CreditPrivacyPanel, 2);
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        private void OnCreditUserWechatLogined(int key, params object[] args)
        {
            // Forwards the first event argument as text. An event without arguments does not
            // invoke the callback.
            if (args != null && args.Length > 0)
            {
                OnLoginCallBack?.Invoke(args[0].ToString());
            }
        }

        private void OnBtnUserClick()
        {
            Application.OpenURL(CreditHttpConfig.userAgreement);
        }

        private void OnBtnPrivacyClick()
        {
            Application.OpenURL(CreditHttpConfig.privacyAgreement);
        }

        private void OnBtnUserAccount()
        {
            Application.OpenURL(CreditHttpConfig.cooperAgreement);
        }

        private void OnBtnTouristClick()
        {
            if (m_ToggleAgree.isOn)
            {
                OnLoginCallBack?.Invoke(null);
            }
            else
            {
                TSingleton<FloatMessage>.S.ShowMsg("请先阅读并同意隐私权政策和用户协议");
            }
        }

        private void OnBtnLoginClick()
        {
            if (m_ToggleAgree.isOn)
            {
                TSingleton<WeShareMgr>.S.Login(LoginType.Wechat);
            }
            else
            {
                TSingleton<FloatMessage>.S.ShowMsg("请先阅读并同意隐私权政策和用户协议");
            }
        }
    }
}
