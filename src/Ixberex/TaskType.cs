namespace Ixberex
{
	/// <summary>
	/// 任务奖励类型; 取值作为奖励的倍数传给领奖面板.
	/// </summary>
	public enum TaskType
	{
		Task = 1,
		Daily = 2,
	}
}
