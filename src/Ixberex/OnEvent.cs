namespace Ixberex
{
	/// <summary>
	/// 事件回调: key为事件枚举的int值, args为发送时附带的参数.
	/// </summary>
	public delegate void OnEvent(int key, params object[] args);
}
