/*
 * Reward holder for super TV pieces that opens the reward panel, adds the amount to jackpot super
 * chips and shows a floating message.
 */
using Ixberex;
using SydaTia.Game;
using UnityEngine;

namespace Ixberex
{
	public class GetTvSuperPiecePropertyHolder : IGetPropertyHolderOfDouble
	{
		public double reward { get; set; }

		public void ShowPropertyPanel()
		{
			TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.TvSuperPiece, reward);
			
			DataClassHandler<CreditJackpotData>.data.AddSuperPhoneChips(reward);
			
			TSingleton<FloatMessage>.S.ShowMsg($"电视碎片*{reward}");
		}
	}
}
