// Stands in for Unity's Time: the values come from EngineLoop.Frame.
namespace UnityEngine
{
	public static class Time
	{
		internal static int s_FrameCount;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get { return deltaTime; } }
		// Real time of the stand-in = the sum of the frames' times (the host runs frames in real time).
		public static float realtimeSinceStartup { get { return time; } }
		public static int frameCount { get { return s_FrameCount; } }

		internal static void Advance(float dt)
		{
			deltaTime = dt;
			time += dt;
		}

		internal static void ResetTime()
		{
			s_FrameCount = 0;
			time = deltaTime = 0f;
		}
	}
}
