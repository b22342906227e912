/*
 * Fetches the activity parameters, the entry level and the initial chance, from the remote config
 * service when Init runs. The reply is parsed twice: first as the RemoteConfResponse envelope,
 * then its data.v string as ActParamsResponse. The initial chance is then pushed into the jackpot
 * data's daily supply, and OnCreditRemoteConfFetched_Act is sent. The request is asynchronous, so
 * the properties return their fallbacks until a reply has been parsed.
 */
using UnityEngine;
using LitJson;
using Proyecto26;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// 远程控制拉取活动相关的参数
    /// 1. 进入活动的等级
    /// 2. 进入活动等级后一开始的价值
    /// </summary>
    public class CreditRCActivityHandler : CreditRCHandler
    {
        ActParamsResponse m_Data;

        public int entryLvl
        {
            get
            {
                // Returns -1 while m_Data is null, that is, before a successful fetch has stored a
                // parsed reply.
                return m_Data != null ? m_Data.entry_lvl : -1;
            }
        }

        public int initChance
        {
            get
            {
                // Returns 8 without data, the same fallback SetInitActChance uses.
                return m_Data != null ? m_Data.init_chance : 8;
            }
        }

        public override void Init(string channelId)
        {
            base.Init(channelId);
            FetchActParams(channelId);
        }

        void FetchActParams(string channelId = "all")
        {
            RestClient.Request(CreditRemoteConfMgr.S.GetRequestHelper_Get("act_params", channelId)).Then(response =>
            {
                if (response.StatusCode == 200 && string.IsNullOrEmpty(response.Error))
                {
                    var json = response.Text;
                    var _serverData = JsonMapper.ToObject<RemoteConfResponse>(json);
                    if (_serverData != null && _serverData.success && !string.IsNullOrEmpty(_serverData.data.v))
                    {
                        m_Data = JsonMapper.ToObject<ActParamsResponse>(_serverData.data.v);
                        // The daily supply is set before the event is sent, so listeners that
                        // react to the event already see the new supply.
                        SetInitActChance(m_Data);
                        EventSystem.S.Send(CreditEventID.OnCreditRemoteConfFetched_Act);
                    }
                }
                else
                {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject =>
            {
                Debug.LogError(reject.Message);
            }).Catch(e =>
            {
                Debug.LogError(GetType().Name + " remote conf :" + e.Message);
            });
        }

        void SetInitActChance(ActParamsResponse data)
        {
            DataClassHandler<CreditJackpotData>.data.SetDailySupply(data != null ? data.init_chance : 8);
        }

        public class ActParamsResponse
        {
            //进度条触发阈值，格式"A"，不进行拆分
            public int entry_lvl { get; set; }
            //活动开启初始时，A值，格式"A"，不进行拆分
            public int init_chance { get; set; }
        }
    }
}
