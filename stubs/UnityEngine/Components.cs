// Stands in for Unity's built-in components the game names: Camera, Canvas, Collider, ParticleSystem,
// AudioSource. Nothing is drawn, simulated or heard; their settings are stored.
namespace UnityEngine
{
	public enum RenderMode
	{
		ScreenSpaceOverlay = 0,
		ScreenSpaceCamera = 1,
		WorldSpace = 2,
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; } = true;
		public float fieldOfView { get; set; } = 60f;
		public float depth { get; set; }
		public Color backgroundColor { get; set; } = Color.black;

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

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float ppu = Screen.height / (2f * orthographicSize);
			var c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) / ppu, c.y + (position.y - Screen.height / 2f) / ppu, c.z + position.z);
		}
	}

	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public int sortingOrder { get; set; }
		public bool overrideSorting { get; set; }
		public float scaleFactor { get; set; } = 1f;
		public Camera worldCamera { get; set; }

		public bool isRootCanvas
		{
			get
			{
				for (var t = transform.parent; !ReferenceEquals(t, null); t = t.parent)
					if (t.GetComponent<Canvas>() != null) return false;
				return true;
			}
		}

		public Canvas rootCanvas
		{
			get
			{
				Canvas root = this;
				for (var t = transform.parent; !ReferenceEquals(t, null); t = t.parent)
				{
					var c = t.GetComponent<Canvas>();
					if (c != null) root = c;
				}
				return root;
			}
		}
	}

	public class Collider : Component
	{
		public bool isTrigger { get; set; }
	}

	public sealed class ParticleSystem : Component
	{
		private bool m_Loop = true;
		private float m_Duration = 5f;
		private float m_StartDelay;
		private float m_StartLifetime = 5f;
		private bool m_EmissionEnabled = true;
		private float m_RateOverDistance;
		private bool m_Playing;

		public bool isPlaying { get { return m_Playing; } }
		public MainModule main { get { return new MainModule(this); } }
		public EmissionModule emission { get { return new EmissionModule(this); } }

		public void Play() { m_Playing = true; }
		public void Play(bool withChildren) { m_Playing = true; }
		public void Stop() { m_Playing = false; }
		public void Stop(bool withChildren) { m_Playing = false; }
		public void Clear() { }
		public void Clear(bool withChildren) { }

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

	public sealed class AudioSource : Behaviour
	{
		private bool m_Playing;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get { return m_Playing; } }

		public void Play() { m_Playing = clip != null; }
		public void Stop() { m_Playing = false; }
		public void Pause() { m_Playing = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}
}
