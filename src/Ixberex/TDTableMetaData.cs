namespace Ixberex
{
	/// <summary>
	/// 一张表的描述: 表名 (文件名) 和解析函数, 由 TableModule 读取文件后调用解析.
	/// </summary>
	public class TDTableMetaData
	{
		private OnTableParse m_OnParse;
		private string m_TableName;

		public TDTableMetaData(OnTableParse parseFunc, string tableName)
		{
			m_OnParse = parseFunc;
			m_TableName = tableName;
		}

		public string tableName
		{
			get { return m_TableName; }
		}

		public OnTableParse onParse
		{
			get { return m_OnParse; }
		}
	}
}
