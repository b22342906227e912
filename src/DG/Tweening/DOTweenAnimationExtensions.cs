namespace DG.Tweening
{
	using DG.Tweening.Plugins.Options;
	using UnityEngine;

	/// <summary>
	/// Additional methods for DOTweenAnimation
	/// </summary>
	public static class DOTweenAnimationExtensions
	{
		/// <summary>
		/// True when the component is a T, including subclasses and implemented interfaces; false
		/// for null.
		/// </summary>
		public static bool IsSameOrSubclassOf<T>(this Component t)
		{
			return t is T;
		}
	}
}
