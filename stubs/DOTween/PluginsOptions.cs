// Stand-in for DOTween: the DG.Tweening.Plugins.Options namespace, imported by the scripts with nothing used.
namespace DG.Tweening.Plugins.Options
{
	internal static class OptionsMarker
	{
	}
}
