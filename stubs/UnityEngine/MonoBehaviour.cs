// Stands in for Unity's MonoBehaviour: messages are sent by EngineLoop; coroutines run on its frames.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		// OnEnable was sent and OnDisable not yet.
		internal bool m_EnableSent;

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine); }
	}
}
