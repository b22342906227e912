namespace Ixberex
{
	/// <summary>
	/// 引擎界面ID
	/// Each UI id enum has its own range, so ids of all the enums can share one table.
	/// </summary>
	public enum EngineUI
	{
		FloatMessagePanel = 100001,
		LightMessagePanel,
		MsgBoxPanel,
		HighlightMaskPanel,
		GuideHandPanel,
		MaskPanel,
		ColorFadeTransition,
	}
}
