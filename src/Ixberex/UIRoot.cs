using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
	/// <summary>
	/// UI根节点
	/// The screen canvas that UIMgr opens its panels under.
	/// </summary>
	public class UIRoot : MonoBehaviour
	{
		[SerializeField]
		private Canvas      m_RootCanvas;
		[SerializeField]
		private Transform   m_PanelRoot;

		public Canvas rootCanvas
		{
			get { return m_RootCanvas; }
		}

		public Transform panelRoot
		{
			get { return m_PanelRoot; }
		}

		/// <summary>
		/// Builds the root: a canvas scaled from a 720x1280 design resolution, with one child that
		/// holds the panels.
		/// </summary>
		public static UIRoot Create()
		{
			GameObject go = new GameObject("UIRoot");
			DontDestroyOnLoad(go);
			UIRoot root = go.AddComponent<UIRoot>();
			root.m_RootCanvas = go.AddComponent<Canvas>();
			go.AddComponent<CanvasScaler>().referenceResolution = new Vector2(720, 1280);
			GameObject panelRoot = new GameObject("PanelRoot");
			panelRoot.AddComponent<RectTransform>();
			panelRoot.transform.SetParent(go.transform, false);
			root.m_PanelRoot = panelRoot.transform;
			return root;
		}
	}
}
