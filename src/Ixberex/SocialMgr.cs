/*
 * Logs the title, description and link, then passes them to the WeChat API as a web-page share.
 */
using WeChat;

namespace Ixberex
{
	/// <summary>
	/// 社交分享: 分享链接到微信.
	/// </summary>
	public class SocialMgr : TSingleton<SocialMgr>
	{
		public void ShareTextWithURL(string title, string desc, string url)
		{
			Log.i("[Share] {0} {1} {2}", title, desc, url);
			WXApi.ShareWebPage(title, desc, url, null);
		}
	}
}
