/*
 * Drives the in-game screen. On open it hands the board, word list, selected-word and grid
 * handlers to WordMgr to start play and shows the level number. It keeps the hint button labels in
 * step with the player's free hint chances. Clicks forward to UIMgr for pause and guide, or to
 * WordMgr for the coin and ad letter hints.
 */
using BizzyBeeGames.WordBlocks;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class GamingPanel : AbstractPanel
    {

        [SerializeField] public UnityEngine.UI.Button m_BtnPause;
        [SerializeField] public Button m_BtnCoinHint;
        [SerializeField] public Button m_BtnGuide;
        [SerializeField] public Button m_BtnAdHint;
        [SerializeField] private UnityEngine.UI.Text m_TxtLevelNumber;
        [SerializeField] private UnityEngine.UI.Text m_TxtFreeHint;
        [SerializeField] private UnityEngine.UI.Text m_TxtCoinHint;

        [Header("Word Game Control")]
        [SerializeField] private RectTransform m_BoardContainer = null;
        [SerializeField] private WordListHandler m_WordListHandler = null;
        [SerializeField] private SelectedWordHandler m_SelectedWordHandler = null;
        [SerializeField] private GridHandler m_GridHandler = null;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnPause.onClick.AddListener(OnClickPause);
            m_BtnCoinHint.onClick.AddListener(OnClickCoinHint);
            m_BtnAdHint.onClick.AddListener(OnClickAdHint);
            m_BtnGuide.onClick.AddListener(OnClickGuide);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);

            // Subscribes so that later chance grants relabel the hint buttons. The
            // UpdateHintState(0) call below covers the state at open time, since the event only
            // fires on changes.
            RegisterEvent<EventID>(EventID.OnHintChanceAdded, UpdateHintState);
            TMonoSingleton<WordMgr>.S.StartGameControl(m_BoardContainer, m_WordListHandler, m_SelectedWordHandler, m_GridHandler);
            
            m_TxtLevelNumber.text = $"第{TMonoSingleton<WordMgr>.S.ActiveLevelData.LevelNumber.ToString()}关";

            UpdateHintState(0);

            // Shows the guide only when the PlayerPrefs flag is still 0, its default. The flag is
            // set to 1 right after opening the guide, so later opens skip it.
            if (PlayerPrefs.GetInt("start_game_guide", 0) == 0)
            {
                OnClickGuide();
                PlayerPrefs.SetInt("start_game_guide",1);
            }
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        #region ClickEvent

        private void OnClickPause()
        {
            UIMgr.S.OpenPanel(UIID.PausePanel);
        }

        private void OnClickCoinHint()
        {
           TMonoSingleton<WordMgr>.S.UseCoinHint(WordMgr.HintTypeEnum.Letter);
        }

        private void OnClickAdHint()
        {
            TMonoSingleton<WordMgr>.S.UseAdHint(WordMgr.HintTypeEnum.Letter);
        }

        private void OnClickGuide()
        {
            UIMgr.S.OpenPanel(UIID.SimpleGuidePanel);
        }

        #endregion

        /// <summary>
        /// Shows exactly one label. With leftChance 2 it shows the free-count text and hides the
        /// cost. At 0 it shows WordMgr's current hint cost instead. The key and args parameters
        /// only match the event callback signature.
        /// </summary>
        private void UpdateHintState(int key, params object[] args)
        {
            if (DataClassHandler<GameData>.data.hintData.leftChance > 0)
            {
                m_TxtFreeHint.gameObject.SetActive(true);
                m_TxtFreeHint.text = $"剩余{DataClassHandler<GameData>.data.hintData.leftChance}次";
                m_TxtCoinHint.gameObject.SetActive(false);
            }
            else
            {
                int cost = TMonoSingleton<WordMgr>.S.GetHintCost();

                m_TxtCoinHint.gameObject.SetActive(true);
                m_TxtCoinHint.text = cost.ToString();
                m_TxtFreeHint.gameObject.SetActive(false);
            }
        }

    }
}
