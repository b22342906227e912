// Stand-in for DOTween's UI module (DG.Tweening.ShortcutExtensions46): DOFade on UI graphics (Image, Text).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions46
	{
		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return ShortcutExtensions.To(target, () => target.color.a, a =>
			{
				Color c = target.color;
				target.color = new Color(c.r, c.g, c.b, a);
			}, endValue, duration);
		}
	}
}
