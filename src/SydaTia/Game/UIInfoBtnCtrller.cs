/*
 * An info button that shows the player's coin points and opens the info panel when clicked. On
 * open it subscribes through the owning panel to point updates and remote-config fetches, then
 * runs both handlers once. The button and its hint image are enabled only when the fetched
 * withdraw config reports hasWithdraw.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class UIInfoBtnCtrller : UIBaseCtrller
    {
        [SerializeField] private NetImageView m_Portrait;
        [SerializeField] private Text m_TxtCoins;
        [SerializeField] private Image m_ImgHint;
        [SerializeField] private Button m_BtnClick;

        public override void OnInit(AbstractPanel panel)
        {
            base.OnInit(panel);
            m_BtnClick.onClick.AddListener(OnClick);
        }			
		
        public override void OnOpen(params object[] args)
        {			
            // Events are registered on the holding panel rather than on this component, so
            // m_HoldingPanel must already be set by OnInit.
            m_HoldingPanel.RegisterEvent(CreditEventID.OnCreditPtUpdate, UpdatePt);
            m_HoldingPanel.RegisterEvent(CreditEventID.OnCreditRemoteConfFetched_Withdraw, UpdateWithdrawState);
            UpdatePt();         
            // Called without arguments, so this first call changes nothing; the button state comes
            // from later fetch events.
            UpdateWithdrawState();
        }

        void OnClick()
        {		
            TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.MyInfoPanel);
        }
		
        public override void OnClose()
        {
        }

        void UpdatePt(int key = 0, params object[] args)
        {
            m_TxtCoins.text = string.Format("金币 {0}", DataClassHandler<CreditLocalData>.data.strPt);
        }

        void UpdateWithdrawState(int key = 0, params object[] args)
        {
            // The first event argument names which remote config was fetched, and only the
            // Withdraw type updates the button.
            if (args != null && args.Length > 0)
            {
                if (CreditRemoteConfMgr.S.withdrawHandler != null
                    && args[0].ToString().GetStringEnum<CreditRemoteConfType>() == CreditRemoteConfType.Withdraw)
                {
                    m_BtnClick.interactable = CreditRemoteConfMgr.S.withdrawHandler.hasWithdraw;
                    if (m_ImgHint != null)
                    {
                        m_ImgHint.gameObject.SetActive(CreditRemoteConfMgr.S.withdrawHandler.hasWithdraw);
                    }
                }
            }
        }
    }
}
