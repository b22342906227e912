/*
 * Withdrawal tiers plus the current points-per-cash ratio. InitAll builds the tiers from
 * TDCreditWithdrawTable the first time, or reattaches this object's dirty recorder to loaded
 * tiers; UpdateNetData replaces them with the server's list and raises the withdraw-info event.
 */
using System.Collections.Generic;
using UnityEngine;
using SydaTia.Game;
using Ixberex;

namespace Ixberex
{
    /// <summary>
    /// 提现数据
    /// </summary>
    public class CreditWithdrawData : DataDirtyHandler
    {
        public int todayRatio = 10000;
        //是否已经提现
        public bool hasWithdraw;

        public List<CreditWithdrawItemData> lstItems;

        public void InitAll()
        {
            // Loaded tiers are kept as they are, so the table is read only when no tiers were
            // saved.
            if (lstItems == null)
            {
                lstItems = new List<CreditWithdrawItemData>();
                for (int i = 0; i < TDCreditWithdrawTable.dataList.Count; i++)
                {
                    var conf = TDCreditWithdrawTable.dataList[i];
                    var item = new CreditWithdrawItemData();
                    // m_Recorder must already be set, which is why CreditLocalData attaches the
                    // recorder before calling InitAll.
                    item.SetDirtyRecorder(m_Recorder);
                    item.cash = double.Parse(conf.cash);
                    item.needPt = conf.needPt;
                    item.SetDataDirty();
                    lstItems.Add(item);
                }
            }
            else
            {
                lstItems.ForEach(p =>
                {
                    p.SetDirtyRecorder(m_Recorder);
                });
            }     
           SetDataDirty();
        }
        

        public void UpdateNetData(int ratio,List<CreditHttpPortData.Get_Withdraw_Info.MissionRecord> records)
        {
            todayRatio = ratio;
            // Local tiers are discarded even when the server sends none.
            lstItems.Clear();
            for (int i = 0; i < records.Count; i++)
            {
                var item = new CreditWithdrawItemData();
                item.SetDirtyRecorder(m_Recorder);
                item.cash = records[i].amount;
                item.text = records[i].text;
                item.desc = records[i].description;
                // Point cost is ratio times cash, truncated: a ratio of 10000 and an amount of 0.5
                // give 5000.
                item.needPt = (int)(ratio * records[i].amount);
                item.missionId = records[i].id;
                item.limit = records[i].limit;
                item.SetDataDirty();
                lstItems.Add(item);
            }
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditWithdrawInfoFetched);
            SetDataDirty();   
        }  
    }
}
