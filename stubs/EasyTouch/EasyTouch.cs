// Stand-in for EasyTouch (HedgehogTeam.EasyTouch.EasyTouch): raises On_TouchStart when a touch begins
// (Input.GetMouseButtonDown(0), read each frame while an EasyTouch is in the scene).
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public class EasyTouch : MonoBehaviour
	{
		public delegate void TouchStartHandler(Gesture gesture);

		public static event TouchStartHandler On_TouchStart;

		private void Update()
		{
			if (Input.GetMouseButtonDown(0) && On_TouchStart != null)
			{
				On_TouchStart(new Gesture());
			}
		}
	}
}
