namespace Ixberex
{
	/// <summary>
	/// SDK事件 (取值从2000起).
	/// </summary>
	public enum SDKEventID
	{
		OnMixViewViewClicked = 2000,
	}
}
