/*
 * Fetches "rank_params", a list of ranking users with names and coin strings, and turns them into
 * CreditRankPanel.RankData entries. The raw reply text is also stored in PlayerPrefs. If
 * GetRankDatas is called before any fetch this session has filled the list, it rebuilds the list
 * from that stored text. OnCreditRemoteConfFetched_Ranking is sent after a fetched reply has been
 * extracted.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using Proyecto26;

namespace Ixberex
{
    /// <summary>
    /// 远程加载排行榜假数据
    /// </summary>
    public class CreditRCRankingParamHandler : CreditRCHandler
    {
        List<CreditRankPanel.RankData> m_LstRankDatas;
        RankParamsResponse m_Data;

        public override void Init(string channelId)
        {
            base.Init(channelId);
            FetchParams(channelId);
        }

        void FetchParams(string channelId = "all")
        {
            RestClient.Request(CreditRemoteConfMgr.S.GetRequestHelper_Get("rank_params", channelId)).Then(response =>
            {
                if (response.StatusCode == 200 && string.IsNullOrEmpty(response.Error))
                {
                    var json = response.Text;
                    var _serverData = JsonMapper.ToObject<RemoteConfResponse>(json);
                    // The whole reply is stored before its success flag is checked, so an
                    // unsuccessful envelope also replaces the stored copy. GetRankDatas checks the
                    // envelope again when it reads the copy.
                    PlayerPrefs.SetString("remote_conf_rankingusers", response.Text);
                    if (_serverData != null && _serverData.success && !string.IsNullOrEmpty(_serverData.data.v))
                    {
                        m_Data = JsonMapper.ToObject<RankParamsResponse>(_serverData.data.v);
                        ExtractParams();
                        EventSystem.S.Send(CreditEventID.OnCreditRemoteConfFetched_Ranking);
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

        public void ExtractParams()
        {
            try
            {
                // A null f_users list throws here, and the catch below logs it. An empty list
                // returns early and leaves any earlier rank list untouched.
                if (m_Data == null || m_Data.f_users.Count == 0)
                {
                    return;
                }
                if (m_LstRankDatas == null)
                {
                    m_LstRankDatas = new List<CreditRankPanel.RankData>();
                }
                else
                {
                    // The same list object is reused, so a list already returned by GetRankDatas
                    // shows the new entries.
                    m_LstRankDatas.Clear();
                }
                m_Data.f_users.ForEach(p =>
                {
                    // Coins stay in string form, and the third argument is always an empty string.
                    m_LstRankDatas.Add(new CreditRankPanel.RankData(p.name, p.coins, ""));
                });
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>
        /// Returns null when nothing has been fetched this session and no usable stored reply
        /// exists, or when the stored reply has no users.
        /// </summary>
        public List<CreditRankPanel.RankData> GetRankDatas()
        {
            if (m_LstRankDatas == null)
            {
                // Uses the same PlayerPrefs key that FetchParams writes.
                var content = PlayerPrefs.GetString("remote_conf_rankingusers", "");
                if (!string.IsNullOrEmpty(content))
                {
                    var _serverData = JsonMapper.ToObject<RemoteConfResponse>(content);
                    if (_serverData != null && _serverData.success && !string.IsNullOrEmpty(_serverData.data.v))
                    {
                        m_Data = JsonMapper.ToObject<RankParamsResponse>(_serverData.data.v);
                        ExtractParams();
                    }
                }
            }
            return m_LstRankDatas;
        }

        public class RankParamsResponse
        {
            public List<RankUserItem> f_users { get; set; }
        }

        public class RankUserItem
        {
            public string name { get; set; }
            public string coins { get; set; }
        }
    }
}
