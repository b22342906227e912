// Stand-in for DOTween Pro's DOTweenAnimation component: a tween set up on the component (here the scale of
// its transform, to endValueV3 and back forever, as a pulsing button) that DOPlay starts or resumes and
// DOPause holds.
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenAnimation : MonoBehaviour
	{
		public float delay;
		public float duration = 0.5f;
		public int loops = -1;
		public LoopType loopType = LoopType.Yoyo;
		public Vector3 endValueV3 = new Vector3(1.1f, 1.1f, 1.1f);

		private Tween m_Tween;

		public void DOPlay()
		{
			if (m_Tween == null || !m_Tween.active)
			{
				m_Tween = transform.DOScale(endValueV3, duration).SetDelay(delay).SetLoops(loops, loopType);
			}
			m_Tween.playing = true;
		}

		public void DOPause()
		{
			if (m_Tween != null)
			{
				m_Tween.playing = false;
			}
		}
	}
}
