// Stand-in for Unity: keeps at most one of its toggles on (its toggles are the active ones whose group it is).
namespace UnityEngine.UI
{
	public class ToggleGroup : MonoBehaviour
	{
		public bool allowSwitchOff;

		internal bool AnyOtherOn(Toggle toggle)
		{
			foreach (Toggle other in Object.FindObjectsOfType<Toggle>())
			{
				if (other != toggle && other.group == this && other.isOn)
				{
					return true;
				}
			}
			return false;
		}

		internal void TurnOffOthers(Toggle toggle)
		{
			foreach (Toggle other in Object.FindObjectsOfType<Toggle>())
			{
				if (other != toggle && other.group == this && other.isOn)
				{
					other.isOn = false;
				}
			}
		}
	}
}
