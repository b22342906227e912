/*
 * Keeps a world-space UI element bound to a fixed world point. Setting followPosition rebuilds the
 * binding. Updates are needed only while that point is in view. The binding object is created once
 * and then reused.
 */
using UnityEngine;

namespace Ixberex
{
	public class WorldUIBindPos : WorldUI {
		[SerializeField]
		private Vector3 m_FollowPosition;

		/// <summary>
		/// 获取或设置跟随位置
		/// </summary>
		public Vector3 followPosition {
			get { return m_FollowPosition; }
			set {
				m_FollowPosition = value;
				UpdateBinding ();
			}
		}

		protected override bool IsNeedUpdate() {
			return IsWorldPositionInView (m_FollowPosition);
		}

		protected override void OnWorldUIBinding() {
			if (m_Binding == null) {
				m_Binding = new WorldUIBinding ();
			}
			m_Binding.Set (
				this.m_TargetUI,
				this.m_FollowPosition,
				this.m_UIOffset,
				this.m_WorldOffset
			);
		}
	}
}
