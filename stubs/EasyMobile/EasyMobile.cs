// Stand-in for Easy Mobile: the EasyMobile namespace, imported by the scripts with nothing used.
namespace EasyMobile
{
	internal static class EasyMobileMarker
	{
	}
}
