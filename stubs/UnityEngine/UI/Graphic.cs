// Stand-in for Unity: base of the UI components that draw (nothing is drawn; ScreenView shows them as text).
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		[SerializeField] private Color m_Color = Color.white;

		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}
	}
}
