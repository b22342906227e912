/*
 * Keeps one CreditAchieveRecorder per row of TDCreditAchievementTable, stored twice: lstAchieves
 * holds the recorders, and m_DicAchieves indexes them by id, built lazily from that list. InitAll
 * has to run before lookups so that every table row has a recorder bound to its config.
 * UpdateNetData then marks achievements complete from server mission records and raises
 * OnCreditAchievementChecked. Each of these changes ends with SetDataDirty.
 */
using System.Collections.Generic;
using QuickEngine.Extensions;
using UnityEngine;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// 本地成就数值记录
    /// </summary>
    public class CreditAchieveData : DataDirtyHandler
    {
        /// <summary>
        /// GetAchieveMap rebuilds the index only from this list, so a recorder added anywhere must
        /// go into both the list and the dictionary.
        /// </summary>
        public List<CreditAchieveRecorder> lstAchieves;

        /// <summary>
        /// Null until the first GetAchieveMap call. Ids in lstAchieves must be unique, because
        /// Dictionary.Add throws on a duplicate key while the index is built.
        /// </summary>
        private Dictionary<int, CreditAchieveRecorder> m_DicAchieves;

        /// <summary>
        /// 初始化任务到内存
        /// 检测配表，是否有新任务加入，如果有，则初始化一个空任务到内存
        /// </summary>
        public void InitAll()
        {
            for (int i = 0; i < TDCreditAchievementTable.dataList.Count; i++)
            {
                TDCreditAchievement creditConf = TDCreditAchievementTable.dataList[i];

                //没有该项，需要添加
                if (!GetAchieveMap().ContainsKey(creditConf.id))
                {
                    CreditAchieveRecorder taskRecorder = new CreditAchieveRecorder();

                    // Set before BindConf, which ends in its own SetDataDirty call, so the dirty
                    // recorder is already attached when that call runs.
                    taskRecorder.SetDirtyRecorder(m_Recorder);
                    taskRecorder.BindConf(creditConf);

                    // Existing rows take the else branch, which only rebinds the config; no second
                    // recorder is created for an id already in the map.
                    GetAchieveMap().TryAddKey(taskRecorder.id, taskRecorder);
                    lstAchieves.Add(taskRecorder);
                }
                else
                {
                    //只做绑定
                    GetAchieveMap()[creditConf.id].BindConf(creditConf);
                }
            }
            
            SetDataDirty();
        }

        /// <summary>
        /// 获取所有任务的字典
        /// </summary>
        public Dictionary<int, CreditAchieveRecorder> GetAchieveMap()
        {
            if (m_DicAchieves == null)
            {
                //初始化
                m_DicAchieves = new Dictionary<int, CreditAchieveRecorder>();
                if (lstAchieves == null)
                {
                    lstAchieves = new List<CreditAchieveRecorder>();
                }
                for (int i = 0; i < lstAchieves.Count; i++)
                {
                    lstAchieves[i].SetDirtyRecorder(m_Recorder);
                    m_DicAchieves.Add(lstAchieves[i].id, lstAchieves[i]);
                }
            }

            return m_DicAchieves;
        }

        /// <summary>
        /// 获取成就任务
        /// </summary>
        public CreditAchieveRecorder GetAchieveRecorder(int id)
        {
            // Goes through GetAchieveMap so the index is built before m_DicAchieves is read
            // directly. An id with no entry gives null.
            if (GetAchieveMap().ContainsKey(id))
            {
                return m_DicAchieves[id];
            }
            return null;
        }

        //设置积分墙成就任务
        public void UpdateNetData(List<CreditHttpPortData.Mission_Query.RecordsItem> records)
        {
            //解析所有已完成的任务，设置为完成
            for (int i = 0; i < records.Count; i++)
            {
                CreditHttpPortData.Mission_Query.RecordsItem record = records[i];

                TDCreditAchievement conf = TDCreditAchievementTable.GetAchievementConf(record.mission_id);
                if (conf != null)
                {
                    // The lookup is keyed by conf.id, not by the raw mission_id string. A record
                    // whose mission_id has no matching config is skipped.
                    CreditAchieveRecorder recorder = GetAchieveRecorder(conf.id);

                    recorder.Complete();
                }
            }
            
            //发送成就检查事件
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditAchievementChecked);
            SetDataDirty();
        }
    }
}
