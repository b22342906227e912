/*
 * Picks a random row index from TDCreditWheelTable, weighting each row by its weight field, using
 * running totals built on the first call and reused afterwards.
 */
using System;
using SydaTia.Game;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    public class CreditWheelMgr : TSingleton<CreditWheelMgr>
    {
        public void Init()
        {
        }
        
        /// <summary>
        /// Running totals of the table weights; built once, so later changes to the table are not
        /// picked up.
        /// </summary>
        private List<int> m_LstWeights;
        /// <summary>
        /// 随机出对应的项
        /// </summary>
        /// <returns></returns>
        public int GetRandomTarId()
        {
            if (m_LstWeights == null)
            {
                var sum = 0;
                m_LstWeights = new List<int>();
                for (var i = 0; i < TDCreditWheelTable.count; i++)
                {
                    sum += TDCreditWheelTable.dataList[i].weight;
                    m_LstWeights.Add(sum);
                }
            }
            
            // Needs at least one table row. Example: weights 3, 5, 2 give totals 3, 8, 10; a roll
            // of 4 is not below 3 but is below 8, so index 1 is returned.
            var rd = RandomHelper.Range(0, m_LstWeights[m_LstWeights.Count - 1]);
            for (var i = 0; i < m_LstWeights.Count; i++)
            {
                if (rd < m_LstWeights[i])
                {
                    return i;
                }
            }

            return 0;
        }
    }
}
