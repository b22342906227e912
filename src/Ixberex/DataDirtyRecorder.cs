/*
 * Holds one dirty flag for a save: any handler bound to it sets the flag, isDirty reads it, and
 * ClearDirty resets it.
 */
namespace Ixberex
{
	/// <summary>
	/// 一份存档共用的"有改动"标记: 存档及其子对象的SetDataDirty都记到这里, 保存后清除.
	/// </summary>
	public class DataDirtyRecorder
	{
		private bool m_IsDirty;

		public bool isDirty
		{
			get { return m_IsDirty; }
		}

		public void SetDirty()
		{
			m_IsDirty = true;
		}

		public void ClearDirty()
		{
			m_IsDirty = false;
		}
	}
}
