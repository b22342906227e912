/*
 * Fetches "common_params", a JSON object with a "|"-separated ratio_damp string and a shake_params
 * array of "type|value" strings. LoadCommonData turns these into the float array behind
 * ratioDampings and a list of ShakeItem. The ratio dampings start from
 * CreditDefine.CREDIT_COINRANDOM_DAMPINGS and are replaced only by a non-empty parsed list.
 * OnCreditRemoteConfFetched_Common is sent after the load, so listeners see the updated values.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using Proyecto26;
using SydaTia.Game;
using Ixberex;

namespace Ixberex
{
    /// <summary>
    /// 加载远程配置
    /// ratio_damp:coinrandom的温和计算系数，结构：x|x|x
    /// shake_params:抖动数据，每项结构：类型|值
    /// </summary>
    public class CreditRCCommonParamHandler : CreditRCHandler
    {
        float[] m_RatioDampings;
        /// <summary>
        /// Stays null until a reply with at least one shake_params entry has been loaded, and
        /// GetRCShakeItem returns null during that time.
        /// </summary>
        List<ShakeItem> m_ShakeItems;

        public float[] ratioDampings
        {
            get
            {
                return m_RatioDampings;
            }
        }

        CommonParamsResponse m_Data;

        public override void Init(string channelId)
        {
            base.Init(channelId);
            m_RatioDampings = CreditDefine.CREDIT_COINRANDOM_DAMPINGS;
            FetchParams(channelId);
        }

        void FetchParams(string channelId = "all")
        {
            RestClient.Request(CreditRemoteConfMgr.S.GetRequestHelper_Get("common_params", channelId)).Then(response =>
            {
                if (response.StatusCode == 200 && string.IsNullOrEmpty(response.Error))
                {
                    var json = response.Text;
                    var _serverData = JsonMapper.ToObject<RemoteConfResponse>(json);
                    if (_serverData != null && _serverData.success && !string.IsNullOrEmpty(_serverData.data.v))
                    {
                        m_Data = JsonMapper.ToObject<CommonParamsResponse>(_serverData.data.v);
                        LoadCommonData();
                        EventSystem.S.Send(CreditEventID.OnCreditRemoteConfFetched_Common);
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
        /// Parse errors are logged rather than thrown. Because the ratio dampings are assigned
        /// before the shake data is parsed, an exception during shake parsing can leave new
        /// dampings alongside the old shake list.
        /// </summary>
        protected void LoadCommonData()
        {
            try
            {
                if (m_Data == null)
                {
                    return;
                }
                //配置ratioDampings数据
                var lstDampRatio = Helper.String2ListFloat(m_Data.ratio_damp, "|");
                if (lstDampRatio.Count > 0)
                {
                    m_RatioDampings = lstDampRatio.ToArray();
                }

                //配置抖动数据
                if (m_Data.shake_params != null && m_Data.shake_params.Length > 0)
                {
                    // A fresh list replaces the previous one on every load that has entries.
                    m_ShakeItems = new List<ShakeItem>();
                    for (int j = 0; j < m_Data.shake_params.Length; j++)
                    {
                        var lstTps = Helper.String2ListInt(m_Data.shake_params[j], "|");
                        // Entries yielding fewer than two ints are skipped, and later items shift
                        // down. For example, with "1|5", "7" and "2|9", index 1 holds type 2 and
                        // value 9. Any values past the second are ignored.
                        if (lstTps.Count > 1)
                        {
                            m_ShakeItems.Add(new ShakeItem(lstTps[0], lstTps[1]));
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>
        /// The id indexes the parsed list and must not be negative, since the list indexer throws
        /// for negative indexes. An id past the end gets a new ShakeItem(3, 0) on each call, while
        /// null means no shake data has been loaded.
        /// </summary>
        public ShakeItem GetRCShakeItem(int id)
        {
            if (m_ShakeItems != null)
            {
                if (id < m_ShakeItems.Count)
                {
                    return m_ShakeItems[id];
                }
                else
                {
                    return new ShakeItem(3, 0);
                }
            }
            return null;
        }

        public class ShakeItem
        {
            public int type;
            public int val;
            public ShakeItem(int t, int v)
            {
                type = t;
                val = v;
            }
        }

        /// <summary>
        /// LitJson fills these by matching property names to JSON keys, so renaming them breaks
        /// parsing.
        /// </summary>
        public class CommonParamsResponse
        {
            //抖动数据,分为 x|x 类型|值
            public string[] shake_params { get; set; }
            //金币随机数的温和系数
            public string ratio_damp { get; set; }
        }
    }
}
