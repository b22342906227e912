/*
 * Binds a world-space UI element to a Transform instead of a fixed point, and assigning
 * followTransform rebinds it. A null target stops updates and leaves any earlier binding as it
 * was. The binding object is created on first use and reused.
 */
using UnityEngine;

namespace Ixberex
{
	public class WorldUIBindTransform : WorldUI
	{
		[SerializeField]
		private Transform m_FollowObject;
		/// <summary>
		/// 获取或设置跟随对象
		/// </summary>
		public Transform followTransform
		{
			get { return m_FollowObject; }
			set {
				m_FollowObject = value;
				UpdateBinding ();
			}
		}

		protected override bool IsNeedUpdate() {
			if (this.m_FollowObject == null)
			{
				return false;
			}
			// The target's position is read on every check, so the in-view test follows the object
			// as it moves.
			return IsWorldPositionInView (m_FollowObject.position);
		}

		protected override void OnWorldUIBinding() {
			if (this.m_FollowObject == null)
			{
				return;
			}
			if (m_Binding == null) {
				m_Binding = new WorldUIBinding ();
			}
			m_Binding.Set (
				this.m_TargetUI,
				this.m_FollowObject,
				this.m_UIOffset,
				this.m_WorldOffset
			);
		}
	}
}
