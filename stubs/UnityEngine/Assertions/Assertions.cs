// Stand-in for Unity: the UnityEngine.Assertions namespace, imported by the scripts with nothing used.
namespace UnityEngine.Assertions
{
	internal static class AssertionsMarker
	{
	}
}
