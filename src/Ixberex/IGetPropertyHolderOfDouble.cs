namespace Ixberex
{
	/// <summary>
	/// 领取奖励(小数数量, 如碎片)的处理者: 广告看完后由GetPropertyMgr调用ShowPropertyPanel发放并展示.
	/// </summary>
	public interface IGetPropertyHolderOfDouble
	{
		void ShowPropertyPanel();
	}
}
