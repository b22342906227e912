/*
 * Saved stamina, starting at 10 and capped at 10, plus daily supply counters; every change marks
 * the data dirty, and stamina changes also send OnStaminaAdded.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
	public class StaminaData : DataDirtyHandler
	{
		public EInt stamina = 10;
		public int staminaSupplyCount;
		public bool staminaFullSupply;
		public string lastRecoverTime;

		public void ResetDaily()
		{
			staminaFullSupply = false;
			staminaSupplyCount = 0;
			SetDataDirty();
		}

		public void SetLastRecoverTime(string time)
		{
			lastRecoverTime = time;
			SetDataDirty();
		}

		/// <summary>
		/// A positive count applies only below 10 and clamps to 10, e.g. 8 + 5 gives 10. A negative
		/// count applies only if the result stays at or above 0, so 3 - 5 leaves 3 and sends no
		/// event. Returns the resulting stamina.
		/// </summary>
		public int AddStamina(int count)
		{
			if (count > 0)
			{
				if (stamina < 10)
				{
					stamina = stamina + count;
					if (stamina > 10)
					{
						stamina = 10;
					}

					TSingleton<EventSystem>.S.Send(EventID.OnStaminaAdded);
					SetDataDirty();
				}
			}
			else if (count < 0)
			{
				if (stamina > 0 && stamina + count >= 0)
				{
					stamina = stamina + count;
					TSingleton<EventSystem>.S.Send(EventID.OnStaminaAdded);
					SetDataDirty();
				}
			}

			return stamina;
		}

		public void AddSupplyCount()
		{
			staminaSupplyCount++;
			SetDataDirty();
		}

		public void SetFullSupply()
		{
			staminaFullSupply = true;
			SetDataDirty();
		}
	}
}
