/*
 * A top-level entry button that opens the main credit panel as a top panel; opening this panel
 * needs no setup.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace Ixberex
{
    public class CreditTopEntryPanel : AbstractPanel
    {
        [SerializeField] private Button m_BtnEnter;

        protected override void OnUIInit()
		{
            m_BtnEnter.onClick.AddListener(OnClickEnter);
		}

		protected override void OnPanelOpen(params object[] args)
		{
            
        }

        private void OnClickEnter()
        {
            TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditMainPanel);
        }
    }
}
