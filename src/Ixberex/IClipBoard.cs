namespace Ixberex
{
	/// <summary>
	/// 剪切板的平台实现.
	/// </summary>
	public interface IClipBoard
	{
		void SetText(string str);
		string GetText();
	}
}
