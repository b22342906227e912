namespace Ixberex
{
	/// <summary>
	/// 页面注册信息
	/// </summary>
	public class PageData
	{
		/// <summary>
		/// Format of a page's prefab path, as PanelData.PREFIX_PATH.
		/// </summary>
		public static string PREFIX_PATH = "Resources/UI/Panels/{0}";
	}
}
