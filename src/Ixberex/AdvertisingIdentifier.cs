/*
 * Reads the iOS device's advertising identifier from UnityEngine.iOS.Device on each access.
 */
namespace Ixberex
{
	/// <summary>
	/// iOS广告标识(IDFA).
	/// </summary>
	public static class AdvertisingIdentifier
	{
		public static string advertisingIdentifier
		{
			get { return UnityEngine.iOS.Device.advertisingIdentifier; }
		}
	}
}
