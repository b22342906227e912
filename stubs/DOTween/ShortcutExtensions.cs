// Stand-in for DOTween (DG.Tweening): the DO* shortcuts on Transform and Camera, and DOKill.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		/// <summary>
		/// The snapping argument is ignored, here and in DOLocalMoveX, DOLocalMoveY and DOMove; in
		/// DOTween, true rounds the tweened values to whole numbers.
		/// </summary>
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return To(target, () => target.localPosition.x, v => target.localPosition = new Vector3(v, target.localPosition.y, target.localPosition.z), endValue, duration);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return To(target, () => target.localPosition.y, v => target.localPosition = new Vector3(target.localPosition.x, v, target.localPosition.z), endValue, duration);
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return To(target, () => target.position, v => target.position = v, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return To(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return new TweenerCore<Vector3>(target, () => target.localEulerAngles, v => target.localEulerAngles = v, s => RotationEnd(s, endValue, mode), Lerp, duration);
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return new TweenerCore<Vector3>(target, () => target.eulerAngles, v => target.eulerAngles = v, s => RotationEnd(s, endValue, mode), Lerp, duration);
		}

		public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
		{
			return To(target, () => target.orthographicSize, v => target.orthographicSize = v, endValue, duration);
		}

		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}

		internal static Tweener To(object target, Func<float> getter, Action<float> setter, float endValue, float duration)
		{
			return new TweenerCore<float>(target, getter, setter, s => endValue, (a, b, u) => a + (b - a) * u, duration);
		}

		private static Tweener To(object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
		{
			return new TweenerCore<Vector3>(target, getter, setter, s => endValue, Lerp, duration);
		}

		private static Vector3 Lerp(Vector3 a, Vector3 b, float u)
		{
			return new Vector3(a.x + (b.x - a.x) * u, a.y + (b.y - a.y) * u, a.z + (b.z - a.z) * u);
		}

		// Fast: each angle the short way round; FastBeyond360: to the angles as given; LocalAxisAdd: by the angles given.
		private static Vector3 RotationEnd(Vector3 start, Vector3 endValue, RotateMode mode)
		{
			switch (mode)
			{
				// LocalAxisAdd here adds to each Euler angle, while DOTween turns the object about
				// its own local axes; the two differ when more than one angle changes.
				case RotateMode.LocalAxisAdd:
					return new Vector3(start.x + endValue.x, start.y + endValue.y, start.z + endValue.z);
				case RotateMode.Fast:
					return new Vector3(start.x + ShortAngle(start.x, endValue.x), start.y + ShortAngle(start.y, endValue.y), start.z + ShortAngle(start.z, endValue.z));
				default:
					return endValue;
			}
		}

		private static float ShortAngle(float from, float to)
		{
			float d = (to - from) % 360f;
			if (d > 180f)
			{
				d -= 360f;
			}
			else if (d < -180f)
			{
				d += 360f;
			}
			return d;
		}
	}
}
