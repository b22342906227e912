using Ixberex;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// 提现档
    /// </summary>
    public class CreditWithdrawItemData : DataDirtyHandler
    {
        public double cash;
        public int needPt;
        //奖励物品
        //action 物品类型 数量        
        public string text;
        public string desc;
        //任务id
        public string missionId;
        //上限
        public int limit = -1;
    }
}
