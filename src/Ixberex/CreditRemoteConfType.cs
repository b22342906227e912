namespace Ixberex
{
	/// <summary>
	/// 远程配置项类型.
	/// </summary>
	public enum CreditRemoteConfType
	{
		Withdraw,
	}
}
