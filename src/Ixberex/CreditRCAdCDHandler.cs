/*
 * Fetches the interval between two full-screen ads under the config key given to the constructor,
 * keeping 40 until a reply arrives. Unlike the other handlers, it sends no event, so callers read
 * adCD whenever they need it.
 */
using UnityEngine;
using LitJson;
using Proyecto26;

namespace Ixberex
{
    /// <summary>
    /// 远程控制拉取广告两次播放间隔
    /// </summary>
    public class CreditRCAdCDHandler : CreditRCHandler
    {
        string m_CdKey = "fullad_cd";

        public int adCD
        {
            get
            {
                return m_AdCD;
            }
        }
		
		int m_AdCD = 40;

        /// <summary>
        /// Replaces the "fullad_cd" default key, so the key is always the one passed in here.
        /// </summary>
        public CreditRCAdCDHandler(string key)
        {
            m_CdKey = key;
        }
		
        public override void Init(string channelId)
        {
            base.Init(channelId);
            FetchAdCD(channelId);
        }

        void FetchAdCD(string channelId = "all")
        {
            RestClient.Request(CreditRemoteConfMgr.S.GetRequestHelper_Get(m_CdKey, channelId)).Then(response =>
            {
                if (response.StatusCode == 200 && string.IsNullOrEmpty(response.Error))
                {
                    var json = response.Text;
                    var _serverData = JsonMapper.ToObject<RemoteConfResponse>(json);
                    if (_serverData != null && _serverData.success && !string.IsNullOrEmpty(_serverData.data.v))
                    {
                        // The value must be a plain integer string. If it is not, int.Parse throws
                        // and m_AdCD keeps its previous value.
                        m_AdCD = int.Parse(_serverData.data.v);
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
