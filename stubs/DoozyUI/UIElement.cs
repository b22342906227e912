// Stand-in for DoozyUI (DoozyUI.UIElement): a UI element that DoozyUI shows and hides with animations.
using UnityEngine;

namespace DoozyUI
{
	public class UIElement : MonoBehaviour
	{
	}
}
