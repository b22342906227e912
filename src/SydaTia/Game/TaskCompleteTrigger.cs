/*
 * Trigger on TaskStateChanged that reports to its listener once at Start and again on each event.
 * isReady is constant false, so every report is false, and only Stop clears the listener and
 * unregisters.
 */
using Ixberex;
using System;
using UnityEngine;

namespace SydaTia.Game
{
    public class TaskCompleteTrigger : ITrigger
    {
        public bool isReady => false;

        protected Action<bool, ITrigger> m_Listener;

        public void SetParam(object[] param)
        {
        }

        public void Start(Action<bool, ITrigger> l)
        {
            m_Listener = l;
            TSingleton<EventSystem>.S.Register<EventID>(EventID.TaskStateChanged, OnEventListener);
            // Checks at once, so the listener learns the current state without waiting for a task
            // change.
            OnEventListener(0);
        }

        public void Stop()
        {
            m_Listener = null;
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.TaskStateChanged, OnEventListener);
        }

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
