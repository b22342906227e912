/*
 * Returns its GameObject to the GameObjectPoolMgr pool a delay after each enable, through a Timer
 * callback that is restarted whenever delayTime is set and cancelled on disable.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
	public class AutoRecycleGameObject : MonoBehaviour
	{
		[SerializeField]
		private float m_DelayTime = 1.0f;
		public float delayTime
		{
			get { return m_DelayTime; }
			set
			{
				m_DelayTime = value;
				StartTimer();
			}
		}

		/// <summary>
		/// Holds the pending Timer id, or -1 when none; only positive ids are cancelled, and
		/// cancelling is skipped once the application is quitting.
		/// </summary>
		private int m_Timer = -1;

		private void OnEnable()
		{
			StartTimer();
		}

		private void StartTimer()
		{
			if (m_Timer > 0)
			{
				CancelTimer();
			}

			m_Timer = TMonoSingleton<Timer>.S.Post2Scale(OnTimerTick, m_DelayTime);
		}

		private void OnTimerTick(int tick)
		{
			CancelTimer();

			TMonoSingleton<GameObjectPoolMgr>.S.Recycle(gameObject);
		}

		private void OnDisable()
		{
			CancelTimer();
		}

		private void CancelTimer()
		{
            if (MonoSingleton.isApplicationQuit)
            {
                return;
            }

			if (m_Timer > 0)
			{
				TMonoSingleton<Timer>.S.Cancel(m_Timer);
				m_Timer = -1;
			}
		}
	}
}
