/*
 * Shows the coin reward after a level ends, with an optional ad-backed multiplier and buttons to
 * go back to the menu or start the next level. Each open chooses one of two ad views from a static
 * open counter and remote config, then reads the reward, the multiplier and the mission ids from
 * the open arguments. When a multiplier above 1 is offered, the button group starts at zero scale
 * and a timer scales it in after m_CloseDuration ticks. The double button plays a rewarded ad
 * whose success callback submits the mission with the multiplier and rewrites the reward label.
 * Ads are hidden and the timer is cancelled as the hide animation begins.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Ixberex;
using TaurusXAdSdk.Api;

namespace SydaTia.Game
{
    public class LevelRewardPanel : AbstractAnimPanel
    {
        [SerializeField] private Button m_BtnDouble;
        [SerializeField] private Button m_BtnMain;
        [SerializeField] private Button m_BtnNext;
        [SerializeField] private Text m_TxtMainValue;
        [SerializeField] private Transform m_TrsBtnGroup;
        [SerializeField] private AdMixViewView m_AdView;
        [SerializeField] private AdMixViewView m_AdViewFake;

        [SerializeField] private Text m_TxtFormula;

        /// <summary>
        /// Handle returned by Post2Really; -1 means no timer is pending, and every path that
        /// cancels it resets it to -1.
        /// </summary>
        private int m_CloseTimer = -1;
        /// <summary>
        /// Number of timer ticks before the hidden button group scales in.
        /// </summary>
        private int m_CloseDuration = 2;

        private int m_Reward = 0;
        /// <summary>
        /// Multiplier applied to m_Reward; only values above 1 show the double button.
        /// </summary>
        private int m_DoubleRate = 1;
        private string m_MissionId;
        private string m_DoubleId;

        /// <summary>
        /// Counts opens of this panel class across all instances; ShakeRewardPanel keeps its own
        /// separate counter.
        /// </summary>
        public static int count = 0;

        private AdMixViewView m_CurrentView;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnDouble.onClick.AddListener(OnClickDouble);
            m_BtnMain.onClick.AddListener(OnClickMain);
            m_BtnNext.onClick.AddListener(OnClickNext);

            // Both views are bound once at init; OnPanelOpen only chooses which one to show.
            m_AdView.BindAdInterface("MainMixView");
            m_AdViewFake.BindAdInterface("FakeMixView");
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);

            OpenDependPanel(EngineUI.MaskPanel);

            RegisterEvent(CreditEventID.OnOfflineBack, OnOfflineBack);
            RegisterEvent(SDKEventID.OnMixViewViewClicked, OnAdClick);
            RegisterEvent(CreditEventID.OnCreditPtUpdate, UpdateFormula);

            // The > 0 check keeps the modulo from dividing by zero. Example: with ctrUpDuration 3
            // and ctrUpStart 1, counts 1, 4 and 7 select m_AdViewFake and every other count uses
            // m_AdView.
            if (TSingleton<CreditRemoteConfMgr>.S.coinCtrHandler.ctrUpDuration > 0 &&  
                count % TSingleton<CreditRemoteConfMgr>.S.coinCtrHandler.ctrUpDuration == TSingleton<CreditRemoteConfMgr>.S.coinCtrHandler.ctrUpStart)
            {
                m_CurrentView = m_AdViewFake;
                // The view's anchored y, made positive and truncated to int, becomes the top
                // offset passed to ShowAd.
                int offset = Mathf.Abs((int)m_AdViewFake.GetComponent<RectTransform>().anchoredPosition.y);
                m_AdViewFake.ShowAd(0, offset, AdPosition.Top);
            }
            else
            {
                m_CurrentView = m_AdView;
                int offset = Mathf.Abs((int)m_AdView.GetComponent<RectTransform>().anchoredPosition.y);
                m_AdView.ShowAd(0, offset, AdPosition.Top);
            }
            // Incremented after the check, so the first open tests count 0.
            count++;

            // Reset before DealWithArgs so a multiplier or ids from a previous open do not carry
            // over when the new args omit them.
            m_DoubleRate = 1;
            m_BtnDouble.gameObject.SetActive(false);
            m_MissionId = m_DoubleId = null;
            DealWithArgs(args);
            TSingleton<GetPropertyMgr>.S.SetUnDoubleState(m_DoubleRate > 1);

            // Called directly with key 0 so the label is filled at open and not only when
            // OnCreditPtUpdate fires.
            UpdateFormula(0);
        }

        private void OnAdClick(int key, params object[] param)
        {
            // While FindTopPanel reports 400023, an ad click leaves the views shown.
            if (TMonoSingleton<UIMgr>.S.FindTopPanel<int>(null, true) == 400023)
            {
                return;
            }
            HideMixAds();
        }

        private void DealWithArgs(params object[] args)
        {
            // args[0] is the reward and args[1] the multiplier; args[2] and args[3] are the
            // mission and double ids, read only when all four are present. int.Parse throws on
            // non-numeric values. With empty args, m_Reward and the label keep their previous
            // values.
            if (args != null && args.Length > 0)
            {
                m_Reward = int.Parse(args[0].ToString());
                m_TxtMainValue.text = string.Format("+{0}金币", m_Reward);

                if (args.Length > 1)
                {
                    m_DoubleRate = int.Parse(args[1].ToString());
                    m_BtnDouble.gameObject.SetActive(m_DoubleRate > 1);
                }
                if (args.Length > 3)
                {
                    m_MissionId = args[2].ToString();
                    m_DoubleId = args[3].ToString();
                }
            }
            // Decided by the double button's visibility: with a multiplier the buttons stay at
            // zero scale until OnCloseTick reveals them; otherwise they show at once.
            if (m_BtnDouble.gameObject.activeSelf)
            {
                m_TrsBtnGroup.localScale = Vector3.zero;
                // Any pending timer is cancelled before a new one is posted, so only one tick
                // callback is live.
                if (m_CloseTimer > 0)
                {
                    TMonoSingleton<Timer>.S.Cancel(m_CloseTimer);
                    m_CloseTimer = -1;
                }

                m_CloseTimer = TMonoSingleton<Timer>.S.Post2Really(OnCloseTick, 1, m_CloseDuration);
            }
            else
            {
                m_TrsBtnGroup.localScale = Vector3.one;
            }
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        protected override void OnPanelHideBegin()
        {
            base.OnPanelHideBegin();
            HideMixAds();
            // Cancelled here so OnCloseTick cannot scale in the buttons of a panel that is hiding.
            if (m_CloseTimer > 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_CloseTimer);
                m_CloseTimer = -1;
            }
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            // The panel closes only after its hide animation has finished.
            CloseSelfPanel();
        }

        void OnClickMain()
        {
            HideSelfWithAnim();
            TMonoSingleton<LevelMgr>.S.EndLevel();
            TSingleton<GetPropertyMgr>.S.ShowFullscreenViewAd();
        }

        void OnClickNext()
        {
            // Without stamina the lack-stamina panel opens and this panel stays up.
            if (DataClassHandler<GameData>.data.staminaData.stamina <= 0)
            {
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LackStaminaPanel);
                return;
            }

            HideSelfWithAnim();
            TMonoSingleton<WordMgr>.S.StartNextLevel();
        }

        void OnClickDouble()
        {
            // Both ids are required, so a double button shown with fewer than four args does
            // nothing. The button is hidden once the ad starts so it cannot be requested again.
            if(!string.IsNullOrEmpty(m_MissionId) && !string.IsNullOrEmpty(m_DoubleId))
            {
                CustomExtensions.PlayAd("DoubleLevelReward", OnAdFinishSuccess, "Reward0", "MainReward");
                m_BtnDouble.gameObject.SetActive(false);
            }
        }

        private void OnAdFinishSuccess(bool isClick)
        {
            TSingleton<GetPropertyMgr>.S.SetUnDoubleState(false);
            // The label changes only inside the server callback; for example, reward 50 at rate 2
            // then reads +100.
            TSingleton<CreditServerMgr>.S.MissionSubmitMultiple(m_MissionId, m_DoubleId, (data) => 
            {
                m_TxtMainValue.text = string.Format("+{0}金币", m_Reward * m_DoubleRate);
            }, m_DoubleRate);
        }

        void OnCloseTick(int count)
        {
            // Clamped at 0. With m_CloseDuration 2, count 1 leaves 1 and does nothing; count 2
            // gives 0, scales the group in with OutBack over 0.3 s and cancels the timer.
            int duration = Mathf.Max(0, m_CloseDuration - count);
            if (duration <= 0)
            {
                m_TrsBtnGroup.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
                TMonoSingleton<Timer>.S.Cancel(m_CloseTimer);
                m_CloseTimer = -1;
            }
        }
        private void OnOfflineBack(int key, params object[] args)
        {
            HideMixAds();
        }

        private void HideMixAds()
        {
            // The current view and then both views are hidden by reference, so whichever one was
            // shown goes away; the null checks cover unassigned references.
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

        private void UpdateFormula(int key, params object[] args)
        {
            // Nothing is written while the formula text is inactive. With withdraw enabled, strPt
            // parsed as a float is divided by todayRatio and shown to two decimals next to the
            // shortened points; for example, strPt "1000" and ratio 10000 give 0.10. Otherwise
            // only the shortened points are shown.
            if (m_TxtFormula.gameObject.activeSelf)
            {
                if (TSingleton<CreditRemoteConfMgr>.S.withdrawHandler.hasWithdraw)
                {
                    string showPtStr = BigIntToShortHelper.BigToShortString(DataClassHandler<CreditLocalData>.data.GetPts(), "", BigIntToShortHelper.ShortType.ShortLine);
                    m_TxtFormula.text = string.Format("{0} ≈ <color=#f96c01>{1:N2}</color>元",
                        showPtStr, float.Parse(DataClassHandler<CreditLocalData>.data.strPt) / DataClassHandler<CreditLocalData>.data.withdrawData.todayRatio);
                }
                else
                {
                    string showPtStr = BigIntToShortHelper.BigToShortString(DataClassHandler<CreditLocalData>.data.GetPts(), "", BigIntToShortHelper.ShortType.ShortLine);
                    m_TxtFormula.text = string.Format("{0}", showPtStr);
                }
            }
        }
    }
}
