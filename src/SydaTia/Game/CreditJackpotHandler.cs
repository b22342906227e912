/*
 * Tracks progress on credit jackpot tasks and keeps the credit draw history. RegisterHandler binds
 * a CreditJackpotHandler to a task record, and the handler then listens for the credit task
 * trigger event and adds the reported amount to that record. For the ad-show task type, DORunTime
 * pauses counting until a 300-step countdown ends. UnRegisterHandler removes the listener.
 * CreditDrawData keeps draw records in a list and in an id-keyed dictionary built on first use,
 * tracks daily allowances and marks itself dirty on every change.
 */
using System.Collections.Generic;
using Ixberex;
using UnityEngine;
namespace SydaTia.Game
{
    /// <summary>
    /// 奖池逻辑 
    /// </summary>
    public class CreditJackpotHandler
    {
        private int m_Count = 1;

        protected CreditJPTaskData m_Recorder = null;

        public bool m_CanContiune = false;

        /// <summary>
        /// Holds the id of the running countdown timer, or -1 before any countdown has been posted.
        /// </summary>
        private int m_CountdownTimer = -1;

        protected virtual void RegisterEvent()
        {
            TSingleton<EventSystem>.S.Register<CreditEventID>(CreditEventID.OnCreditTaskTrigger, OnEventTrigger);
        }
        protected virtual void UnRegisterEvent()
        {
            TSingleton<EventSystem>.S.UnRegister<CreditEventID>(CreditEventID.OnCreditTaskTrigger, OnEventTrigger);
        }

        protected virtual void LoadCurrentNum()
        {
        }

        protected virtual void OnEventTrigger(int key, params object[] args)
        {
            if (args == null || args.Length <= 0)
                return;
            // The first argument must name this handler's task type as text, so events meant for
            // other tasks are ignored.
            if (args[0].ToString() != m_Recorder.GetTaskType().ToString())
                return;
            int amount = 1;
            if (args.Length > 1)
            {
                // The optional second argument gives the amount to add, and it defaults to 1.
                // int.Parse throws on text that is not an integer.
                amount = int.Parse(args[1].ToString());
            }
            // Ad-show progress counts only while m_CanContiune is true, which DORunTime clears
            // until its countdown ends.
            if (CreditTaskType.CheckActAdShow == m_Recorder.GetTaskType())
            {
                if (m_CanContiune)
                {
                    (m_Recorder as CreditJPADTaskData).AddCurrent(amount);
                }
                return;
            }
            m_Recorder.AddCurrent(amount);
        }

        public void RegisterHandler(CreditJPTaskData r)
        {
            m_Recorder = r;
            if (m_Recorder.GetTaskType() == CreditTaskType.CheckActAdShow)
            {
                m_CanContiune = true;
            }
            else
            {
                m_CanContiune = true;
            }
            RegisterEvent();
        }

        public void DORunTime()
        {
            // Counting stops at once, and any earlier countdown is cancelled so that only one
            // timer drives m_Count.
            m_CanContiune = false;
            if (m_CountdownTimer >= 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_CountdownTimer);
            }
            m_CountdownTimer = TMonoSingleton<Timer>.S.Post2Scale((v) =>
            {
                // Sets m_Count to the seconds left from 300 minus v. When v reaches 300, the count
                // goes back to 1 and counting resumes.
                m_Count = 300 - v;
                if (300 <= v)
                {
                    m_Count = 1;
                    m_CanContiune = true;
                }


            }, 1F, 300);
        }

        public string GetRemainTimeStr()
        {
            // Builds the text with no zero padding. For example, 125 gives "2:5".
            return (m_Count / 60) + ":" + (m_Count % 60);
        }

        public void UnRegisterHandler()
        {
            UnRegisterEvent();
        }

    }


    /// <summary>
    /// Credit draw data, 存储已经抽奖过的记录
    /// </summary>
    public class CreditDrawData : DataDirtyHandler
    {
        public List<CreditDrawItemRecorder> lstItemRecords = new List<CreditDrawItemRecorder>();
        private Dictionary<int, CreditDrawItemRecorder> m_DictItemRecords;

        public int dailyCount = 10;
        public int dailyBreakCount = 10;
        public Dictionary<int, CreditDrawItemRecorder> GetDrawItemRecords()
        {
            // Builds the dictionary from the list on first use and attaches the inherited
            // m_Recorder to each entry. Duplicate ids in the list would make Add throw.
            if (m_DictItemRecords == null)
            {
                m_DictItemRecords = new Dictionary<int, CreditDrawItemRecorder>();
                if (lstItemRecords == null)
                {
                    lstItemRecords = new List<CreditDrawItemRecorder>();
                }
                lstItemRecords.ForEach((p) =>
                {
                    p.SetDirtyRecorder(m_Recorder);
                    m_DictItemRecords.Add(p.id, p);
                });
            }
            return m_DictItemRecords;
        }

        public void ResetDaily()
        {
            lstItemRecords.Clear();
            // If the dictionary was not yet built, this call builds it from the list that was just
            // emptied, so both collections end up empty.
            GetDrawItemRecords().Clear();
            //初始化每日次数数据
            dailyCount = TDCreditConstTable.GetKeyInt("DAILY_DRAW_LIMIT");
            dailyBreakCount = TDCreditConstTable.GetKeyInt("DAILY_BREAK_DRAW_LIMIT");
            SetDataDirty();
        }

        /// <summary>
        /// 添加抽奖记录
        /// </summary>
        /// <param name="id"></param>
        public void AddDrawRecord(int id)
        {
            if (!GetDrawItemRecords().ContainsKey(id))
            {
                // A first draw creates a record with count 1. The record is added to both the
                // dictionary and the list so the two stay in step.
                CreditDrawItemRecorder r = new CreditDrawItemRecorder();
                r.id = id;
                r.AddCount();
                r.SetDirtyRecorder(m_Recorder);
                m_DictItemRecords.Add(id, r);
                lstItemRecords.Add(r);
            }
            else
            {
                m_DictItemRecords[id].AddCount();
            }
            SetDataDirty();
        }

        /// <summary>
        /// Lowers the remaining daily allowance, e.g. 10 to 9. No lower bound is applied here.
        /// </summary>
        public void UseDailyCount()
        {
            dailyCount--;
            SetDataDirty();
        }

        public void UseDailyBreakCount()
        {
            dailyBreakCount--;
            SetDataDirty();
        }

        public CreditDrawItemRecorder GetRecord(int id)
        {
            if (GetDrawItemRecords().ContainsKey(id))
            {
                return GetDrawItemRecords()[id];
            }
            return null;
        }
    }


    public class CreditDrawItemRecorder : DataDirtyHandler
    {
        public int id;
        public int count;
        public bool limited;
        public void AddCount()
        {
            count += 1;
            var data = TDCreditDrawRuleTable.GetData(id);
            if (data != null && data.limitCount > 0)
            {
                // With a rule limit of 3, the third draw sets limited to true. If there is no rule
                // data or the limit is 0 or less, limited keeps its previous value.
                limited = (count >= data.limitCount);
            }
            SetDataDirty();
        }
    }





}
