namespace Ixberex
{
	/// <summary>
	/// 表解析函数: 传入表文件的全部字节
	/// </summary>
	public delegate void OnTableParse(byte[] fileData);
}
