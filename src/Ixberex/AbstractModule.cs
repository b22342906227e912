/*
 * Base for a module hosted by a MonoBehaviour. AwakeCom stores the host before calling OnComAwake,
 * so actor is already usable there, for example to start coroutines. Before AwakeCom runs, actor
 * is null.
 */
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 模块: 由GameMgr.AddCom添加; actor是承载它的MonoBehaviour(协程在它上面跑).
	/// </summary>
	public abstract class AbstractModule
	{
		private MonoBehaviour m_Actor;

		public MonoBehaviour actor
		{
			get { return m_Actor; }
		}

		internal void AwakeCom(MonoBehaviour comActor)
		{
			m_Actor = comActor;
			OnComAwake();
		}

		protected virtual void OnComAwake()
		{
		}
	}
}
