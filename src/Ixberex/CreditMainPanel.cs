/*
 * Main credit hub that shows the token balance and nickname from CreditLocalData, refreshed when
 * their update events fire. Each button routes to another credit panel, a share call or a rewarded
 * ad. The ad bonus is offered only while bonusCount is zero or less. A view that is both shown and
 * rewarded grants the bonus and reports one unit on a daily mission.
 */
using SydaTia.Game;
using TaurusXAdSdk.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditMainPanel : AbstractPanel
    {
        [SerializeField] private Image m_ImgPortrait;
        [SerializeField] private Text m_TxtName;
        [SerializeField] private Text m_TxtTokens;
        
        [SerializeField] private Button m_BtnWithdraw;
        [SerializeField] private Button m_BtnWheel;
        [SerializeField] private Button m_BtnJackpot;
        [SerializeField] private Button m_BtnMoreAd;
        [SerializeField] private Button m_BtnShare;
        [SerializeField] private Button m_BtnAchieve;
        [SerializeField] private Button m_BtnReport;
        [SerializeField] private Button m_BtnBack;

        protected override void OnUIInit()
        {
            m_BtnWithdraw.onClick.AddListener(OnClickWithDraw);
            m_BtnWheel.onClick.AddListener(OnClickWheel);
            m_BtnJackpot.onClick.AddListener(OnClickJackpot);
            m_BtnMoreAd.onClick.AddListener(OnClickMoreAd);
            m_BtnShare.onClick.AddListener(OnClickShare);
            m_BtnAchieve.onClick.AddListener(OnClickAchievement);
            m_BtnReport.onClick.AddListener(OnClickReport);
            m_BtnBack.onClick.AddListener(OnClickBack);

            // The report button is wired but hidden, so its panel cannot be reached from here.
            m_BtnReport.gameObject.SetActive(false);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            RegisterEvent(CreditEventID.OnCreditPtUpdate, OnTokenUpdate);
            RegisterEvent(CreditEventID.OnCreditUserInfoFetched, OnUserInfoUpdate);
            // Calls both handlers once directly with key 0, so the labels are filled on open
            // before any event arrives.
            OnTokenUpdate(0);
            OnUserInfoUpdate(0);
        }


        protected override void OnClose()
        {
            base.OnClose();
        }

        private void OnTokenUpdate(int key, params object[] args)
        {
            m_TxtTokens.text = string.Format("{0}", DataClassHandler<CreditLocalData>.data.strPt);
        }

        private void OnUserInfoUpdate(int key, params object[] args)
        {
            string nickName = string.Format("{0}", DataClassHandler<CreditLocalData>.data.nickname);
            // Replaces the word for guest with the word for user in the displayed nickname.
            m_TxtName.text = nickName.Replace("游客","用户");
        }

        private void OnClickWithDraw()
        {
            TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditWithdrawPanel);
        }

        private void OnClickWheel()
        {
            TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditWheelPanel);
        }

        private void OnClickJackpot()
        {
            //猜道具品类,现在只支持手机
            int typeIndex = RandomHelper.Range(0, 2);
            string type = "";
            switch (typeIndex)
            {
                case 0:
                    type = "phone";
                    break;
                case 1:
                    type = "tv";
                    break;
            }

            TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditJackpotPanel, null, type);
        }

        private void OnClickMoreAd()
        {
            // A bonusCount above zero shows a language-table warning instead of an ad.
            if (DataClassHandler<CreditLocalData>.data.bonusCount <= 0)
            {
                // Force-shows the "MainReward" placement with "CreditBonusReward" as the Show
                // argument. The outcome comes back through OnAdFinishedEvent.
                AdDisplayer.Builder()
                    .SetOnAdShowResultCallback(OnAdFinishedEvent)
                    .SetForceShow(true)
                    .SetPlacementID("MainReward")
                    .Show("CreditBonusReward");
            }
            else
            {
                TSingleton<FloatMessage>.S.ShowMsg(TDCreditLanguageTable.GetFormat("WarningTomorrow"));
            }
        }

        private void OnClickShare()
        {
            TMonoSingleton<CreditMgr>.S.DoShare();
        }

        private void OnClickAchievement()
        {
            TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditAchievementPanel);
        }

        private void OnClickBack()
        {
            CloseSelfPanel();
        }

        private void OnClickReport()
        {
            TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditPopRecordPanel);
        }

        private void OnAdFinishedEvent(bool isShowSuccess, bool isRewardSuccess, bool isClickAd, string rewardID)
        {
            // The bonus needs both a shown ad and a granted reward; an ad shown without a reward
            // grants nothing.
            if (isShowSuccess && isRewardSuccess)
            {
                DataClassHandler<CreditLocalData>.data.DoAdBonus();
                TSingleton<CreditServerMgr>.S.MissionSubmit("daily_videoreward", 0, 0, 1);
            }
        }
    }
}
