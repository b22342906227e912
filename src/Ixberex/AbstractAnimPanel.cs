using DG.Tweening;
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 带动画的面板基类
	/// HideSelfWithAnim shrinks the panel away; subclasses close it in OnPanelHideComplete.
	/// </summary>
	public class AbstractAnimPanel : AbstractPanel
	{
		private const float HIDE_ANIM_TIME = 0.2f;

		public void HideSelfWithAnim()
		{
			OnPanelHideBegin();
			transform.DOScale(Vector3.zero, HIDE_ANIM_TIME).OnComplete(OnPanelHideComplete);
		}

		protected virtual void OnPanelHideBegin()
		{
		}

		protected virtual void OnPanelHideComplete()
		{
		}
	}
}
