namespace Ixberex
{
	/// <summary>
	/// 列表子项对齐
	/// Left/Right apply to vertical lists, Top/Bottom to horizontal ones.
	/// </summary>
	public enum Alignment
	{
		Mid,
		Left,
		Right,
		Top,
		Bottom,
	}
}
