/*
 * Reward holder for game tokens that opens the reward panel with the plain reward, broadcasts the
 * amount as a string event, then records an ad bonus.
 */
using UnityEngine;
using Ixberex;
using SydaTia.Game;

namespace Ixberex
{
	public class GetGameTokenPropertyHolder : IGetPropertyHolder
	{
		public BigInteger reward { get; set; }

		public int multipleRate { get; set; }

		public void ShowPropertyPanel()
		{
			TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.GameToken, reward);
			TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditAddGameToken, reward.ToString());

			DataClassHandler<CreditLocalData>.data.DoAdBonus();
		}
	}
}
