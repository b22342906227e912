/*
 * Shows a record view behind the shared mask panel; its back button only closes it.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace Ixberex
{
    public class CreditPopRecordPanel : AbstractPanel
    {
        [SerializeField] private Button m_BtnBack;
        protected override void OnUIInit()
		{
            m_BtnBack.onClick.AddListener(OnClickBack);
		}

		protected override void OnPanelOpen(params object[] args)
		{
            OpenDependPanel(EngineUI.MaskPanel);
        }

        private void OnClickBack()
        {
            CloseSelfPanel();
        }
    }
}
