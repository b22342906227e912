/*
 * Shows the player's profile page: point balance and its yuan value, name, portrait, invite code
 * and a banner ad view. OnPanelOpen registers refresh handlers for point and user-info events,
 * fills both views at once and shows the ad. Every button that leaves the page hides the ad first,
 * then opens the withdraw, invitation, get-invitation or settings panel, or closes this one. The
 * ad is shown again when settings report back, and hidden on offline return or an ad click.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
	/// <summary>
	/// 我的界面
	/// </summary>
    public class MyInfoPanel : AbstractPanel {
        [SerializeField]
        private Text m_TxtCoins;
        [SerializeField]
        private Text m_TxtCredits;

        [SerializeField]
        private Text m_TxtName;
        [SerializeField]
        private NetImageView m_ImgPortrait;
        [SerializeField]
        private Image m_ImgPortraitDefualt;
        [SerializeField]
        private Button m_BtnBack;

        [SerializeField]
        private Button m_BtnClose;
        [SerializeField]
        private Button m_BtnWithdraw;
        [SerializeField]
        private Button m_BtnWithdraw1;
        [SerializeField]
        private Button m_BtnShare;
        [SerializeField]
        private Button m_BtnSetting;
        [SerializeField]
        private Text m_TxtInviteCode;
        [SerializeField]
        private Button m_BtnCopy;
        [SerializeField]
        private Button m_BtnGetInvite;
        [SerializeField]
        private AdMixViewView m_AdView;

        /// <summary>
        /// Name of the ad interface bound once in OnUIInit.
        /// </summary>
        string m_MixViewName = "InfoMixView";

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnWithdraw.onClick.AddListener(OnClickWithdraw);
            // Both withdraw buttons share one handler, as do the back and close buttons.
            m_BtnWithdraw1.onClick.AddListener(OnClickWithdraw);
            m_BtnBack.onClick.AddListener(OnClickClose);
            m_BtnClose.onClick.AddListener(OnClickClose);
            m_BtnShare.onClick.AddListener(OnClickShare);
            m_BtnSetting.onClick.AddListener(OnClickSettings);
            m_BtnCopy.onClick.AddListener(OnClickCopy);
            m_BtnGetInvite.onClick.AddListener(OnClickGetInvite);

            m_AdView.BindAdInterface(m_MixViewName);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);

            RegisterEvent<CreditEventID>((int)CreditEventID.OnOfflineBack, OnOfflineBack);
            RegisterEvent<CreditEventID>((int)CreditEventID.OnCreditPtUpdate, OnTokenUpdate);
            // Returning from settings reshows the ad that OnClickSettings hid.
            RegisterEvent<CreditEventID>((int)CreditEventID.OnCreditSettingBack, ShowAd);
            RegisterEvent<CreditEventID>((int)CreditEventID.OnCreditUserInfoFetched, OnUserInfoUpdate);
            RegisterEvent<SDKEventID>((int)SDKEventID.OnMixViewViewClicked, OnAdClick);

            // Called with key 0 to fill the texts right away instead of waiting for the events.
            OnTokenUpdate(0);
            OnUserInfoUpdate(0);

            ShowAd(0);
        }

        void ShowAd(int key, params object[] args) {
            // Uses the view's vertical anchored position, made positive and truncated, as the top
            // offset.
            int y = Mathf.Abs((int)m_AdView.GetComponent<RectTransform>().anchoredPosition.y);
            m_AdView.ShowAd(0, y, TaurusXAdSdk.Api.AdPosition.Top);
        }

        protected override void OnClose()
        {
            base.OnClose();
        }
		
		void OnClickWithdraw()
        {
            m_AdView.HideAd();
            TMonoSingleton<UIMgr>.S.OpenPanel<CreditUI>((int)CreditUI.CreditWithdrawPanel);
        }

        void OnClickClose()
        {
            m_AdView.HideAd();
            CloseSelfPanel();
        }

        void OnOfflineBack(int key, params object[] args) {
            if(m_AdView != null)
                m_AdView.HideAd();
        }

        void OnTokenUpdate(int key, params object[] args) {
            m_TxtCoins.text = string.Format("{0}", DataClassHandler<CreditLocalData>.data.strPt);
            // strPt must parse as a float; 12000 points at a ratio of 10000 shows 1.20 with two
            // decimals.
            m_TxtCredits.text = string.Format("{0:N2}", (float.Parse(DataClassHandler<CreditLocalData>.data.strPt)/ DataClassHandler<CreditLocalData>.data.withdrawData.todayRatio));
        }

        void OnUserInfoUpdate(int key, params object[] args) {
            m_ImgPortrait.imageUrl = DataClassHandler<CreditLocalData>.data.headImgurl;
            // The default portrait is shown only when no image URL is set.
            m_ImgPortraitDefualt.gameObject.SetActive(string.IsNullOrEmpty(m_ImgPortrait.imageUrl));

            // wxnickname is used when not empty, otherwise nickname.
            string strName = string.Format("{0}", string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wxnickname) ? DataClassHandler<CreditLocalData>.data.nickname : DataClassHandler<CreditLocalData>.data.wxnickname);
            Debug.Log("name ==" + strName);
            // 游客 in the name is shown as 用户.
            m_TxtName.text = strName.Replace("游客", "用户");

            // The invite code label is hidden when there is no code.
            if (!string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.inviteCode)) {
                m_TxtInviteCode.gameObject.SetActive(true);
                m_TxtInviteCode.text = string.Format("邀请码:{0}", DataClassHandler<CreditLocalData>.data.inviteCode);
            }
            else
                m_TxtInviteCode.gameObject.SetActive(false);
        }

        void OnClickShare() {
            m_AdView.HideAd();
            TMonoSingleton<UIMgr>.S.OpenPanel<CreditUI>((int)CreditUI.CreditInvitationPanel);
        }

        void OnClickSettings() {
            m_AdView.HideAd();
            TMonoSingleton<UIMgr>.S.OpenPanel<UIID>((int)UIID.SettingPanel);
        }

        void OnClickCopy() {
            // Copies the raw code, without the 邀请码 prefix shown on the label.
            UniClipboard.SetText(DataClassHandler<CreditLocalData>.data.inviteCode);
        }

        void OnClickGetInvite() {
            m_AdView.HideAd();
            TMonoSingleton<UIMgr>.S.OpenPanel<CreditUI>((int)CreditUI.CreditGetInvitationPanel);
        }

        void OnAdClick(int key, params object[] param) {
            if (m_AdView != null) {
                m_AdView.HideAd();
            }
        }

        /// <summary>
        /// The back key closes the page the same way as the close button, ad hide included, and
        /// blocks further handling.
        /// </summary>
        public override BackKeyCodeResult OnBackKeyDown() {
            OnClickClose();
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }
	}
}
