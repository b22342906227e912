namespace Ixberex
{
	/// <summary>
	/// 状态机的状态工厂; alwaysCreate为true时每次切换都新建状态, 否则复用.
	/// </summary>
	public class FSMStateFactory<T>
	{
		private bool m_AlwaysCreate;

		public FSMStateFactory(bool alwaysCreate)
		{
			m_AlwaysCreate = alwaysCreate;
		}
	}
}
