namespace Ixberex
{
	/// <summary>
	/// SDK界面ID
	/// </summary>
	public enum SDKUI
	{
		AdDisplayer = 200001,
		OfficialVersionAdPanel,
	}
}
