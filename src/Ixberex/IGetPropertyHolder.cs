namespace Ixberex
{
	/// <summary>
	/// 领取奖励(整数数量)的处理者: 广告看完后由GetPropertyMgr调用ShowPropertyPanel发放并展示.
	/// </summary>
	public interface IGetPropertyHolder
	{
		void ShowPropertyPanel();
	}
}
