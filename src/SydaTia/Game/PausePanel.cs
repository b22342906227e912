/*
 * Pause dialog with sound and music toggles bound to AudioMgr, a resume button and a button that
 * ends the level. It closes at once, with no hide animation.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class PausePanel : AbstractPanel
    {
        [SerializeField] private Toggle m_ToggleSound;
        [SerializeField] private Toggle m_ToggleBGM;
        [SerializeField] private Button m_BtnClose;
        [SerializeField] private Button m_BtnMain;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnMain.onClick.AddListener(OnClickMain);
            m_BtnClose.onClick.AddListener(OnClickClose);
            m_ToggleSound.onValueChanged.AddListener(OnToggleSound);
            m_ToggleBGM.onValueChanged.AddListener(OnToggleBGM);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);

            OpenDependPanel(EngineUI.MaskPanel);

            // Assigning isOn raises onValueChanged when the value differs, which writes the same
            // value back to AudioMgr.
            m_ToggleSound.isOn = TMonoSingleton<AudioMgr>.S.isSoundEnable;
            m_ToggleBGM.isOn = TMonoSingleton<AudioMgr>.S.isMusicEnable;
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        void OnClickClose()
        {
            CloseSelfPanel();
        }

        void OnClickMain()
        {
            // The panel closes before EndLevel runs.
            CloseSelfPanel();
            TMonoSingleton<LevelMgr>.S.EndLevel();
        }

        void OnToggleSound(bool isOn)
        {
            TMonoSingleton<AudioMgr>.S.isSoundEnable = isOn;
        }

        void OnToggleBGM(bool isOn)
        {
            TMonoSingleton<AudioMgr>.S.isMusicEnable = isOn;
        }
    }
}
