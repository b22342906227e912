// Stand-in for Unity: the iOS device's identifiers (the stand-in device is no iPhone: ad tracking is limited).
namespace UnityEngine.iOS
{
	public static class Device
	{
		public static string advertisingIdentifier
		{
			get { return "00000000-0000-0000-0000-000000000000"; }
		}
	}
}
