/*
 * Shows a jackpot reward popup over a mask, with a mix-view ad at the top. Closing the popup, or
 * clicking the ad, opens the property panel for the reward and then closes the popup.
 */
using SydaTia.Game;
using TaurusXAdSdk.Api;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditJackpotPopPanel : AbstractPanel
    {
        [SerializeField] private Button m_BtnClose;
        [SerializeField] private Button m_BtnXXL;
        [SerializeField] private Text m_TxtReward;
        [SerializeField] private AdMixViewView m_AdView;

        /// <summary>
        /// Row id in TDCreditJackpotItemTable, reset to 0 on each open.
        /// </summary>
        int m_Reward = 0;
        /// <summary>
        /// Mission and doubling ids forwarded to the property panel for rewards with a real port
        /// id. They are set only when three or more arguments arrive.
        /// </summary>
        private string m_missionId;
        private string m_doubleId;
        protected override void OnUIInit()
        {
            m_BtnClose.onClick.AddListener(OnClickClose);
            m_BtnXXL.onClick.AddListener(OnOpenXXL);
            m_AdView.BindAdInterface("ActMixView");
        }

        protected override void OnPanelOpen(params object[] args)
        {
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            m_Reward = 0;
            if (args != null && args.Length > 0)
            {
                // The first argument may be any object whose text parses as an int. Non-numeric
                // text throws FormatException.
                m_Reward = int.Parse(args[0].ToString());
                m_TxtReward.text = "奖励:" + TDCreditJackpotItemTable.GetData(m_Reward).des;

                if(args.Length>2)
                {
                    m_missionId = args[1].ToString();
                    m_doubleId = args[2].ToString();
                }
            }

            // Passes the ad view's vertical anchored offset, with the sign dropped, as the offset
            // for the top-positioned ad.
            int offsetY = Mathf.Abs((int)m_AdView.GetComponent<RectTransform>().anchoredPosition.y);
            m_AdView.ShowAd(0, offsetY, AdPosition.Top);
            RegisterEvent<SDKEventID>(SDKEventID.OnMixViewViewClicked, OnClickMixView);
        }

        private void OnClickClose()
        {
            OpenRewardPanel();
            CloseSelfPanel();
        }

        private void OnOpenXXL()
        {
        }

        private void XXLCallBack()
        {
            OpenRewardPanel();
            CloseSelfPanel();
        }

        private void OpenRewardPanel()
        {
            TDCreditJackpotItem reward = TDCreditJackpotItemTable.GetData(m_Reward);
            // Rows with canDouble equal to 1 pass a multiplier of 2; all others pass 1.
            int nMul = (reward.canDouble == 1 ? 2 : 1);

            // A port id of "-1" opens the property panel without mission ids, and any other value
            // also passes m_missionId and m_doubleId. In both branches, an amount of zero or less
            // opens nothing.
            if (reward.portId == "-1")
            {
                if (reward.amount <= 0)
                {
                    return;
                }
                TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null,
                    reward.type, reward.amount,nMul);
            }
            else
            {
                if (reward.amount <= 0)
                {
                    return;
                }
                TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null,
                    reward.type, reward.amount, nMul, m_missionId, m_doubleId);
            }
        }

      
        protected override void OnClose()
        {
            m_AdView.HideAd();
        }

        /// <summary>
        /// A click on the ad hides it and grants the reward the same way the close button does.
        /// </summary>
        private void OnClickMixView(int key, params object[] args)
        {
            m_AdView.HideAd();
            XXLCallBack();
        }
    }
}
