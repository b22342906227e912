using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 世界坐标UI
	/// Keeps m_TargetUI over a world point each frame while that point is in view; subclasses say
	/// what the point is (OnWorldUIBinding) and when to update (IsNeedUpdate).
	/// </summary>
	public class WorldUI : MonoBehaviour
	{
		[SerializeField]
		protected Transform     m_TargetUI;
		[SerializeField]
		protected Vector3       m_UIOffset;
		[SerializeField]
		protected Vector3       m_WorldOffset;

		protected WorldUIBinding m_Binding;

		protected virtual bool IsNeedUpdate()
		{
			return true;
		}

		protected virtual void OnWorldUIBinding()
		{
		}

		/// <summary>
		/// Binds again now, e.g. after the followed point changed.
		/// </summary>
		public void UpdateBinding()
		{
			if (IsNeedUpdate())
			{
				OnWorldUIBinding();
			}
		}

		/// <summary>
		/// The main camera sees the point (in front of it and inside the viewport).
		/// </summary>
		protected bool IsWorldPositionInView(Vector3 pos)
		{
			Camera cam = Camera.main;
			if (cam == null)
			{
				return false;
			}
			Vector3 view = cam.WorldToViewportPoint(pos);
			return view.z > 0 && view.x >= 0 && view.x <= 1 && view.y >= 0 && view.y <= 1;
		}

		private void LateUpdate()
		{
			UpdateBinding();
		}
	}
}
