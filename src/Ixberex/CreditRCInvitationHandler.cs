/*
 * Fetches "invite_need", a "count|coins" pair giving the number of invitations and the coin
 * amount, with defaults of 5 and 250000. Both values are replaced together, and
 * OnCreditRemoteConfFetched_InviteNeed is sent only then, so a reply with fewer than two integers
 * changes nothing and sends no event.
 */
using UnityEngine;
using LitJson;
using Proyecto26;

namespace Ixberex
{
    /// <summary>
    /// 加载远程配置
    /// 控制邀请所需次数与获得金币
    /// </summary>
    public class CreditRCInvitationHandler : CreditRCHandler
    {
        public int inviteCountNeed
        {
            get
            {
                return m_InviteCountNeed;
            }
        }

        public int inviteCoinNeed
        {
            get
            {
                return m_InviteCoinNeed;
            }
        }

        int m_InviteCountNeed = 5;
        int m_InviteCoinNeed = 250000;

        public override void Init(string channelId)
        {
            base.Init(channelId);
            FetchInviteNeeds(channelId);
        }

        void FetchInviteNeeds(string channelId = "all")
        {
            RestClient.Request(CreditRemoteConfMgr.S.GetRequestHelper_Get("invite_need", channelId)).Then(response =>
            {
                if (response.StatusCode == 200 && string.IsNullOrEmpty(response.Error))
                {
                    var json = response.Text;
                    var _serverData = JsonMapper.ToObject<RemoteConfResponse>(json);
                    if (_serverData != null && _serverData.success && !string.IsNullOrEmpty(_serverData.data.v))
                    {
                        // For example, "3|100000" sets the count to 3 and the coins to 100000.
                        // Values past the second are ignored.
                        var values = Helper.String2ListInt(_serverData.data.v, "|");
                        if (values.Count > 1)
                        {
                            m_InviteCountNeed = values[0];
                            m_InviteCoinNeed = values[1];
                            EventSystem.S.Send(CreditEventID.OnCreditRemoteConfFetched_InviteNeed);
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
