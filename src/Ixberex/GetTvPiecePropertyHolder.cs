/*
 * Reward holder for TV pieces that opens the reward panel, adds the amount to jackpot chip data
 * and shows a floating message.
 */
using Ixberex;
using SydaTia.Game;
using UnityEngine;

namespace Ixberex
{
	public class GetTvPiecePropertyHolder : IGetPropertyHolderOfDouble
	{
		public double reward { get; set; }

		public void ShowPropertyPanel()
		{
			TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.TvPiece, reward);
			
			DataClassHandler<CreditJackpotData>.data.AddPhoneChips(reward);
			
			TSingleton<FloatMessage>.S.ShowMsg($"电视碎片*{reward}");
		}
	}
}
