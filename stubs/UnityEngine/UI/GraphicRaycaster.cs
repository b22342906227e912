// Stand-in for Unity: the Canvas' raycaster. Nothing is drawn, so no screen point hits a Graphic: it adds no result.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class GraphicRaycaster : MonoBehaviour
	{
		public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
		{
		}
	}
}
