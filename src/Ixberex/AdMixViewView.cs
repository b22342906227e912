/*
 * Binds a placement name and forwards show and hide calls for it to AdService. BindAdInterface
 * must come first.
 */
using TaurusXAdSdk.Api;
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 信息流(混合)广告的显示位置: 绑定广告位名后在面板上显示或隐藏.
	/// </summary>
	public class AdMixViewView : MonoBehaviour
	{
		private string m_AdName;

		public void BindAdInterface(string name)
		{
			m_AdName = name;
		}

		public void SetRetryParams(int retryCount, int retryInterval)
		{
			// 广告由SDK在初始化后加载并展示, 这里不做重试.
		}

		public void ShowAd(int x, int y, AdPosition pos)
		{
			// The x, y and position are passed on unchanged.
			AdService.ShowMixView(m_AdName, x, y, pos);
		}

		public void HideAd()
		{
			AdService.HideMixView(m_AdName);
		}
	}
}
