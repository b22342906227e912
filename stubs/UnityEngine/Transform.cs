// Stands in for Unity's Transform and RectTransform: the hierarchy, with stored positions, rotations, scales, sizes.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return ReferenceEquals(m_Parent, null) ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = ReferenceEquals(m_Parent, null) ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return ReferenceEquals(m_Parent, null) ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = ReferenceEquals(m_Parent, null) ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return ReferenceEquals(m_Parent, null) ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			var q = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
			return ReferenceEquals(m_Parent, null) ? q : m_Parent.TransformPoint(q);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var q = ReferenceEquals(m_Parent, null) ? p : m_Parent.InverseTransformPoint(p);
			return Divide(Quaternion.Inverse(m_LocalRotation) * (q - m_LocalPosition), m_LocalScale);
		}

		internal static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
		}

		internal virtual void CopyLocalFrom(Transform t)
		{
			m_LocalPosition = t.m_LocalPosition;
			m_LocalRotation = t.m_LocalRotation;
			m_LocalScale = t.m_LocalScale;
		}

		// ---- hierarchy ----
		public Transform parent { get { return m_Parent; } set { SetParent(value); } }

		public Transform root
		{
			get
			{
				var t = this;
				while (!ReferenceEquals(t.m_Parent, null)) t = t.m_Parent;
				return t;
			}
		}

		public int childCount { get { return m_Children.Count; } }

		public void SetParent(Transform parent) { SetParent(parent, true); }

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (ReferenceEquals(parent, m_Parent)) return;
			if (!ReferenceEquals(parent, null) && parent.IsChildOf(this))
			{
				Debug.LogError("SetParent: '" + name + "' cannot become a child of its own child '" + parent.name + "'");
				return;
			}
			var go = m_GameObject;
			bool was = go.activeInHierarchy;
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			SetParentRaw(parent);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				m_LocalScale = ReferenceEquals(parent, null) ? ws : Divide(ws, parent.lossyScale);
			}
			if (!go.m_IsAsset && !go.m_Destroyed && was != go.activeInHierarchy)
			{
				if (was) EngineLoop.Deactivate(go);
				else EngineLoop.Activate(go);
			}
		}

		internal void SetParentRaw(Transform parent)
		{
			if (!ReferenceEquals(m_Parent, null)) m_Parent.m_Children.Remove(this);
			m_Parent = parent;
			if (!ReferenceEquals(parent, null)) parent.m_Children.Add(this);
		}

		public Transform GetChild(int index) { return m_Children[index]; }

		// A child by name, or by a path of names ("Content/Item").
		public Transform Find(string n)
		{
			var t = this;
			foreach (var part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (var ch in t.m_Children)
					if (ch.m_GameObject.m_Name == part) { next = ch; break; }
				if (ReferenceEquals(next, null)) return null;
				t = next;
			}
			return t;
		}

		public bool IsChildOf(Transform parent)
		{
			for (var t = this; !ReferenceEquals(t, null); t = t.m_Parent)
				if (ReferenceEquals(t, parent)) return true;
			return false;
		}

		public void SetSiblingIndex(int index)
		{
			if (ReferenceEquals(m_Parent, null)) return;
			var list = m_Parent.m_Children;
			list.Remove(this);
			list.Insert(Mathf.Clamp(index, 0, list.Count), this);
		}

		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
	}

	public sealed class RectTransform : Transform
	{
		internal Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		internal Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		internal Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
		internal Vector2 m_SizeDelta = new Vector2(100f, 100f);

		public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }

		public Vector2 anchoredPosition
		{
			get { return new Vector2(m_LocalPosition.x, m_LocalPosition.y); }
			set { m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z); }
		}

		// Size from sizeDelta plus the anchors' share of the parent's rect.
		public Rect rect
		{
			get
			{
				var size = m_SizeDelta;
				if (m_Parent is RectTransform p)
				{
					var ps = p.rect.size;
					size += new Vector2(ps.x * (m_AnchorMax.x - m_AnchorMin.x), ps.y * (m_AnchorMax.y - m_AnchorMin.y));
				}
				return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
			}
		}

		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
			set
			{
				var offset = value - offsetMin;
				m_SizeDelta -= offset;
				anchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
			}
		}

		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
			set
			{
				var offset = value - offsetMax;
				m_SizeDelta += offset;
				anchoredPosition += Vector2.Scale(offset, m_Pivot);
			}
		}

		internal override void CopyLocalFrom(Transform t)
		{
			base.CopyLocalFrom(t);
			if (t is RectTransform r)
			{
				m_AnchorMin = r.m_AnchorMin;
				m_AnchorMax = r.m_AnchorMax;
				m_Pivot = r.m_Pivot;
				m_SizeDelta = r.m_SizeDelta;
			}
		}
	}
}
