/*
 * Reward holder for coins, tied to a mission and record, that shows reward times multipleRate and
 * reports any multiplier above 1 to the server.
 */
using Ixberex;
using SydaTia.Game;
using UnityEngine;

namespace Ixberex
{
	public class GetCoinPropertyHolder : IGetPropertyHolder
	{
		public BigInteger reward { get; set; }

		public int multipleRate { get; set; }

		public string missionId { get; set; }
		
		public string recordId { get; set; }

		public void ShowPropertyPanel()
		{
			TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Coin, reward * multipleRate, 1, missionId, recordId);
			// Example: reward 100 at rate 3 shows 300 and submits rate 3.
			if (multipleRate > 1)
			{
				TSingleton<CreditServerMgr>.S.MissionSubmitMultiple(missionId, recordId, multipleRate);
			}
		}
	}
}
