/*
 * A stamina widget that shows current stamina and a countdown, and opens the supply panel on
 * click. OnInit clears any timer text and calls StaminaMgr.Init, and OnOpen subscribes via the
 * owning panel to start, stop and added events. A start event carries the total seconds and posts
 * a Timer callback; UpdateTimeSec redraws the remaining time, and a stop event or expiry cancels
 * it.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class UIStaminaCtrller : UIBaseCtrller
    {
        [SerializeField]
        private Text m_TxtStamina;

        [SerializeField]
        private Text m_TxtTimer;

        [SerializeField]
        private Button m_BtnClick;

        private int m_TotalSec;
        private int m_Timer = -1;

        public override void OnInit(AbstractPanel panel)
        {
            base.OnInit(panel);
            m_BtnClick.onClick.AddListener(OnClick);

            OnStaminaStopTick();
            StaminaMgr.S.Init();
        }

        public override void OnOpen(params object[] args)
        {
            m_HoldingPanel.RegisterEvent(EventID.OnStaminaStartTick, OnStaminaStartTick);
            m_HoldingPanel.RegisterEvent(EventID.OnStaminaStopTick, OnStaminaStopTick);
            m_HoldingPanel.RegisterEvent(EventID.OnStaminaAdded, OnStaminaAdded);

            OnStaminaAdded();
        }

        public override void OnClose()
        {
        }

        void OnClick()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.SupplyStaminaPanel);
        }

        void OnStaminaStartTick(int key = 0, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                // args[0] can be any object whose ToString gives an integer.
                m_TotalSec = int.Parse(args[0].ToString());
                CleanTimer();
                // A previous timer is cancelled first so only one countdown runs; the returned id
                // is kept so CleanTimer can cancel this one.
                m_Timer = TMonoSingleton<Timer>.S.Post2Really(UpdateTimeSec, 1, m_TotalSec);

                m_TxtTimer.text = DateFormatHelper.FormatTime(Mathf.Max(0, m_TotalSec));
            }
        }

        void OnStaminaStopTick(int key = 0, params object[] args)
        {
            CleanTimer();
            m_TxtTimer.text = DateFormatHelper.FormatTime(0);
        }

        void OnStaminaAdded(int key = 0, params object[] args)
        {
            m_TxtStamina.text = DataClassHandler<GameData>.data.staminaData.stamina.ToString();
        }

        void CleanTimer()
        {
            // Ids above zero mean a live timer; -1 marks none.
            if (m_Timer > 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_Timer);
                m_Timer = -1;
            }
        }

        void UpdateTimeSec(int count)
        {
            // For example, m_TotalSec 1200 and count 1195 show 5 seconds. Once remain reaches zero
            // or below, the timer is cancelled and 0 is shown.
            int remain = m_TotalSec - count;
            if (remain <= 0)
            {
                CleanTimer();
            }

            m_TxtTimer.text = DateFormatHelper.FormatTime(Mathf.Max(0, remain));
        }
    }
}
