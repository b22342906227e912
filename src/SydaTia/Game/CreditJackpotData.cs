/*
 * Save data for a jackpot activity. It holds phone and coin-bag chip totals, remaining and
 * per-round draw counts, and the task, prize and draw-item entries defined further down. Public
 * lists hold the entries, while private maps index them by id; each map is rebuilt from its list
 * the first time it is found null. OnDataLoadFinish adds an entry for every table row id that has
 * no entry yet. Every change calls SetDataDirty, and value changes are broadcast through
 * EventSystem. CheckNewRound compares the server timestamp with a stored round end, then wipes
 * chips and draw items and schedules the next end on the 20th of a month.
 */
using System.Collections.Generic;
using UnityEngine;
using Ixberex;
using System;

namespace SydaTia.Game
{
    public class CreditJackpotData : IDataClass
    {
        /// <summary>
        /// Static shortcut to the shared instance that DataClassHandler keeps.
        /// </summary>
        internal static CreditJackpotData data { get { return DataClassHandler<CreditJackpotData>.data; } }
        //累计碎片数量
        public double m_SuperPhoneChip; //超级碎片
        public double m_PhoneChip; //普通碎片
        /// <summary>
        /// Kept equal to m_PhoneChip + m_SuperPhoneChip by both add methods, and zeroed by
        /// ClearPiece.
        /// </summary>
        public double m_TotalPhoneChip; //手机总碎片
        public double m_TotalCoinsChip;
        /// <summary>
        /// Remaining draws. ResetData sets it to drawDailySupply, AddDrawnCount adds to it, and
        /// UserDrawn takes one away.
        /// </summary>
        public int m_DrawCount;
        /// <summary>
        /// Draws used in the current round. SubCurrentDrawCount floors it at zero, and
        /// ClearDrawCount resets it when a new round starts.
        /// </summary>
        public int m_CurrentDrawnCount;
        /// <summary>
        /// Starts at 15 in empty data. A level task's GetReward overwrites it with limitValue + 1.
        /// </summary>
        public int m_CurrentLvlDrawIndex;
        public List<CreditJPTaskData> m_CreditJPTaskDataList;

        private Dictionary<int, CreditJPTaskData> m_CreditJPTaskDataMap;

        public List<CreditJPPrizeData> m_CreditJPPrizeDataList;

        private Dictionary<int, CreditJPPrizeData> m_CreditJPPrizeDataMap;

        public List<CreditDrawItemData> m_CreditDrawItemDataList;

        private Dictionary<int, CreditDrawItemData> m_CreditDrawItemDataMap;

        /// <summary>
        /// The invite and ad tasks live in these fields rather than in m_CreditJPTaskDataList. They
        /// are entered into the task map separately.
        /// </summary>
        public CreditJPInviteTaskData m_CreditInviteList;

        public CreditJPADTaskData m_ADTask;

        /// <summary>
        /// Round end as a numeric string. It is "0" in fresh data and is parsed with long.Parse in
        /// CheckNewRound.
        /// </summary>
        public string m_curRoundOverTimeStamp;
        public int drawDailySupply=8;

        public CreditJackpotData()
        {
            // Routes this object's dirty marks to the recorder owned by CreditJPInfoMgr.
            this.SetDirtyRecorder(CreditJPInfoMgr.dataDirtyRecorder);
        }

        /// <summary>
        /// Creates the maps here as non-null, so the lazy rebuilds in the getters are skipped for
        /// fresh data. The ad and invite task fields stay null until SetUpgradeItemData fills them.
        /// </summary>
        public override void InitWithEmptyData()
        {
            m_CreditJPTaskDataList = new List<CreditJPTaskData>();
            m_CreditJPTaskDataMap = new Dictionary<int, CreditJPTaskData>();
            m_CreditJPPrizeDataList = new List<CreditJPPrizeData>();
            m_CreditJPPrizeDataMap = new Dictionary<int, CreditJPPrizeData>();
            m_CurrentLvlDrawIndex = 15;
            m_CreditDrawItemDataList = new List<CreditDrawItemData>();
            m_CreditDrawItemDataMap = new Dictionary<int, CreditDrawItemData>();
            m_curRoundOverTimeStamp = "0";
        }

        public override void OnDataLoadFinish()
        {
            // Order matters: tasks first, then prizes, then draw items. Each step only adds ids
            // that are not yet present, so saved progress is kept.
            TDCreditJPTaskTable.dataList.ForEach(p =>
            {
                SetUpgradeItemData(p);
            });

            TDCreditPrizeTable.dataList.ForEach(p =>
            {
                SetJPPrizeData(p.id);
            });

            InitDrawItemDatas();
        }

        public void ResetData()
        {
            // Refills remaining draws to the daily supply and zeroes the ad task's counter. This
            // dereferences m_ADTask, so it must already exist.
            m_DrawCount = drawDailySupply;
            m_ADTask.current=0;
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditDrawCountUpdate);
        }
        public void SetDailySupply(int count)
        {
            drawDailySupply = count;
            SetDataDirty();
        }

        /// <summary>
        /// When the map is null, as after loading only lists from a save, each saved task is
        /// re-attached to the recorder, indexed, bound to its config and re-checked. Both
        /// m_CreditInviteList and m_ADTask are dereferenced in this path, so both must be non-null
        /// whenever it runs.
        /// </summary>
        public Dictionary<int, CreditJPTaskData> GetCreditJPTaskDatas()
        {
            if (m_CreditJPTaskDataMap == null)
            {
                m_CreditJPTaskDataMap = new Dictionary<int, CreditJPTaskData>();
                 
                if (m_CreditJPTaskDataList == null)
                {
                    m_CreditJPTaskDataList = new List<CreditJPTaskData>();
                }
                //从存档中加载
                m_CreditJPTaskDataList.ForEach(data =>
                {
                    data.SetDirtyRecorder(m_Recorder);
                    m_CreditJPTaskDataMap.Add(data.m_Taskid, data);
                    data.BindConf();
                    data.CheckProgress();
                });
                
                m_CreditInviteList.SetDirtyRecorder(m_Recorder);
                m_CreditJPTaskDataMap.Add(m_CreditInviteList.m_Taskid, m_CreditInviteList);
                m_CreditInviteList.BindConf();
                m_CreditInviteList.CheckProgress();
                m_ADTask.SetDirtyRecorder(m_Recorder);
                m_CreditJPTaskDataMap.Add(m_ADTask.m_Taskid, m_ADTask);
                m_ADTask.BindConf();
                m_ADTask.CheckProgress();
                
                
                SetDataDirty();
            }
            return m_CreditJPTaskDataMap;
        }

        public void SetUpgradeItemData(TDCreditJPTask task)
        {
            // Tasks already present in the map are skipped, which keeps saved progress across
            // loads.
            if (!GetCreditJPTaskDatas().ContainsKey(task.id))
            {

                if (string.IsNullOrEmpty(task.data))
                {
                    Log.e("Not Find Handler Class:" + task.id);
                    return;
                }
                // The config's data column names the task class to instantiate. An empty or
                // unresolvable name is logged and the row is skipped.
                Type type = Type.GetType(task.data);
                if (type == null)
                {
                    Log.e("Not Find Handler Class:" + task.data);
                    return;
                }

                // Passing true lets Activator use a non-public parameterless constructor.
                object data = Activator.CreateInstance(type, true);
                // limitType selects the slot: 1 fills m_ADTask, 2 fills m_CreditInviteList, and 0
                // or any other value goes into the regular task list.
                if (task.limitType == 0)
                {
                    CreditJPTaskData creditData = data as CreditJPTaskData;
                    SetJPtask(creditData,task.id);
                }
                else if (task.limitType == 1)
                {
                    m_ADTask = data as CreditJPADTaskData;
                    SetJPtask(m_ADTask,task.id);
                }
                else if (task.limitType == 2)
                {
                    m_CreditInviteList = data as CreditJPInviteTaskData;
                    SetJPtask(m_CreditInviteList,task.id);
                }else
                {
                    CreditJPTaskData creditData = data as CreditJPTaskData;
                    SetJPtask(creditData,task.id);
                }
                SetDataDirty();
            }
        }
        /// <summary>
        /// The overload is chosen by the argument's static type. This one adds to both the list and
        /// the map, while the ad and invite overloads below add only to the map, because those
        /// tasks are held in their own fields.
        /// </summary>
        private void SetJPtask(CreditJPTaskData data,int id)
        {
            data.SetDirtyRecorder(m_Recorder);
            data.m_Taskid = id;
            data.SetInitValue();
            data.BindConf();
            data.CheckProgress();
            data.SetDataDirty();
            
            m_CreditJPTaskDataList.Add(data);
            m_CreditJPTaskDataMap.Add(id, data);
        }
        private void SetJPtask(CreditJPADTaskData data,int id)
        {
            data.SetDirtyRecorder(m_Recorder);
            data.m_Taskid = id;
            data.SetInitValue();
            data.BindConf();
            data.CheckProgress();
            data.SetDataDirty();
            m_CreditJPTaskDataMap.Add(id, data);

        }
        private void SetJPtask(CreditJPInviteTaskData data,int id)
        {
            data.SetDirtyRecorder(m_Recorder);
            data.m_Taskid = id;
            data.SetInitValue();
            data.BindConf();
            data.CheckProgress();
            data.SetDataDirty();
            m_CreditJPTaskDataMap.Add(id, data);

        }
        #region Credit

        /// <summary>
        /// Same lazy rebuild as the task map: saved prize entries are re-attached to the recorder,
        /// indexed by id and bound to their config.
        /// </summary>
        public Dictionary<int, CreditJPPrizeData> GetCreditJPPrizeDatas()
        {
            if (m_CreditJPPrizeDataMap == null)
            {
                m_CreditJPPrizeDataMap = new Dictionary<int, CreditJPPrizeData>();
                 
                if (m_CreditJPPrizeDataList == null)
                {
                    m_CreditJPPrizeDataList = new List<CreditJPPrizeData>();
                }
                //从存档中加载
                m_CreditJPPrizeDataList.ForEach(data =>
                {
                    data.SetDirtyRecorder(m_Recorder);
                    m_CreditJPPrizeDataMap.Add(data.id, data);
                    data.BindConf();
                });
                
            }
            return m_CreditJPPrizeDataMap;
        }

        /// <summary>
        /// Creates and indexes a prize entry for a table id that has none yet. Existing entries
        /// keep their completeTimes.
        /// </summary>
        public void SetJPPrizeData(int id)
        {
            if (!GetCreditJPPrizeDatas().ContainsKey(id))
            {

                CreditJPPrizeData jpPrizeData = new CreditJPPrizeData();
                jpPrizeData.SetDirtyRecorder(m_Recorder);
                jpPrizeData.id = id;
                jpPrizeData.BindConf();
                jpPrizeData.SetDataDirty();
                m_CreditJPPrizeDataList.Add(jpPrizeData);
                m_CreditJPPrizeDataMap.Add(id, jpPrizeData);

                SetDataDirty();
            }
        }
        /// <summary>
        /// When the list is empty, this creates an entry for every jackpot item row whose type is
        /// one of the four phone or TV piece types. Otherwise it indexes the saved entries and
        /// appends only the piece-type rows that are still missing.
        /// </summary>
        private void InitDrawItemDatas()
        {
            if (m_CreditDrawItemDataMap == null)
            {
                m_CreditDrawItemDataMap = new Dictionary<int, CreditDrawItemData>();
            }
            if(m_CreditDrawItemDataList==null)
            {
                m_CreditDrawItemDataList = new List<CreditDrawItemData>();
            }
            // Clearing first lets this run again, as CheckNewRound does, without Add throwing on
            // keys that are already present.
            m_CreditDrawItemDataMap.Clear();
            if (m_CreditDrawItemDataList.Count == 0)
            {
                for (int i = 0; i < TDCreditJackpotItemTable.count; i++)
                {
                    TDCreditJackpotItem _data = TDCreditJackpotItemTable.dataList[i];
                    if (_data.type == PropertyType.IphonePiece.ToString() ||
                        _data.type == PropertyType.IphoneSuperPiece.ToString() ||
                        _data.type == PropertyType.TvPiece.ToString() ||
                        _data.type == PropertyType.TvSuperPiece.ToString())
                    {
                        CreditDrawItemData drawItemData = new CreditDrawItemData();
                        drawItemData.id = _data.id;
                        drawItemData.SetDirtyRecorder(m_Recorder);
                        drawItemData.BindConf();
                        drawItemData.ResetData();
                        drawItemData.SetDataDirty();
                        m_CreditDrawItemDataList.Add(drawItemData);
                        m_CreditDrawItemDataMap.Add(drawItemData.id, drawItemData);
                    }

                    SetDataDirty();
                }
            }else
            {
                for (int i = 0; i < m_CreditDrawItemDataList.Count; i++)
                {
                    m_CreditDrawItemDataMap.Add(m_CreditDrawItemDataList[i].id, m_CreditDrawItemDataList[i]);
                }
                TDCreditJackpotItemTable.dataList.ForEach(p =>
                {
                    if(!m_CreditDrawItemDataMap.ContainsKey(p.id))
                        if (p.type == PropertyType.IphonePiece.ToString() ||
                            p.type == PropertyType.IphoneSuperPiece.ToString() ||
                            p.type == PropertyType.TvPiece.ToString() ||
                            p.type == PropertyType.TvSuperPiece.ToString())
                        {
                            CreditDrawItemData drawItemData = new CreditDrawItemData();
                            drawItemData.id = p.id;
                            drawItemData.SetDirtyRecorder(m_Recorder);
                            drawItemData.BindConf();
                            drawItemData.ResetData();
                            drawItemData.SetDataDirty();
                            m_CreditDrawItemDataList.Add(drawItemData);
                            m_CreditDrawItemDataMap.Add(drawItemData.id, drawItemData);
                        }
                });
            }
        }
        /// <summary>
        /// Rebuilds when the map is null, and also when it is empty, for example right after
        /// ClearPiece. A table with no piece-type rows therefore rescans on every call.
        /// </summary>
        public Dictionary<int, CreditDrawItemData> GetDrawItemData()
        {
            if (m_CreditDrawItemDataMap == null)
            {
                m_CreditDrawItemDataMap = new Dictionary<int, CreditDrawItemData>();
                if (m_CreditDrawItemDataList == null)
                {
                    m_CreditDrawItemDataList = new List<CreditDrawItemData>();
                }
                InitDrawItemDatas();
            }else
            {
                if(m_CreditDrawItemDataMap.Count==0)
                {
                    if (m_CreditDrawItemDataList == null)
                    {
                        m_CreditDrawItemDataList = new List<CreditDrawItemData>();
                    }
                    InitDrawItemDatas();
                }
            }
            return m_CreditDrawItemDataMap;
        }

        /// <summary>
        /// Returns null for an id that is not a tracked piece item.
        /// </summary>
        public CreditDrawItemData GetSingleDrawItemData(int key)
        {
            if (GetDrawItemData().ContainsKey(key))
            {
                return GetDrawItemData()[key];
            }
            return null;
            
        }
        
        /// <summary>
        /// Rejects any change that would bring the combined total to DRAW_PHONE_PIECE_MAX_NUM or
        /// above, so the total stays strictly below it. For example, if the max were 10 and the
        /// total 9, adding 1 is refused. It also refuses a withdrawal that would take the total
        /// below zero.
        /// </summary>
        public void AddPhoneChips(double count)
        {
            if (m_TotalPhoneChip + count >= CreditDefine.DRAW_PHONE_PIECE_MAX_NUM)
            {
                Log.e("手机碎片已经是最大可领取值了，不可再添加");
                return;
            }
            if (count < 0 && m_TotalPhoneChip + count < 0)
            {
                Log.e("碎片数量不足");
                return;
            }
            m_PhoneChip += count;
            m_TotalPhoneChip = m_PhoneChip + m_SuperPhoneChip;
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(CreditEventID.OnActValueChanged);
        }
        /// <summary>
        /// Same limits as AddPhoneChips, checked against the combined total, but the change goes
        /// into the super chip pool.
        /// </summary>
        public void AddSuperPhoneChips(double count)
        {
            if (m_TotalPhoneChip + count >= CreditDefine.DRAW_PHONE_PIECE_MAX_NUM)
            {
                Log.e("手机碎片已经是最大可领取值了，不可再添加");
                return;
            }
            if (count < 0 && m_TotalPhoneChip + count < 0)
            {
                Log.e("碎片数量不足");
                return;
            }
            m_SuperPhoneChip += count;
            m_TotalPhoneChip = m_PhoneChip + m_SuperPhoneChip;
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(CreditEventID.OnActValueChanged);
        }
        /// <summary>
        /// Raises remaining draws and notifies listeners of the new count before marking the data
        /// dirty.
        /// </summary>
        public void AddDrawnCount(int count)
        {
            m_DrawCount += count;
            Log.e("AddDrawnCount:{0}", count);
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditDrawCountUpdate);
            SetDataDirty();
        }  
        /// <summary>
        /// Moves one draw from the remaining count into this round's used count.
        /// </summary>
        public void UserDrawn()
        {
            m_DrawCount -= 1;
            m_CurrentDrawnCount += 1;
            SetDataDirty();
        }
        public void SubCurrentDrawCount()
        {
            m_CurrentDrawnCount -= 1;
            if (m_CurrentDrawnCount < 0) m_CurrentDrawnCount = 0;
            SetDataDirty();
        }
        /// <summary>
        /// Empties the draw-item list and map as well as all chip totals. CheckNewRound calls
        /// InitDrawItemDatas right afterwards to recreate the entries with zero draws.
        /// </summary>
        public void ClearPiece()
        {
            m_SuperPhoneChip = 0;
            m_PhoneChip = 0;
            m_TotalPhoneChip = 0;
            m_TotalCoinsChip = 0;
            m_CreditDrawItemDataMap.Clear();
            m_CreditDrawItemDataList.Clear();
            
            TSingleton<EventSystem>.S.Send(CreditEventID.OnActValueChanged);
            SetDataDirty();
        }
        public void ClearDrawCount()
        {
            m_CurrentDrawnCount = 0;
            SetDataDirty();
        }
        /// <summary>
        /// Refuses a withdrawal that would go below zero, then floors the result at zero.
        /// </summary>
        public void AddCoinBagPiece(double _addCount)
        {
            if(_addCount<0&&m_TotalCoinsChip + _addCount < 0)
            {
                Log.e("金币礼包碎片不足");
                return;
            }
            m_TotalCoinsChip += _addCount;
            if (m_TotalCoinsChip <= 0)
            {
                m_TotalCoinsChip = 0;
            }
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(CreditEventID.OnActValueChanged);
        }

        public void SetCurrentLvlIndex(int cindex)
        {
            m_CurrentLvlDrawIndex = cindex;
            SetDataDirty();
        }
        public void UpdateInviteData(CreditHttpPortData.Get_Invitation_Record.DataReceive data)
        {
            if (m_CreditInviteList != null)
            {
                m_CreditInviteList.completed = data.data.total > 0;
            }
        }
        
        public void SetTimeStamp()
        {
            // Appending "000" to the server timestamp string multiplies its value by 1000 before
            // conversion.
            DateTime time=CustomExtensions.GetTimeFromTimestamp(TSingleton<CreditServerMgr>.S.ServerTimestamp + "000");
            
            DateTime pushTime=new DateTime();
            // The server day picks the month, but the month itself comes from the local clock. A
            // server day of 20 or later targets the 20th of next month; for example, day 25 of a
            // month gives the 20th of the following month. Earlier days target the 20th of the
            // current month, at midnight.
            if (time.Day >= 20)
            {
                pushTime=DateTime.Now.AddMonths(1);
                pushTime=new DateTime(pushTime.Year, pushTime.Month, 20);
                
            }else
            {
                pushTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 20);
            }
            
            m_curRoundOverTimeStamp =CustomExtensions.GetTimeStamp(pushTime);
            SetDataDirty();
        }

        public bool CheckNewRound()
        {
            long curTime = long.Parse(TSingleton<CreditServerMgr>.S.ServerTimestamp);
            // An empty stored value parses as 0. The stored "0" from fresh data also makes the
            // first check start a new round whenever the server time is not negative.
            long nextTime = String.IsNullOrEmpty(m_curRoundOverTimeStamp) ? 0 : long.Parse(m_curRoundOverTimeStamp);
            if (String.IsNullOrEmpty(m_curRoundOverTimeStamp) || curTime >= nextTime)
            {
                // Order matters: pieces and counts are cleared, the next round end is stored, and
                // the piece items are recreated.
                ClearPiece();
                ClearDrawCount();
                Log.i("新回合，清空碎片存档");
                SetTimeStamp();
                InitDrawItemDatas();
                SetDataDirty();
                return true;
            }

            return false;
        }
        #endregion
    }

    /// <summary>
    /// One task's progress. CheckProgress marks it completed once current reaches goal, and nothing
    /// in this class ever clears that flag. SetInitValue fills config values for a newly created
    /// task, and BindConf re-links config and listeners for both new and loaded ones.
    /// </summary>
    public class CreditJPTaskData: DataDirtyHandler
    {
        public int m_Taskid;
        /// <summary>
        /// Starts at 1 rather than 0.
        /// </summary>
        public int current = 1;
        public int goal;
        public string portId;
        public bool completed;
        public bool rewarded;
        public string m_title;
        public string m_Des;
        public bool hasChance;
        protected TDCreditJPTask m_Conf;
        protected CreditJackpotHandler m_Handler;

        public CreditJackpotHandler handler
        {
            get
            {
                return m_Handler;
            }
        }
        
        public CreditJPTaskData()
        {
           
        }
        
        public virtual void SetInitValue()
        {
            m_Conf = TDCreditJPTaskTable.GetData(m_Taskid);
            portId = m_Conf.serverId;
            goal = m_Conf.limitValue;
            m_title = m_Conf.title;
            m_Des = m_Conf.des;
            hasChance = true;
            SetDataDirty();
        }
        /// <summary>
        /// The handler and the task-trigger listener are set up only for tasks that are still
        /// incomplete after re-checking progress.
        /// </summary>
        public virtual void BindConf()
        {
            m_Conf = TDCreditJPTaskTable.GetData(m_Taskid);
            CheckProgress();
            SetDataDirty();
            if (!completed)
            {
                m_Handler = new CreditJackpotHandler();
                m_Handler.RegisterHandler(this);
                
                TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditTaskTrigger, OnChecked);
            }
        }
        /// <summary>
        /// When a validator exists and reports a level of 0 or more, current is replaced by that
        /// level, not added to, before completion is re-checked.
        /// </summary>
        void OnChecked(int key, params object[] param)
        {
            if (TSingleton<CreditTaskMgr>.S.gameParamValidator != null && TSingleton<CreditTaskMgr>.S.gameParamValidator.GetGameLvl()>=0)
            {
                current = TSingleton<CreditTaskMgr>.S.gameParamValidator.GetGameLvl();
                CheckProgress();
                SetDataDirty();
            }
        }

        public TDCreditJPTask MConf { get { return m_Conf; } }

        public void UpdateTitle(string tit)
        {
            // tit must contain '|': the first part becomes the title and the second part the
            // description.
            m_title = tit.Split('|')[0]; 
            m_Des = tit.Split('|')[1];
            SetDataDirty();
        }
        
        public void UpdateDes(string des)
        {
            // The order is the reverse of UpdateTitle: description first, title second. With fewer
            // than two parts, both fields are left unchanged.
            var arr = des.Split('|');
            if (arr.Length >= 2)
            {
                m_Des = arr[0];
                m_title = arr[1];
            }
            SetDataDirty();
        }

        public CreditTaskType GetTaskType()
        {
            return m_Conf.handler.GetStringEnum<CreditTaskType>();
        }

        /// <summary>
        /// Grants nothing itself. For a completed task it only broadcasts the reward event carrying
        /// portId.
        /// </summary>
        public void RequestReward()
        {
            if(!completed)
            {
                return;
            }
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskRewardGet,portId);
        }

        public virtual void GetReward()
        {
            if(!completed)
            {
                return;
            }
            rewarded = true;
            hasChance = false;
            // A nonzero limitType gives one phone chip. Type 0 gives one draw and moves the level
            // index past this task's limit; for example, a limitValue of 20 sets the index to 21.
            if (MConf.limitType != 0)
            {
                DataClassHandler<CreditJackpotData>.data.AddPhoneChips(1);
            }
            else
            {
                DataClassHandler<CreditJackpotData>.data.AddDrawnCount(1);
                DataClassHandler<CreditJackpotData>.data.SetCurrentLvlIndex(m_Conf.limitValue + 1);
            }
            SetDataDirty();
        }

        public virtual void CheckProgress()
        {
            if (current >= goal && !completed)
            {
                completed = true;
            }
            
            SetDataDirty();
        }

        public virtual void AddCurrent(int count)
        {
            current += count;
            CheckProgress();
            SetDataDirty();
        }
    }

    /// <summary>
    /// A repeatable ad task with a goal fixed at 10. CheckProgress does nothing here, so completion
    /// comes only from AddCurrent, and GetReward clears it again for the next view.
    /// </summary>
    public class CreditJPADTaskData:CreditJPTaskData
    {

        
        public CreditJPADTaskData()
        {
            
        }
        public override void BindConf()
        {
            m_Conf = TDCreditJPTaskTable.GetData(m_Taskid);
            CheckProgress();
            SetDataDirty();
            // A handler is created and a chance offered only while current is below goal.
            if (goal > current)
            {
                m_Handler = new CreditJackpotHandler();
                m_Handler.RegisterHandler(this);
                hasChance = true;
            }
            else
            {
                hasChance = false;
            }
            
        }
        
        public override void SetInitValue()
        {
           
            m_Conf = TDCreditJPTaskTable.GetData(m_Taskid);
            goal = 10;
            portId = m_Conf.serverId;
            m_title = m_Conf.title;
            m_Des = m_Conf.des;
            hasChance = true;
            SetDataDirty();
        }
    
        public override void GetReward()
        {
            // Only a current above goal is refused. With goal 10, a current of 10 still grants a
            // draw and 11 does not.
            if (current > goal)
            {
                FloatMessage.S.ShowMsg("已到达每日最大上限，明天再来吧");
                hasChance = false;
                return;
            }
            handler.DORunTime();
            DataClassHandler<CreditJackpotData>.data.AddDrawnCount(1);
            completed = false;
            rewarded = false;
            
            SetDataDirty();
        }
        
        /// <summary>
        /// The count argument is ignored: each call adds exactly one and marks the task completed
        /// directly.
        /// </summary>
        public override void AddCurrent(int count)
        {
          
            current++;
            CheckProgress();
            completed = true;
            SetDataDirty();
        }

        public override void CheckProgress()
        {
           
        }
    }

    /// <summary>
    /// An invite task with a goal fixed at 10 but an empty CheckProgress. Completion is set only by
    /// UpdateInviteData when the server reports a total above zero.
    /// </summary>
    public class CreditJPInviteTaskData : CreditJPTaskData
    {
        public override void SetInitValue()
        {
            m_Conf = TDCreditJPTaskTable.GetData(m_Taskid);
            goal = 10;
            portId = m_Conf.serverId;
            m_title = m_Conf.title;
            m_Des = m_Conf.des;
            hasChance = true;
            SetDataDirty();
        }

        public override void GetReward()
        {
            if (!completed)
            {
                return;
            }
            rewarded = true;
            // Grants two phone chips. Unlike the base class, it leaves hasChance unchanged and
            // does not mark the data dirty here.
            DataClassHandler<CreditJackpotData>.data.AddPhoneChips(2);
        }

        public override void CheckProgress()
        {
            
        }
    }
    
    /// <summary>
    /// A redeemable prize entry. goal defaults to 10 and can be replaced through UpdateGoal, and
    /// completeTimes counts successful claims.
    /// </summary>
    public class CreditJPPrizeData : DataDirtyHandler
    {
        public int id;
        public string title;
        public double goal = 10;

        public int completeTimes;
        public string portId;
        TDCreditPrize m_Conf;

        public CreditJPPrizeData()
        {
            
        }
        public TDCreditPrize conf { get { return m_Conf; } }

        public void UpdateTitle(string tit)
        {
            title = tit;
            SetDataDirty();
        }

        public void UpdateGoal(double count)
        {
            goal = count;
            SetDataDirty();
        }

        /// <summary>
        /// Refuses when current is below goal, or once three claims are recorded, in which case it
        /// also shows a message. Otherwise it only sends the reward event, and GetReward records
        /// the claim.
        /// </summary>
        public bool RequestAward(double current)
        {
            if(current< goal)
            {
                return false;
            }
            if (completeTimes >= 3)
            {
                FloatMessage.S.ShowMsg("活动火爆，兑换空了");
                return false;
            }
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskRewardGet,portId);
            return true;
        }
        public void GetReward()
        {
            completeTimes += 1;
            // Reads m_Conf without a null check, so BindConf must have found this id in the prize
            // table.
            portId = m_Conf.serverId;
            SetDataDirty();
        }

        public void BindConf()
        {
            m_Conf = TDCreditPrizeTable.GetData(id);
            // An id missing from the prize table leaves portId unchanged.
            if (m_Conf != null)
            {
                portId = m_Conf.serverId;
            }
        }
    }

    /// <summary>
    /// Counts how many times one jackpot piece item has been drawn. The amount won is the item's
    /// amount times m_DrawNum, capped at maxAmount unless that is -1.
    /// </summary>
    public class CreditDrawItemData : DataDirtyHandler
    {
        public int id;
        public int m_DrawNum;
        private TDCreditJackpotItem conf;

        private TDCreditJackpotItem GetConf()
        {
            if (conf == null)
            {
                BindConf();
            }
            return conf;
        }

        public CreditDrawItemData()
        {
            
        }

        /// <summary>
        /// After incrementing, the whole jackpot data is saved immediately, not just marked dirty.
        /// </summary>
        public void AddOneTime()
        {
            if(CheckIsMax())
            {
                Log.e("已经达到限制值了，不应该再增加");
                return;
            }
            m_DrawNum += 1;
            SetDataDirty();
            DataClassHandler<CreditJackpotData>.Save();
        }

        public double GetCurAmount()
        {
            return GetConf().amount * (double)m_DrawNum;
        }

        /// <summary>
        /// A maxAmount of -1 means no cap. For example, with amount 0.5 and maxAmount 2, four draws
        /// give 2.0, which counts as maxed.
        /// </summary>
        public bool CheckIsMax()
        {
            if (GetConf().maxAmount != -1 && GetCurAmount() >= GetConf().maxAmount)
            {
                return true;
            }
            return false;
        }

        public void BindConf()
        {
            conf = TDCreditJackpotItemTable.GetData(id);
        }

        /// <summary>
        /// Expects the shot-time list in ascending order, because the first value above the total
        /// ends the search. It returns true when the total draw count equals the i-th shot time and
        /// fewer than i + 1 draws have been awarded. For example, with the list [5, 12] and a total
        /// of 12, a draw number of 1 returns true and 2 returns false.
        /// </summary>
        public bool CheckIsShotTime(int _curTotalDrawTime)
        {
            var _shotTimeList = GetConf().GetShotTimeList();
            for (int i = 0; i < _shotTimeList.Count; i++)
            {
                if(_shotTimeList[i]== _curTotalDrawTime)
                {
                    if (m_DrawNum < i + 1)
                    {
                        return true;
                    }
                      
                }
                else if(_shotTimeList[i] > _curTotalDrawTime)
                {
                    return false;
                }
            }
            return false;
            
        }

        /// <summary>
        /// Zeroes the draw number, and with it the amount won. InitDrawItemDatas calls this for
        /// newly created entries.
        /// </summary>
        public void ResetData()
        {
            m_DrawNum = 0;
            SetDataDirty();
        }

    }
}
