// Stands in for Unity's Input: no touch screen or keyboard; the host presses keys with Input.PressKey
// (stand-in only, e.g. KeyCode.Escape = Android's back key): GetKeyDown answers true during the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
		Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2,
	}

	public static class Input
	{
		private static readonly object s_Lock = new object();
		private static HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
		private static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

		public static bool multiTouchEnabled { get; set; } = true;
		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return 0; } }

		// Stand-in only (hosts): the key counts as pressed during the next frame.
		public static void PressKey(KeyCode key)
		{
			lock (s_Lock) s_Pending.Add(key);
		}

		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKey(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButtonDown(int button) { return s_Down.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButton(int button) { return s_Down.Contains(KeyCode.Mouse0 + button); }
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
