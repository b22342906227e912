// Stand-in for Unity: the Canvas' scaler settings (only stored; nothing is drawn).
namespace UnityEngine.UI
{
	public class CanvasScaler : MonoBehaviour
	{
		[SerializeField] private Vector2 m_ReferenceResolution = new Vector2(800f, 600f);

		public Vector2 referenceResolution
		{
			get { return m_ReferenceResolution; }
			set { m_ReferenceResolution = value; }
		}
	}
}
