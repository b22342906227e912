// Stand-in for Unity: the EventSystem component (input itself is fed by the host through ScreenView).
namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; set; }
	}
}
