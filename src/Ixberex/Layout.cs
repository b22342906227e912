namespace Ixberex
{
	/// <summary>
	/// 列表布局方向
	/// </summary>
	public enum Layout
	{
		Vertical,
		Horizontal,
	}
}
