// Stand-in for Unity: base of the UI controls that take input.
namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		[SerializeField] private bool m_Interactable = true;
		[SerializeField] private Graphic m_TargetGraphic;

		public bool interactable
		{
			get { return m_Interactable; }
			set { m_Interactable = value; }
		}

		// A control made in Unity's editor tints the Graphic beside it, and its Button comes with an
		// Image for that; a control without one gets that Image when first asked.
		public Graphic targetGraphic
		{
			get
			{
				if (m_TargetGraphic == null)
				{
					m_TargetGraphic = GetComponent<Graphic>();
				}
				if (m_TargetGraphic == null)
				{
					m_TargetGraphic = gameObject.AddComponent<Image>();
				}
				return m_TargetGraphic;
			}
			set { m_TargetGraphic = value; }
		}

		// True when a tap reaches the control: active, enabled and interactable.
		protected bool IsTappable()
		{
			return enabled && gameObject.activeInHierarchy && m_Interactable;
		}
	}
}
