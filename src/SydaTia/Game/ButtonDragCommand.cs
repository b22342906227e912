/*
 * Guide step that replays the player's mouse press, hold and release as begin-drag, drag and
 * end-drag events on one UI node found through a finder. OnStart locates the node, sets the top
 * panel's hide mask to UnInteractive and hooks Update into the app loop. OnFinish puts the mask
 * back to None and unhooks Update. Update turns mouse button 0 into the three drag events, with
 * m_HasDown as the only state kept between frames. The raycast helpers test whether the pointer is
 * over the node or one of its children.
 */
using Ixberex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using EventSystem = UnityEngine.EventSystems.EventSystem;
namespace SydaTia.Game
{
    public class ButtonDragCommand : AbstractGuideCommand
    {
        private IUINodeFinder m_Finder;
        private Transform m_TargetButton;
        private bool m_HasDown;
        /// <summary>
        /// Static, so every instance of this command shares one raycast buffer.
        /// </summary>
        private static List<RaycastResult> m_Result = new List<RaycastResult>();

        public override void SetParam(object[] param)
        {
            m_Finder = param[0] as IUINodeFinder;
        }

        protected override void OnStart()
        {
            // With no node found, the mask is left as it was and Update is never hooked.
            m_TargetButton = m_Finder.FindNode(false);
            if (m_TargetButton == null)
            {
                return;
            }
            TMonoSingleton<UIMgr>.S.topPanelHideMask = PanelHideMask.UnInteractive;
            TMonoSingleton<AppLoopMgr>.S.onUpdate += Update;
        }

        protected override void OnFinish(bool forceClean)
        {
            TMonoSingleton<UIMgr>.S.topPanelHideMask = PanelHideMask.None;
            TMonoSingleton<AppLoopMgr>.S.onUpdate -= Update;
        }

        private void OnClickUpOnTarget()
        {
            // Each event gets a fresh PointerEventData at the pointer's position.
            ExecuteEvents.Execute(m_TargetButton.gameObject, new PointerEventData(EventSystem.current) { position = Input.mousePosition }, ExecuteEvents.endDragHandler);
        }

        private void OnClickDownOnTarget()
        {
            ExecuteEvents.Execute(m_TargetButton.gameObject, new PointerEventData(EventSystem.current) { position = Input.mousePosition }, ExecuteEvents.beginDragHandler);
        }
        private void OnDragOnTarget()
        {
            ExecuteEvents.Execute(m_TargetButton.gameObject, new PointerEventData(EventSystem.current) { position = Input.mousePosition }, ExecuteEvents.dragHandler);
        }

        /// <summary>
        /// On the press frame, begin-drag is sent and then drag. Each held frame sends drag. On the
        /// release frame, drag is still sent first, then m_HasDown clears and end-drag follows.
        /// </summary>
        private void Update()
        {
            // A destroyed node compares equal to null in Unity, so Update unhooks itself and
            // stops.
            if (m_TargetButton == null)
            {
                TMonoSingleton<AppLoopMgr>.S.onUpdate -= Update;
                return;
            }
            if (Input.GetMouseButtonDown(0))
            {
                this.m_HasDown = true;
                this.OnClickDownOnTarget();
            }
            if (this.m_HasDown)
            {
                OnDragOnTarget();
            }
            if (!this.m_HasDown)
            {
                return;
            }
            if (Input.GetMouseButtonUp(0))
            {
                this.m_HasDown = false;
                this.CheckIsTouchInTarget();
                this.OnClickUpOnTarget();
            }
        }

        /// <summary>
        /// Raycasts the pointer through the GraphicRaycaster on the node or its nearest parent and
        /// empties the shared buffer after a non-empty hit; every path returns false.
        /// </summary>
        private bool CheckIsTouchInTarget()
        {
            PointerEventData eventData = new PointerEventData(EventSystem.current);
            eventData.position = Input.mousePosition;
            GraphicRaycaster graphic = m_TargetButton.GetComponentInParent<GraphicRaycaster>();
            if (graphic == null)
            {
                return false;
            }
            graphic.Raycast(eventData, m_Result);
            if (m_Result.Count == 0)
            {
                return false;
            }
            m_Result.Clear();
            return false;
        }

        bool IsHitWhiteObject(List<RaycastResult> result)
        {
            if (result == null || result.Count == 0)
            {
                return false;
            }
            // Scans hits from last to first and stops at the first one under the target.
            for (int index = result.Count - 1; index >= 0; index--)
            {
                GameObject targetObj = result[index].gameObject;
                if (targetObj == null)
                {
                    continue;
                }
                if (IsHitWhiteObject(targetObj.transform))
                {
                    return true;
                }
            }
            return false;
        }

        bool IsHitWhiteObject(Transform tr)
        {
            // IsChildOf is also true when tr is the target itself.
            if (tr.IsChildOf(m_TargetButton.transform))
            {
                return true;
            }
            return false;
        }
    }
}
