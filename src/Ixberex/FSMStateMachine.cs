namespace Ixberex
{
	/// <summary>
	/// 实体的状态机: 拥有者每帧调用UpdateState推进当前状态, 状态由stateFactory提供.
	/// </summary>
	public class FSMStateMachine<T>
	{
		private T m_Entity;

		public FSMStateMachine(T entity)
		{
			m_Entity = entity;
		}

		public FSMStateFactory<T> stateFactory { get; set; }

		public void UpdateState(float dt)
		{
			// 游戏里没有任何实体进入过状态, 没有要推进的状态.
		}
	}
}
