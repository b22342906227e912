/*
 * Drives a group of sign-in day views found among its children. Each view is given its index, and
 * all of them refresh on every sign event, through a subscription registered on the owning panel.
 */
using UnityEngine;

namespace Ixberex
{
    public class CreditSignContainer : MonoBehaviour
    {
		private CreditSignItemBase[] m_SignViews;
		private AbstractPanel m_HoldingPanel;
		private int m_SignId;

		public void InitItems(AbstractPanel panel)
		{
			m_HoldingPanel = panel;
			// Views are gathered in hierarchy order, so a view's index is its position among the
			// children.
			m_SignViews = GetComponentsInChildren<CreditSignItemBase>();
			panel.RegisterEvent<CreditEventID>(CreditEventID.OnCreditDoSign, UpdateItems);
			// Fills the views once right away, without waiting for the first sign event.
			UpdateItems(0);
		}

		private void UpdateItems(int key, params object[] args)
		{
			for(int i = 0; i < m_SignViews.Length; i ++)
			{
				m_SignViews[i].SetView(i);
			}
		}
    }
}
