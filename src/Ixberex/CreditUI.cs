/*
 * Panel ids for the credit module. The first is 300001 and each later member is one higher.
 */
namespace Ixberex
{
	/// <summary>
	/// 积分模块界面ID
	/// </summary>
	public enum CreditUI
	{
		CreditLoginPanel = 300001,
		CreditTopEntryPanel,
		CreditMainPanel,
		CreditDrawPanel,
		CreditBreakEggPanel,
		CreditServerConnectPanel,
		CreditInvitationPanel,
		CreditGetInvitationPanel,
		CreditPopPrizePanel,
		CreditCommonPopPanel,
		CreditMixAdDisplayPanel,
		CreditJackpotPanel,
		CreditJackpotPopPanel,
		CreditJackpotRulePanel,
		CreditPrizeAddressPanel,
		CreditWithdrawPanel,
		CreditWithdrawConfirmPanel,
		CreditWithdrawCommitPanel,
		CreditPopRecordPanel,
		CreditTaskPanel,
		CreditSignPanel,
		CreditAchievementPanel,
		CreditWheelPanel,
		CreditPrivacyPanel,
		CreditLogoutPanel,
		CreditRankPanel,
		MyInfoPanel,
		GetPropertyPanel,
		/// <summary>
		/// The last id, 300029.
		/// </summary>
		GuidePropertyPanel,
	}
}
