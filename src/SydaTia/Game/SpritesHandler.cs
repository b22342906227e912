namespace SydaTia.Game
{
	/// <summary>
	/// Holder of the gameplay scene's sprites; GameplayMgr keeps one for the session and nothing
	/// is loaded through it yet.
	/// </summary>
	public class SpritesHandler
	{
	}
}
