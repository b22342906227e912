using System;
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 特效控制
	/// A pooled effect goes back to GameObjectPoolMgr m_MaxTime seconds after it is shown, and then
	/// calls overCallback once. SetMaxTimeUseless holds it until ResetMaxTimeUseful.
	/// </summary>
	public class ParticleCtrller : MonoBehaviour
	{
		[SerializeField]
		private float   m_MaxTime = 2.0f;

		private float   m_Time;
		private bool    m_IsMaxTimeUseful = true;
		private Action  m_OverCallback;

		public Action overCallback
		{
			get { return m_OverCallback; }
			set { m_OverCallback = value; }
		}

		public void SetMaxTimeUseless()
		{
			m_IsMaxTimeUseful = false;
		}

		/// <summary>
		/// The time counts again from now.
		/// </summary>
		public void ResetMaxTimeUseful()
		{
			m_IsMaxTimeUseful = true;
			m_Time = 0;
		}

		private void OnEnable()
		{
			m_Time = 0;
		}

		private void Update()
		{
			if (!m_IsMaxTimeUseful)
			{
				return;
			}
			m_Time += Time.deltaTime;
			if (m_Time < m_MaxTime)
			{
				return;
			}
			Action callback = m_OverCallback;
			m_OverCallback = null;
			TMonoSingleton<GameObjectPoolMgr>.S.Recycle(gameObject);
			if (callback != null)
			{
				callback();
			}
		}
	}
}
