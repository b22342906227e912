// Stand-in for Unity: data passed with an event to the handler interfaces.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		private EventSystem m_EventSystem;

		public BaseEventData(EventSystem eventSystem)
		{
			m_EventSystem = eventSystem;
		}
	}
}
