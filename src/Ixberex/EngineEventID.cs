namespace Ixberex
{
	/// <summary>
	/// 引擎事件. 各事件枚举的取值区间互不重叠, 以int为键时也不会冲突.
	/// </summary>
	public enum EngineEventID
	{
		OnApplicationPauseChange = 1000,
		OnApplicationFocusChange,
	}
}
