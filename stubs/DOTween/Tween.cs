// Stand-in for DOTween (DG.Tweening): Tween, Tweener and Sequence. A tween waits its delay, then plays its
// loops (-1: forever) and fires OnComplete after the last one; a sequence plays its parts in order.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	public abstract class Tween
	{
		internal object target;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal TweenCallback onStart;
		internal TweenCallback onUpdate;
		internal TweenCallback onComplete;
		internal bool active = true;
		internal bool playing = true;
		internal bool inSequence;
		// Where the tween starts inside its sequence.
		internal float sequenceStart;

		private float m_DelayTime;
		private bool m_Started;

		internal Tween()
		{
			DOTween.Add(this);
		}

		// Length of one loop.
		internal abstract float duration { get; }

		internal abstract bool targetDestroyed { get; }

		// Length inside a sequence, where endless loops play once.
		internal float sequenceLength
		{
			get { return delay + duration * Math.Max(loops, 1); }
		}

		// Takes the start values, the first time the tween plays.
		internal abstract void Startup();

		// Sets the target to `time` seconds into loop number `loop`.
		internal abstract void Apply(int loop, float time);

		internal void Tick(float deltaTime)
		{
			if (!playing)
			{
				return;
			}
			if (m_DelayTime < delay)
			{
				m_DelayTime += deltaTime;
				if (m_DelayTime < delay)
				{
					return;
				}
				deltaTime = m_DelayTime - delay;
			}
			Goto(elapsed + deltaTime);
		}

		// Seconds played past the delay.
		internal float elapsed { get; private set; }

		internal void Goto(float time)
		{
			if (!m_Started)
			{
				m_Started = true;
				Startup();
				DOTween.Call(onStart);
			}
			elapsed = time;
			float d = duration;
			bool done = loops >= 0 && time >= d * loops;
			int loop = 0;
			float t = 0;
			if (done)
			{
				loop = Math.Max(loops - 1, 0);
				t = d;
			}
			else if (d > 0)
			{
				loop = (int)(time / d);
				t = time - loop * d;
			}
			Apply(loop, t);
			DOTween.Call(onUpdate);
			if (done)
			{
				if (!inSequence)
				{
					active = false;
				}
				DOTween.Call(onComplete);
			}
		}

		internal void Kill(bool complete)
		{
			if (complete && loops >= 0 && active)
			{
				Goto(duration * loops);
			}
			active = false;
		}
	}

	public abstract class Tweener : Tween
	{
	}

	// A tweener of one value of type T, read and written through the getter and setter of its target.
	internal sealed class TweenerCore<T> : Tweener
	{
		private readonly Func<T> m_Getter;
		private readonly Action<T> m_Setter;
		private readonly Func<T, T> m_EndFrom;
		// Unclamped linear interpolation: 2 gives the end plus one more step.
		private readonly Func<T, T, float, T> m_Lerp;
		private readonly float m_Duration;
		private T m_Start;
		private T m_End;

		internal TweenerCore(object target, Func<T> getter, Action<T> setter, Func<T, T> endFrom, Func<T, T, float, T> lerp, float duration)
		{
			this.target = target;
			m_Getter = getter;
			m_Setter = setter;
			m_EndFrom = endFrom;
			m_Lerp = lerp;
			m_Duration = duration;
		}

		internal override float duration
		{
			get { return m_Duration; }
		}

		internal override bool targetDestroyed
		{
			get { return target is UnityEngine.Object o && o == null; }
		}

		internal override void Startup()
		{
			m_Start = m_Getter();
			m_End = m_EndFrom(m_Start);
		}

		internal override void Apply(int loop, float time)
		{
			float u = m_Duration > 0 ? time / m_Duration : 1f;
			if (loopType == LoopType.Yoyo && loop % 2 == 1)
			{
				u = 1f - u;
			}
			else if (loopType == LoopType.Incremental)
			{
				u += loop;
			}
			m_Setter(m_Lerp(m_Start, m_End, u));
		}
	}

	// Plays its parts one after another; its loops always restart.
	public sealed class Sequence : Tween
	{
		private readonly List<Tween> m_Parts = new List<Tween>();
		private readonly HashSet<Tween> m_Done = new HashSet<Tween>();
		private float m_Duration;
		private int m_Loop;

		internal Sequence()
		{
		}

		internal override float duration
		{
			get { return m_Duration; }
		}

		internal override bool targetDestroyed
		{
			get { return m_Parts.Exists(p => p.targetDestroyed); }
		}

		internal void AddPart(Tween t)
		{
			t.inSequence = true;
			if (t.loops < 0)
			{
				t.loops = 1;
			}
			t.sequenceStart = m_Duration;
			m_Duration += t.sequenceLength;
			m_Parts.Add(t);
		}

		internal override void Startup()
		{
		}

		internal override void Apply(int loop, float time)
		{
			if (loop != m_Loop)
			{
				// Parts not yet ended in the loop before end first.
				Apply(m_Loop, m_Duration);
				m_Loop = loop;
				m_Done.Clear();
			}
			foreach (Tween part in m_Parts)
			{
				float local = time - part.sequenceStart - part.delay;
				if (local < 0 || m_Done.Contains(part))
				{
					continue;
				}
				float end = part.sequenceLength - part.delay;
				part.Goto(Math.Min(local, end));
				if (local >= end)
				{
					m_Done.Add(part);
				}
			}
		}
	}
}
