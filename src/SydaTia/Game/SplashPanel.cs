/*
 * Splash screen that shows a mixed ad view and closes after a three-second countdown or a button
 * tap. After closing it calls the Action passed as the first open argument. m_CloseTimer holds the
 * Timer id while a countdown runs and -1 otherwise.
 */
using System;
using Ixberex;
using UnityEngine.UI;
using TaurusXAdSdk.Api;

namespace SydaTia.Game
{
    public class SplashPanel : AbstractPanel
    {
        [UnityEngine.SerializeField] private Button m_BtnClose;
        [UnityEngine.SerializeField] private Text m_TxtClose;
        [UnityEngine.SerializeField] private AdMixViewView m_AdView;

        private Action m_Listener;

        private int m_CloseTimer = -1;
        private int m_CloseDuration = 3;


        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnClose.onClick.AddListener(OnClickClose);

            m_AdView.BindAdInterface("SplashMixView");
            m_AdView.SetRetryParams(1, 2);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                m_Listener = args[0] as Action;
            }

            // The ad's vertical offset is the absolute anchored y of the view, truncated to int
            // for ShowAd.
            var adTopHeight = Math.Abs(m_AdView.GetComponent<UnityEngine.RectTransform>().anchoredPosition.y);
            
            m_AdView.ShowAd(0, (int)adTopHeight, AdPosition.Center);

            // Cancels a countdown left from an earlier open so two timers cannot both tick and
            // close the panel.
            if (m_CloseTimer > 0)
            {
                Timer.S.Cancel(m_CloseTimer);
                m_CloseTimer = -1;
            }

            m_CloseTimer = TMonoSingleton<Timer>.S.Post2Really(OnCloseTick, 1, m_CloseDuration);

            m_TxtClose.text = m_CloseDuration.ToString();
        }

        protected override void OnClose()
        {
            base.OnClose();

            m_AdView.HideAd();

            if (m_CloseTimer > 0)
            {
                Timer.S.Cancel(m_CloseTimer);
                m_CloseTimer = -1;
            }
        }

        private void OnCloseTick(int count)
        {
            // Remaining seconds are duration minus ticks, floored at 0. Tick 1 shows 2, and tick 3
            // reaches 0, which stops the timer and closes the panel.
            int needCount = Math.Max(0, m_CloseDuration - count);

            if (needCount <= 0)
            {
                m_TxtClose.text = "0";
                Timer.S.Cancel(m_CloseTimer);
                m_CloseTimer = -1;
                OnClickClose();
                return;
            }

            m_TxtClose.text = needCount.ToString();
        }

        private void OnClickClose()
        {
            CloseSelfPanel();
            // Cleared after the call so a later close does not run the listener again.
            if (m_Listener != null)
            {
                m_Listener();
                m_Listener = null;
            }
        }
    }
}
