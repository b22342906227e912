using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 列表子项基类
	/// </summary>
	public class IUListItemView : MonoBehaviour
	{
		/// <summary>
		/// The item's own size, whatever the index.
		/// </summary>
		public virtual Vector2 GetItemSize(int index)
		{
			return (transform as RectTransform).rect.size;
		}
	}
}
