/*
 * Loads each save type lazily and writes it back only when needed, keeping one copy per type that
 * every handler instance shares.
 */
namespace Ixberex
{
	/// <summary>
	/// 存档管理: 每种存档T一个JSON文件(persistentDataPath下的"T.json").
	/// data在还未读档时读档, 没有存档则新建空数据; Save在数据有改动(或force)时写入文件;
	/// EnableAutoSave后每隔AUTO_SAVE_INTERVAL秒(真实时间)自动保存一次改动.
	/// </summary>
	public class DataClassHandler<T> where T : IDataClass, new()
	{
		private const float AUTO_SAVE_INTERVAL = 5f;

		/// <summary>
		/// Static fields of a generic class are separate for each T, so each save type has its own
		/// data and timer.
		/// </summary>
		private static T s_Data;
		private static int s_AutoSaveTimer = -1;

		public static T data
		{
			get
			{
				if (s_Data == null)
				{
					LoadData();
				}
				return s_Data;
			}
		}

		private static string fileName
		{
			// A type named PlayerData would be stored as "PlayerData.json".
			get { return typeof(T).Name + ".json"; }
		}

		/// <summary>
		/// Load always reads again and replaces the data in memory, dropping any unsaved changes in
		/// the earlier object.
		/// </summary>
		public void Load()
		{
			LoadData();
		}

		public void EnableAutoSave()
		{
			// Calling this again cancels the earlier timer, so only one auto-save timer runs per
			// type.
			if (s_AutoSaveTimer > 0)
			{
				TMonoSingleton<Timer>.S.Cancel(s_AutoSaveTimer);
			}
			s_AutoSaveTimer = TMonoSingleton<Timer>.S.Post2Really((count) => Save(), AUTO_SAVE_INTERVAL, -1);
		}

		public static void Save(bool force = false)
		{
			// If nothing has been loaded yet, nothing is written and no file is created.
			if (s_Data == null)
			{
				return;
			}

			DataDirtyRecorder recorder = s_Data.recorder;
			// Data with no dirty recorder is written on every Save. Data that has one is written
			// only when it is dirty or the save is forced.
			if (!force && recorder != null && !recorder.isDirty)
			{
				return;
			}

			if (recorder != null)
			{
				// The dirty flag is cleared before the file is written.
				recorder.ClearDirty();
			}
			SerializeHelper.SerializeJsonRelativePath(s_Data, fileName);
		}

		private static void LoadData()
		{
			T loaded = SerializeHelper.DeserializeJsonRelativePath<T>(fileName);
			if (loaded == null)
			{
				loaded = new T();
				// New data gets its empty defaults before OnDataLoadFinish runs, just as loaded
				// data arrives there already filled.
				loaded.InitWithEmptyData();
			}

			// 先记下数据再通知加载完成, 回调里取data拿到的是这一份.
			s_Data = loaded;
			loaded.OnDataLoadFinish();
		}
	}
}
