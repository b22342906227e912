/*
 * Reward holder for super iPhone pieces that opens the reward panel, adds the amount to jackpot
 * super chips and shows a floating message.
 */
using Ixberex;
using SydaTia.Game;
using UnityEngine;

namespace Ixberex
{
	public class GetIphoneSuperPiecePropertyHolder : IGetPropertyHolderOfDouble
	{
		public double reward { get; set; }

		public void ShowPropertyPanel()
		{
			TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.IphoneSuperPiece, reward);
			
			DataClassHandler<CreditJackpotData>.data.AddSuperPhoneChips(reward);
			
			TSingleton<FloatMessage>.S.ShowMsg($"iphone碎片*{reward}");
		}
	}
}
