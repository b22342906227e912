using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 界面管理器
	/// Opens panels by their UI id (any UI id enum, or its int) from the prefabs UIDataTable
	/// registers, keeps them stacked under the UI root and closes them. Panels opened with
	/// OpenTopPanel sit above the others; a panel with its own sortIndex sits at that place.
	/// </summary>
	public class UIMgr : TMonoSingleton<UIMgr>
	{
		private const int TOP_PANEL_ORDER = 10000000;
		private const int ORDER_STEP = 10;

		private UIRoot              m_UIRoot;
		private List<AbstractPanel> m_Panels = new List<AbstractPanel>();
		private int                 m_OpenCount;
		private PanelHideMask       m_TopPanelHideMask = PanelHideMask.None;

		public UIRoot uiRoot
		{
			get
			{
				if (m_UIRoot == null)
				{
					m_UIRoot = UIRoot.Create();
				}
				return m_UIRoot;
			}
		}

		/// <summary>
		/// How the topmost panel is masked; UnInteractive while a guide drives the input.
		/// </summary>
		public PanelHideMask topPanelHideMask
		{
			get { return m_TopPanelHideMask; }
			set { m_TopPanelHideMask = value; }
		}

		public void OpenPanel<T>(T uiID, params object[] args) where T : IConvertible
		{
			OpenPanel(uiID.ToInt32(null), false, null, args);
		}

		public void OpenPanel<T>(T uiID, Action<AbstractPanel> listener, params object[] args) where T : IConvertible
		{
			OpenPanel(uiID.ToInt32(null), false, listener, args);
		}

		public void OpenPanel<T>(int uiID, params object[] args) where T : IConvertible
		{
			OpenPanel(uiID, false, null, args);
		}

		public void OpenTopPanel<T>(T uiID, Action<AbstractPanel> listener = null, params object[] args) where T : IConvertible
		{
			OpenPanel(uiID.ToInt32(null), true, listener, args);
		}

		public void ClosePanelAsUIID<T>(T uiID) where T : IConvertible
		{
			int id = uiID.ToInt32(null);
			m_Panels.FindAll(panel => panel.uiID == id).ForEach(ClosePanel);
		}

		/// <summary>
		/// The topmost open panel with that id, or null.
		/// </summary>
		public AbstractPanel FindPanel<T>(T uiID) where T : IConvertible
		{
			return FindPanel(uiID.ToInt32(null));
		}

		/// <summary>
		/// UI id of the topmost panel that passes the filter (all do when it is null), or -1. Panels
		/// opened with OpenTopPanel count only with includeTopPanel.
		/// </summary>
		public T FindTopPanel<T>(Func<AbstractPanel, bool> filter = null, bool includeTopPanel = false)
		{
			int id = -1;
			for (int i = m_Panels.Count - 1; i >= 0; i--)
			{
				AbstractPanel panel = m_Panels[i];
				if ((includeTopPanel || !panel.isTop) && (filter == null || filter(panel)))
				{
					id = panel.uiID;
					break;
				}
			}
			return (T)Convert.ChangeType(id, typeof(T));
		}

		/// <summary>
		/// Gives the back key to the panels from the topmost down until one handles it. While the
		/// top panel is masked UnInteractive (a guide drives the input) the key is ignored.
		/// </summary>
		public BackKeyCodeResult OnBackKeyDown()
		{
			if (m_TopPanelHideMask == PanelHideMask.UnInteractive)
			{
				return BackKeyCodeResult.NOT_PROCESS;
			}
			for (int i = m_Panels.Count - 1; i >= 0; i--)
			{
				if (i < m_Panels.Count && m_Panels[i].OnBackKeyDown() == BackKeyCodeResult.PROCESS_AND_BLOCK)
				{
					return BackKeyCodeResult.PROCESS_AND_BLOCK;
				}
			}
			return BackKeyCodeResult.NOT_PROCESS;
		}

		internal void ClosePanel(AbstractPanel panel)
		{
			if (!m_Panels.Remove(panel))
			{
				return;
			}
			panel.ClosePanel();
			// Depended panels close with their last owner.
			m_Panels.FindAll(other => other.RemoveOwner(panel)).ForEach(ClosePanel);
			SortPanels();
		}

		internal void OpenDependPanel(AbstractPanel owner, int uiID, int sortOffset)
		{
			OpenPanel(uiID, owner.isTop, null, null, owner, sortOffset);
		}

		private AbstractPanel FindPanel(int uiID)
		{
			for (int i = m_Panels.Count - 1; i >= 0; i--)
			{
				if (m_Panels[i].uiID == uiID)
				{
					return m_Panels[i];
				}
			}
			return null;
		}

		private AbstractPanel OpenPanel(int uiID, bool isTop, Action<AbstractPanel> listener, object[] args, AbstractPanel owner = null, int sortOffset = 0)
		{
			PanelData data = UIDataTable.Get(uiID);
			if (data == null)
			{
				Log.e("Panel not registered:{0}", uiID);
				return null;
			}
			AbstractPanel panel = data.isSingleton ? FindPanel(uiID) : null;
			if (panel == null)
			{
				panel = CreatePanel(data);
				if (panel == null)
				{
					return null;
				}
				m_Panels.Add(panel);
			}
			panel.isTop = isTop;
			if (owner != null)
			{
				panel.AddOwner(owner, sortOffset);
			}
			else if (panel.sortIndex >= 0)
			{
				panel.sortOrder = panel.sortIndex;
			}
			else
			{
				panel.sortOrder = (isTop ? TOP_PANEL_ORDER : 0) + (++m_OpenCount) * ORDER_STEP;
			}
			UpdateDependents(panel);
			SortPanels();

			panel.OpenPanel(args ?? new object[0]);
			if (listener != null)
			{
				listener(panel);
			}
			return panel;
		}

		private AbstractPanel CreatePanel(PanelData data)
		{
			ResLoader loader = ResLoader.Allocate(data.fullPath);
			if (data.resDepends != null)
			{
				foreach (string res in data.resDepends)
				{
					loader.Add2Load(res);
				}
				loader.LoadSync();
			}
			GameObject prefab = loader.LoadSync<GameObject>(data.fullPath);
			if (prefab == null)
			{
				Log.e("Panel prefab not found:{0}", data.fullPath);
				return null;
			}
			GameObject go = Instantiate(prefab, uiRoot.panelRoot, false);
			AbstractPanel panel = go.GetComponent<AbstractPanel>();
			if (panel == null)
			{
				Log.e("No AbstractPanel on:{0}", data.fullPath);
				Destroy(go);
				return null;
			}
			panel.InitPanel(data, loader);
			return panel;
		}

		private void UpdateDependents(AbstractPanel owner)
		{
			for (int i = 0; i < m_Panels.Count; i++)
			{
				if (m_Panels[i].IsOwnedBy(owner))
				{
					m_Panels[i].UpdateDependOrder();
					UpdateDependents(m_Panels[i]);
				}
			}
		}

		/// <summary>
		/// Later siblings draw above earlier ones, so the panels follow their order under the root.
		/// </summary>
		private void SortPanels()
		{
			// Panels destroyed from outside (scene teardown) are dropped; equal orders keep their
			// open order (OrderBy is stable).
			m_Panels = m_Panels.Where(panel => panel != null).OrderBy(panel => panel.sortOrder).ToList();
			for (int i = 0; i < m_Panels.Count; i++)
			{
				m_Panels[i].transform.SetSiblingIndex(i);
			}
		}
	}
}
