/*
 * Guide step that keeps every active Button non-interactive until a LoadShootTowerGuide event
 * finishes it. The prior interactable flags are saved per button in m_DicButtonState at start and
 * written back at finish.
 */
using System.Collections.Generic;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;
namespace SydaTia.Game
{
    public class MoveCommand : AbstractGuideCommand
    {
        protected override void OnStart()
        {
            TSingleton<EventSystem>.S.Register<EventID>(EventID.LoadShootTowerGuide, LoadShootTowerGuide);
            Button[] buttons = Object.FindObjectsOfType<Button>();
            for (int i = 0; i < buttons.Length; i++)
            {
                // A button already present as a key makes Add throw, so the map must be empty when
                // OnStart runs.
                m_DicButtonState.Add(buttons[i], buttons[i].interactable);
                buttons[i].interactable = false;
            }
        }

        void LoadShootTowerGuide(int key, params object[] para)
        {
            FinishStep();
        }

        protected override void OnFinish(bool forceClean)
        {
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.LoadShootTowerGuide, LoadShootTowerGuide);
            // FindObjectsOfType returns only active objects, so a recorded button that was
            // deactivated or destroyed during the step is not restored.
            Button[] buttons = Object.FindObjectsOfType<Button>();
            for (int i = 0; i < buttons.Length; i++)
            {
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
