/*
 * Checks that a limited repeating timer stops after its count and that an endless one stops when
 * cancelled.
 */
using System.Collections.Generic;
using Ixberex;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class TimerTests
	{
		[Fact]
		public void RepeatingTimerTicksCountsAndStopsWhenCancelled()
		{
			EngineLoop.Reset();
			var limited = new List<int>();
			var endless = new List<int>();

			TMonoSingleton<Timer>.S.Post2Really(count => limited.Add(count), 1f, 3);
			int id = TMonoSingleton<Timer>.S.Post2Scale(count => endless.Add(count), 0.5f, -1);
			// In 1.25 s the 0.5 s timer fires at 0.5 and 1.0, giving 1 and 2. The later 3 s let
			// the 1 s timer reach its third tick.
			EngineLoop.Run(1.25f);
			TMonoSingleton<Timer>.S.Cancel(id);
			EngineLoop.Run(3f);
			EngineLoop.Reset();

			Assert.True(id > 0);
			Assert.Equal(new[] { 1, 2, 3 }, limited);
			Assert.Equal(new[] { 1, 2 }, endless);
		}
	}
}
