using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 面板基类
	/// UIMgr builds a panel from its registered prefab, calls OnUIInit once for the instance, then
	/// OnOpen and OnPanelOpen(args) on every open. Closing calls OnClose, drops the events the panel
	/// registered and destroys the instance.
	/// </summary>
	public class AbstractPanel : MonoBehaviour
	{
		private PanelData   m_PanelData;
		private ResLoader   m_Loader;
		private bool        m_IsUIInit;
		private bool        m_IsTop;
		private int         m_SortOrder;
		/// <summary>
		/// Panels that opened this one as a dependency, with the order offset each asked for.
		/// </summary>
		private Dictionary<AbstractPanel, int> m_Owners;
		private List<KeyValuePair<int, OnEvent>> m_Events = new List<KeyValuePair<int, OnEvent>>();

		internal int uiID
		{
			get { return m_PanelData.uiID; }
		}

		internal bool isTop
		{
			get { return m_IsTop; }
			set { m_IsTop = value; }
		}

		internal int sortOrder
		{
			get { return m_SortOrder; }
			set { m_SortOrder = value; }
		}

		/// <summary>
		/// A fixed place among the panels; negative (the default) lets UIMgr stack by open order.
		/// </summary>
		public virtual int sortIndex
		{
			get { return -1; }
		}

		protected virtual void OnUIInit()
		{
		}

		protected virtual void OnOpen()
		{
		}

		protected virtual void OnPanelOpen(params object[] args)
		{
		}

		protected virtual void OnClose()
		{
		}

		protected virtual void BeforeDestroy()
		{
		}

		/// <summary>
		/// The back key goes to the topmost panel first; a panel that does not handle it passes it on.
		/// </summary>
		public virtual BackKeyCodeResult OnBackKeyDown()
		{
			return BackKeyCodeResult.NOT_PROCESS;
		}

		public void CloseSelfPanel()
		{
			TMonoSingleton<UIMgr>.S.ClosePanel(this);
		}

		/// <summary>
		/// Opens a panel that belongs to this one (a dimming mask, a notice): it is placed at this
		/// panel's order plus sortOffset (-1: just below) and closes when its last owner closes.
		/// </summary>
		public void OpenDependPanel<T>(T uiID, int sortOffset = -1) where T : IConvertible
		{
			TMonoSingleton<UIMgr>.S.OpenDependPanel(this, uiID.ToInt32(null), sortOffset);
		}

		public void OpenDependPanel<T>(int uiID) where T : IConvertible
		{
			TMonoSingleton<UIMgr>.S.OpenDependPanel(this, uiID, -1);
		}

		/// <summary>
		/// Registers on the global EventSystem; every handler registered here is dropped when the
		/// panel closes.
		/// </summary>
		public void RegisterEvent<T>(T key, OnEvent fun) where T : IConvertible
		{
			RegisterEvent<T>(key.ToInt32(null), fun);
		}

		public void RegisterEvent<T>(int key, OnEvent fun) where T : IConvertible
		{
			TSingleton<EventSystem>.S.Register(key, fun);
			m_Events.Add(new KeyValuePair<int, OnEvent>(key, fun));
		}

		/// <summary>
		/// A sprite of the panel's own art: loaded by name from the panel's prefab folder.
		/// </summary>
		public Sprite FindSprite(string spriteName, bool logIfMissing = true)
		{
			string path = m_PanelData.fullPath;
			Sprite sprite = m_Loader.LoadSync<Sprite>(path.Substring(0, path.LastIndexOf('/') + 1) + spriteName);
			if (sprite == null && logIfMissing)
			{
				Log.w("FindSprite failed:" + spriteName);
			}
			return sprite;
		}

		internal void InitPanel(PanelData data, ResLoader loader)
		{
			m_PanelData = data;
			m_Loader = loader;
		}

		internal void OpenPanel(object[] args)
		{
			if (!m_IsUIInit)
			{
				m_IsUIInit = true;
				OnUIInit();
			}
			OnOpen();
			OnPanelOpen(args);
		}

		internal void ClosePanel()
		{
			OnClose();
			for (int i = 0; i < m_Events.Count; i++)
			{
				TSingleton<EventSystem>.S.UnRegister(m_Events[i].Key, m_Events[i].Value);
			}
			m_Events.Clear();
			BeforeDestroy();
			gameObject.SetActive(false);
			Destroy(gameObject);
		}

		internal void AddOwner(AbstractPanel owner, int sortOffset)
		{
			if (m_Owners == null)
			{
				m_Owners = new Dictionary<AbstractPanel, int>();
			}
			m_Owners[owner] = sortOffset;
			UpdateDependOrder();
		}

		/// <summary>
		/// Returns true when the owner was the last one, so the panel should close with it.
		/// </summary>
		internal bool RemoveOwner(AbstractPanel owner)
		{
			if (m_Owners == null || !m_Owners.Remove(owner))
			{
				return false;
			}
			if (m_Owners.Count == 0)
			{
				return true;
			}
			UpdateDependOrder();
			return false;
		}

		internal bool IsOwnedBy(AbstractPanel owner)
		{
			return m_Owners != null && m_Owners.ContainsKey(owner);
		}

		/// <summary>
		/// A depended panel follows its highest owner.
		/// </summary>
		internal void UpdateDependOrder()
		{
			AbstractPanel top = null;
			foreach (AbstractPanel owner in m_Owners.Keys)
			{
				if (top == null || owner.m_SortOrder > top.m_SortOrder)
				{
					top = owner;
				}
			}
			m_SortOrder = top.m_SortOrder + m_Owners[top];
		}
	}
}
