// Stands in for Unity's player loop (not a Unity API: the hooks that hosts, tests and other stand-ins use).
// Holds the scene's objects, sends MonoBehaviour messages (found by name, public or private, inherited),
// runs coroutines, and tears down destroyed objects at the end of each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static int s_AssetMode;
		private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		private static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
		private static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		private static readonly object s_PostLock = new object();
		private static List<Action> s_Posted = new List<Action>();
		private static bool s_InFrame;
		private static bool s_EndOfFramePhase;
		private static bool s_HasQuit;
		private static string s_DataFolder;
		private static string s_PersistentDataPath;

		// Folder that plays Unity's project "Assets/" (holds Resources/ and StreamingAssets/).
		public static string dataFolder
		{
			get { return s_DataFolder ?? Path.GetFullPath("Assets"); }
			set { s_DataFolder = value == null ? null : Path.GetFullPath(value); }
		}

		// Application.persistentDataPath (saves, the PlayerPrefs file). Default: a temp folder.
		public static string persistentDataPath
		{
			get { return s_PersistentDataPath ?? Path.Combine(Path.GetTempPath(), "UnityStandIn", "persistent"); }
			set { s_PersistentDataPath = value == null ? null : Path.GetFullPath(value); }
		}

		// Scene root objects (not prefab assets) in creation order.
		public static IReadOnlyList<GameObject> rootObjects
		{
			get
			{
				var roots = new List<GameObject>();
				foreach (var go in s_Objects)
					if (!go.m_Destroyed && ReferenceEquals(go.transform.m_Parent, null)) roots.Add(go);
				return roots;
			}
		}

		// Called every frame after Update and coroutines (for other stand-ins: tweens, timers).
		public static event Action onTick;

		// True once Quit has run: the host stops its loop.
		public static bool quitRequested { get { return s_HasQuit; } }

		// Thread-safe: queue an action to run on the game thread at the start of the next frame.
		public static void Post(Action action)
		{
			if (action == null) return;
			lock (s_PostLock) s_Posted.Add(action);
		}

		/// <summary>
		/// Only Start, Update, LateUpdate and coroutines run in a frame here, unlike Unity, which
		/// also sends FixedUpdate on its physics timestep, so a behaviour that moves in FixedUpdate
		/// never advances in this stub.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			s_InFrame = true;
			s_EndOfFramePhase = false;
			try
			{
				Time.s_FrameCount++;
				List<Action> posted;
				lock (s_PostLock)
				{
					posted = s_Posted;
					s_Posted = new List<Action>();
				}
				foreach (var a in posted) Try(a);
				Time.Advance(deltaTime);
				Input.NextFrame();
				RunStarts();
				SendToStarted("Update");
				RunCoroutines(false);
				var tick = onTick;
				if (tick != null)
					foreach (Action h in tick.GetInvocationList()) Try(h);
				SendToStarted("LateUpdate");
				s_EndOfFramePhase = true;
				RunCoroutines(true);
				RunDestroyQueue();
			}
			finally
			{
				s_InFrame = false;
			}
		}

		// Runs frames of frameTime until `seconds` of (unscaled) game time have passed; does not sleep.
		public static void Run(float seconds, float frameTime = 1f / 60f)
		{
			for (double t = 0; t < seconds - 1e-6; t += frameTime) Frame(frameTime);
		}

		// Destroys every object, drops queued work and coroutines, resets Time, Input and the asset cache.
		public static void Reset()
		{
			DestroyAll();
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_DestroyQueue.Clear();
			lock (s_PostLock) s_Posted = new List<Action>();
			Time.ResetTime();
			Input.ResetInput();
			Resources.ClearCache();
			PlayerPrefs.Unload();
			s_HasQuit = false;
		}

		public static void SendApplicationPause(bool pause) { SendToActive("OnApplicationPause", pause); }
		public static void SendApplicationFocus(bool focus) { SendToActive("OnApplicationFocus", focus); }

		// OnApplicationQuit to every active behaviour, then the scene is torn down (OnDisable, OnDestroy).
		public static void Quit()
		{
			if (s_HasQuit) return;
			s_HasQuit = true;
			SendToActive("OnApplicationQuit", null);
			DestroyAll();
		}

		private static void DestroyAll()
		{
			for (int pass = 0; pass < 3; pass++)
			{
				var roots = rootObjects;
				if (roots.Count == 0) break;
				foreach (var go in roots) TearDown(go);
			}
		}

		private static void Try(Action a)
		{
			try { a(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		// ---- messages ----
		private static MethodInfo FindMethod(Type type, string name, bool boolArg)
		{
			string key = type.AssemblyQualifiedName + ":" + name;
			lock (s_Methods)
			{
				if (s_Methods.TryGetValue(key, out var cached)) return cached;
				MethodInfo found = null;
				var args = boolArg ? new[] { typeof(bool) } : Type.EmptyTypes;
				for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				{
					found = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
					if (found != null) break;
				}
				return s_Methods[key] = found;
			}
		}

		private static bool Send(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
		{
			var m = FindMethod(mb.GetType(), name, hasArg);
			if (m == null) return false;
			try
			{
				var r = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, hasArg ? new[] { arg } : null, null);
				if (name == "Start" && r is IEnumerator routine && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) StartCoroutine(mb, routine);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return true;
		}

		private static void SendToStarted(string name)
		{
			foreach (var mb in s_Behaviours.ToArray())
				if (mb.m_Started && mb.m_EnableSent && !mb.m_Destroyed) Send(mb, name);
		}

		private static void SendToActive(string name, object arg)
		{
			foreach (var mb in s_Behaviours.ToArray())
				if (mb.m_Awoken && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) Send(mb, name, arg, arg != null);
		}

		private static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (var mb in s_Behaviours.ToArray())
				{
					if (mb.m_Started || !mb.m_EnableSent || mb.m_Destroyed) continue;
					mb.m_Started = true;
					any = true;
					Send(mb, "Start");
				}
				if (!any) break;
			}
		}

		// The object of these components just became active in the scene (or was created active).
		internal static void Activate(GameObject go)
		{
			foreach (var c in go.m_Components.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy) return;
				if (c is MonoBehaviour mb) Wake(mb);
			}
			foreach (var ch in go.transform.m_Children.ToArray())
				if (ch.m_GameObject.m_ActiveSelf && !go.m_Destroyed && go.activeInHierarchy) Activate(ch.m_GameObject);
		}

		// Awake once, then OnEnable when enabled; the object is active in the scene.
		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.m_Destroyed) return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Send(mb, "Awake");
			}
			if (mb.m_Enabled && !mb.m_EnableSent && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
			{
				mb.m_EnableSent = true;
				Send(mb, "OnEnable");
			}
		}

		// The object just became inactive: OnDisable, and its coroutines stop.
		internal static void Deactivate(GameObject go)
		{
			foreach (var c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb)) continue;
				StopAllCoroutines(mb);
				if (mb.m_EnableSent)
				{
					mb.m_EnableSent = false;
					Send(mb, "OnDisable");
				}
			}
			foreach (var ch in go.transform.m_Children.ToArray())
				if (ch.m_GameObject.m_ActiveSelf) Deactivate(ch.m_GameObject);
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			var go = mb.m_GameObject;
			if (ReferenceEquals(go, null) || go.m_IsAsset || mb.m_Destroyed || !mb.m_Awoken || !go.activeInHierarchy) return;
			if (mb.m_Enabled && !mb.m_EnableSent)
			{
				mb.m_EnableSent = true;
				Send(mb, "OnEnable");
			}
			else if (!mb.m_Enabled && mb.m_EnableSent)
			{
				mb.m_EnableSent = false;
				Send(mb, "OnDisable");
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
			{
				Debug.LogError("StartCoroutine: the routine is null");
				return null;
			}
			if (owner.m_Destroyed || ReferenceEquals(owner.m_GameObject, null) || owner.m_GameObject.m_IsAsset || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { m_Owner = owner };
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			foreach (var c in s_Coroutines)
				if (ReferenceEquals(c.m_Owner, owner)) c.m_Done = true;
		}

		// Runs the coroutine to its next yield (nested IEnumerators run at once, as in Unity).
		private static void Advance(Coroutine co)
		{
			co.m_Wait = null;
			while (!co.m_Done)
			{
				if (co.m_Stack.Count == 0)
				{
					co.m_Done = true;
					break;
				}
				var top = co.m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					co.m_Done = true;
					break;
				}
				if (co.m_Done) break;
				if (!moved)
				{
					co.m_Stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					co.m_Stack.Push(nested);
					continue;
				}
				co.m_Wait = y;
				if (y is WaitForSeconds w) co.m_ResumeTime = Time.time + w.m_Seconds;
				co.m_ResumeFrame = y is WaitForEndOfFrame && s_InFrame && !s_EndOfFramePhase ? Time.frameCount : Time.frameCount + 1;
				break;
			}
		}

		private static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (Time.frameCount < co.m_ResumeFrame) return false;
			var y = co.m_Wait;
			if (y is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (y is WaitForSeconds) return Time.time >= co.m_ResumeTime;
			if (y is Coroutine c) return c.m_Done;
			return true;
		}

		private static void RunCoroutines(bool endOfFrame)
		{
			foreach (var co in s_Coroutines.ToArray())
			{
				if (co.m_Done) continue;
				var o = co.m_Owner;
				if (o.m_Destroyed || !o.m_GameObject.activeInHierarchy)
				{
					co.m_Done = true;
					continue;
				}
				if (Ready(co, endOfFrame)) Advance(co);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		// ---- Destroy ----
		internal static void QueueDestroy(Object obj, float delay)
		{
			s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, delay <= 0f ? float.NegativeInfinity : Time.time + delay));
		}

		private static void RunDestroyQueue()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				var due = s_DestroyQueue.FindAll(p => p.Value <= Time.time);
				if (due.Count == 0) break;
				s_DestroyQueue.RemoveAll(p => p.Value <= Time.time);
				foreach (var p in due) TearDown(p.Key);
			}
		}

		internal static void TearDown(Object obj)
		{
			if (!Object.IsAlive(obj)) return;
			if (obj is GameObject go)
			{
				if (!go.m_IsAsset && go.activeInHierarchy) Deactivate(go);
				DestroyTree(go);
				go.transform.SetParentRaw(null);
			}
			else if (obj is Transform t)
			{
				Debug.LogError("Can't destroy Transform component of '" + t.name + "'. Destroy the game object instead.");
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					StopAllCoroutines(mb);
					if (mb.m_EnableSent)
					{
						mb.m_EnableSent = false;
						Send(mb, "OnDisable");
					}
					if (mb.m_Awoken) Send(mb, "OnDestroy");
					Drop(mb);
				}
				c.m_GameObject.m_Components.Remove(c);
				c.m_Destroyed = true;
			}
			else
			{
				// Any other object, a ScriptableObject included, is only flagged as destroyed here
				// and gets no OnDisable or OnDestroy, both of which Unity sends to a destroyed
				// ScriptableObject.
				obj.m_Destroyed = true;
			}
		}

		private static void DestroyTree(GameObject go)
		{
			foreach (var c in go.m_Components.ToArray())
				if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) Send(mb, "OnDestroy");
			foreach (var ch in go.transform.m_Children.ToArray()) DestroyTree(ch.m_GameObject);
			foreach (var c in go.m_Components)
			{
				if (c is MonoBehaviour mb) Drop(mb);
				c.m_Destroyed = true;
			}
			go.m_Destroyed = true;
			s_Objects.Remove(go);
		}

		private static void Drop(MonoBehaviour mb)
		{
			StopAllCoroutines(mb);
			s_Behaviours.Remove(mb);
		}
	}
}
