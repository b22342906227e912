/*
 * Task record bound to a TDCreditTask config row: BindConf copies id, server id and goal from the
 * row, and the overrides read title, description, type and reward from it, so BindConf must run
 * before any of them.
 */
using SydaTia.Game;
using Ixberex;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// 每日挑战纪录
    /// </summary>
    public class CreditDailyTaskRecorder : CreditTaskRecorder
    {
        TDCreditTask m_Conf;

        public TDCreditTask GetConf()
        {
            return m_Conf;
        }

        public override string GetTitle()
        {
            return m_Conf.title;
        }

        public override string GetDes()
        {
            return m_Conf.des;
        }

        public override int GetPtNum()
        {
            //如果有服务器返回数值，先取服务器返回的pt
            var serverInfo = TSingleton<CreditTaskMgr>.S.GetServerMissionInfo(CreditUtils.GetStagedMissionId(m_Conf.serverId));
            if (serverInfo != null)
            {
                return (int)serverInfo.bonus;
            }
            if (ptNum < 0)
            {
                return m_Conf.ptNum;
            }
            else
            {
                return ptNum;
            }
        }

        public override CreditTaskType GetTaskType()
        {
            return m_Conf.handler.GetStringEnum<CreditTaskType>();
        }

        public void BindConf(TDCreditTask conf)
        {
            m_Conf = conf;
            id = conf.id;
            portId = conf.serverId;
            goal = int.Parse(conf.questGoal);

            if (completed == false)
            {
                m_Handler = new CreditTaskHandler();
            }

            SetDataDirty();
        }
    }
}
