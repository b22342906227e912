/*
 * Guide step that locks the UI until the player reaches a new max level. OnStart disables every
 * active Button and records its prior interactable state, and the OnNewMaxLvl event finishes the
 * step. OnFinish restores the recorded states and empties the record.
 */
using System.Collections.Generic;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;
namespace SydaTia.Game
{
    public class MergeCommand : AbstractGuideCommand
    {
        protected override void OnStart()
        {
            TSingleton<EventSystem>.S.Register<EventID>(EventID.OnNewMaxLvl, OnNewMaxLvl);
            Button[] buttons = Object.FindObjectsOfType<Button>();
            for (int i = 0; i < buttons.Length; i++)
            {
                // Dictionary.Add throws on a key already present, so OnStart must not run twice
                // unless OnFinish clears the map in between.
                m_DicButtonState.Add(buttons[i], buttons[i].interactable);
                buttons[i].interactable = false;
            }
        }

        void OnNewMaxLvl(int key, params object[] para)
        {
            FinishStep();
        }

        protected override void OnFinish(bool forceClean)
        {
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnNewMaxLvl, OnNewMaxLvl);
            Button[] buttons = Object.FindObjectsOfType<Button>();
            for (int i = 0; i < buttons.Length; i++)
            {
                // Buttons created during the step are not in the map and keep whatever state they
                // have.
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
