/*
 * Wraps the credit-service HTTP client in a singleton. Each public request reads the user id
 * stored in CreditLocalData and quietly returns when it is empty; otherwise it forwards the id and
 * arguments to CreditHttpHandler with a callback. Replies come back through private handlers that
 * first pass code and msg to IsResponseCodeOk, which logs any nonzero code and may open a popup.
 * On success the handlers write user data or coin counts into CreditLocalData and broadcast a
 * CreditEventID through EventSystem. Init must run before any request because it creates the HTTP
 * handler, and InitUserInfo then chooses between WeChat registration, guest registration and
 * fetching an existing user.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Ixberex
{
    public class CreditServerMgr : TSingleton<CreditServerMgr>
    {
        /// <summary>
        /// Device identifier, empty until Init reads it from DeviceID.
        /// </summary>
        private string m_UUID = "";
        public string uuId
        {
            get { return m_UUID; }
        }

        /// <summary>
        /// Server time text; Init seeds it with a local Unix-seconds timestamp, and each successful
        /// GetServerTime replaces it with the health-check reply.
        /// </summary>
        private string m_ServerTimestamp;
        public string ServerTimestamp
        {
            get { return m_ServerTimestamp; }
        }

        /// <summary>
        /// Created only in Init. GetServerTime and RequestUserRanking use it with no user-id check,
        /// so calling them before Init throws a NullReferenceException.
        /// </summary>
        private CreditHttpHandler m_HttpHandler;
        
        /// <summary>
        /// Does no network work itself; it only captures the device id and local time and builds
        /// the HTTP handler, which every request method below depends on.
        /// </summary>
        public void Init()
        {
            m_UUID = DeviceID.Get();
            m_ServerTimestamp = CustomExtensions.GetTimeStampUniSec();
            Ixberex.Log.i(">>>>>>" + m_UUID);
            m_HttpHandler = new CreditHttpHandler();
        }

        // code 0 表示操作成功
        private bool IsResponseCodeOk(int code, string msg)
        {
            if (code == 0)
            {
                return true;
            }
            // Any nonzero code is reported here before returning false, so a caller's failure
            // branch always runs after the log and any popup.
            HandleCommonError(code, msg);
            return false;
        }

        /// <summary>
        /// Every failure is logged with its URL-unescaped message, but only CODE_CLIENT_OUTDATED
        /// also opens the common popup showing that message; other codes are log-only.
        /// </summary>
        private void HandleCommonError(int code, string msg)
        {
            // 预留给错误类型的弹出提示
            UnityEngine.Debug.LogError(code + " - " + System.Uri.UnescapeDataString(msg));
            if ((CreditResponseDataCode)code == CreditResponseDataCode.CODE_CLIENT_OUTDATED)
            {
                TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, string.Format("{0}", System.Uri.UnescapeDataString(msg)));
            }
        }

        /// <summary>
        /// Picks the login path from local state. A stored userId means the user exists, so only
        /// its info is refreshed. Without one, a non-empty WeChat code registers through WeChat,
        /// which falls back to a guest on failure, and a null or empty code registers a guest
        /// directly.
        /// </summary>
        public void InitUserInfo(string wechatCode)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
            {
                if (!string.IsNullOrEmpty(wechatCode))
                {
                    RegisterWechat(CreditHttpConfig.wxAppid, wechatCode);
                }
                else
                {
                    RegisterGuest();
                }
            }
            else
            {
                GetUserInfo();
            }
        }

        /// <summary>
        /// Queries one mission, or all missions when missionId is null, over `days` days with a
        /// fixed page size of 30 and page 1; only the record total is broadcast, through
        /// HandleCompletionCountQuery.
        /// </summary>
        public void QueryCompletionRecordCount(string missionId = null, int days = 1)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) { return; }
            m_HttpHandler.QueryMissionRecord(DataClassHandler<CreditLocalData>.data.userId, (data)=> {
                HandleCompletionCountQuery(data);
            }, missionId, days, 30, 1);
        }

        /// <summary>
        /// Unlike QueryCompletionRecordCount it sends no mission id and 0 days, and hands the
        /// returned records to achievement data instead of sending an event.
        /// </summary>
        public void QueryGlobalMissionCompletion(int size = 30, int index = 1)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) { return; }
            m_HttpHandler.QueryMissionRecord(DataClassHandler<CreditLocalData>.data.userId, (data) => {
                HandleGlobalMissionQuery(data);
            }, null, 0, size, index);
        }

        /// <summary>
        /// Has no user-id check, so it works before login. On success the reply string replaces
        /// ServerTimestamp before _callback runs; failure goes straight to _callbackfail.
        /// </summary>
        public void GetServerTime(Action _callback = null, Action _callbackfail = null)
        {
            m_HttpHandler.HealthCheck((str)=>
            {
                m_ServerTimestamp = str;
                _callback?.Invoke();
            }, _callbackfail);
        }

        public void RegisterGuest()
        {
            m_HttpHandler.RegisterGuest((data => 
                HandleUserData(data)));
        }

        /// <summary>
        /// The success path matches HandleUserData. Any failure, including code 0 with null data,
        /// shows a float message and then registers a guest, so a rejected WeChat code still ends
        /// with a registered user.
        /// </summary>
        public void RegisterWechat(string appId, string code)
        {
            m_HttpHandler.RegisterGuest(appId, code, "wechat", (data) =>
            {
                if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
                {
                    DataClassHandler<CreditLocalData>.data.UpdateNetData(data.data);
                    TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditUserInfoFetched);
                    if (!string.IsNullOrEmpty(data.data.id))
                    {
                        TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("user", data.data.id);
                    }
                }
                else
                {
                    TSingleton<FloatMessage>.S.ShowMsg("微信绑定失败");
                    RegisterGuest();
                }
            });
        }

        /// <summary>
        /// Binds WeChat to the already stored user id and does nothing when no id is stored; the
        /// reply goes through the shared HandleUserData path.
        /// </summary>
        public void BindUserWechat(string appId, string code)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) { return; }
            m_HttpHandler.BindSocial(appId, DataClassHandler<CreditLocalData>.data.userId, code, "wechat", (data => 
                HandleUserData(data)));
        }

        public void GetUserInfo()
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) { return; }
            m_HttpHandler.GetUserInfo(DataClassHandler<CreditLocalData>.data.userId, (data => 
                HandleUserData(data)));
        }

        /// <summary>
        /// needSNS is sent as 1 or 0. There is no user-id check, and the handler gets the raw
        /// response without the shared code check.
        /// </summary>
        public void RequestUserRanking(
            int count, 
            Action<CreditHttpPortData.User_Ranking.DataReceive> handler, 
            bool needSNS = false, 
            string condition = "coin")
        {
            m_HttpHandler.RequestUserRanking(count, handler, needSNS ? 1 : 0, condition);
        }

        /// <summary>
        /// Shared success path for guest registration, binding and info fetch. It stores the server
        /// user data, announces OnCreditUserInfoFetched, then reports the id to analytics only when
        /// it is non-empty. Failures get only the common error handling.
        /// </summary>
        private void HandleUserData(CreditHttpPortData.UserDataReceive data)
        {
            if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
            {
                DataClassHandler<CreditLocalData>.data.UpdateNetData(data.data);
                TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditUserInfoFetched);
                if (!string.IsNullOrEmpty(data.data.id))
                {
                    TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("user", data.data.id);
                }
            }
        }

        /// <summary>
        /// On success the whole response, not just its data, is broadcast as
        /// OnCreditMissionInfoFetched, which CreditTaskMgr caches and applies.
        /// </summary>
        public void GetMissionInfo()
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) { return; }
            m_HttpHandler.GetMissionInfo(DataClassHandler<CreditLocalData>.data.userId, (val) =>
                {
                    UpdateMissions(val);
                });
        }

        /// <summary>
        /// On success the coin count is set from current_coin and OnCreditMissionVerified is
        /// broadcast with the submit data. Otherwise the code goes to
        /// CreditTaskMgr.HandleMissionFailed; for example, code 0 with null data reaches its
        /// default case and does nothing.
        /// </summary>
        public void MissionSubmit(string missionId, int bonus = 0, int cost = 0, int multiple = 1)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) { return; }
            m_HttpHandler.MissionSubmit(
                DataClassHandler<CreditLocalData>.data.userId, 
                missionId,
                (data => {
                    if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
                    {
                        DataClassHandler<CreditLocalData>.data.SetPtCount(data.data.current_coin);
                        TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditMissionVerified, data.data);
                    }
                    else
                    {
                        TSingleton<CreditTaskMgr>.S.HandleMissionFailed(data.code, missionId);
                    }
                }), 
                bonus,
                cost,
                multiple);
        }

        /// <summary>
        /// Callback variant: success hands the data to callback instead of broadcasting, so the
        /// reward popups in CreditTaskMgr.OnCreditMissionVerified do not run. With a null callback
        /// the coin count is still updated.
        /// </summary>
        public void MissionSubmit(
            string missionId, 
            Action<CreditHttpPortData.Mission_Submit.SubData> callback, 
            int bonus = 0, 
            int cost = 0, 
            int multiple = 1)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) { return; }
            m_HttpHandler.MissionSubmit(
                DataClassHandler<CreditLocalData>.data.userId, 
                missionId,
                (data => {
                    if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
                    {
                        DataClassHandler<CreditLocalData>.data.SetPtCount(data.data.current_coin);
                        if (callback != null)
                        {
                            callback(data.data);
                        }
                    }
                    else
                    {
                        TSingleton<CreditTaskMgr>.S.HandleMissionFailed(data.code, missionId);
                    }
                }), 
                bonus,
                cost,
                multiple);
        }

        /// <summary>
        /// Needs the missionId and recordId of an earlier submission and does nothing if either is
        /// empty. multiple defaults to 2, and success is broadcast as OnCreditMissionDoubled.
        /// </summary>
        public void MissionSubmitMultiple(string missionId, string recordId, int multiple = 2)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)
                || string.IsNullOrEmpty(missionId) || string.IsNullOrEmpty(recordId)) { return; }
            m_HttpHandler.MissionSubmitMultiple(
                DataClassHandler<CreditLocalData>.data.userId,
                missionId, recordId, 
                (data => 
                    HandleMissionRewardMultiple(data)), 
                multiple);
        }

        /// <summary>
        /// Unlike the MissionSubmit callback variant, failures here are not passed to
        /// HandleMissionFailed; they only get the common logging and popup.
        /// </summary>
        public void MissionSubmitMultiple(string missionId, string recordId, Action<CreditHttpPortData.Mission_Submit_Multi.SubData> callback, int multiple = 2)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)
                || string.IsNullOrEmpty(missionId) || string.IsNullOrEmpty(recordId)) { return; }
            m_HttpHandler.MissionSubmitMultiple(
                DataClassHandler<CreditLocalData>.data.userId,
                missionId, recordId,
                (data => {
                    if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
                    {
                        DataClassHandler<CreditLocalData>.data.SetPtCount(data.data.current_coin);
                        if (callback != null)
                        {
                            callback(data.data);
                        }
                    }
                }),
                multiple);
        }

        /// <summary>
        /// Raw query: the handler receives the response without the shared code check, and paging
        /// defaults to 30 records on page 1.
        /// </summary>
        public void QueryMissionCompletion(Action<CreditHttpPortData.Mission_Query.DataReceive> handler, string missionId = null, int days = 1, int size = 30, int index = 1)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) { return; }
            m_HttpHandler.QueryMissionRecord(DataClassHandler<CreditLocalData>.data.userId, handler, missionId, days, size, index);
        }
        
        /// <summary>
        /// The event carries the full DataReceive; listeners cast args[0] to that type.
        /// </summary>
        private void UpdateMissions(CreditHttpPortData.Get_Mission_Info.DataReceive data)
        {
            if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
            {
                TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditMissionInfoFetched, data);
            }
        }

        private void HandleMissionRewardMultiple(CreditHttpPortData.Mission_Submit_Multi.DataReceive data)
        {
            if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
            {
                DataClassHandler<CreditLocalData>.data.SetPtCount(data.data.current_coin);
                TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditMissionDoubled, data.data);
            }
        }
        
        /// <summary>
        /// Only the total count travels with the event; the individual records are dropped.
        /// </summary>
        private void HandleCompletionCountQuery(CreditHttpPortData.Mission_Query.DataReceive data)
        {
            if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
            {
                TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditMissionCompletionQueried, data.data.total); 
            }
        }

        /// <summary>
        /// Replaces achievement progress with the returned records page; no event is sent, so
        /// listeners must read achievementData themselves.
        /// </summary>
        private void HandleGlobalMissionQuery(CreditHttpPortData.Mission_Query.DataReceive data)
        {
            if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
            {
                DataClassHandler<CreditLocalData>.data.achievementData.UpdateNetData(data.data.records);
            }
        }

        /// <summary>
        /// Only the user id and missionId are checked for emptiness; realName and cardId are sent
        /// as given, and the reply goes through HandleWithdraw.
        /// </summary>
        public void WithdrawRequest(
            string missionId,
            string realName,
            string cardId,
            string payRemark = "",
            string comment = "")
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)
                || string.IsNullOrEmpty(missionId)) { return; }
            m_HttpHandler.WithdrawRequest(
                DataClassHandler<CreditLocalData>.data.userId, 
                missionId,
                realName,
                cardId,
                (data => 
                    HandleWithdraw(data)),
                payRemark,
                comment);
        }

        public void GetWithdrawInfos()
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) { return; }
            m_HttpHandler.GetWithdrawInfo(
                DataClassHandler<CreditLocalData>.data.userId,
                (data => 
                    RefreshWithdrawInfo(data)));
        }

        /// <summary>
        /// Returns false without sending when the user id, giftId or email is empty. True means
        /// only that the request was sent, not that it succeeded; success is handled like
        /// HandleWithdraw.
        /// </summary>
        public bool RequestExchange(
            string giftId, 
            string email, 
            string contact = null, 
            string comment = null)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)
                || string.IsNullOrEmpty(giftId) || string.IsNullOrEmpty(email))
            {
                return false;
            }
            m_HttpHandler.RequestExchange(
                DataClassHandler<CreditLocalData>.data.userId,
                giftId,
                email,
                data =>
                {
                    if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
                    {
                        DataClassHandler<CreditLocalData>.data.SetPtCount(data.data.current_coin);
                        TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditWithdrawProgressed);
                    }
                },
                contact,
                comment);
            return true;
        }

        private void HandleWithdraw(CreditHttpPortData.Withdraw_Request.DataReceive data)
        {
            if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
            {
                DataClassHandler<CreditLocalData>.data.SetPtCount(data.data.current_coin);
                TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditWithdrawProgressed);
            }
        }

        /// <summary>
        /// Passes both the day's exchange rate and the mission list to withdrawData in a single
        /// update.
        /// </summary>
        private void RefreshWithdrawInfo(CreditHttpPortData.Get_Withdraw_Info.DataReceive data)
        {
            if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
            {
                DataClassHandler<CreditLocalData>.data.withdrawData.UpdateNetData(data.data.today_exchange_rate, data.data.missions);
            }
        }

        /// <summary>
        /// The invite code itself is not validated here; only a missing user id stops the request.
        /// </summary>
        public void BindInviteCode(string code)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) { return; }
            m_HttpHandler.BindInviteCode(
                DataClassHandler<CreditLocalData>.data.userId,
                code,
                (data => 
                    HandleBindInviteCode(data)));
        }

        public void GetInviteRecord()
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) { return; }
            m_HttpHandler.GetInviteRecord(
                DataClassHandler<CreditLocalData>.data.userId,
                false,
                (data => 
                    HandleGetInviteRecord(data)));
        }

        /// <summary>
        /// The coin count prefers user.coin when the reply has a user object and otherwise uses
        /// current_coin. Any failure, including code 0 with null data, also shows the unescaped msg
        /// in the common popup.
        /// </summary>
        private void HandleBindInviteCode(CreditHttpPortData.Bind_Invitation.DataReceive data)
        {
            if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
            {
                // get award
                DataClassHandler<CreditLocalData>.data.SetPtCount(data.data.user == null ? data.data.current_coin : data.data.user.coin);
                TSingleton<FloatMessage>.S.ShowMsg(string.Format("成功受邀,奖励{0}金币", data.data.award));
                TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditInviteAward);
            }
            else
            {
                TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null,string.Format("{0}", System.Uri.UnescapeDataString(data.msg)));
            }
        }

        /// <summary>
        /// Broadcasts the record data first, then passes the whole response to jackpot data to
        /// update invites.
        /// </summary>
        private void HandleGetInviteRecord(CreditHttpPortData.Get_Invitation_Record.DataReceive data)
        {
            if (IsResponseCodeOk(data.code, data.msg) && data.data != null)
            {
                TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditInviteInfoFetched, data.data);
                DataClassHandler<SydaTia.Game.CreditJackpotData>.data.UpdateInviteData(data);
            }
        }

        /// <summary>
        /// No-op without a stored user id; the handler receives the raw response without the shared
        /// code check.
        /// </summary>
        public void StoreUserData(string key, string value, Action<CreditHttpPortData.Store_Data.DataReceive> handler)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) { return; }
            m_HttpHandler.StoreUserData(
                DataClassHandler<CreditLocalData>.data.userId,
                key,
                value,
                handler);
        }

        /// <summary>
        /// Same contract as StoreUserData: it needs a stored user id and returns the unchecked
        /// response to handler.
        /// </summary>
        public void RetrieveUserData(string key, Action<CreditHttpPortData.Retrieve_Data.DataReceive> handler)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) { return; }
            m_HttpHandler.RetrieveUserData(
                DataClassHandler<CreditLocalData>.data.userId,
                key,
                handler);
        }
    }
}
