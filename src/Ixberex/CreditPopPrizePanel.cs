/*
 * Plays a short prize pop-up: the show image grows in, a set of coins is laid out with random
 * staged reward amounts and positions, and the image shrinks away after a delay. An external click
 * event taps one fixed coin, and a prop-closed event closes the panel.
 */
using System;
using Ixberex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace Ixberex
{
    public class CreditPopPrizePanel : AbstractPanel
    {
        [SerializeField] private Image m_ImgShow;
        [SerializeField] private CreditPopPrizeItemBase[] m_Coins;
        private int m_PopCount = 5;
        protected override void OnUIInit()
		{
		}

		protected override void OnPanelOpen(params object[] args)
		{
            RegisterEvent<SDKEventID>(SDKEventID.OnMixViewViewClicked, OnMixViewViewClicked);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditGetPropClosed, OnGetPropClosed);
            // Stopping any running tween first keeps a reopen from fighting a leftover grow or
            // delayed shrink tween on the same transform.
            m_ImgShow.transform.DOKill();  
            m_ImgShow.transform.localScale = Vector3.zero;
            m_ImgShow.transform.DOScale(Vector3.one, 0.2f).OnComplete(() =>{
                for(int i = 0; i < m_Coins.Length; i ++)
                {
                    if(i < m_Coins.Length - 1)
                    {
                        // Every coin but the last gets a multiple of ten; for example, a draw of 3
                        // gives 30 before staging. The coin keeps its x position and gets a random
                        // height.
                        int candidate = RandomHelper.Range(1, 4) * 10;
                        m_Coins[i].Show(CreditUtils.GetStagedRewardAmount(candidate));
                        m_Coins[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(m_Coins[i].rectTransform().anchoredPosition.x, RandomHelper.Range(-500.0f, -50.0f));
                    }
                    else
                    {
                        // The last coin always gets the staged amount for 150. It sits lower, at y
                        // -680, with a random x between -200 and 200.
                        m_Coins[i].Show(CreditUtils.GetStagedRewardAmount(150));
                        m_Coins[i].rectTransform().anchoredPosition = new Vector3(RandomHelper.Range(-200.0f, 200.0f), -680.0f);
                    }
                }
                // The delay of 2.3 s starts when this tween is created, so the shrink begins after
                // the coins are laid out.
                m_ImgShow.transform.DOScale(Vector3.zero, 0.2f).SetDelay(2.3f);
            });
        }

        protected override void OnClose()
		{
            base.OnClose();
            for(int i = 0; i < m_Coins.Length; i ++)
            {
                m_Coins[i].Hide();
            }
        }

        private void OnMixViewViewClicked(int key, params object[] args)
        {
            // Taps the coin at index m_PopCount - 1. With the default of 5, that is the fifth
            // coin.
            m_Coins[m_PopCount - 1].OnClickCoin();
        }

        private void OnGetPropClosed(int key, params object[] args)
        {
            CloseSelfPanel();
        }

        /// <summary>
        /// On screens taller than 2:1, this subtracts the panel root's top offset. It then scales
        /// by screen width over the reference width and truncates. For example, 1080 over 720 gives
        /// 1.5, so y 100 becomes 150.
        /// </summary>
        private float AppropDifferScreenY(float y)
        {
            if (Screen.height * 1f / Screen.width > 2f)
            {
                var uiRect = TMonoSingleton<UIMgr>.S.uiRoot.panelRoot.GetComponent<RectTransform>();
                y -= (int)uiRect.offsetMax.y;
            }

            var canvasScaler = TMonoSingleton<UIMgr>.S.uiRoot.rootCanvas.GetComponent<CanvasScaler>();
            float scale = Screen.width * 1f / canvasScaler.referenceResolution.x;

            return (int)( y * scale);
        }
    }
}
