/*
 * Reward holder for iPhone pieces that opens the reward panel, adds the amount to jackpot data and
 * shows a floating message.
 */
using Ixberex;
using SydaTia.Game;
using UnityEngine;

namespace Ixberex
{
	public class GetIphonePiecePropertyHolder : IGetPropertyHolderOfDouble
	{
		public double reward { get; set; }

		public void ShowPropertyPanel()
		{
			TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.IphonePiece, reward);
			
			DataClassHandler<CreditJackpotData>.data.AddPhoneChips(reward);
			
			TSingleton<FloatMessage>.S.ShowMsg($"iphone碎片*{reward}");
		}
	}
}
