// Stand-in for the TaurusX ad SDK (TaurusXAdSdk.Api.AdPosition): where a mix (native) ad view sits on screen.
namespace TaurusXAdSdk.Api
{
	public enum AdPosition
	{
		Top,
		Center
	}
}
