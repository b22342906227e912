/*
 * Full-screen ad panel that shows one of two mix-view ads, chosen by a bool argument. It remembers
 * which view is showing, so closing the panel or clicking the ad can hide it.
 */
using TaurusXAdSdk.Api;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditMixAdDisplayPanel : AbstractPanel
    {
        [SerializeField] private Button m_BtnBack;
        [SerializeField] private AdMixViewView m_AdView;
        [SerializeField] private AdMixViewView m_FakeAdView;
        /// <summary>
        /// The view currently on screen, or null when no ad is shown. OnClose hides it and clears
        /// it.
        /// </summary>
        AdMixViewView m_CurView = null;
        private string m_MixViewName = "FullscreenMixView";
        private string m_FakeMixViewName = "FakeFullscreenMixView";
        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnBack.onClick.AddListener(OnClickBack);
            m_AdView.BindAdInterface(m_MixViewName);
            m_FakeAdView.BindAdInterface(m_FakeMixViewName);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            RegisterEvent<SDKEventID>(SDKEventID.OnMixViewViewClicked, OnMixViewViewClicked);
            // With no argument, no ad is shown and m_CurView stays null.
            if (args != null && args.Length > 0) 
            {
                ShowAd((bool)args[0]);
            }
        }

        protected override void OnClose()
        {
            base.OnClose();
            if (m_CurView != null) 
            {
                m_CurView.HideAd();
                m_CurView = null;
            }
        }

        /// <summary>
        /// true selects the view bound to "FakeFullscreenMixView" and false the one bound to
        /// "FullscreenMixView". Both are centred with zero offsets.
        /// </summary>
        void ShowAd(bool showFake) 
        {
            if (showFake)
            {
                m_CurView = m_FakeAdView;
                m_FakeAdView.ShowAd(0, 0, AdPosition.Center);
            }
            else 
            {
                m_CurView = m_AdView;
                m_AdView.ShowAd(0, 0, AdPosition.Center);
            }
        }

        private void OnClickBack()
        {
            CloseSelfPanel();
        }

        /// <summary>
        /// Any mix-view click event hides the current ad and closes the panel.
        /// </summary>
        private void OnMixViewViewClicked(int key, params object[] param) 
        {
            if (m_CurView != null) 
            {
                m_CurView.HideAd();
            }
            CloseSelfPanel();
        }
    }
}
