// Stand-in for DOTween (DG.Tweening): the static entry, its enums and callback type, and the loop that
// plays every tween on the engine stand-in's frames (UnityEngine.EngineLoop.onTick, by Time.deltaTime).
// Easing is linear whatever Ease is set. Safe mode is always on: a tween whose target was destroyed is
// dropped, and an exception from a callback is logged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Linear,
		InOutSine,
		InOutQuad,
		InOutCubic,
		InBack,
		OutBack,
		InOutBounce
	}

	public enum LoopType
	{
		Restart,
		Yoyo,
		Incremental
	}

	public enum RotateMode
	{
		Fast,
		FastBeyond360,
		LocalAxisAdd
	}

	public enum LogBehaviour
	{
		ErrorsOnly
	}

	public interface IDOTweenInit
	{
	}

	public static class DOTween
	{
		private static readonly List<Tween> s_Tweens = new List<Tween>();
		private static readonly List<Tween> s_Playing = new List<Tween>();

		public static Ease defaultEaseType = Ease.Linear;

		static DOTween()
		{
			EngineLoop.onTick += Update;
		}

		// The stand-in has nothing to set up: tweens start playing on the frame after they are made.
		public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
		{
			return null;
		}

		public static Sequence Sequence()
		{
			return new Sequence();
		}

		// Kills the playing tweens (not those inside a sequence) made on this target; completes them first if asked.
		public static int Kill(object target, bool complete = false)
		{
			int count = 0;
			foreach (Tween t in s_Tweens.ToArray())
			{
				if (t.active && !t.inSequence && t.target == target)
				{
					t.Kill(complete);
					count++;
				}
			}
			return count;
		}

		internal static void Add(Tween t)
		{
			s_Tweens.Add(t);
		}

		private static void Update()
		{
			float dt = Time.deltaTime;
			s_Playing.Clear();
			s_Playing.AddRange(s_Tweens);
			foreach (Tween t in s_Playing)
			{
				if (!t.active || t.inSequence)
				{
					continue;
				}
				if (t.targetDestroyed)
				{
					t.active = false;
					continue;
				}
				try
				{
					t.Tick(dt);
				}
				catch (Exception e)
				{
					t.active = false;
					Debug.LogException(e);
				}
			}
			s_Tweens.RemoveAll(t => !t.active || t.inSequence);
		}

		internal static void Call(TweenCallback callback)
		{
			if (callback == null)
			{
				return;
			}
			try
			{
				callback();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}
}
