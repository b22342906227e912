namespace Ixberex
{
	/// <summary>
	/// 面板注册信息
	/// </summary>
	public class PanelData
	{
		/// <summary>
		/// Format of a panel's prefab path; {0} takes the path the panel is registered with.
		/// </summary>
		public static string PREFIX_PATH = "Resources/UI/Panels/{0}";

		public int      uiID;
		public string   path;
		// Resources loaded along with the panel (null: none).
		public string[] resDepends;
		// One instance at most: opening it again re-opens that instance.
		public bool     isSingleton;
		// Registered while asset-bundle mode was on. Bundles are not built here: both load from Resources.
		public bool     isABMode;

		public string fullPath
		{
			get { return string.Format(PREFIX_PATH, path); }
		}
	}
}
