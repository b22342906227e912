/*
 * Registers UI panels with UIDataTable, each under an enum id with a path such as
 * "Common/MsgBoxPanel". RegisterStaticPanel is static and registers only LogoPanel and
 * SplashPanel, with SetABMode off. OnComAwake registers the engine, SDK and project panels with
 * the mode on, switches it off again, then has CreditMgr register its own panels. Both paths call
 * InitUIPath before adding any panel.
 */
using Ixberex;
using UnityEngine.EventSystems;

namespace SydaTia.Game
{
    public class UIDataModule : AbstractModule
    {

        /// <summary>
        /// Static, so callers need no module instance. OnComAwake does not register these two ids.
        /// </summary>
        public static void RegisterStaticPanel()
        {
            InitUIPath();
            UIDataTable.SetABMode(false);
            UIDataTable.AddPanelData<UIID>(UIID.LogoPanel, null, "LogoPanel/LogoPanel", true, 0);
            UIDataTable.AddPanelData<UIID>(UIID.SplashPanel, null, "LogoPanel/SplashPanel", true, 0);
        }

        protected override void OnComAwake()
        {
            InitUIPath();
            RegisterAllPanel();
        }

        private static void InitUIPath()
        {
            // Both prefixes are static and set to the same pattern, so the value is shared by
            // every user of PanelData and PageData.
            PanelData.PREFIX_PATH = "Resources/UI/Panels/{0}";
            PageData.PREFIX_PATH = "Resources/UI/Panels/{0}";
        }

        /// <summary>
        /// 注册所有页面
        /// </summary>
        void RegisterAllPanel()
        {
            // Only the panels added between this call and the SetABMode(false) below are added
            // with the mode on.
            UIDataTable.SetABMode(true);

            //引擎
            UIDataTable.AddPanelData<EngineUI>(EngineUI.FloatMessagePanel, null, "Common/FloatMessagePanel", true, 1);
            // LightMessagePanel reuses the FloatMessagePanel path under a separate id.
            UIDataTable.AddPanelData<EngineUI>(EngineUI.LightMessagePanel, null, "Common/FloatMessagePanel", true, 1);
            UIDataTable.AddPanelData<EngineUI>(EngineUI.MsgBoxPanel, null, "Common/MsgBoxPanel", true, 1);
            UIDataTable.AddPanelData<EngineUI>(EngineUI.HighlightMaskPanel, null, "Guide/HighlightMaskPanel", true, 0);
            UIDataTable.AddPanelData<EngineUI>(EngineUI.GuideHandPanel, null, "Guide/GuideHandPanel", true, 0);
            UIDataTable.AddPanelData<EngineUI>(EngineUI.MaskPanel, null, "Common/MaskPanel", true, 1);
            UIDataTable.AddPanelData<EngineUI>(EngineUI.ColorFadeTransition, null, "Common/ColorFadeTransition", true, 1);
            // AdDisplayer is the only panel here with false as the fourth argument.
            UIDataTable.AddPanelData<SDKUI>(SDKUI.AdDisplayer, null, "Common/AdDisplayer", false, 1);
            UIDataTable.AddPanelData<SDKUI>(SDKUI.OfficialVersionAdPanel, null, "OfficialVersionAdPanel", true, 0);

            //project
            UIDataTable.AddPanelData<UIID>(UIID.GuideWordsPanel, null, "GamePanel/GuidePanel/GuideWordsPanel", true, 0);
            UIDataTable.AddPanelData<UIID>(UIID.WorldUIPanel, null, "GamePanel/WorldUIPanel/WorldUIPanel", true, 1);
            UIDataTable.AddPanelData<UIID>(UIID.GamingPanel, null, "GamePanel/GamingPanel/GamingPanel", true, 1);
            UIDataTable.AddPanelData<UIID>(UIID.MenuPanel, null, "GamePanel/MainPanel/MenuPanel", true, 1);
            UIDataTable.AddPanelData<UIID>(UIID.PausePanel, null, "GamePanel/PausePanel/PausePanel", true, 0);
            UIDataTable.AddPanelData<UIID>(UIID.LackStaminaPanel, null, "GamePanel/LackStaminaPanel/LackStaminaPanel", true, 0);
            UIDataTable.AddPanelData<UIID>(UIID.SupplyStaminaPanel, null, "GamePanel/LackStaminaPanel/SupplyStaminaPanel", true, 0);
            UIDataTable.AddPanelData<UIID>(UIID.SettingPanel, null, "GamePanel/SettingPanel/SettingPanel", true, 0);
            UIDataTable.AddPanelData<UIID>(UIID.LevelRewardPanel, null, "GamePanel/LevelRewardPanel/LevelRewardPanel", true, 0);
            UIDataTable.AddPanelData<UIID>(UIID.ShakeRewardPanel, null, "GamePanel/ShakeRewardPanel/ShakeRewardPanel", true, 0);
            UIDataTable.AddPanelData<UIID>(UIID.SimpleGuidePanel, null, "GamePanel/GuidePanel/SimpleGuidePanel", true, 0);


            UIDataTable.SetABMode(false);
            // Runs after the mode is switched back off, so CreditMgr's panels are registered with
            // it off.
            TMonoSingleton<CreditMgr>.S.RegisterPanels();
        }
    }

}
