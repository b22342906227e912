// Stand-in for Unity: a UI image (holds its sprite and fill; nothing is drawn).
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		[SerializeField] private Sprite m_Sprite;
		[SerializeField] private float m_FillAmount = 1f;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set { m_Sprite = value; }
		}

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}

		// The stand-in's sprites have no pixel size, so the rect keeps its size.
		public void SetNativeSize()
		{
		}
	}
}
