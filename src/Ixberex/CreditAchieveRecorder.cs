/*
 * Binds one TDCreditAchievement row to the CreditTaskRecorder base and answers title, description,
 * task type, type parameter and point value from that row. BindConf must run before any getter,
 * since each getter reads m_Conf.
 */
using SydaTia.Game;
using QuickEngine.Extensions;

namespace Ixberex
{
    /// <summary>
    /// 积分墙成就任务记录Recorder
    /// </summary>
    public class CreditAchieveRecorder : CreditTaskRecorder
    {
        private TDCreditAchievement m_Conf;

        /// <summary>
        /// 获取配置数据
        /// </summary>
        public TDCreditAchievement GetConf()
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
            // The point value is resolved in order: server mission info for m_Conf.serverId, then
            // a ptNum of 0 or more, then the config. For example, a server bonus of 12.7 returns
            // 12 because the cast truncates; with no server info and ptNum at -1, m_Conf.ptNum is
            // returned.
            var serverInfo = TSingleton<CreditTaskMgr>.S.GetServerMissionInfo(m_Conf.serverId);
            if(serverInfo != null)
            {
                return (int)serverInfo.bonus;
            }

            //如果积分已经被修改，那么直接返回
            if (ptNum >= 0)
            {
                return ptNum;
            }

            return m_Conf.ptNum;
        }

        public override CreditTaskType GetTaskType()
        {
            return CustomExtensions.GetStringEnum<CreditTaskType>(m_Conf.typeId);
        }

        public override string GetTaskTypeParam()
        {
            return m_Conf.typeVal;
        }

        public void BindConf(TDCreditAchievement conf)
        {
            m_Conf = conf;
            //特化数据初始化
            id = conf.id;
            portId = conf.serverId;
            // questGoal must hold an integer string such as "5", giving goal 5; int.Parse throws
            // FormatException on anything else.
            goal = int.Parse(conf.questGoal);

            //绑定回调处理
            if (!completed)
            {
                // Only recorders not yet completed get a fresh handler registered with this
                // recorder; a completed one keeps whatever m_Handler it already had.
                m_Handler = new CreditTaskHandler();
                m_Handler.RegisterHandler(this);
            }

            SetDataDirty();
        }
    }
}
