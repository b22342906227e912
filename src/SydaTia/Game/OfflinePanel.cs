/*
 * Offline-return dialog; opening it sends OnOfflineBack, which LevelRewardPanel and
 * ShakeRewardPanel handle by hiding their ad views. Confirm plays a rewarded ad and hides the
 * panel in the ad callback, while close hides it at once. The panel closes itself once the hide
 * animation ends.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
using DG.Tweening;

namespace SydaTia.Game
{
    public class OfflinePanel : AbstractAnimPanel
    {
        [SerializeField] private Text m_TxtReward;
        [SerializeField] private Button m_BtnClose;
        [SerializeField] private Button m_BtnConfirm;
        [SerializeField] private Text m_TxtCount;

        private BigInteger m_Reward;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(OnClickClose);
            m_BtnConfirm.onClick.AddListener(OnClickConfirm);
            // The count text is hidden at init.
            m_TxtCount.gameObject.SetActive(false);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            
            OpenDependPanel(EngineUI.MaskPanel);

            // Sent after the mask panel opens, so any open reward panel hides its ad views.
            TSingleton<EventSystem>.S.Send(CreditEventID.OnOfflineBack);
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        private void GetReward(int rate = 1)
        {
            HideSelfWithAnim();
        }

        void OnClickConfirm()
        {
            CustomExtensions.PlayAd("OfflineReward", (isClick) =>
            {
                GetReward(2);
            }, "Reward0", "MainReward");
        }

        void OnClickClose()
        {
            GetReward(1);
        }
    }
}
