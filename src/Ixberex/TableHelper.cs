namespace Ixberex
{
	public static class TableHelper
	{
		/// <summary>
		/// 表文件路径, 相对于 StreamingAssets (FileMgr 的根目录): table/表名.txt
		/// </summary>
		public static string GetTableFilePath(string tableName)
		{
			return string.Format("table/{0}.txt", tableName);
		}
	}
}
