// Stands in for Unity's Mathf and UnityEngine.Random.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float Deg2Rad = 0.0174532924f;
		public const float Rad2Deg = 57.29578f;

		public static int Abs(int value) { return Math.Abs(value); }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	}

	public static class Random
	{
		/// <summary>
		/// This is an unseeded System.Random; unlike Unity, which has Random.InitState, this stub
		/// gives no way to fix the sequence.
		/// </summary>
		private static System.Random s_Random = new System.Random();

		// [min, max), or min when max <= min, as in Unity.
		public static int Range(int minInclusive, int maxExclusive)
		{
			return maxExclusive <= minInclusive ? minInclusive : s_Random.Next(minInclusive, maxExclusive);
		}
	}
}
