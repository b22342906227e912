namespace Ixberex
{
	/// <summary>
	/// 状态机的状态工厂; alwaysCreate: 取状态时是否总是新建(否则复用已建的).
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
