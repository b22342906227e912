/*
 * Turns credit-server mission data and submission results into local task, sign-in, achievement
 * and jackpot state, and shows reward UI. Init subscribes to EventSystem, starts local tasks and
 * routes ad callbacks into a CheckAdShow trigger. Mission info sent by CreditServerMgr is cached
 * by id right away but applied to the config tables only once m_FetchCount reaches 2, counting
 * both mission-info and coin-damp events. Successful submissions arrive as OnCreditMissionVerified
 * and are dispatched by mission-id patterns; failures come directly from CreditServerMgr through
 * HandleMissionFailed. An optional validator set through RegisterValidator is consulted first, and
 * without it the config-task paths are skipped.
 */
using System.Collections.Generic;
using SydaTia.Game;

namespace Ixberex
{
    using System;

    public class CreditTaskMgr : TSingleton<CreditTaskMgr>
    {
        /// <summary>
        /// Null until RegisterValidator. While null, CheckConfTaskCompletion and both over-limit
        /// handlers return at once, and the level-5 report is skipped.
        /// </summary>
        private CreditGameParamValidator m_Validator;
        public CreditGameParamValidator gameParamValidator
        {
            get { return m_Validator; }
        }
        
        /// <summary>
        /// Handlers are registered before StartTasks runs, and every ad callback is turned into an
        /// OnCreditTaskTrigger event carrying CheckAdShow.
        /// </summary>
        public void Init()
        {
            TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditMissionInfoFetched, OnCreditMissionInfoFetched);
            TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditRemoteConfFetched_CoinDamp, OnCreditRemoteConfFetched_CoinDamp);
            TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditMissionVerified, OnCreditMissionVerified);
            TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditRequestTimeout, OnCreditTimeout);
            TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditTaskTrigger, OnCreditTaskTrigger);
            DataClassHandler<CreditLocalData>.data.taskData.StartTasks();
            CustomExtensions.SetAdCommonCallback(() =>
            {
                TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskTrigger, CreditTaskType.CheckAdShow);
            });
        }

        /// <summary>
        /// Sign-in mission bonuses keyed by server mission id, filled once per id by
        /// UpdateMissionInfo.
        /// </summary>
        private Dictionary<string, int> m_DictSignValues = new Dictionary<string, int>();

        /// <summary>
        /// Latest args of OnCreditMissionInfoFetched, where element 0 is the Get_Mission_Info
        /// response. Until it is set, OnCreditTaskTrigger ignores every trigger.
        /// </summary>
        private object[] m_ArgsMissionInfo;
        /// <summary>
        /// Every server mission seen so far by id; the first entry for an id wins and later fetches
        /// never replace it.
        /// </summary>
        private Dictionary<string, CreditHttpPortData.Get_Mission_Info.SubDataItem> m_DictServerMissions =
            new Dictionary<string, CreditHttpPortData.Get_Mission_Info.SubDataItem>();

        /// <summary>
        /// Counts events of either kind and never resets, so every event from the second onward
        /// reapplies the mission info. For example, mission info arrives (1, cached only),
        /// coin-damp arrives (2, applied), and a later mission refresh (3) applies again.
        /// </summary>
        private int m_FetchCount = 0;

        // 策划配置 与 服务器任务信息对应
        private void OnCreditMissionInfoFetched(int key, params object[] args)
        {
            m_ArgsMissionInfo = args;
            CacheAllMissionInfo();
            m_FetchCount++;
            if (m_FetchCount >= 2)
            {
                UpdateMissionInfo();
            }
        }

        private void CacheAllMissionInfo()
        {
            if (m_ArgsMissionInfo == null || m_ArgsMissionInfo.Length == 0)
            {
                return;
            }
            // data is non-null when the event comes from CreditServerMgr.UpdateMissions, which
            // sends only after that check.
            var missionInfo = (CreditHttpPortData.Get_Mission_Info.DataReceive)m_ArgsMissionInfo[0];
            for (int i = 0; i < missionInfo.data.Count; i++)
            {
                if (!m_DictServerMissions.ContainsKey(missionInfo.data[i].id))
                {
                    m_DictServerMissions.Add(missionInfo.data[i].id, missionInfo.data[i]);
                }
            }
        }

        /// <summary>
        /// Returns null for an id that no fetch has delivered yet.
        /// </summary>
        public CreditHttpPortData.Get_Mission_Info.SubDataItem GetServerMissionInfo(string key)
        {
            if (m_DictServerMissions.ContainsKey(key))
            {
                return m_DictServerMissions[key];
            }
            else
            {
                return null;
            }
        }

        private void OnCreditRemoteConfFetched_CoinDamp(int key, params object[] args)
        {
            m_FetchCount++;
            if (m_FetchCount >= 2)
            {
                UpdateMissionInfo();
            }
        }

        private void OnCreditTimeout(int key, params object[] args)
        {
            // A popup is shown only when the event carries at least one argument; the argument's
            // value is not read.
            if (args == null || args.Length == 0) return;
            TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, "网络请求超时，请重试");
        }

        private void OnCreditTaskTrigger(int key, params object[] args)
        {
            if (m_ArgsMissionInfo == null || args.Length == 0) return;
            // Only CheckMaxLvlUp is handled: args[0] is parsed from its string form, and the
            // level-5 analytics event fires only if the validator reports it.
            if (args[0].ToString().GetStringEnum<CreditTaskType>() == CreditTaskType.CheckMaxLvlUp)
            {
                if (m_Validator != null && m_Validator.IsLevelReportEvt(5))
                {
                    TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("unlock_new_lvl_5");
                }
            }
        }

        public void RegisterValidator(CreditGameParamValidator validator)
        {
            m_Validator = validator;
        }

        public int GetSignServerValue(string key)
        {
            // -1 means the id is not a cached sign-in mission, or mission info has not been
            // applied yet.
            if (!m_DictSignValues.ContainsKey(key)) return -1;
            return m_DictSignValues[key];
        }

        /// <summary>
        /// Applies server missions by limit_type. "global" missions go to sign-in values,
        /// achievement points or jackpot descriptions, in that order of precedence. "daily"
        /// missions go to daily task points and jackpot descriptions. Any other type is skipped.
        /// </summary>
        private void UpdateMissionInfo()
        {
            if (m_ArgsMissionInfo == null || m_ArgsMissionInfo.Length == 0)
            {
                return;
            }
            var missionInfo = (CreditHttpPortData.Get_Mission_Info.DataReceive)m_ArgsMissionInfo[0];
            for (int i = 0; i < missionInfo.data.Count; i++)
            {
                var servermission = missionInfo.data[i];
                switch (servermission.limit_type)
                {
                    case "global":
                        // A sign-in id already cached fails this test on later runs and falls
                        // through to the achievement and jackpot lookups, ending in continue when
                        // neither matches.
                        if (TDCreditSignTable.GetConfByServerId(servermission.id) != null &&
                            !m_DictSignValues.ContainsKey(servermission.id))
                        {
                            // 缓存签到表里的签到数据
                            m_DictSignValues.Add(servermission.id, (int)servermission.bonus);
                        }
                        else if (TDCreditAchievementTable.GetAchievementConf(servermission.id) != null)
                        {
                            TDCreditAchievement conf = TDCreditAchievementTable.GetAchievementConf(servermission.id);
                            DataClassHandler<CreditLocalData>.data.achievementData.GetAchieveRecorder(conf.id).UpdatePt((int)servermission.bonus);
                        }
                        else
                        {
                            TDCreditJPTask conf = TDCreditJPTaskTable.GetJPTaskConf(servermission.id);
                            if (conf == null) continue;
                            DataClassHandler<CreditJackpotData>.data.GetCreditJPTaskDatas()[conf.id].UpdateDes(servermission.name);
                        }
                        break;
                    case "daily":
                        // Each configured daily task whose server id reduces through
                        // GetStagedMissionId to this mission id gets the same bonus, so several
                        // stages can share one server mission.
                        string stagedKey = servermission.id;
                        for (int j = 0; j < TDCreditTaskTable.dataList.Count; j++)
                        {
                            string serverKey = TDCreditTaskTable.dataList[j].serverId;
                            if(CreditUtils.GetStagedMissionId(serverKey)!=stagedKey)continue;
                            var conf = TDCreditTaskTable.GetTaskConf(serverKey);
                            if (conf != null)
                            {
                                DataClassHandler<CreditLocalData>.data.taskData.GetDailyMap()[conf.id].UpdatePt((int)servermission.bonus);
                            }
                        }

                        var conTask = TDCreditJPTaskTable.GetJPTaskConf(servermission.id);
                        if (conTask != null)
                        {
                            DataClassHandler<CreditJackpotData>.data.GetCreditJPTaskDatas()[conTask.id].UpdateDes(servermission.name);
                        }
                        break;
                    default:
                        continue;
                }
            }
        }

        /// <summary>
        /// Routes on mission_id. Exact ids come first, then a "sign_" substring, then a chain of
        /// substring checks whose order decides the winner. An id containing both "egg" and
        /// "daily_dropcoin" reaches the drop-coin branch, because "egg" ids that also contain
        /// "daily" are excluded from the egg branch.
        /// </summary>
        private void OnCreditMissionVerified(int key, params object[] args)
        {
            if (args == null || args.Length == 0) return;
            var missionInfo = (CreditHttpPortData.Mission_Submit.SubData)args[0];
            if (missionInfo == null)
            {
                return;
            }
            switch (missionInfo.record.mission_id)
            {
                case "daily_dropcoin":
                    // A zero or negative delta shows no panel.
                    if (missionInfo.coin_delta <= 0)
                    {
                        return;
                    }
                    TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Coin, missionInfo.coin_delta, (int)TaskType.Daily,
                        missionInfo.record.mission_id, missionInfo.record.id);
                    break;
                case "daily_popcoin":
                    TSingleton<FloatMessage>.S.ShowMsg(string.Format("金币+{0}", missionInfo.coin_delta));
                    // A float message is shown instead of a panel.
                    return;
                case "egg":
                    if (missionInfo.coin_delta <= 0)
                    {
                        return;
                    }
                    TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Coin, missionInfo.coin_delta);

                    break;
                case "act_coinsbox":
                    TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Coin, missionInfo.coin_delta);
                    TSingleton<EventSystem>.S.Send(CreditEventID.OnJackPotActDone, missionInfo.record.mission_id, missionInfo.record.id);
                    break;
                default:
                    // Sign-in ids are checked before every other pattern, so a sign id that also
                    // contains "act_" or "egg" is treated as a sign-in.
                    if (missionInfo.record.mission_id.Contains("sign_"))
                    {
                        TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Coin, missionInfo.coin_delta, (int)TaskType.Daily,
                            missionInfo.record.mission_id, missionInfo.record.id);
                        DataClassHandler<CreditLocalData>.data.signData.DoSign();
                        TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditDoSign);
                        TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("DoSign", missionInfo.record.mission_id);
                    }

                    else
                    {
                        if (missionInfo.record.mission_id.Contains("egg") && !missionInfo.record.mission_id.Contains("daily"))
                        {
                            TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Coin, missionInfo.coin_delta);
                        }
                        else if (missionInfo.record.mission_id.Contains("daily_dropcoin"))
                        {
                            TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Coin, missionInfo.coin_delta, (int)TaskType.Daily,
                                missionInfo.record.mission_id, missionInfo.record.id);
                        }
                        else if (missionInfo.record.mission_id.Equals("act_chancedaily"))
                        {
                            DataClassHandler<SydaTia.Game.CreditJackpotData>.data.ResetData();
                        }
                        else if (missionInfo.record.mission_id.Contains("act_"))
                        {
                            TSingleton<EventSystem>.S.Send(CreditEventID.OnJackPotActDone, missionInfo.record.mission_id, missionInfo.record.id);
                        }
                        else if (missionInfo.record.mission_id.Contains("daily_clear"))
                        {
                            DataClassHandler<CreditLocalData>.data.taskData.GetTotalReward();
                            TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Coin, missionInfo.coin_delta);
                        }
                        else
                        {
                            // Ids matched by no pattern fall through to the config task and
                            // achievement lookup.
                            CheckConfTaskCompletion(missionInfo);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The validator gets the first chance, and nothing else runs if it is absent or claims the
        /// mission. Otherwise the staged id is mapped back with GetOriginMissionId and looked up
        /// first as a daily task, then as an achievement. A daily task with canDouble above 0 opens
        /// the panel as Daily, otherwise as Task, and an unknown id does nothing.
        /// </summary>
        private void CheckConfTaskCompletion(CreditHttpPortData.Mission_Submit.SubData data)
        {
            if (m_Validator == null || m_Validator.HandleGameItemMission(data)) return;
            string missionId = data.record.mission_id.GetOriginMissionId();
            TDCreditTask conf = TDCreditTaskTable.GetTaskConf(missionId);
            if (conf != null)
            {
                DataClassHandler<CreditLocalData>.data.taskData.GetDailyMap()[conf.id].GetReward();
                TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Coin, data.record.bonus, conf.canDouble>0?(int)TaskType.Daily : (int)TaskType.Task, data.record.mission_id, data.record.id);
                return;
            }
            TDCreditAchievement achievementConf = TDCreditAchievementTable.GetAchievementConf(missionId);
            if (achievementConf != null)
            {
                DataClassHandler<CreditLocalData>.data.achievementData.GetAchieveRecorder(achievementConf.id).GetReward();
                TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Coin, data.record.bonus);
            }
        }

        // 处理服务器完成任务失败的情况: 超出上限
        public void HandleMissionFailed(int code, string missionId)
        {
            // Codes other than the three limit codes are ignored here; CreditServerMgr has already
            // logged them.
            switch ((CreditResponseDataCode)code)
            {
                case CreditResponseDataCode.CODE_MISSION_BONUS_MAX:
                    TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, "超出限额");
                    break;
                case CreditResponseDataCode.CODE_MISSION_DAILY_COUNT:
                    HandleDailyMissionFailed(missionId);
                    break;
                case CreditResponseDataCode.CODE_MISSION_GLOBAL_COUNT:
                    HandleGlobalMissionFailed(missionId);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A global over-limit on a sign-in mission is treated as already signed, so the local sign
        /// is recorded and OnCreditDoSign is sent. A matching achievement is marked as rewarded;
        /// any other id gets no feedback.
        /// </summary>
        private void HandleGlobalMissionFailed(string missionId)
        {
            if (m_Validator == null || m_Validator.HandleGlobalMissionOverLimit(missionId)) return;
            if (missionId.Contains("sign_"))
            {
                DataClassHandler<CreditLocalData>.data.signData.DoSign();
                TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditDoSign);
                TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, "今天已经签过到啦,请勿重复签到");
            }
            else
            {
                TDCreditAchievement achieConf = TDCreditAchievementTable.GetAchievementConf(missionId);
                if (achieConf != null)
                {
                    DataClassHandler<CreditLocalData>.data.achievementData.GetAchieveRecorder(achieConf.id).GetReward();
                    TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, "这个任务奖励已经领取过啦");
                }
            }
        }

        /// <summary>
        /// Uses the same pattern order as OnCreditMissionVerified. Only act_chancedaily among the
        /// "act_" ids shows no message, and config daily tasks are marked rewarded before the
        /// message appears.
        /// </summary>
        private void HandleDailyMissionFailed(string missionId)
        {
            if (m_Validator == null || m_Validator.HandleDailyMissionOverLimit(missionId)) return;
            bool showOverLimit = false;
            if (missionId == "daily_dropcoin" ||
                missionId == "daily_popcoin" ||
                missionId == "egg")
            {
                showOverLimit = true;
            }else if (missionId.Contains("egg") && !missionId.Contains("daily"))
            {
                showOverLimit = true;
            }
            else if (missionId.Contains("daily_dropcoin"))
            {
                showOverLimit = true;
            }
            else if (missionId.Contains("act_"))
            {
                if (!missionId.Equals("act_chancedaily"))
                {
                    showOverLimit = true;
                }


                if (missionId.Equals("act_chancevideo"))
                {
                    // Forces the jackpot ad task's current count to 10 and marks the jackpot data
                    // dirty.
                    DataClassHandler<CreditJackpotData>.data.m_ADTask.current = 10;
                    DataClassHandler<CreditJackpotData>.data.SetDataDirty();
                }
            }
            else
            {
                var conf = TDCreditTaskTable.GetTaskConf(missionId.GetOriginMissionId());
                if (conf != null)
                {
                    DataClassHandler<CreditLocalData>.data.taskData.GetDailyMap()[conf.id].GetReward();
                    showOverLimit = true;
                }
            }

            if (showOverLimit)
            {
                TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, "当前奖励超出每日领取次数上限");
            }
        }
    }
}
