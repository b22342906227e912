/*
 * Lists the game's own event ids as consecutive integers.
 */
namespace SydaTia.Game
{
	/// <summary>
	/// 游戏事件 (取值从10000起, 与框架的事件枚举不重叠).
	/// </summary>
	public enum EventID
	{
		OnStaminaAdded = 10000,
		/// <summary>
		/// Each later member is one above the previous, so this is 10001 and MoveTowerGuide is
		/// 10017.
		/// </summary>
		OnStaminaStartTick,
		OnStaminaStopTick,
		OnHintChanceAdded,
		OnNewMaxLvl,
		OnDrawComplete,
		OnOfflineBack,
		OnGuidePropertyComplete,
		ShowGuideLine,
		AddWord,
		OnItemRecycle,
		OnTaskAdd,
		TaskStateChanged,
		UnLockPicBtn,
		UpdateExpGuide,
		WheelChanceChanged,
		LoadShootTowerGuide,
		MoveTowerGuide,
	}
}
