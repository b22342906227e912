/*
 * Tracks daily sign-in by counting whole days since the first recorded start date; DoSign stores
 * that day count, and isGetDaily reports whether it equals today's.
 */
using SydaTia.Game;
using Ixberex;
using System;
using System.Globalization;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// 签到领取物品日期数据
    /// </summary>
    public class CreditSignData:DataDirtyHandler
    {
        //第一次进入游戏日期
        public string strFirstStartTime;

        public int signId;
        /// <summary>
        /// -1 never matches a day count, so isGetDaily is false until the first DoSign.
        /// </summary>
        public int passDay=-1;   
        public CreditSignData()
        {
            if (string.IsNullOrEmpty(strFirstStartTime))
            {
                strFirstStartTime = DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
        }

        public int GetPassDay()
        {
            DateTime dt1 = DateTime.Parse(strFirstStartTime);
            // The start date has no time part, so it means midnight; at 09:00 two calendar days
            // later, Days is 2.
            TimeSpan pass = DateTime.Now - dt1;
            return pass.Days;
        }

        public void DoSign()
        {
            signId++;
            passDay = GetPassDay();
            SetDataDirty();
        }

        public bool isGetDaily()
        {
            return GetPassDay() == passDay;
        }
    }
}
