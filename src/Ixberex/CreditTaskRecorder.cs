/*
 * Base record for one task's progress: AddCurrent advances the count and latches completion once
 * it reaches goal. GetReward and RequestReward act only on completed tasks, and CheckTaskState
 * raises the red-point event while a completed task is still unrewarded. Subclasses override the
 * title, description, points and type getters.
 */
using UnityEngine;
using Ixberex;

/// <summary>
/// 任务记录
/// </summary>
/// 
namespace Ixberex
{
    public class CreditTaskRecorder : DataDirtyHandler
    {
        public string portId = "";
        //任务ID
        public int id;
        //当前进度
        public int current;
        //目标
        public int goal;
        //是否完成
        public bool completed;
        //是否领取
        public bool rewarded;
        //任务代币创造值
        public int ptNum = -1;

        protected CreditTaskHandler m_Handler;

        public CreditTaskHandler GetHandler()
        {
            return m_Handler;
        }
        public virtual string GetTitle()
        {
            return "";
        }

        public virtual string GetDes()
        {
            return "";
        }

        public virtual int GetPtNum()
        {
            return ptNum;
        }

        public virtual void ResetData()
        {
            rewarded = completed = false;
            current = 0;
            SetDataDirty();
        }

        public virtual float GetCurProgress()
        {
            // With goal 0 the float division gives infinity, or NaN when current is also 0; with
            // current 3 and goal 4 it gives 0.75.
            return 1.0f * current / goal;
        }

        public virtual void AddCurrent(int val)
        {
            // Zero changes nothing, so it raises no event and marks nothing dirty.
            if (val == 0) return;

            current += val;
            // Completion latches: later values never clear it, and current may run past goal.
            if (!completed && current >= goal)
            {
                completed = true;
            }
            CheckTaskState();
            SetDataDirty();
        }

        public virtual void Complete()
        {
            // Unlike AddCurrent, this sends no red-point event.
            current = goal;
            completed = true;
            SetDataDirty();
        }
        /// <summary>
        /// 增加实际领取数值
        /// </summary>
        /// <returns></returns>
        public virtual bool GetReward()
        {
            if (completed == false) return false;

            rewarded = true;
            //处理奖励
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskRewardVerified);
            SetDataDirty();
            return true;
        }

        public virtual void RequestReward()
        {
            if (completed == false) return;

            // Passes portId with the event; rewarded stays unchanged here and is only set by
            // GetReward.
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskRewardGet,portId);
        }

        /// <summary>
        /// 更新任务pt
        /// </summary>
        public virtual void UpdatePt(int pt)
        {
            ptNum = pt;
            SetDataDirty();
        }

        public virtual CreditTaskType GetTaskType()
        {
            return CreditTaskType.None;
        }

        public virtual string GetTaskTypeParam()
        {
            return "";
        }

        public void CheckTaskState()
        {
            if (completed == true && rewarded == false)
            {
                TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskRedPoint, true);
            }
        }
    }

}
