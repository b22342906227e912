/*
 * Guide step that disables all active Buttons while waiting for an item to be recycled.
 * OnItemRecycle finishes the step, and OnFinish unregisters and gives each recorded button back
 * the interactable value it had at start.
 */
using Ixberex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class RecycleCommand : AbstractGuideCommand
    {
        protected override void OnStart()
        {
            TSingleton<EventSystem>.S.Register<EventID>(EventID.OnItemRecycle, OnItemRecycle);
            Button[] buttons = Object.FindObjectsOfType<Button>();
            for (int i = 0; i < buttons.Length; i++)
            {
                // The saved state is read before the button is disabled, so restoring returns it
                // to its earlier value, not to false.
                m_DicButtonState.Add(buttons[i], buttons[i].interactable);
                buttons[i].interactable = false;
            }
        }

        void OnItemRecycle(int key, params object[] para)
        {
            FinishStep();
        }

        protected override void OnFinish(bool forceClean)
        {
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnItemRecycle, OnItemRecycle);
            Button[] buttons = Object.FindObjectsOfType<Button>();
            for (int i = 0; i < buttons.Length; i++)
            {
                // Only buttons recorded at start are touched; newer ones are left as they are.
                if (m_DicButtonState.ContainsKey(buttons[i]))
                {
                    buttons[i].interactable = m_DicButtonState[buttons[i]];
                }
            }
            m_DicButtonState.Clear();
        }
        Dictionary<Button, bool> m_DicButtonState = new Dictionary<Button, bool>();
    }
}
