/*
 * Writes each analysis event to the log with an "[Analysis]" prefix instead of sending it
 * anywhere.
 */
namespace Ixberex
{
	/// <summary>
	/// 数据统计: 本版本没有统计SDK, 事件写入日志.
	/// </summary>
	public class DataAnalysisMgr : TMonoSingleton<DataAnalysisMgr>
	{
		public void CustomEvent(string eventId, string label = null)
		{
			Log.i("[Analysis] {0} {1}", eventId, label);
		}

		public void LevelBegin(string levelId)
		{
			Log.i("[Analysis] LevelBegin {0}", levelId);
		}

		public void SatoriEvt_CheckIn(string day)
		{
			Log.i("[Analysis] CheckIn {0}", day);
		}
	}
}
