/*
 * Pages through three guide images by sliding an image strip sideways by one viewport width per
 * page, with next and previous buttons and a page counter. The viewport width and the strip's
 * starting x are measured on each open. Every page change recomputes the target x from them.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace SydaTia.Game
{
    public class SimpleGuidePanel : AbstractPanel
    {
        [SerializeField] private Transform m_TrsRect;
        [SerializeField] private Transform m_TrsImgRoot;
        [SerializeField] private Button m_BtnNext;
        [SerializeField] private Button m_BtnPre;
        [SerializeField] private Button m_BtnClose;
        [SerializeField] private Text m_TxtPage;

        private int m_Index;
        private float m_Width;
        private float m_InitX;

        private int m_Total = 3;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnClose.onClick.AddListener(OnClickClose);
            m_BtnNext.onClick.AddListener(OnClickNext);
            m_BtnPre.onClick.AddListener(OnClickPre);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel, -1);

            m_Width = m_TrsRect.rectTransform().rect.width;
            m_InitX = m_TrsImgRoot.localPosition.x;
            UpdatePage();
        }


        private void OnClickClose()
        {
            CloseSelfPanel();
        }

        private void OnClickNext()
        {
            if (m_Index < m_Total - 1)
            {
                m_Index++;
                // Target x is m_InitX − width × index. For example, with width 720 and m_InitX 0,
                // index 2 slides to -1440. OutBack overshoots slightly before settling.
                m_TrsImgRoot.DOLocalMoveX(m_InitX - m_Width * m_Index, 0.3f).SetEase(Ease.OutBack);
                UpdatePage();
            }
        }

        private void OnClickPre()
        {
            if (m_Index > 0)
            {
                m_Index--;
                m_TrsImgRoot.DOLocalMoveX(m_InitX - m_Width * m_Index, 0.3f).SetEase(Ease.OutBack);
                UpdatePage();
            }
        }

        /// <summary>
        /// Shows a 1-based counter, so index 0 becomes "1/3". It disables next on the last page and
        /// previous on the first.
        /// </summary>
        private void UpdatePage()
        {
            m_TxtPage.text = $"{m_Index + 1}/{m_Total}";
            m_BtnNext.interactable = m_Index < m_Total - 1;
            m_BtnPre.interactable = m_Index > 0;
        }

    }
}
