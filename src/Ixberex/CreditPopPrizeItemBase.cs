/*
 * Shows a clickable floating coin reward. Show pops it in with a scale tween and then bobs it
 * until it is clicked or hidden. A click submits the shown amount once to the server and logs an
 * analytics event.
 */
namespace Ixberex
{
	using SydaTia.Game;
	using UnityEngine;
	using UnityEngine.UI;
	using DG.Tweening;

	public class CreditPopPrizeItemBase : WorldUIBindPos
	{
		[SerializeField]
		private Button m_BtnCoin;
		[SerializeField]
		private Text m_TxtGas;

		private bool m_Clicked;
		private int m_Reward;
		private bool m_IsShowing;

		void Awake()
		{
			// Starts at zero scale so the item stays invisible until Show is called.
			transform.localScale = Vector3.zero;
		}

		private void OnEnable()
		{
			m_BtnCoin.onClick.AddListener(OnClickCoin);
		}

		private void OnDisable()
		{
			// All listeners are removed on disable, so enabling again adds exactly one.
			m_BtnCoin.onClick.RemoveAllListeners();
		}

		public void Show(int count)
		{
			m_IsShowing = true;
			m_Reward = count;
			m_Clicked = false;
			m_TxtGas.text = string.Format("+{0}", count);
			// Show resets the click guard and stores the amount that a later click submits.
			transform.localScale = Vector3.zero;

			// Tweens still running from an earlier Show or Hide are killed first, so they cannot
			// fight the new ones.
			m_TxtGas.DOKill(false);
			transform.DOKill(false);

			ShortcutExtensions46.DOFade(m_TxtGas, 1, 0.05f);
			transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
			{
				// The bob loops forever, 10 units up and back each second, until Hide kills the
				// transform tweens.
				transform.DOLocalMove(transform.localPosition + Vector3.up * 10, 1).SetLoops(-1, LoopType.Yoyo);
			});
		}

		public void Hide()
		{
			// The guard makes repeated calls harmless and avoids restarting the shrink tween.
			if (!m_IsShowing)
				return;

			m_IsShowing = false;
			transform.DOKill(false);
			transform.DOScale(Vector3.zero, 0.1f);
		}

		public void OnClickCoin()
		{
			// Blocks a second submission for the same showing.
			if (m_Clicked)
				return;

			m_Clicked = true;
			TSingleton<CreditServerMgr>.S.MissionSubmit("daily_popcoin", m_Reward, 0, 1);
			Hide();

			TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("PopPrizeClick", gameObject.name);
		}
	}
}
