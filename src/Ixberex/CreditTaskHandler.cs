/*
 * Task handlers listen for the credit task trigger event and add progress to their
 * CreditTaskRecorder. RegisterHandler stores the recorder before registering, so it is set before
 * any trigger arrives. A trigger carries the task type, an optional count and an optional extra
 * parameter. On a match the recorder grows, and OnCreditTaskChecked goes out. The play-time
 * handler also runs a timer that fires that trigger once a minute until its recorder is completed.
 */
using System;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// 旧版本，暂时保留兼容
    /// </summary>
    [Obsolete("Use CreditTaskHandler instead.")]
    public class CreditAchievementHandler
    {
    }

    /// <summary>
    /// 事件任务处理类基类
    /// </summary>
    public class CreditTaskHandler
    {
        protected CreditTaskRecorder m_Recorder;

        /// <summary>
        /// 注册任务触发事件
        /// </summary>
        protected virtual void RegisterEvent()
        {
            EventSystem.S.Register(CreditEventID.OnCreditTaskTrigger, OnEventTrigger);
        }

        protected virtual void UnRegisterEvent()
        {
            EventSystem.S.UnRegister(CreditEventID.OnCreditTaskTrigger, OnEventTrigger);
        }

        /// <summary>
        /// 加载现有数据
        /// </summary>
        protected virtual void LoadCurrentNum()
        {
        }

        protected virtual void OnEventTrigger(int key, params object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return;
            }
            // Both sides are compared as strings, so the enum value CheckPlayTime and the string
            // "CheckPlayTime" both match. Every registered handler gets every trigger; only those
            // whose type matches count it.
            if (args[0].ToString() == m_Recorder.GetTaskType().ToString())
            {
                // With a recorder parameter of "5" and args[2] of "3", the trigger is ignored. An
                // empty recorder parameter accepts any value.
                if (args.Length > 2 && !string.IsNullOrEmpty(m_Recorder.GetTaskTypeParam()) && m_Recorder.GetTaskTypeParam() != args[2].ToString())
                {
                    //有额外检查值，判定额外条件不符合，不去增加
                    return;
                }

                int count = 1;
                if (args.Length > 1)
                {
                    // int.Parse throws FormatException if args[1] does not print as an integer.
                    count = int.Parse(args[1].ToString());
                }
                m_Recorder.AddCurrent(count);
                EventSystem.S.Send(CreditEventID.OnCreditTaskChecked, m_Recorder);
            }
        }

        public void RegisterHandler(CreditTaskRecorder recorder)
        {
            m_Recorder = recorder;
            RegisterEvent();
        }

        public void UnRegisterHandler()
        {
            UnRegisterEvent();
        }
    }

    /// <summary>
    /// 检测在线时间任务
    /// </summary>
    public class CreditTaskHandler_CheckPlayTime : CreditTaskHandler
    {
        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            // Cancelling first keeps two timers from running when the handler is registered again.
            CleanTimer();
            // Fires OnTimerOneMinute every 60 seconds, as its name says.
            m_PlayTimer = TMonoSingleton<Timer>.S.Post2Really(OnTimerOneMinute, 60, -1);
        }

        protected override void OnEventTrigger(int key, params object[] args)
        {
            base.OnEventTrigger(key, args);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            CleanTimer();
        }

        void CleanTimer()
        {
            // -1 means no timer is running.
            if (m_PlayTimer > 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_PlayTimer);
                m_PlayTimer = -1;
            }
        }

        void OnTimerOneMinute(int count)
        {
            // Once the recorder is completed, the timer stops itself.
            if (m_Recorder.completed)
            {
                CleanTimer();
                return;
            }
            // This trigger carries only the type, so each minute counts as 1. It reaches every
            // handler whose type is CheckPlayTime.
            EventSystem.S.Send(CreditEventID.OnCreditTaskTrigger, CreditTaskType.CheckPlayTime);
        }

        int m_PlayTimer = -1;
    }
}
