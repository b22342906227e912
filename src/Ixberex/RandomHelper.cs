/*
 * One shared generator serves every call; assigning seed replaces it, so the same seed gives the
 * same sequence afterwards.
 */
using System;

namespace Ixberex
{
	/// <summary>
	/// 随机数: 设置seed后序列可复现. 整数Range不含max, 浮点Range在[min, max)内.
	/// </summary>
	public static class RandomHelper
	{
		private static int s_Seed = Environment.TickCount;
		private static Random s_Random = new Random(s_Seed);

		public static int seed
		{
			get { return s_Seed; }
			set
			{
				s_Seed = value;
				s_Random = new Random(value);
			}
		}

		public static int Range(int min, int max)
		{
			// Range(1, 4) gives 1, 2 or 3; equal bounds return min.
			return s_Random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// With NextDouble giving 0.5, Range(2f, 4f) gives 3f.
			return min + (float)s_Random.NextDouble() * (max - min);
		}
	}
}
