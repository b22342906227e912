// Stands in for Unity's GameObject: components, active state (with OnEnable/OnDisable), Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		// Prefab assets (Resources.Load) are not in the scene and get no messages.
		internal bool m_IsAsset;
		private Transform m_Transform;

		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag not
		/// defined in the project's tag list is assigned.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		/// <summary>
		/// Any int is kept as the layer here, unlike Unity, which allows only layers 0 to 31 and
		/// reports an error for any other value.
		/// </summary>
		public int layer { get; set; }

		public GameObject(string name)
		{
			m_Name = name ?? "";
			m_IsAsset = EngineLoop.s_AssetMode > 0;
			m_Transform = new Transform();
			Attach(m_Transform);
			if (!m_IsAsset) EngineLoop.s_Objects.Add(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (var t in components) AddComponent(t);
		}

		public Transform transform { get { return m_Transform; } }
		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (var t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			if (!m_IsAsset && !m_Destroyed && was != activeInHierarchy)
			{
				if (was) EngineLoop.Deactivate(this);
				else EngineLoop.Activate(this);
			}
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
			if (c is MonoBehaviour mb && !m_IsAsset) EngineLoop.s_Behaviours.Add(mb);
		}

		// A RectTransform takes the place of the plain Transform, as in Unity.
		internal void ReplaceTransform(RectTransform rt)
		{
			var old = m_Transform;
			rt.m_GameObject = this;
			rt.CopyLocalFrom(old);
			rt.m_Parent = old.m_Parent;
			if (!ReferenceEquals(old.m_Parent, null)) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
			rt.m_Children.AddRange(old.m_Children);
			foreach (var ch in rt.m_Children) ch.m_Parent = rt;
			old.m_Children.Clear();
			old.m_Parent = null;
			old.m_Destroyed = true;
			m_Components[m_Components.IndexOf(old)] = rt;
			m_Transform = rt;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform)) ReplaceTransform(new RectTransform());
				return m_Transform;
			}
			if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
			{
				Debug.LogError("AddComponent: cannot add '" + componentType + "' to '" + m_Name + "'");
				return null;
			}
			var c = (Component)Serialization.CreateInstance(componentType);
			Attach(c);
			if (!m_IsAsset && c is MonoBehaviour mb && activeInHierarchy) EngineLoop.Wake(mb);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (var c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() { return GetComponent(typeof(T)) is T t ? t : default(T); }

		public T[] GetComponents<T>() { return Collect<T>(typeof(T), false, false).ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			var all = Collect<T>(typeof(T), true, includeInactive);
			return all.Count > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(typeof(T), true, includeInactive).ToArray(); }

		public T GetComponentInParent<T>()
		{
			for (var t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
			{
				var go = t.m_GameObject;
				if (!go.activeInHierarchy) continue;
				var c = go.GetComponent(typeof(T));
				if (c is T found) return found;
			}
			return default(T);
		}

		private List<T> Collect<T>(Type type, bool children, bool includeInactive)
		{
			var result = new List<T>();
			CollectInto(this, type, children, includeInactive, result, true);
			return result;
		}

		// The object the search starts on is searched whatever its active state (as in Unity).
		private static void CollectInto<T>(GameObject go, Type type, bool children, bool includeInactive, List<T> result, bool self = false)
		{
			if (children && !includeInactive && !self && !go.activeInHierarchy) return;
			foreach (var c in go.m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c) && c is T t) result.Add(t);
			if (!children) return;
			foreach (var ch in go.m_Transform.m_Children.ToArray()) CollectInto(ch.m_GameObject, type, true, includeInactive, result);
		}

		// An active scene object by name, or by a path of names from a root ("Canvas/MenuPanel").
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (var root in EngineLoop.rootObjects)
				{
					if (root.m_Name != parts[0] || !root.activeInHierarchy) continue;
					var t = parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
					if (!ReferenceEquals(t, null) && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
				}
				return null;
			}
			foreach (var go in EngineLoop.s_Objects.ToArray())
				if (!go.m_Destroyed && go.m_Name == name && go.activeInHierarchy) return go;
			return null;
		}
	}
}
