/*
 * Lucky-wheel spins: CalcWheelChance spends spins if enough remain and adds them to a running
 * total, and ResetWheel restores the allowance of 10 without touching the total.
 */
using SydaTia.Game;
using Ixberex;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// 幸运转盘奖励系统数据
    /// </summary>
    public class CreditWheelData : DataDirtyHandler
    {
        /// <summary>
        /// 转盘机会
        /// </summary>
        public int chance = 10;
        public int totalWheelCount;

        public bool CalcWheelChance(int count)
        {
            // Example: with 10 left, spending 3 leaves 7; asking for 11, or a negative count,
            // returns false and changes nothing.
            if (count < 0 || chance - count < 0)
            {
                return false;
            }
            chance -= count;
            totalWheelCount += count;
            SetDataDirty();
            return true;
        }

        public void ResetWheel()
        {
            chance = 10;
            SetDataDirty();
        }
    }
}
