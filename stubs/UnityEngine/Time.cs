// Stands in for Unity's Time: the values come from EngineLoop.Frame.
namespace UnityEngine
{
	public static class Time
	{
		internal static int s_FrameCount;
		private static float s_TimeScale = 1f;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		// Real time of the stand-in = the sum of the frames' times (the host runs frames in real time).
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get { return time; } }
		public static int frameCount { get { return s_FrameCount; } }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			deltaTime = dt * s_TimeScale;
			unscaledTime += dt;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}

		internal static void ResetTime()
		{
			s_FrameCount = 0;
			s_TimeScale = 1f;
			time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
		}
	}
}
