/*
 * Holds a pending reward until an ad finishes, and throttles fullscreen ads. Callers store a
 * holder with SetHolder or SetHolderDouble; the matching ad-success callback runs its
 * ShowPropertyPanel and then drops it. ShowFullscreenViewAd acts only when the un-double state is
 * set and no cooldown is running. It picks between two ad panels using a counter, and after
 * showing one it blocks further ads until a timer with the configured cooldown fires.
 */
using SydaTia.Game;
using Ixberex;
using UnityEngine;

namespace Ixberex
{
    public class GetPropertyMgr : TSingleton<GetPropertyMgr>
    {
        public void Init()
        {
            m_MaxPopCount = TDCreditConstTable.GetKeyInt("DAILY_POP_COUNT");
            m_CanShowFull = true;
        }
        
        private IGetPropertyHolder m_Holder;
        public void SetHolder(IGetPropertyHolder holder)
        {
            m_Holder = holder;
        }
        
        private IGetPropertyHolderOfDouble m_HolderDouble;
        public void SetHolderDouble(IGetPropertyHolderOfDouble holder)
        {
            m_HolderDouble = holder;
        }

        private int m_MaxPopCount;

        public void OnPropertyAdFinishSuccess(bool isClick)
        {
            if (m_Holder != null)
            {
                m_Holder.ShowPropertyPanel();
                // Cleared so a repeated success callback cannot grant the same reward twice.
                m_Holder = null;
            }
        }

        public void OnDoublePropertyAdFinishSuccess(bool isClick)
        {
            if (m_HolderDouble != null)
            {
                m_HolderDouble.ShowPropertyPanel();
                // Cleared for the same reason, independently of the single-value holder.
                m_HolderDouble = null;
            }
        }

        /// <summary>
        /// 设置 不翻倍 的状态
        /// </summary>
        /// <param name="state"></param>
        public void SetUnDoubleState(bool state)
        {
            m_UnDouble = state;
        }

        private bool m_UnDouble = false;

        private int m_FullscreenAdCounter = 0;
        public void ShowFullscreenViewAd()
        {
            // 是gameover界面提前给奖 则不能出广告（gameover的广告会触发执行OnPropertyAdFinishSuccess）
            if (m_UnDouble && m_CanShowFull)
            {
                bool isShowAd = false;
                // The duration check avoids a modulo by zero. Example: with duration 5 and start
                // 2, counter values 2, 7 and 12 go to the fake-fullscreen panel.
                if (TSingleton<CreditRemoteConfMgr>.S.fullCtrHandler.ctrUpDuration > 0 
                    && m_FullscreenAdCounter % TSingleton<CreditRemoteConfMgr>.S.fullCtrHandler.ctrUpDuration == TSingleton<CreditRemoteConfMgr>.S.fullCtrHandler.ctrUpStart)
                {
                    if (CustomExtensions.IsMixViewAdReady("FakeFullscreenMixView"))
                    {
                        isShowAd = true;
                        TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditMixAdDisplayPanel, null, true);
                    }

                    // Counted even when the fake ad is not ready, so that slot is skipped on the
                    // next call rather than retried.
                    m_FullscreenAdCounter++;
                }
                else if (CustomExtensions.IsMixViewAdReady("FullscreenMixView"))
                {
                    isShowAd = true;
                    TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditMixAdDisplayPanel, null, false);
                    // In this branch the counter only advances when an ad is actually shown.
                    m_FullscreenAdCounter++;
                }

                if (isShowAd)
                {
                    // Cancels any earlier cooldown timer before starting a new one.
                    CleanShowFullTimer();
                    m_ShowFullTimer = TMonoSingleton<Timer>.S.Post2Scale((t) =>
                    {
                        OnShowFullTimerTick(t);
                    }, TSingleton<CreditRemoteConfMgr>.S.fullAdHandler.adCD);
                    
                    // Blocks further fullscreen ads until the cooldown timer fires.
                    m_CanShowFull = false;
                }
            }
        }

        private int m_ShowFullTimer = -1;
        private bool m_CanShowFull = true;

        private void OnShowFullTimerTick(int count)
        {
            // Cooldown over: re-enables fullscreen ads and cancels the timer.
            m_CanShowFull = true;
            CleanShowFullTimer();
        }
        
        private void CleanShowFullTimer()
        {
            if (m_ShowFullTimer > 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_ShowFullTimer);
            }
        }
    }
}
