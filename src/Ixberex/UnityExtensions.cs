/*
 * Adds small helpers to Unity types. Delayed calls and timed scrolling run as coroutines on the
 * target component. The rest reset transforms, fetch or add components, find the checked toggle
 * and set layers down a hierarchy.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
	/// <summary>
	/// Unity对象的扩展方法.
	/// </summary>
	public static class UnityExtensions
	{
		/// <summary>
		/// delay秒(游戏时间)后在该MonoBehaviour上执行action; 它被禁用或销毁时不再执行.
		/// </summary>
		public static void CallWithDelay(this MonoBehaviour mono, Action action, float delay)
		{
			mono.StartCoroutine(DelayCall(action, delay));
		}

		private static IEnumerator DelayCall(Action action, float delay)
		{
			// WaitForSeconds follows scaled time, so a time scale of zero holds the action back.
			yield return new WaitForSeconds(delay);
			action();
		}

		/// <summary>
		/// 本地位置、旋转归零, 缩放归一.
		/// </summary>
		public static void ResetTrans(this Transform t)
		{
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
		}

		public static RectTransform rectTransform(this Component c)
		{
			// Null when the component's transform is a plain Transform rather than a
			// RectTransform.
			return c.transform as RectTransform;
		}

		public static T AddMissingComponent<T>(this GameObject go) where T : Component
		{
			T component = go.GetComponent<T>();
			if (component == null)
			{
				component = go.AddComponent<T>();
			}
			return component;
		}

		/// <summary>
		/// 组内当前选中的Toggle, 没有则为null.
		/// </summary>
		public static Toggle GetActive(this ToggleGroup group)
		{
			// Checks the Toggle components on the group's object and below, in hierarchy order,
			// rather than the toggles registered with the group, and returns the first one that is
			// on.
			foreach (Toggle toggle in group.GetComponentsInChildren<Toggle>())
			{
				if (toggle.isOn)
				{
					return toggle;
				}
			}
			return null;
		}

		/// <summary>
		/// 把go及其所有子节点设到layer层.
		/// </summary>
		public static void SetAllLayer(this GameObject go, int layer)
		{
			go.layer = layer;
			foreach (Transform child in go.transform)
			{
				child.gameObject.SetAllLayer(layer);
			}
		}

		/// <summary>
		/// 在duration秒内把滚动区域匀速滚到垂直位置value(0底部, 1顶部).
		/// </summary>
		public static void DoScrollVertical(this ScrollRect scrollRect, float value, float duration)
		{
			scrollRect.StartCoroutine(ScrollVertical(scrollRect, value, duration));
		}

		private static IEnumerator ScrollVertical(ScrollRect scrollRect, float value, float duration)
		{
			float from = scrollRect.verticalNormalizedPosition;
			// With a duration of zero or less the loop is skipped and the position jumps straight
			// to value. Scrolling from 1 to 0 over 0.5 seconds gives 0.5 at 0.25 seconds.
			for (float time = 0; time < duration; time += Time.deltaTime)
			{
				scrollRect.verticalNormalizedPosition = Mathf.Lerp(from, value, time / duration);
				yield return null;
			}
			scrollRect.verticalNormalizedPosition = value;
		}
	}
}
