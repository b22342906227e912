/*
 * Decides whether withdrawal is switched on. The "bytedance" and "local" channels switch it on
 * immediately, without a request. Other channels fetch "withdraw", a "|"-separated list of app
 * versions, and switch it on only if Application.version is in that list. Once set, hasWithdraw is
 * never reset, and the event with the Withdraw config type name is sent only when it becomes true.
 */
using UnityEngine;
using System;
using LitJson;
using Proyecto26;

namespace Ixberex
{
    /// <summary>
    /// 提现体验优化的相关开关
    /// </summary>
    public class CreditRCWithdrawHandler : CreditRCHandler
    {
        public bool hasWithdraw
        {
            get
            {
                return m_HasWithdraw;
            }
        }

        bool m_HasWithdraw = false;

        public override void Init(string channelId)
        {
            base.Init(channelId);
            // These two channels never reach the remote request, so their state does not depend on
            // the network.
            if(channelId == "bytedance" || channelId == "local")
            {
                OpenWithdraw();
            }
            else
            {
                FetchWithdrawState(channelId);
            }
        }

        void FetchWithdrawState(string channelId = "all")
        {
            RestClient.Request(CreditRemoteConfMgr.S.GetRequestHelper_Get("withdraw", channelId)).Then(response =>
            {
                if (response.StatusCode == 200 && string.IsNullOrEmpty(response.Error))
                {
                    var json = response.Text;
                    var _serverData = JsonMapper.ToObject<RemoteConfResponse>(json);
                    if (_serverData != null && _serverData.success && !string.IsNullOrEmpty(_serverData.data.v))
                    {
                        var list = Helper.String2ListString(_serverData.data.v,"|");                        
                        // Matches only the exact version string. For example, "1.2.0|1.3.0"
                        // switches it on for version "1.3.0" but not for "1.3".
                        if (list.Contains(Application.version))
                        {
                            OpenWithdraw();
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

        void OpenWithdraw()
        {
            m_HasWithdraw = true;
            EventSystem.S.Send(CreditEventID.OnCreditRemoteConfFetched_Withdraw, CreditRemoteConfType.Withdraw.ToString());
        }
    }
}
