/*
 * Chooses a jackpot item id by weighted random choice over the jackpot item table. Items the saved
 * jackpot data marks as maxed are skipped, and an item whose CheckIsShotTime passes for the
 * current drawn count is returned at once. The saved data is fetched on the first call and kept.
 * When the roll finds nothing, the method falls back to the first coin-type item, or to -1 if the
 * table has none.
 */
using UnityEngine;
using System.Collections.Generic;
using SydaTia.Game;
using System;
using Ixberex;

namespace Ixberex
{
	public class CreditJackpotMgr : TSingleton<CreditJackpotMgr>
	{
		private CreditJackpotData m_saveData;

		public int GetRandomDrawId()
		{
			int resultItemId = -1;

			if(m_saveData == null)
			{
				m_saveData = DataClassHandler<CreditJackpotData>.data;
			}

			int sumWeight = 0;
			List<int> lstWeights = new List<int>();
			List<int> lstWeightIds = new List<int>();
			// 构造权重列表
			for(int i=0; i< TDCreditJackpotItemTable.count; i++)
			{
				TDCreditJackpotItem t = TDCreditJackpotItemTable.dataList[i];
				if(m_saveData.GetDrawItemData().ContainsKey(t.id))
				{
					CreditDrawItemData data = m_saveData.GetDrawItemData()[t.id];
					if(data.CheckIsMax())
					{
						continue;
					}
					// Table order decides priority: the first non-maxed item passing this check
					// wins before any later item is weighed.
					if(data.CheckIsShotTime(m_saveData.m_CurrentDrawnCount))
					{
						return data.id;
					}
				}

				// Builds totals paired with ids: weights 10, 30, 60 give 10, 40, 100, and a roll
				// of 35 selects the second id.
				sumWeight += t.weight;
				lstWeights.Add(sumWeight);
				lstWeightIds.Add(t.id);
			}

			// With every item at max the weight list is empty and the fallback below picks the id.
			int randWeight = lstWeights.Count > 0 ? RandomHelper.Range(0, lstWeights[lstWeights.Count-1]) : 0;
			for(int i=0; i< lstWeights.Count; i++)
			{
				if(randWeight < lstWeights[i])
				{
					resultItemId = lstWeightIds[i];
					break;
				}
			}

			if(resultItemId < 0 || !TDCreditJackpotItemTable.IsContainsKey(resultItemId))
			{
				Log.e("error，没有找到奖励id，这边处理为返回某项金币奖励对应的id");
				for(int i=0; i<TDCreditJackpotItemTable.count; i++)
				{
					if(TDCreditJackpotItemTable.dataList[i].type == PropertyType.Coin.ToString())
					{
						resultItemId = TDCreditJackpotItemTable.dataList[i].id;
						break;
					}
				}
			}

			return resultItemId;
		}
	}
	
}
