/*
 * Runs delayed and repeating callbacks from one singleton's Update. Post stores an item with its
 * own countdown and an id that rises from 1. Each frame, every item counts down by real or scaled
 * time. At zero or below, the item counts a fire, is rescheduled and calls back, and it leaves the
 * list after its last fire if repeat is positive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 定时器: Post2Really按真实时间计时, Post2Scale按缩放后的游戏时间计时. 每隔delay秒回调一次,
	/// 回调参数是第几次(1, 2, ...), 共repeat次(-1为无限); 返回的id大于0, 可用Cancel取消.
	/// 由自身的Update每帧驱动, 每个定时器一帧最多回调一次.
	/// </summary>
	public class Timer : TMonoSingleton<Timer>
	{
		private class TimerItem
		{
			public int id;
			public Action<int> callback;
			public float interval;
			public float leftTime;
			public int repeat;
			public int count;
			public bool scaled;
			public bool removed;
		}

		private int m_NextId = 1;
		private List<TimerItem> m_Items = new List<TimerItem>();

		public int Post2Really(Action<int> callback, float delay, int repeat = 1)
		{
			return Post(callback, delay, repeat, false);
		}

		public int Post2Scale(Action<int> callback, float delay, int repeat = 1)
		{
			return Post(callback, delay, repeat, true);
		}

		public void Cancel(int id)
		{
			for (int i = 0; i < m_Items.Count; i++)
			{
				if (m_Items[i].id == id)
				{
					// The flag also stops a copy of this item, already taken by a running Update,
					// from firing.
					m_Items[i].removed = true;
					m_Items.RemoveAt(i);
					return;
				}
			}
		}

		private int Post(Action<int> callback, float delay, int repeat, bool scaled)
		{
			var item = new TimerItem
			{
				id = m_NextId++,
				callback = callback,
				interval = delay,
				leftTime = delay,
				repeat = repeat,
				scaled = scaled,
			};
			m_Items.Add(item);
			return item.id;
		}

		private void Update()
		{
			float realDelta = Time.unscaledDeltaTime;
			float scaleDelta = Time.deltaTime;

			// 回调里可能新增或取消定时器, 所以遍历本帧开始时的副本.
			TimerItem[] items = m_Items.ToArray();
			for (int i = 0; i < items.Length; i++)
			{
				TimerItem item = items[i];
				if (item.removed)
				{
					continue;
				}

				item.leftTime -= item.scaled ? scaleDelta : realDelta;
				if (item.leftTime > 0)
				{
					continue;
				}

				// 先更新状态再回调, 回调抛出异常也不会让定时器错乱.
				item.count++;
				// Adding the interval keeps the overshoot: with interval 1 and leftTime -0.2, the
				// next fire comes 0.8 seconds later. A long frame still fires only once.
				item.leftTime += item.interval;
				// A repeat of zero or less never reaches this, so such a timer runs until Cancel.
				if (item.repeat > 0 && item.count >= item.repeat)
				{
					item.removed = true;
					m_Items.Remove(item);
				}

				if (item.callback != null)
				{
					item.callback(item.count);
				}
			}
		}
	}
}
