using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 网络图片
	/// Shows the image at imageUrl (a player's avatar). The engine stand-in draws nothing, so the
	/// view keeps the address it shows.
	/// </summary>
	public class NetImageView : MonoBehaviour
	{
		private string m_ImageUrl;

		public string imageUrl
		{
			get { return m_ImageUrl; }
			set { m_ImageUrl = value; }
		}
	}
}
