/*
 * Shows the result of a shake draw: coins, stamina, hints or a miss. The open argument is a draw
 * table id, and its position in TDShakeDrawTable picks a remote-config shake item that gives the
 * reward type and amount. Like the level reward panel, it chooses one of two ad views on each open
 * from its own static counter and remote config. The close button stays disabled through an
 * m_CloseDuration countdown, and the get button plays a rewarded ad whose success grants the
 * reward through ShakeDrawMgr and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
using DG.Tweening;
using TaurusXAdSdk.Api;

namespace SydaTia.Game
{
    public class ShakeRewardPanel : AbstractPanel
    {
        [SerializeField] private Button m_BtnGet;
        [SerializeField] private Button m_BtnClose;
        [SerializeField] private Image m_ImgIcon;
        [SerializeField] private Text m_TxtMainValue;
        [SerializeField] private Text m_TxtDes;
        [SerializeField] private Text m_TxtClose;
        [SerializeField] private Transform m_TrsLight;
        [SerializeField] private Transform m_TrsRewardTitle;
        [SerializeField] private Transform m_TrsFailTitle;
        [SerializeField] private AdMixViewView m_AdView;
        [SerializeField] private AdMixViewView m_AdViewFake;

        /// <summary>
        /// Timer handle; -1 means no timer is pending.
        /// </summary>
        private int m_CloseTimer = -1;
        /// <summary>
        /// Countdown length, in ticks, before the close button becomes usable.
        /// </summary>
        private int m_CloseDuration = 3;

        private int m_Reward = 0;
        private ShakeDrawMgr.ShakeDrawTypeEnum m_Type;

        /// <summary>
        /// Open counter for this class only, separate from LevelRewardPanel.count.
        /// </summary>
        public static int count = 0;

        private AdMixViewView m_CurrentView;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnGet.onClick.AddListener(OnClickGet);
            m_BtnClose.onClick.AddListener(OnClickClose);

            m_AdView.BindAdInterface("MainMixView");
            m_AdViewFake.BindAdInterface("FakeMixView");
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);

            OpenDependPanel(EngineUI.MaskPanel);

            RegisterEvent(CreditEventID.OnOfflineBack, OnOfflineBack);
            RegisterEvent(SDKEventID.OnMixViewViewClicked, OnAdClick);

            // Same rule as LevelRewardPanel: the > 0 check avoids a zero modulus, and with
            // ctrUpDuration 4 and ctrUpStart 0 the fake view shows on counts 0, 4 and 8.
            if (TSingleton<CreditRemoteConfMgr>.S.coinCtrHandler.ctrUpDuration > 0 &&
                count % TSingleton<CreditRemoteConfMgr>.S.coinCtrHandler.ctrUpDuration == TSingleton<CreditRemoteConfMgr>.S.coinCtrHandler.ctrUpStart)
            {
                m_CurrentView = m_AdViewFake;
                int offset = Mathf.Abs((int)m_AdViewFake.GetComponent<RectTransform>().anchoredPosition.y);
                m_AdViewFake.ShowAd(0, offset, AdPosition.Top);
            }
            else
            {
                m_CurrentView = m_AdView;
                int offset = Mathf.Abs((int)m_AdView.GetComponent<RectTransform>().anchoredPosition.y);
                m_AdView.ShowAd(0, offset, AdPosition.Top);
            }
            count++;

            // Disabled before DealWithArgs so that the countdown branch there runs on every open.
            m_BtnClose.interactable = false;
            DealWithArgs(args);
        }

        private void OnAdClick(int key, params object[] param)
        {
            // Unlike LevelRewardPanel, every ad click hides the ad views.
            HideMixAds();
        }

        private void DealWithArgs(params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                int dataId = int.Parse(args[0].ToString());
                // An id missing from the table leaves the type, reward, icon and texts as the last
                // open set them.
                if (TDShakeDrawTable.GetData(dataId) != null)
                {
                    m_Type = ShakeDrawMgr.ShakeDrawTypeEnum.Nothing;
                    m_Reward = 0;
                    // The loop does not break, so the last matching row's position is used; that
                    // position, not the id, indexes the remote shake items.
                    int index = -1;
                    for (int i = 0; i < TDShakeDrawTable.count; ++i)
                    {
                        if (TDShakeDrawTable.dataList[i].id == dataId)
                        {
                            index = i;
                        }
                    }
                    if (index >= 0)
                    {
                        CreditRCCommonParamHandler.ShakeItem item = 
                            TSingleton<CreditRemoteConfMgr>.S.commonHandler.GetRCShakeItem(index);
                        // A missing remote item keeps the result at Nothing with reward 0, which
                        // shows the miss layout.
                        if (item != null)
                        {
                            m_Type = (ShakeDrawMgr.ShakeDrawTypeEnum)item.type;
                            m_Reward = item.val;
                        }
                    }

                    if (m_Type == ShakeDrawMgr.ShakeDrawTypeEnum.Nothing)
                    {
                        m_ImgIcon.sprite = FindSprite("摇一摇哭脸", false);
                        m_TxtMainValue.gameObject.SetActive(false);
                        m_TxtDes.gameObject.SetActive(true);
                        m_TxtDes.text = "很遗憾, 您与奖品擦肩而过";
                        m_TrsFailTitle.gameObject.SetActive(true);
                        m_TrsRewardTitle.gameObject.SetActive(false);
                        m_TrsLight.gameObject.SetActive(false);
                        m_BtnGet.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_TxtMainValue.gameObject.SetActive(true);
                        m_TxtDes.gameObject.SetActive(false);
                        m_TrsFailTitle.gameObject.SetActive(false);
                        m_TrsRewardTitle.gameObject.SetActive(true);
                        m_TrsLight.gameObject.SetActive(true);
                        m_BtnGet.gameObject.SetActive(true);

                        switch (m_Type)
                        {
                            case ShakeDrawMgr.ShakeDrawTypeEnum.Coin:
                                m_ImgIcon.sprite = FindSprite("摇一摇金币", false);
                                m_TxtMainValue.text = string.Format("{0}+{1}", "金币", m_Reward);
                                break;
                            case ShakeDrawMgr.ShakeDrawTypeEnum.Stamina:
                                m_ImgIcon.sprite = FindSprite("体力BT", false);
                                m_TxtMainValue.text = string.Format("{0}+{1}", "体力", m_Reward);
                                break;
                            case ShakeDrawMgr.ShakeDrawTypeEnum.Hint:
                                m_ImgIcon.sprite = FindSprite("摇一摇道具", false);
                                m_TxtMainValue.text = string.Format("{0}+{1}", "提醒道具", m_Reward);
                                break;
                        }
                    }

                    // Resizes the icon to the sprite that was just assigned.
                    m_ImgIcon.SetNativeSize();
                }
            }

            // Starts a fresh countdown, cancelling any pending timer first, and shows the full
            // duration as the close text.
            if (!m_BtnClose.interactable)
            {
                if (m_CloseTimer > 0)
                {
                    TMonoSingleton<Timer>.S.Cancel(m_CloseTimer);
                    m_CloseTimer = -1;
                }
                m_CloseTimer = TMonoSingleton<Timer>.S.Post2Really(OnCloseTick, 1, m_CloseDuration);
                m_TxtClose.text = m_CloseDuration.ToString();
            }
            else
            {
                m_TxtClose.text = "X";
            }
        }

        protected override void OnClose()
        {
            base.OnClose();
            // The timer is cancelled and the ads hidden on close, so OnCloseTick does not keep
            // running for a closed panel.
            if (m_CloseTimer > 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_CloseTimer);
                m_CloseTimer = -1;
            }
            HideMixAds();
        }

        void OnClickClose()
        {
            CloseSelfPanel();
        }

        void OnClickGet()
        {
            CustomExtensions.PlayAd("GetShakeReward", OnAdFinishSuccess, "Reward0", "MainReward");
        }

        private void OnAdFinishSuccess(bool isClick)
        {
            // The reward is granted before the panel closes.
            TSingleton<ShakeDrawMgr>.S.GetDrawReward(m_Type, m_Reward);
            CloseSelfPanel();
        }

        void OnCloseTick(int count)
        {
            // With m_CloseDuration 3: count 1 shows 2, count 2 shows 1, and count 3 reaches 0,
            // which shows X, enables the button and cancels the timer.
            int remain = Mathf.Max(0, m_CloseDuration - count);
            if (remain <= 0)
            {
                m_TxtClose.text = "X";
                m_BtnClose.interactable = true;
                TMonoSingleton<Timer>.S.Cancel(m_CloseTimer);
                m_CloseTimer = -1;
            }
            else
            {
                m_TxtClose.text = remain.ToString();
            }
        }

        private void OnOfflineBack(int key, params object[] args)
        {
            HideMixAds();
        }

        private void HideMixAds()
        {
            // The current view and both views are hidden, so the result does not depend on which
            // view was chosen; the null checks cover unassigned references.
            if (m_CurrentView != null)
            {
                m_CurrentView.HideAd();
            }
            if (m_AdView != null)
            {
                m_AdView.HideAd();
            }
            if (m_AdViewFake != null)
            {
                m_AdViewFake.HideAd();
            }
        }
    }
}
