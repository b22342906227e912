// Stand-in for QuickEngine's extensions (QuickEngine.Extensions, shipped with DoozyUI): TryAddKey on a dictionary.
using System.Collections.Generic;

namespace QuickEngine.Extensions
{
	public static class DictionaryExtensions
	{
		// Adds the pair unless the key is there already; true when added.
		public static bool TryAddKey<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, TValue value)
		{
			return dict.TryAdd(key, value);
		}
	}
}
