namespace Ixberex
{
	/// <summary>
	/// 积分任务的触发类型; 配表里以名字填写 (GetStringEnum).
	/// </summary>
	public enum CreditTaskType
	{
		None,
		CheckSign,
		CheckAdShow,
		CheckActAdShow,
		CheckDrawCount,
		CheckMaxLvlUp,
		CheckPlayTime,
	}
}
