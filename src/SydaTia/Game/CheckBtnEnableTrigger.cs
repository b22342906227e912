/*
 * Trigger that becomes ready on the first UnLockPicBtn event after Start. It reports true to the
 * stored listener once and then ignores further events until Start is called again.
 */
using Ixberex;
using System;
using UnityEngine;

namespace SydaTia.Game
{
    public class CheckBtnEnableTrigger : ITrigger
    {
        public bool isReady => m_IsBtnEnable;

        private Action<bool, ITrigger> m_Listener;

        private bool m_IsBtnEnable = false;

        public void SetParam(object[] param)
        {
            
        }

        public void Start(Action<bool, ITrigger> l)
        {
            m_Listener = l;
            // Each Start resets readiness, so a restarted trigger waits for a fresh event.
            m_IsBtnEnable = false;
            TSingleton<EventSystem>.S.Register<EventID>(EventID.UnLockPicBtn, OnEventListener);
        }

        public void Stop()
        {
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.UnLockPicBtn, OnEventListener);
            m_Listener = null;
        }

        void OnEventListener(int key, params object[] param)
        {
            if (m_Listener == null)
            {
                return;
            }
            m_IsBtnEnable = true;
            m_Listener(true, this);
            m_Listener = null;
        }
    }
}
