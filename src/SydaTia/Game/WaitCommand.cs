/*
 * Guide step that finishes after a delay. SetParam reads the wait time from the first parameter,
 * and OnStart posts FinishStep to the Timer with that value.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class WaitCommand : AbstractGuideCommand
    {
        private float m_WaitTime;

        public override void SetParam(object[] pv)
        {
            if (pv == null || pv.Length == 0)
            {
                Log.w("GuideHandCommand Init With Invalid Param.");
                return;
            }
            // float.Parse throws on text that is not a number.
            this.m_WaitTime = float.Parse(pv[0].ToString());
        }

        protected override void OnStart()
        {
            TMonoSingleton<Timer>.S.Post2Really((count) => 
            { 
                FinishStep(); 
            }, m_WaitTime);
        }

        protected override void OnFinish(bool forceClean)
        {
         
        }
    }
}
