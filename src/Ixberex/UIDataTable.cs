using System;
using System.Collections.Generic;

namespace Ixberex
{
	/// <summary>
	/// 界面注册表
	/// Panels are registered by UI id with a prefab path relative to PanelData.PREFIX_PATH.
	/// </summary>
	public static class UIDataTable
	{
		private static Dictionary<int, PanelData> s_PanelDataMap = new Dictionary<int, PanelData>();
		private static bool s_IsABMode;

		/// <summary>
		/// Applies to the panels added after it.
		/// </summary>
		public static void SetABMode(bool value)
		{
			s_IsABMode = value;
		}

		/// <summary>
		/// Registering an id again replaces its data. Closed panels are not cached (the next open
		/// builds a fresh one), so cacheCount is not used.
		/// </summary>
		public static void AddPanelData<T>(T uiID, string[] resDepends, string path, bool singleton = true, int cacheCount = 1) where T : IConvertible
		{
			PanelData data = new PanelData();
			data.uiID = uiID.ToInt32(null);
			data.resDepends = resDepends;
			data.path = path;
			data.isSingleton = singleton;
			data.isABMode = s_IsABMode;
			s_PanelDataMap[data.uiID] = data;
		}

		public static PanelData Get(int uiID)
		{
			PanelData data;
			s_PanelDataMap.TryGetValue(uiID, out data);
			return data;
		}
	}
}
