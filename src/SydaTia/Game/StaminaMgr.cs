/*
 * Handles stamina recovery timed by the server clock. On Init it works out how long has passed
 * since lastRecoverTime and grants one stamina per SUPPLY_STAMINA_DURATION. It then starts a timer
 * for the rest of the current period. AddStamina keeps one timer running while the returned
 * stamina is below 10 and stops it at 10 or more. When the timer fires, it checks server time
 * again before granting one stamina.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class StaminaMgr : TSingleton<StaminaMgr>
    {
        /// <summary>
        /// Id of the pending recovery timer, or -1 when none is running.
        /// </summary>
        private int m_Timer = -1;

        public void Init()
        {
            CheckLastTime();
        }

        /// <summary>
        /// 计算体力恢复
        /// </summary>
        public void CheckLastTime()
        {
            TSingleton<CreditServerMgr>.S.GetServerTime(() =>
            {
                if (!string.IsNullOrEmpty(GameData.data.staminaData.lastRecoverTime))
                {
                    long time = long.Parse(TSingleton<CreditServerMgr>.S.ServerTimestamp) - long.Parse(GameData.data.staminaData.lastRecoverTime);
                    if (time > 0)
                    {
                        // With a duration of 1200 and 3000 seconds elapsed, this grants 2 stamina
                        // and the timer is set for 1200 − 600 = 600 seconds.
                        long staminaCount = time / Define.SUPPLY_STAMINA_DURATION;
                        //剩余秒数
                        int remainSeconds = (int)(Define.SUPPLY_STAMINA_DURATION - (time % Define.SUPPLY_STAMINA_DURATION));
                        AddStamina((int)staminaCount,remainSeconds);
                        if (staminaCount > 0)
                        {
                            // The baseline moves back to the start of the current partial period
                            // (now − 600 in the example), so partial progress is kept; it is left
                            // alone when no full period has passed.
                            GameData.data.staminaData.SetLastRecoverTime((long.Parse(TSingleton<CreditServerMgr>.S.ServerTimestamp) - time % Define.SUPPLY_STAMINA_DURATION).ToString());
                        }
                    }
                }
                else
                {
                    // On the first run there is no baseline yet, so the current server time
                    // becomes the baseline.
                    GameData.data.staminaData.SetLastRecoverTime(TSingleton<CreditServerMgr>.S.ServerTimestamp);
                }

            },()=> {
                // If the server time cannot be fetched, no stamina is granted and no timer is
                // started here.
                TSingleton<FloatMessage>.S.ShowMsg("服务器验证失败,请检查网络");
            });
        }

        /// <param name="count"></param>
        /// <param name="forceDuration"> 强制重置时间(s) 如果<=0 那么就用默认时间(1200/s)</param>
        public void AddStamina(int count,int forceDuration = 0)
        {
            // forceDuration only matters when a new timer is started here; an already pending
            // timer is left unchanged.
            if (GameData.data.staminaData.AddStamina(count) < 10)
            {
                if (m_Timer < 0)
                {
                    StartAutoRecover(forceDuration);
                }
            }
            else
            {
                if (m_Timer > 0)
                {
                    StopAutoRecover();
                }
            }
        }


        private void StartAutoRecover(int forceDuration = 0)
        {
            int time = forceDuration > 0 ? forceDuration : Define.SUPPLY_STAMINA_DURATION;
            // The id from Post2Really is stored so that StopAutoRecover can cancel it, and
            // listeners receive the duration in seconds.
            m_Timer = TMonoSingleton<Timer>.S.Post2Really(DoAutoRecover, time);
            TSingleton<EventSystem>.S.Send(EventID.OnStaminaStartTick,time);
        }

        private void StopAutoRecover()
        {
            if (m_Timer > 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_Timer);
                m_Timer = -1;
                TSingleton<EventSystem>.S.Send(EventID.OnStaminaStopTick);
            }
        }

        private void DoAutoRecover(int count)
        {
            TSingleton<CreditServerMgr>.S.GetServerTime(()=> {
                if (string.IsNullOrEmpty(GameData.data.staminaData.lastRecoverTime))
                {
                    GameData.data.staminaData.SetLastRecoverTime(TSingleton<CreditServerMgr>.S.ServerTimestamp);
                }
                //服务器时间和本地时间的差在正负30秒以内 采纳自动回复 否则交给Tick自动回复
                if (long.Parse(TSingleton<CreditServerMgr>.S.ServerTimestamp) - long.Parse(GameData.data.staminaData.lastRecoverTime) >= (Define.SUPPLY_STAMINA_DURATION -30))
                {
                    GameData.data.staminaData.SetLastRecoverTime(TSingleton<CreditServerMgr>.S.ServerTimestamp);
                    // The timer is cleared before AddStamina(1), because AddStamina only starts a
                    // new timer when m_Timer is below 0.
                    StopAutoRecover();
                    AddStamina(1);
                }
            },()=> {

            });
        }
    }
}
