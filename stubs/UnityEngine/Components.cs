// Stands in for Unity's built-in components the game names: Camera, Canvas, Collider, ParticleSystem.
// Nothing is drawn or simulated; their settings are stored.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;

		// The first active camera tagged "MainCamera" (else the first active camera).
		public static Camera main
		{
			get
			{
				var all = FindObjectsOfType<Camera>();
				foreach (var c in all)
					if (c.enabled && c.CompareTag("MainCamera")) return c;
				foreach (var c in all)
					if (c.enabled) return c;
				return null;
			}
		}

		// Orthographic mapping: the screen's height spans 2 * orthographicSize world units around the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float ppu = Screen.height / (2f * orthographicSize);
			var d = position - transform.position;
			return new Vector3(Screen.width / 2f + d.x * ppu, Screen.height / 2f + d.y * ppu, d.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			var s = WorldToScreenPoint(position);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}
	}

	public sealed class Canvas : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public sealed class ParticleSystem : Component
	{
		private bool m_Loop = true;
		private float m_Duration = 5f;
		private float m_StartDelay;
		private float m_StartLifetime = 5f;
		private bool m_EmissionEnabled = true;
		private float m_RateOverDistance;

		public MainModule main { get { return new MainModule(this); } }
		public EmissionModule emission { get { return new EmissionModule(this); } }

		public void Play() { }
		public void Clear() { }

		// Unity's modules are views that write through to their system.
		public struct MainModule
		{
			private readonly ParticleSystem m_System;

			internal MainModule(ParticleSystem system) { m_System = system; }

			public bool loop { get { return m_System.m_Loop; } set { m_System.m_Loop = value; } }
			public float duration { get { return m_System.m_Duration; } set { m_System.m_Duration = value; } }
			public float startDelayMultiplier { get { return m_System.m_StartDelay; } set { m_System.m_StartDelay = value; } }
			public float startLifetimeMultiplier { get { return m_System.m_StartLifetime; } set { m_System.m_StartLifetime = value; } }
		}

		public struct EmissionModule
		{
			private readonly ParticleSystem m_System;

			internal EmissionModule(ParticleSystem system) { m_System = system; }

			public bool enabled { get { return m_System.m_EmissionEnabled; } set { m_System.m_EmissionEnabled = value; } }
			public float rateOverDistanceMultiplier { get { return m_System.m_RateOverDistance; } set { m_System.m_RateOverDistance = value; } }
		}
	}
}
