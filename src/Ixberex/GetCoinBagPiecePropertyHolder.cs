/*
 * Reward holder for coin bag pieces that opens the reward panel, adds the amount to jackpot data
 * and shows a floating message.
 */
using Ixberex;
using SydaTia.Game;
using UnityEngine;

namespace Ixberex
{
	public class GetCoinBagPiecePropertyHolder : IGetPropertyHolderOfDouble
	{
		public double reward { get; set; }

		public void ShowPropertyPanel()
		{
			TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.CoinBagPiece, reward);
			
			DataClassHandler<CreditJackpotData>.data.AddCoinBagPiece(reward);
			
			TSingleton<FloatMessage>.S.ShowMsg($"金币礼包碎片*{reward}");
		}
	}
}
