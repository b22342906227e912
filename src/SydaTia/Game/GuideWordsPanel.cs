/*
 * Shows a guide overlay whose contents depend on how many arguments the opener passes: a text key,
 * a node to place the text at, an offset, and two nodes for a looping hand animation. Text and
 * hand start hidden, so parts without arguments stay off.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Ixberex;

namespace SydaTia.Game
{
    public class GuideWordsPanel : AbstractAnimPanel
    {
        [SerializeField] private Text m_TxtGuide;
        [SerializeField] private Image m_ImgGuideHand;

        protected override void OnUIInit()
        {
            base.OnUIInit();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            m_TxtGuide.gameObject.SetActive(false);
            m_ImgGuideHand.gameObject.SetActive(false);

            // args[0] is never read. args[1] is looked up in TDCreditLanguageTable. args[3] is
            // parsed by Helper.String2Vector3 and added to the local position after args[2] has
            // placed the text.
            if (args.Length <= 0)
            {
                return;
            }

            if (args.Length > 1)
            {
                m_TxtGuide.gameObject.SetActive(true);
                m_TxtGuide.text = TDCreditLanguageTable.Get(args[1].ToString());
            }

            if (args.Length > 2)
            {
                RectTransform guideNode = (args[2] as IUINodeFinder).FindNode() as RectTransform;
                m_TxtGuide.transform.position = guideNode.position;
            }

            if (args.Length > 3)
            {
                m_TxtGuide.transform.localPosition += Helper.String2Vector3(args[3].ToString());
            }
            // Any call with five args must also pass a sixth, because args[5] is read. The hand
            // jumps back to the first node each second and moves again.
            if (args.Length > 4)
            {
                m_ImgGuideHand.gameObject.SetActive(true);
                RectTransform handFromNode = (args[4] as IUINodeFinder).FindNode() as RectTransform;
                RectTransform handToNode = (args[5] as IUINodeFinder).FindNode() as RectTransform;
                m_ImgGuideHand.transform.position = handFromNode.position;
                m_ImgGuideHand.transform.DOMove(handToNode.position, 1).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
            }
        }

        protected override void OnClose()
        {
            base.OnClose();
            m_ImgGuideHand.transform.DOKill();
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }
    }
}
