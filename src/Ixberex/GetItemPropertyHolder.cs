/*
 * Reward holder for a generic item, tied to a mission and record, that shows reward times
 * multipleRate with its icon and reports any multiplier above 1 to the server.
 */
using UnityEngine;
using Ixberex;
using SydaTia.Game;

namespace Ixberex
{
	public class GetItemPropertyHolder : IGetPropertyHolder
	{
		public BigInteger reward { get; set; }

		public int multipleRate { get; set; }

		public string icon { get; set; }

		public string missionId { get; set; }
		
		public string recordId { get; set; }

		public float rewardFloat { get; set; }

		public void ShowPropertyPanel()
		{
			TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Item, reward * multipleRate, 1, missionId, recordId, icon);
			// A rate of 1 or less is shown without contacting the server.
			if (multipleRate > 1)
			{
				TSingleton<CreditServerMgr>.S.MissionSubmitMultiple(missionId, recordId, multipleRate);
			}
		}
	}
}
