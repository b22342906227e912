// Stands in for Unity's MonoBehaviour: messages are sent by EngineLoop; coroutines and Invoke run on its frames.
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
		public void StopCoroutine(Coroutine routine) { EngineLoop.StopCoroutine(this, routine, null); }
		public void StopCoroutine(IEnumerator routine) { EngineLoop.StopCoroutine(this, null, routine); }
		public void StopAllCoroutines() { EngineLoop.StopAllCoroutines(this); }

		public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineLoop.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }
		public bool IsInvoking() { return EngineLoop.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return EngineLoop.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
