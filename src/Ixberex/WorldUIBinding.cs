using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 世界坐标UI绑定
	/// Puts a UI element over a world point (a fixed position, or a followed Transform's position):
	/// the point plus worldOffset is projected by the main camera, and uiOffset is added on screen.
	/// </summary>
	public class WorldUIBinding
	{
		public void Set(Transform targetUI, Transform follow, Vector3 uiOffset, Vector3 worldOffset)
		{
			Set(targetUI, follow.position, uiOffset, worldOffset);
		}

		public void Set(Transform targetUI, Vector3 followPos, Vector3 uiOffset, Vector3 worldOffset)
		{
			Camera cam = Camera.main;
			if (targetUI == null || cam == null)
			{
				return;
			}
			targetUI.position = cam.WorldToScreenPoint(followPos + worldOffset) + uiOffset;
		}
	}
}
