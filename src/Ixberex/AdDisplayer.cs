/*
 * A panel that plays one full-screen ad. The builder collects the callback, the force flag and the
 * placement. Show opens the panel through UIMgr, passing the builder and tag as the open
 * arguments. On open, the panel either reports failure at once, when the placement is not ready
 * and the ad is not forced, or asks AdService to play the ad. Both paths end in OnAdResult.
 */
using TaurusXAdSdk.Api;

namespace Ixberex
{
	/// <summary>
	/// 全屏广告(激励/插屏)的展示面板: AdDisplayer.Builder()...Show(tag) 打开它, 广告结束后回调并关闭.
	/// </summary>
	public class AdDisplayer : AbstractPanel
	{
		public delegate void OnAdShowResult(bool isShowSuccess, bool isRewardSuccess, bool isClickAd, string rewardID);

		public class AdBuilder
		{
			internal OnAdShowResult callback;
			internal bool forceShow;
			internal string placementID;

			public AdBuilder SetOnAdShowResultCallback(OnAdShowResult onResult)
			{
				callback = onResult;
				return this;
			}

			public AdBuilder SetForceShow(bool force)
			{
				forceShow = force;
				return this;
			}

			public AdBuilder SetPlacementID(string placementId)
			{
				placementID = placementId;
				return this;
			}

			public void Show(string tag)
			{
				TMonoSingleton<UIMgr>.S.OpenPanel(SDKUI.AdDisplayer, this, tag);
			}
		}

		public static AdBuilder Builder()
		{
			return new AdBuilder();
		}

		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);
			// The argument order matches Show: the builder first, then the tag.
			AdBuilder builder = (AdBuilder)args[0];
			string tag = (string)args[1];

			Log.i("AdDisplayer show {0} at {1}", builder.placementID, tag);
			if (!builder.forceShow && !AdService.IsReady(builder.placementID))
			{
				// When the placement is not ready, the callback gets (false, false, false, tag)
				// without any ad being requested.
				OnAdResult(builder, tag, false, false);
				return;
			}

			AdService.Show(builder.placementID, (shown, rewarded) => OnAdResult(builder, tag, shown, rewarded));
		}

		private void OnAdResult(AdBuilder builder, string tag, bool shown, bool rewarded)
		{
			// The panel closes before the callback runs, so it is already gone when the callback
			// acts.
			CloseSelfPanel();
			if (builder.callback != null)
			{
				// isClickAd is always false here, and the tag goes into the rewardID slot.
				builder.callback(shown, rewarded, false, tag);
			}
		}
	}
}
