// Stands in for Unity's Input: no touch screen or keyboard; the host presses keys with Input.PressKey
// (stand-in only, e.g. KeyCode.Escape = Android's back key): GetKeyDown answers true during the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		LeftShift = 304,
		Mouse0 = 323,
	}

	public static class Input
	{
		private static readonly object s_Lock = new object();
		private static HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
		private static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

		public static bool multiTouchEnabled { get; set; } = true;
		public static Vector3 mousePosition { get; private set; }

		// Stand-in only (hosts): the key counts as pressed during the next frame.
		public static void PressKey(KeyCode key)
		{
			lock (s_Lock) s_Pending.Add(key);
		}

		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return s_Down.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return false; }

		internal static void NextFrame()
		{
			lock (s_Lock)
			{
				s_Down = s_Pending;
				s_Pending = new HashSet<KeyCode>();
			}
		}

		internal static void ResetInput()
		{
			lock (s_Lock)
			{
				s_Pending = new HashSet<KeyCode>();
				s_Down = new HashSet<KeyCode>();
			}
		}
	}
}
