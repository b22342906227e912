/*
 * Starts the splash flow.
 */
using SydaTia.Game;

namespace Ixberex
{
	/// <summary>
	/// 广告管理: 开屏广告在启动时打开开屏面板.
	/// </summary>
	public class AdsMgr : TSingleton<AdsMgr>
	{
		public void InitAllAdData()
		{
			// 广告SDK在SDKMgr.Init时初始化, 之后各广告位即可展示, 没有要预加载的广告数据.
		}

		/// <summary>
		/// Runs UIDataModule.RegisterStaticPanel before opening SplashPanel. The placement argument
		/// is not used.
		/// </summary>
		public void ShowSplashAD(string placement)
		{
			UIDataModule.RegisterStaticPanel();
			TMonoSingleton<UIMgr>.S.OpenPanel(UIID.SplashPanel);
		}
	}
}
