namespace Ixberex
{
	/// <summary>
	/// What a panel did with the back key.
	/// </summary>
	public enum BackKeyCodeResult
	{
		// Not handled: the panel below gets the key.
		NOT_PROCESS,
		// Handled, and no panel below gets it.
		PROCESS_AND_BLOCK,
	}
}
