/*
 * Animated panel that adds no behaviour to AbstractAnimPanel.
 */
using Ixberex;

namespace SydaTia.Game
{
	public class TopPanel : AbstractAnimPanel
	{

	}
}
