/*
 * Trigger that waits for the MoveTowerGuide event. The first such event after Start marks it
 * ready, reports true and clears the listener so nothing more is reported. Start resets the flag;
 * Stop clears the listener and unregisters.
 */
using Ixberex;
using System;
using UnityEngine;

namespace SydaTia.Game
{
    public class MoveEnableTrigger : ITrigger
    {
        public bool isReady => m_IsClose;

        private bool m_IsClose = false;

        protected Action<bool, ITrigger> m_Listener;

        public void SetParam(object[] param)
        {
      
        }

        public void Start(Action<bool, ITrigger> l)
        {
            m_IsClose = false;
            m_Listener = l;
            TSingleton<EventSystem>.S.Register<EventID>(EventID.MoveTowerGuide, OnEventListener);
        }

        public void Stop()
        {
            m_Listener = null;
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.MoveTowerGuide, OnEventListener);
        }

        private void OnEventListener(int key, params object[] args)
        {
            if (m_Listener == null)
            {
                return;
            }
            m_IsClose = true;
            m_Listener(true, this);
            m_Listener = null;
        }
    }
}
