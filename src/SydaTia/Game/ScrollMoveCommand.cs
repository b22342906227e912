/*
 * Guide step that scrolls a ScrollRect vertically. The first parameter is the finder that locates
 * its node, and the optional second is the scroll value, parsed as a float. None of its own hooks
 * calls FinishStep.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class ScrollMoveCommand : AbstractGuideCommand
    {
        private IUINodeFinder m_Finder;
        private float m_Val;

        public override void SetParam(object[] pv)
        {
            if (pv == null || pv.Length == 0)
            {
                return;
            }
            m_Finder = pv[0] as IUINodeFinder;
            // With only one parameter, m_Val stays 0.
            if (pv.Length > 1)
            {
                m_Val = Helper.String2Float(pv[1].ToString());
            }
        }

        protected override void OnStart()
        {
            // The cast yields null when the node is not a RectTransform, so that case also returns
            // without scrolling.
            RectTransform targetObj = m_Finder.FindNode(false) as RectTransform;
            if (targetObj == null)
            {
                return;
            }
            ScrollRect scrollRect = targetObj.GetComponent<ScrollRect>();
            if(scrollRect == null)
            {
                return;
            }
            // OnStart needs SetParam to have supplied a finder.
            scrollRect.DoScrollVertical(m_Val, 0.5f);
        }

        protected override void OnFinish(bool forceClean)
        {

        }
    }
}
