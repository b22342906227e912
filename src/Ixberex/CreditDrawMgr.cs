/*
 * Picks a prize slot for the egg draw by weighted random choice over the draw rule table, records
 * the pick in the local draw data, and pays out rewards. GetRandomTarId chooses and records the
 * slot. GetDrawReward then uses up one daily draw, submits the egg mission with the row's amount,
 * and raises the completion and task-trigger events. GetBreakReward works on its own and derives a
 * coin amount from the current damping level.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Ixberex
{
	public class CreditDrawMgr : TSingleton<CreditDrawMgr>
	{
		/// <summary>
		/// Running totals of the table weights, built on first use and kept for the singleton's
		/// lifetime; for example, weights 5, 3, 2 become 5, 8, 10.
		/// </summary>
		private List<int> m_LstWeights;

		public void Init()
		{

		}

		public int GetRandomTarId()
		{
			if(m_LstWeights == null)
			{
				int sumWeight = 0;
				m_LstWeights = new List<int>();
				for(int i=0; i< SydaTia.Game.TDCreditDrawRuleTable.count; i++)
				{
					sumWeight += SydaTia.Game.TDCreditDrawRuleTable.dataList[i].weight;
					m_LstWeights.Add(sumWeight);
				}
			}

			// The last total is the sum of all weights. A roll below total[i] but not below
			// total[i-1] lands on slot i, so with totals 5, 8, 10 a roll of 6 picks slot 1.
			int randWeight = RandomHelper.Range(0, m_LstWeights[m_LstWeights.Count - 1]);
			for(int i=0; i< m_LstWeights.Count; i++)
			{
				if(randWeight < m_LstWeights[i])
				{
					var recorder = DataClassHandler<CreditLocalData>.data.drawData.GetRecord(i);
					// A slot whose record is not marked limited is recorded and its index
					// returned; a limited slot is rejected and the whole draw is rolled again.
					if(recorder == null || !recorder.limited)
					{
						DataClassHandler<CreditLocalData>.data.drawData.AddDrawRecord(i);
						return i;
					}
					if(recorder.limited)
					{
						return GetRandomTarId();
					}
				}
			}

			return 0;
		}

		public void GetDrawReward(int id)
		{
			var data = SydaTia.Game.TDCreditDrawRuleTable.GetData(id);
			if(data == null)
				return;

			//记录当前抽奖次数
			DataClassHandler<CreditLocalData>.data.drawData.UseDailyCount();
			//任务累计奖励
			TSingleton<CreditServerMgr>.S.MissionSubmit(CreditUtils.GetStagedMissionId(CreditDefine.MISSION_EGG), data.amount, 0, 1);

			TSingleton<EventSystem>.S.Send(CreditEventID.OnDrawComplete);

			TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskTrigger, CreditTaskType.CheckDrawCount);
		}

		public int GetBreakReward()
		{
			var damping = TSingleton<CreditRemoteConfMgr>.S.coinDampingHandler.coinDampingLvl;
			int maxReward = 0;
			var maxRewards = CreditDefine.CREDIT_BREAK_EGG_REWARD;
			if (damping > maxRewards.Length - 1)
			{
				maxReward = maxRewards[maxRewards.Length - 1];
			}
			else
			{
				maxReward = maxRewards[damping];
			}
			// UnityEngine.Random.Range with ints excludes the upper bound, so a ceiling of 50
			// yields 25 to 49 and a ceiling of 10 yields 5 to 9.
			return UnityEngine.Random.Range(maxReward / 2, maxReward);
		}
	}

}
