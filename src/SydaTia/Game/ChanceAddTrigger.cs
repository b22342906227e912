/*
 * Trigger that fires once the wheel chance changes. Start stores the listener and registers for
 * WheelChanceChanged, and the first such event reports true and drops the listener. Stop clears
 * the listener and unregisters.
 */
using Ixberex;
using System;
using UnityEngine;

namespace SydaTia.Game
{
    public class ChanceAddTrigger : ITrigger
    {
        private int m_NeedTaskId;

        public bool isReady => true;

        protected Action<bool, ITrigger> m_Listener;

        public void SetParam(object[] param)
        {

        }

        public void Start(Action<bool, ITrigger> l)
        {
            m_Listener = l;
            TSingleton<EventSystem>.S.Register<EventID>(EventID.WheelChanceChanged, OnEventListener);
        }

        public void Stop()
        {
            m_Listener = null;
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.WheelChanceChanged, OnEventListener);
        }

        /// <summary>
        /// isReady is always true, so only the first event after Start reaches the listener; later
        /// ones stop at the null check.
        /// </summary>
        private void OnEventListener(int key, params object[] args)
        {
            if (m_Listener == null)
            {
                return;
            }
            if (isReady)
            {
                m_Listener(true, this);
                m_Listener = null;
            }
            else
            {
                m_Listener(false, this);
            }
        }
    }
}
