namespace Ixberex
{
	/// <summary>
	/// 第三方登录方式.
	/// </summary>
	public enum LoginType
	{
		Wechat,
	}
}
