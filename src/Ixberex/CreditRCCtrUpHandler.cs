/*
 * Fetches the CTR-up frequency under the key given to the constructor, as a "|"-separated pair,
 * and exposes it as ctrUpDuration and ctrUpStart. The defaults are 6 and 4 until a reply with at
 * least two integers arrives. No event is sent, so callers read the properties whenever they need
 * them and get the defaults before the reply.
 */
using UnityEngine;
using LitJson;
using Proyecto26;

namespace Ixberex
{
    /// <summary>
    /// 远程控制拉取增长CTR的参数
    /// 每隔几次点击修正一次（具体规则为每隔x中出现y次）
    /// </summary>
    public class CreditRCCtrUpHandler : CreditRCHandler
    {
        public int ctrUpStart
        {
            get
            {
                return m_CtrUpStart;
            }
        }

        public int ctrUpDuration
        {
            get
            {
                return m_CtrUpDuration;
            }
        }

        /// <summary>
        /// The constructor always overwrites this default key.
        /// </summary>
        string m_CtrUpKey = "ctrup_frequency";

        int m_CtrUpStart = 4; 

        int m_CtrUpDuration = 6; 

        public CreditRCCtrUpHandler(string key)
        {
            m_CtrUpKey = key;
        }

        public override void Init(string channelId)
        {
            base.Init(channelId);
            FetchCTRFrequency(channelId);
        }

        void FetchCTRFrequency(string channelId = "all")
        {
            RestClient.Request(CreditRemoteConfMgr.S.GetRequestHelper_Get(m_CtrUpKey, channelId)).Then(response =>
            {
                if (response.StatusCode == 200 && string.IsNullOrEmpty(response.Error))
                {
                    var json = response.Text;
                    var _serverData = JsonMapper.ToObject<RemoteConfResponse>(json);
                    if (_serverData != null && _serverData.success && !string.IsNullOrEmpty(_serverData.data.v))
                    {
                        var values = Helper.String2ListInt(_serverData.data.v, "|");                        
                        // The first value becomes the duration and the second the start, the
                        // reverse of their field order. For example, "10|3" gives duration 10 and
                        // start 3. A single value leaves both defaults in place, and extra values
                        // are ignored.
                        if (values.Count > 1)
                        {
                            m_CtrUpDuration = values[0];
                            m_CtrUpStart = values[1];
                        }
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
    }
}
