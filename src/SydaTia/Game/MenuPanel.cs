/*
 * Main menu that shows the next level to play and the shake-draw count, with buttons for play,
 * tasks, stamina and shake. Both labels are set on open, and the shake count is refreshed again
 * whenever OnDrawComplete is sent.
 */
using UnityEngine;
using Ixberex;
using UnityEngine.UI;
using DG.Tweening;

namespace SydaTia.Game
{
    public class MenuPanel : AbstractPanel
    {
        [SerializeField] private Button m_BtnShake;
        [SerializeField] private Button m_BtnStamina;
        [SerializeField] private Button m_BtnTask;
        [SerializeField] private Button m_BtnPlay;
        [SerializeField] private Text m_TxtShake;
        [SerializeField] private Text m_TxtLevel;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnPlay.onClick.AddListener(OnClickPlay);
            m_BtnTask.onClick.AddListener(OnClickTask);
            m_BtnStamina.onClick.AddListener(OnClickStamina);
            m_BtnShake.onClick.AddListener(OnClickShake);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            RegisterEvent(EventID.OnDrawComplete, OnDrawComplete);
            SetPlayButtonText();
            // Called directly so the shake label is filled at open.
            OnDrawComplete(0);
        }

        private void OnDrawComplete(int key, params object[] args)
        {
            // Shows the number of entries in lstDrawedIds.
            m_TxtShake.text = string.Format("剩余{0}次", DataClassHandler<GameData>.data.shakeDrawData.lstDrawedIds.Count);
        }

        void OnClickPlay()
        {
            // Without stamina, only the lack-stamina panel opens.
            if (DataClassHandler<GameData>.data.staminaData.stamina <= 0)
            {
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LackStaminaPanel);
                return;
            }

            // maxLevel 0 starts level 0 through WordMgr; otherwise the next level loads, so
            // maxLevel 5 loads level 6.
            if (DataClassHandler<GameData>.data.maxLevel == 0)
            {
                TMonoSingleton<WordMgr>.S.StartLevel(0,0);
            }
            else
            {
                TMonoSingleton<LevelMgr>.S.LoadNewLevel(DataClassHandler<GameData>.data.maxLevel + 1);
            }
        }

        void OnClickTask()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditTaskPanel);
        }

        void OnClickStamina()
        {
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.SupplyStaminaPanel);
        }

        void OnClickShake()
        {
            // The buzz runs first, then the draw; its completion event updates the shake label
            // through OnDrawComplete.
            TMonoSingleton<GameplayMgr>.S.GameBuzz();
            TSingleton<ShakeDrawMgr>.S.DoDraw();
        }

        void SetPlayButtonText()
        {
            if (DataClassHandler<GameData>.data.maxLevel == 0)
            {
                m_TxtLevel.text = "第<color=#A4F66D>1</color>关";
            }
            else
            {
                // Once maxLevel reaches MAX_LEVEL_COUNT, the label reports completion and the play
                // button is hidden.
                if (DataClassHandler<GameData>.data.maxLevel >= Define.MAX_LEVEL_COUNT)
                {
                    m_TxtLevel.text = "恭喜您已通关";
                    m_BtnPlay.gameObject.SetActive(false);
                }
                else
                {
                    // Shows maxLevel + 1, the same level OnClickPlay loads.
                    m_TxtLevel.text = string.Format("已到第<color=#A4F66D>{0}</color>关", DataClassHandler<GameData>.data.maxLevel + 1);
                }
            }
        }
    }
}
