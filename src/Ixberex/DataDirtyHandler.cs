/*
 * Links a saved-data object to a shared dirty flag: SetDirtyRecorder must be called first, and
 * until then SetDataDirty does nothing.
 */
namespace Ixberex
{
	/// <summary>
	/// 存档数据的基类: 数据改动时SetDataDirty, 标记记到所绑定的DataDirtyRecorder上.
	/// 只有公开字段/属性会写进存档, 所以这里的成员都不公开为字段或属性.
	/// </summary>
	public class DataDirtyHandler
	{
		protected DataDirtyRecorder m_Recorder;

		internal DataDirtyRecorder recorder
		{
			get { return m_Recorder; }
		}

		public void SetDirtyRecorder(DataDirtyRecorder recorder)
		{
			m_Recorder = recorder;
		}

		public void SetDataDirty()
		{
			if (m_Recorder != null)
			{
				m_Recorder.SetDirty();
			}
		}
	}
}
