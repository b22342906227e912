/*
 * Global event keys for the credit module. The first is 3000 and each later member counts up by
 * one. Inserting a member shifts every value after it.
 */
namespace Ixberex
{
	/// <summary>
	/// 积分墙(Credit)事件 (取值从3000起).
	/// </summary>
	public enum CreditEventID
	{
		OnCreditTaskTrigger = 3000,
		/// <summary>
		/// Has the value 3001. CreditTaskHandler sends it with the recorder after adding progress.
		/// </summary>
		OnCreditTaskChecked,
		OnCreditTaskRedPoint,
		OnCreditTaskRewardGet,
		OnCreditTaskRewardVerified,
		OnCreditTaskDailyClear,
		OnCreditAchievementChecked,
		OnCreditSignChecked,
		OnCreditDoSign,
		OnCreditPtUpdate,
		OnCreditAddGameToken,
		OnCreditUserInfoFetched,
		OnCreditUserWechatLogined,
		OnCreditMissionInfoFetched,
		OnCreditMissionVerified,
		OnCreditMissionCompletionQueried,
		OnCreditMissionDoubled,
		OnCreditRequestTimeout,
		OnCreditSettingBack,
		OnCreditInviteInfoFetched,
		OnCreditInviteAward,
		OnCreditWithdrawInfoFetched,
		OnCreditWithdrawProgressed,
		OnCreditRemoteConfFetched_Act,
		OnCreditRemoteConfFetched_CoinDamp,
		OnCreditRemoteConfFetched_Common,
		OnCreditRemoteConfFetched_InviteNeed,
		OnCreditRemoteConfFetched_Ranking,
		OnCreditRemoteConfFetched_Withdraw,
		OnCreditGetPropClosed,
		OnCreditDrawCountUpdate,
		CreditRefreshDrawTestDatas,
		OnActValueChanged,
		OnDrawComplete,
		OnJackPotActDone,
		/// <summary>
		/// The last member, with the value 3035.
		/// </summary>
		OnOfflineBack,
	}
}
