// Stand-in for EasyTouch (HedgehogTeam.EasyTouch.Gesture): what a touch event reports (callers read nothing of it).
namespace HedgehogTeam.EasyTouch
{
	public class Gesture
	{
	}
}
