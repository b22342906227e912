namespace Ixberex
{
	/// <summary>
	/// How the topmost panel is masked (UIMgr.topPanelHideMask).
	/// </summary>
	public enum PanelHideMask
	{
		None,
		// The panel takes no input of its own, e.g. while a guide drives it.
		UnInteractive,
	}
}
