// Stand-in for Unity: a scroll view; it holds its content and vertical scroll position (0 = bottom, 1 = top).
namespace UnityEngine.UI
{
	public class ScrollRect : MonoBehaviour
	{
		[SerializeField] private RectTransform m_Content;

		public RectTransform content
		{
			get { return m_Content; }
			set { m_Content = value; }
		}

		public float verticalNormalizedPosition { get; set; } = 1f;
	}
}
