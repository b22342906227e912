// Stand-in for Spine's Unity runtime (Spine.Unity.SkeletonGraphic): a UI graphic showing a Spine skeleton
// (nothing is drawn); its skeleton and animation state share one placeholder skeleton data.
using UnityEngine.UI;

namespace Spine.Unity
{
	public class SkeletonGraphic : Graphic
	{
		private Skeleton m_Skeleton;
		private AnimationState m_AnimationState;

		public Skeleton Skeleton
		{
			get
			{
				Load();
				return m_Skeleton;
			}
		}

		public AnimationState AnimationState
		{
			get
			{
				Load();
				return m_AnimationState;
			}
		}

		private void Load()
		{
			if (m_Skeleton == null)
			{
				SkeletonData data = new SkeletonData();
				m_Skeleton = new Skeleton(data);
				m_AnimationState = new AnimationState(data);
			}
		}
	}
}
