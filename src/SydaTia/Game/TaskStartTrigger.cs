/*
 * Trigger that reports on each OnTaskAdd event after Start. With isReady constant false, every
 * report passes false and the listener is kept until Stop unregisters it.
 */
using Ixberex;
using System;
using UnityEngine;

namespace SydaTia.Game
{
    public class TaskStartTrigger : ITrigger
    {
        public bool isReady => false;

        private int m_NeedTaskId;

        protected Action<bool, ITrigger> m_Listener;

        public void SetParam(object[] param)
        {
            // int.Parse needs a first parameter whose text is an integer; a missing or non-numeric
            // value throws here.
            m_NeedTaskId = int.Parse(param[0].ToString());
        }

        public void Start(Action<bool, ITrigger> l)
        {
            m_Listener = l;
            TSingleton<EventSystem>.S.Register<EventID>(EventID.OnTaskAdd, OnEventListener);
        }

        public void Stop()
        {
            m_Listener = null;
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnTaskAdd, OnEventListener);
        }

        /// <summary>
        /// Each call with a listener set reports false; nothing here compares the event's arguments
        /// to m_NeedTaskId.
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
