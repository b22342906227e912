using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 列表基类
	/// A virtualised list on a scroll view: only the items in view have objects. Each refresh (after
	/// SetDataCount and whenever the content scrolls) places the views from the start index and
	/// hands each view with its data index to the cell renderer.
	/// </summary>
	public abstract class IUListView : MonoBehaviour
	{
		public delegate void CellRenderer(Transform root, int index);

		public GameObject       itemPrefab;
		public RectTransform    content;
		public RectTransform    viewPort;
		public Layout           layout;
		public Vector2          spacing;
		public Vector2          padding;

		protected Vector2       scrollRectSize;
		protected int           lstCount;

		private CellRenderer    m_CellRenderer;
		private bool            m_IsInit;
		private Vector2         m_LastContentPos;

		/// <summary>
		/// Keeps the scroll area's size before the viewport is fitted to the content.
		/// </summary>
		public virtual void Init()
		{
			scrollRectSize = (transform as RectTransform).rect.size;
			m_IsInit = true;
		}

		public void SetCellRenderer(CellRenderer renderer)
		{
			m_CellRenderer = renderer;
		}

		public void SetDataCount(int count)
		{
			if (!m_IsInit)
			{
				Init();
			}
			lstCount = count;
			Vector2 contentSize = GetContentSize();
			content.sizeDelta = contentSize;
			AdjustViewportSize(contentSize);
			Refresh();
		}

		/// <summary>
		/// Items shown now: as many as fit, and no more than the data after the start index.
		/// </summary>
		public int GetCurrentShowItemNum()
		{
			return Mathf.Max(0, Mathf.Min(GetMaxShowItemNum(), lstCount - GetStartIndex()));
		}

		public abstract GameObject GetItemGameObject(Transform content, int index);
		public abstract Vector2 GetContentSize();
		public abstract Vector2 GetItemAnchorPos(int index);
		public abstract Vector2 GetItemSize(int index);
		public abstract int GetMaxShowItemNum();
		public abstract int GetStartIndex();
		protected abstract void AdjustViewportSize(Vector2 contentSize);
		public abstract void HideUnusedItems();

		private void LateUpdate()
		{
			if (m_IsInit && content.anchoredPosition != m_LastContentPos)
			{
				Refresh();
			}
		}

		private void Refresh()
		{
			m_LastContentPos = content.anchoredPosition;
			int start = GetStartIndex();
			int num = GetCurrentShowItemNum();
			for (int i = 0; i < num; i++)
			{
				GameObject item = GetItemGameObject(content, i);
				(item.transform as RectTransform).anchoredPosition = GetItemAnchorPos(start + i);
				if (m_CellRenderer != null)
				{
					m_CellRenderer(item.transform, start + i);
				}
			}
			HideUnusedItems();
		}
	}
}
