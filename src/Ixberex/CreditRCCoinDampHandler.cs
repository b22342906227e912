/*
 * Holds the point thresholds that map the player's current points to a coin damping level. Init
 * seeds the thresholds from CreditDefine.CREDIT_COIN_DAMPINGS and then fetches "coin_damp", a
 * "pts|pts|pts" list that replaces them when it is non-empty. coinDampingLvl reads the points from
 * CreditLocalData each time it is called, so the level follows the player's progress without any
 * caching.
 */
using UnityEngine;
using LitJson;
using Proyecto26;
using SydaTia.Game;
using Ixberex;

namespace Ixberex
{
    /// <summary>
    /// 加载远程配置
    /// coin_damp:金币温和项，结构：pts|pts|pts
    /// </summary>
    public class CreditRCCoinDampHandler : CreditRCHandler
    {
        int[] m_CachedCoinDampings;

        public int coinDampingLvl
        {
            get
            {
                // Returns the index of the first threshold above the current points, or the array
                // length if none is above. With thresholds 100|500|2000, 300 points gives 1 and
                // 5000 gives 3. This reads as a level only if the thresholds ascend, and Init must
                // have run first or the array is null.
                for (int i = 0; i < m_CachedCoinDampings.Length; i++ ) 
                {
                    if (DataClassHandler<CreditLocalData>.data.GetPts() < m_CachedCoinDampings[i])
                    {
                        return i;
                    }
                }
                return m_CachedCoinDampings.Length;
            }
        }

        public override void Init(string channelId)
        {
            base.Init(channelId);
            m_CachedCoinDampings = CreditDefine.CREDIT_COIN_DAMPINGS;

            FetchCoinDampings(channelId);
        }

        void FetchCoinDampings(string channelId = "all")
        {
            RestClient.Request(CreditRemoteConfMgr.S.GetRequestHelper_Get("coin_damp", channelId)).Then(response =>
            {
                if (response.StatusCode == 200 && string.IsNullOrEmpty(response.Error))
                {
                    var json = response.Text;
                    var _serverData = JsonMapper.ToObject<RemoteConfResponse>(json);
                    if (_serverData != null && _serverData.success && !string.IsNullOrEmpty(_serverData.data.v))
                    {
                        SetCoinDampingCache(Helper.String2IntArray(_serverData.data.v, "|"));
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

        /// <summary>
        /// A null or empty array keeps the current thresholds. The event is still sent either way,
        /// so listeners cannot tell from it whether anything changed.
        /// </summary>
        public void SetCoinDampingCache(int[] array)
        {
            if (array != null && array.Length != 0)
            {
                m_CachedCoinDampings = array;
            }
            EventSystem.S.Send(CreditEventID.OnCreditRemoteConfFetched_CoinDamp);
        }
    }
}
