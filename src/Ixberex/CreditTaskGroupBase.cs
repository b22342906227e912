/*
 * Shared base for scrolling task lists. Subclasses clone m_ItemBase into m_ObjItems and then call
 * InitItems to store the panel and hide the template. UpdateItems re-fills every clone in order,
 * and ClearItems destroys them.
 */
namespace Ixberex
{
	using SydaTia.Game;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	public class CreditTaskGroupBase : MonoBehaviour
	{
		/// <summary>
		/// Holds only clones, never the template, so ClearItems leaves the template intact.
		/// </summary>
		protected List<GameObject> m_ObjItems = new List<GameObject>();
		[SerializeField]
		protected CreditTaskItemBase m_ItemBase;
		[SerializeField]
		protected ScrollRect m_Scroll;

		/// <summary>
		/// Stored by InitItems; UpdateItems needs it, so UpdateItems must not run before InitItems.
		/// </summary>
		protected AbstractPanel m_HoldingPanel;

		public virtual void InitItems(AbstractPanel panel)
		{
			m_HoldingPanel = panel;
			m_ItemBase.gameObject.SetActive(false);
		}

		public void ClearItems()
		{
			m_ObjItems.ForEach(p => Destroy(p));
			m_ObjItems.Clear();
		}

		/// <summary>
		/// The key and argument parameters are ignored. They exist so this can be registered as an
		/// event handler. Rows refresh by position, so row i is always given index i.
		/// </summary>
		protected void UpdateItems(int key = 0, params object[] args)
		{
			for (int i = 0; i < m_ObjItems.Count; i++)
			{
				m_ObjItems[i].GetComponent<CreditTaskItemBase>().UpdateItem(m_HoldingPanel, i);
			}
		}	
	}

	
}
