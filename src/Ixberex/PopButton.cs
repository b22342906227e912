using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Ixberex
{
	/// <summary>
	/// 弹性按钮
	/// Shrinks a little while pressed and pops back when released.
	/// </summary>
	public class PopButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		public void OnPointerDown(PointerEventData eventData)
		{
			transform.DOScale(Vector3.one * 0.9f, 0.1f);
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			transform.DOScale(Vector3.one, 0.1f);
		}
	}
}
