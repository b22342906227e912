// Stand-in for Unity: the UnityEngine.SceneManagement namespace, imported by the scripts with nothing used.
namespace UnityEngine.SceneManagement
{
	internal static class SceneManagementMarker
	{
	}
}
