/*
 * Guide step that finishes on the next touch start reported by EasyTouch. OnStart subscribes the
 * handler and OnFinish removes it.
 */
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class ScreenTouchCommand : AbstractGuideCommand
    {
        public override void SetParam(object[] pv)
        {

        }

        protected override void OnStart()
        {
            EasyTouch.On_TouchStart += OnTouchStart;
        }

        protected override void OnFinish(bool forceClean)
        {
            EasyTouch.On_TouchStart -= OnTouchStart;
        }

        /// <summary>
        /// The gesture is not inspected, so a touch anywhere on screen counts.
        /// </summary>
        void OnTouchStart(Gesture ges)
        {
            FinishStep();
        }
    }
}
