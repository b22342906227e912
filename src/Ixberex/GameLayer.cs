namespace Ixberex
{
	/// <summary>
	/// 游戏用到的渲染层 (Unity内置的UI层为5).
	/// </summary>
	public enum GameLayer
	{
		UI = 5,
	}
}
