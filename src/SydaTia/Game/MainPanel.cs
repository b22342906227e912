/*
 * Main menu panel holding serialized references to the home screen's buttons, labels and portrait.
 * On open it syncs the sound toggle with AudioMgr, and OnClickAct opens the credit jackpot panel
 * through UIMgr.
 */
using System;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TaurusXAdSdk.Api;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace SydaTia.Game
{
    public class MainPanel : AbstractPanel
    {
        [SerializeField] private Image m_ImgWithdraw;

        [SerializeField] private Button m_BtnPlayerInfo;
        [SerializeField] private Button m_BtnDraw;
        [SerializeField] private Button m_BtnRule;
        [SerializeField] private Button m_BtnTask;
        [SerializeField] private Button m_BtnSign;
        [SerializeField] private Toggle m_ToggleSound;
        [SerializeField] private Button m_BtnShop;
        [SerializeField] private Button m_BtnBuy;

        [SerializeField] private Button m_BtnGasNotEnough;
        
        [SerializeField] private Button m_BtnCollection;
        [SerializeField] private Button m_BtnMine;
    
        [SerializeField] private Text m_TxtCoins;
        [SerializeField] private Text m_TxtBuyLvl;
        [SerializeField] private Text m_TxtBuyCost;
        [SerializeField] private NetImageView m_ImgPortrait;
        [SerializeField] private Image m_ImgUnSign;
        [SerializeField] private GameObject m_ObjRedpointTask;
        [SerializeField] private Button m_BtnAct;
        
        private int m_CurrentBuyLvl = 1;

        private int m_CancelID = -1;

        protected override void OnUIInit()
        {
            base.OnUIInit();
        }

        /// <summary>
        /// Passes a CreditUI id through UIMgr's generic OpenPanel, unlike the UIID-based calls in
        /// the other panels.
        /// </summary>
        void OnClickAct()
        {
            UIMgr.S.OpenPanel<CreditUI>(CreditUI.CreditJackpotPanel);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            // Reads the saved sound state each time the panel opens, so the toggle matches
            // AudioMgr even if the setting changed while this panel was closed.
            m_ToggleSound.isOn = AudioMgr.S.isSoundEnable;
        }

        protected override void OnClose()
        {
            base.OnClose();
        }
    }
}
