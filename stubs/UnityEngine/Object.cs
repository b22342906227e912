// Stands in for Unity's UnityEngine.Object: names, Unity's fake-null, Instantiate (clones a hierarchy and
// remaps references into it), Destroy at the end of the frame, Find of scene objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private static int s_NextId;
		internal string m_Name = "";
		private int m_InstanceId = System.Threading.Interlocked.Increment(ref s_NextId);
		// Torn down: compares equal to null from now on.
		internal bool m_Destroyed;

		public string name
		{
			get { return this is Component c && !ReferenceEquals(c.m_GameObject, null) ? c.m_GameObject.m_Name : m_Name; }
			set
			{
				if (this is Component c && !ReferenceEquals(c.m_GameObject, null)) c.m_GameObject.m_Name = value ?? "";
				else m_Name = value ?? "";
			}
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public override bool Equals(object other)
		{
			if (other == null) return !IsAlive(this);
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode() { return m_InstanceId; }

		internal static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }

		public static implicit operator bool(Object exists) { return IsAlive(exists); }

		public static bool operator ==(Object x, Object y)
		{
			if (ReferenceEquals(x, null)) return !IsAlive(y);
			if (ReferenceEquals(y, null)) return !IsAlive(x);
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		// ---- Instantiate ----
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, true); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays); }

		private static Object Clone(Object original, Transform parent, bool worldStays)
		{
			if (!IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.m_GameObject;
			if (ReferenceEquals(srcGo, null))
			{
				// An asset (ScriptableObject, Sprite, ...): a new instance with the serialized fields copied.
				var copy = (Object)Serialization.CreateInstance(original.GetType());
				Serialization.CopySerialized(original, copy, null);
				copy.m_Name = original.m_Name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneGameObject(srcGo, map, pairs);
			foreach (var p in pairs) Serialization.CopySerialized(p.Key, p.Value, map);
			root.m_Name = srcGo.m_Name + "(Clone)";
			Transform src = srcGo.transform, dst = root.transform;
			if (!ReferenceEquals(parent, null) && !worldStays)
			{
				dst.SetParentRaw(parent);
			}
			else
			{
				Vector3 wp = src.position, ws = src.lossyScale;
				Quaternion wr = src.rotation;
				dst.SetParentRaw(parent);
				dst.position = wp;
				dst.rotation = wr;
				dst.localScale = ReferenceEquals(parent, null) ? ws : Transform.Divide(ws, parent.lossyScale);
			}
			if (!root.m_IsAsset && root.activeInHierarchy) EngineLoop.Activate(root);
			return map[original];
		}

		private static GameObject CloneGameObject(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var go = new GameObject(src.m_Name);
			map[src] = go;
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.tag = src.tag;
			go.layer = src.layer;
			foreach (var comp in src.m_Components.ToArray())
			{
				if (comp is Transform t)
				{
					if (t is RectTransform && !(go.transform is RectTransform)) go.ReplaceTransform(new RectTransform());
					go.transform.CopyLocalFrom(t);
					map[t] = go.transform;
					continue;
				}
				var c = (Component)Serialization.CreateInstance(comp.GetType());
				if (comp is Behaviour b) ((Behaviour)c).m_Enabled = b.m_Enabled;
				go.Attach(c);
				map[comp] = c;
				pairs.Add(new KeyValuePair<Component, Component>(comp, c));
			}
			foreach (var child in src.transform.m_Children.ToArray())
			{
				var cg = CloneGameObject(child.m_GameObject, map, pairs);
				cg.transform.SetParentRaw(go.transform);
			}
			return go;
		}

		// ---- Destroy ----
		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (!IsAlive(obj)) return;
			EngineLoop.QueueDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!IsAlive(obj)) return;
			EngineLoop.TearDown(obj);
		}

		// The stand-in has one scene that is never unloaded: nothing to keep.
		public static void DontDestroyOnLoad(Object target) { }

		// ---- Find ----
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object FindObjectOfType(Type type)
		{
			var all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var all = FindObjectsOfType(typeof(T));
			var result = new T[all.Length];
			for (int i = 0; i < all.Length; i++) result[i] = (T)all[i];
			return result;
		}

		// Active scene objects only (no assets, no inactive objects), as in Unity.
		public static Object[] FindObjectsOfType(Type type)
		{
			var result = new List<Object>();
			// Results come in the order of EngineLoop.s_Objects, each object ahead of its
			// components, whereas Unity's FindObjectsOfType sorts them by instance ID.
			foreach (var go in EngineLoop.s_Objects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) result.Add(go);
				foreach (var c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
			}
			return result.ToArray();
		}
	}
}
