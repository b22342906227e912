/*
 * Keeps callback lists in one map keyed by ToInt32 of the key. Register, UnRegister and Send all
 * convert the key this way before each lookup, so values from different enums share the map.
 */
using System;
using System.Collections.Generic;

namespace Ixberex
{
	/// <summary>
	/// 事件中心: 以事件枚举(或其int值)为键注册、注销、发送. 同一个键的枚举值与int值是同一个事件.
	/// 发送过程中注册或注销回调是安全的: 本次发送只通知发送开始时已注册且仍未注销的回调.
	/// </summary>
	public class EventSystem : TSingleton<EventSystem>
	{
		private Dictionary<int, List<OnEvent>> m_AllListenerMap = new Dictionary<int, List<OnEvent>>();

		public bool Register<T>(T key, OnEvent fun) where T : IConvertible
		{
			if (fun == null)
			{
				return false;
			}

			int kv = key.ToInt32(null);
			List<OnEvent> listeners;
			if (!m_AllListenerMap.TryGetValue(kv, out listeners))
			{
				listeners = new List<OnEvent>();
				m_AllListenerMap.Add(kv, listeners);
			}

			// A duplicate callback is refused, so each callback runs at most once per send.
			if (listeners.Contains(fun))
			{
				return false;
			}
			listeners.Add(fun);
			return true;
		}

		public void UnRegister<T>(T key, OnEvent fun) where T : IConvertible
		{
			List<OnEvent> listeners;
			if (m_AllListenerMap.TryGetValue(key.ToInt32(null), out listeners))
			{
				listeners.Remove(fun);
			}
		}

		public bool Send<T>(T key, params object[] param) where T : IConvertible
		{
			int kv = key.ToInt32(null);
			List<OnEvent> listeners;
			// Also returns false once every callback is unregistered, because an emptied list
			// stays in the map.
			if (!m_AllListenerMap.TryGetValue(kv, out listeners) || listeners.Count == 0)
			{
				return false;
			}

			// The copy is what the loop walks, so callbacks added during the send are not called,
			// and the Contains check skips one removed earlier in this send.
			OnEvent[] current = listeners.ToArray();
			for (int i = 0; i < current.Length; i++)
			{
				if (listeners.Contains(current[i]))
				{
					current[i](kv, param);
				}
			}
			return true;
		}
	}
}
