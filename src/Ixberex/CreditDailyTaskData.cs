/*
 * Keeps the daily credit tasks: one CreditDailyTaskRecorder per TDCreditTaskTable row, held in
 * lstCreditTasks and indexed by id in a dictionary built lazily from that list, plus isTotalReward
 * for the reward on full completion. InitAll adds recorders for new table rows and rebinds
 * existing ones. StartTasks re-registers existing handlers, and ResetTask drops all progress and
 * rebuilds from the table. The completion queries read the completed flag of every recorder in the
 * map.
 */
using System.Collections.Generic;
using QuickEngine.Extensions;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// 本地任务数值记录
    /// </summary>
    public class CreditDailyTaskData : DataDirtyHandler
    {
        /// <summary>
        /// 是否已经获取对应的100%奖励
        /// </summary>
        public bool isTotalReward;

        public List<CreditDailyTaskRecorder> lstCreditTasks;

        private Dictionary<int, CreditDailyTaskRecorder> m_DicCreditTasks;

        /// <summary>
        /// 初始化任务到内存
        /// 检测配表，是否有新任务加入，如果有，则初始化一个空任务到内存
        /// </summary>
        public void InitAll()
        {
            // Loops to TDCreditTaskTable.count but indexes dataList, so the two must agree in
            // size, or the indexer throws.
            for (int i = 0; i < TDCreditTaskTable.count; i++)
            {
                TDCreditTask creditConf = TDCreditTaskTable.dataList[i];

                //没有该项，需要添加
                if (!GetDailyMap().ContainsKey(creditConf.id))
                {
                    CreditDailyTaskRecorder taskRecorder = new CreditDailyTaskRecorder();

                    // Attached before BindConf, so the SetDataDirty call inside BindConf runs with
                    // the recorder already set.
                    taskRecorder.SetDirtyRecorder(m_Recorder);
                    taskRecorder.BindConf(creditConf);

                    GetDailyMap().TryAddKey(taskRecorder.id, taskRecorder);
                    lstCreditTasks.Add(taskRecorder);
                    
                    SetDataDirty();
                }
                else
                {
                    //只做绑定
                    GetDailyMap()[creditConf.id].BindConf(creditConf);
                }
            }
            
            SetDataDirty();
        }

        /// <summary>
        /// 获取所有任务的字典
        /// </summary>
        public Dictionary<int, CreditDailyTaskRecorder> GetDailyMap()
        {
            // Built only once, from lstCreditTasks. After ResetTask the dictionary is cleared but
            // not nulled, so it is refilled through InitAll rather than rebuilt here.
            if (m_DicCreditTasks == null)
            {
                //初始化
                m_DicCreditTasks = new Dictionary<int, CreditDailyTaskRecorder>();
                if (lstCreditTasks == null)
                {
                    lstCreditTasks = new List<CreditDailyTaskRecorder>();
                }
                for (int i = 0; i < lstCreditTasks.Count; i++)
                {
                    lstCreditTasks[i].SetDirtyRecorder(m_Recorder);
                    m_DicCreditTasks.Add(lstCreditTasks[i].id, lstCreditTasks[i]);
                }
            }

            return m_DicCreditTasks;
        }

        /// <summary>
        /// 开始所有的任务功能
        /// </summary>
        public void StartTasks()
        {
            foreach (var recorder in GetDailyMap().Values)
            {
                // Only recorders that already hold a handler are re-registered; StartTasks creates
                // no handlers itself.
                if (recorder.GetHandler() != null)
                {
                    recorder.GetHandler().RegisterHandler(recorder);
                }
            }
            
            SetDataDirty();
        }

        /// <summary>
        /// 判断任务是否都已经完成了
        /// </summary>
        /// <returns></returns>
        public bool IsTasksAllComplete()
        {
            // With no recorders the loop never runs and the method returns true.
            foreach (var recorder in GetDailyMap().Values)
            {
                if (!recorder.completed)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 获取任务的完成进度
        /// 返回值：已完成的任务个数
        /// </summary>
        public int GetTaskCompleteCount()
        {
            // Counts completed recorders; for example, three finished out of five gives 3, while
            // IsTasksAllComplete would return false for the same map.
            int completeCount = 0;
            foreach (var recorder in GetDailyMap().Values)
            {
                if (recorder.completed)
                {
                    completeCount++;
                }
            }

            return completeCount;
        }

        /// <summary>
        /// 重置所有的任务
        /// </summary>
        public void ResetTask()
        {
            // Both collections are emptied before InitAll, so every table row gets a brand-new
            // recorder and all completed flags and progress are dropped.
            if (m_DicCreditTasks != null)
            {
                m_DicCreditTasks.Clear();
            }

            if (lstCreditTasks != null)
            {
                lstCreditTasks.Clear();
            }

            isTotalReward = false;
            InitAll();
            
            SetDataDirty();
        }

        /// <summary>
        /// 获取任务的进度拿的奖励
        /// </summary>
        public void GetTotalReward()
        {
            // Sets the flag and raises OnCreditTaskDailyClear unconditionally; the method itself
            // does not consult IsTasksAllComplete.
            isTotalReward = true;
            
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskDailyClear);

            SetDataDirty();
        }
    }
}
