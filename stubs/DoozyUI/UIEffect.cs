// Stand-in for DoozyUI (DoozyUI.UIEffect): a particle effect tied to a UIElement and drawn in a sorting
// layer/order. Nothing is drawn, so DoozyUI's UI manager, which would sort the effect with its element,
// has nothing to do with it.
using UnityEngine;

namespace DoozyUI
{
	public class UIEffect : MonoBehaviour
	{
		public UIElement targetUIElement;
		public bool useCustomOrderInLayer;
		public bool useCustomSortingLayerName;
		public int customOrderInLayer;
		public string customSortingLayerName;

		public void RegisterToUIManager()
		{
		}
	}
}
