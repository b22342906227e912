/*
 * Panel IDs start at 400001, and each later member is one more, so SplashPanel is 400002.
 */
namespace SydaTia.Game
{
	/// <summary>
	/// 游戏界面ID
	/// </summary>
	public enum UIID
	{
		LogoPanel = 400001,
		SplashPanel,
		GuideWordsPanel,
		WorldUIPanel,
		GamingPanel,
		MenuPanel,
		PausePanel,
		LackStaminaPanel,
		SupplyStaminaPanel,
		SettingPanel,
		LevelRewardPanel,
		ShakeRewardPanel,
		SimpleGuidePanel,
		UpgradePanelComplete,
	}
}
