// Stand-in for Unity: a scroll view; it holds its content and scroll position (0 = bottom/left, 1 = top/right).
namespace UnityEngine.UI
{
	public class ScrollRect : MonoBehaviour
	{
		[SerializeField] private RectTransform m_Content;
		private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

		public RectTransform content
		{
			get { return m_Content; }
			set { m_Content = value; }
		}

		public Vector2 normalizedPosition
		{
			get { return m_NormalizedPosition; }
			set { m_NormalizedPosition = value; }
		}

		public float verticalNormalizedPosition
		{
			get { return m_NormalizedPosition.y; }
			set { m_NormalizedPosition = new Vector2(m_NormalizedPosition.x, value); }
		}
	}
}
