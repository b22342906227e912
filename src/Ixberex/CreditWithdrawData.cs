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
            if (lstItems == null)
            {
                lstItems = new List<CreditWithdrawItemData>();
                for (int i = 0; i < TDCreditWithdrawTable.dataList.Count; i++)
                {
                    var temp = TDCreditWithdrawTable.dataList[i];
                    var temp1 = new CreditWithdrawItemData();
                    temp1.SetDirtyRecorder(m_Recorder);
                    temp1.cash = double.Parse(temp.cash);
                    temp1.needPt = temp.needPt;
                    temp1.SetDataDirty();
                    lstItems.Add(temp1);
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
            lstItems.Clear();
            for (int i = 0; i < records.Count; i++)
            {
                var temp = new CreditWithdrawItemData();
                temp.SetDirtyRecorder(m_Recorder);
                temp.cash = records[i].amount;
                temp.text = records[i].text;
                temp.desc = records[i].description;
                temp.needPt = (int)(ratio * records[i].amount);
                temp.missionId = records[i].id;
                temp.limit = records[i].limit;
                temp.SetDataDirty();
                lstItems.Add(temp);
            }
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditWithdrawInfoFetched);
            SetDataDirty();   
        }  
    }
}
