/*
 * Wraps a remote credit service's HTTP API. Each public method builds a fresh parameter dictionary
 * from GetCommonQueryBody and adds its own fields. It then passes the dictionary to
 * GetRequestHelper_Get, which appends an MD5 sign over the sorted pairs and builds a GET request
 * against CreditHttpConfig.baseUrl. RestClient sends the request asynchronously, and the promise
 * handlers turn the JSON body into the matching CreditHttpPortData type with LitJson before
 * calling the caller's callback. Every parameter must be in the dictionary before signing, since
 * the sign covers only what is present at that moment. Failures are written to the Unity error
 * log; apart from HealthCheck's failure callback and MissionSubmit's timeout event, callers get no
 * notice.
 */
using System.Collections.Generic;
using System.Linq;
using Boo.Lang;
using LitJson;
using Proyecto26;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Holds no fields of its own; every request reads shared values from CreditHttpConfig and the
    /// CreditServerMgr singleton, so any instance behaves the same as any other.
    /// </summary>
    public class CreditHttpHandler
    {
        /// <summary>
        /// Maps the running player to a one-letter code: "i" for iPhone and macOS players, and "a"
        /// for Android and for every other platform, including the editors and Windows builds.
        /// </summary>
        private string GetPlatform() {
            return Application.platform == RuntimePlatform.Android
                ? "a"
                : (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer
                    ? "i"
                    : "a");
        }

        /// <summary>
        /// Application.identifier is the bundle ID or package name from the player settings; it is
        /// sent as package_name with every signed request.
        /// </summary>
        private string GetPackageName() {
            return Application.identifier;
        }

        #region Http Request
        
        /// <summary>
        /// On Android the numeric versionCode is read from the system PackageManager through JNI,
        /// so it can differ from the display version string; other platforms send
        /// Application.version instead.
        /// </summary>
        private string GetVersionCode() {
            if (Application.platform != RuntimePlatform.Android) {
                return Application.version;
            }
            // Each using block disposes its AndroidJavaObject wrapper, which releases the Java
            // references once the code has been read; getPackageInfo with flags 0 asks for no
            // extra package data.
            using (var unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            using (var packageManager = activity.Call<AndroidJavaObject>("getPackageManager"))
            using (var packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", Application.identifier, 0)) {
                // versionCode is a Java int field turned into text, so a build with versionCode 42
                // sends the string "42".
                return packageInfo.Get<int>("versionCode").ToString();
            }
         }

        // 获取签名
        private string GetSign(Dictionary<string, string> args) {
            // Starts from the shared sign key, so the key becomes a prefix of the hashed string
            // rather than one of the key=value pairs.
            var sign = CreditHttpConfig.signKey;

            // Pairs are sorted by key, so the hash does not depend on the order in which callers
            // added them. For example, with sign key K and args {b=2, a=1}, the loop builds
            // "Ka=1&b=2&".
            foreach (var kvp in args.OrderBy(p => p.Key)) {
                sign += string.Format("{0}={1}&", kvp.Key, kvp.Value);
            }

            // Drops the trailing separator, which turns the example into "Ka=1&b=2".
            sign = sign.TrimEnd('&');

            // The digest from EncryptUtil.Md532 is lowercased and becomes the value of the sign
            // parameter.
            return EncryptUtil.Md532(sign).ToLower();
        }
        
        // 获取通用的请求携带的参数
        private Dictionary<string, string> GetCommonQueryBody() {
            // A new dictionary is built on every call, so each request gets its own entries and a
            // fresh timestamp. Callers then add fields with Dictionary.Add, which throws if a key
            // is already present, so a method field must never reuse one of these five names.
            var client = new Dictionary<string, string>();
            // device_id comes from the CreditServerMgr singleton, so that singleton must be
            // reachable before any request other than HealthCheck is made.
            client.Add(CreditHttpPortData.Common_Params.device_id, TSingleton<CreditServerMgr>.S.uuId);
            client.Add(CreditHttpPortData.Common_Params.platform, GetPlatform());
            client.Add(CreditHttpPortData.Common_Params.package_name, GetPackageName());
            // On Android this runs the JNI lookup in GetVersionCode once for every request built.
            client.Add(CreditHttpPortData.Common_Params.version_code, this.GetVersionCode());
            // timestamp uses GetTimeStampUni; the register calls also send installed_ts, which
            // comes from the separate GetTimeStamp.
            client.Add(CreditHttpPortData.Common_Params.timestamp, CustomExtensions.GetTimeStampUni());

            return client;
        }

        // 组合请求源
        private RequestHelper GetRequestHelper_Post(string path, Hash args) {
            // Builds a JSON POST whose body is the serialized Hash; no common parameters and no
            // sign are added on this path.
            return new RequestHelper {
                Uri = CreditHttpConfig.baseUrl + path,
                Method = "POST",
                Timeout = 10,
                ContentType = "application/json",
                BodyString = JsonMapper.ToJson(args)
            };
        }

        /// <summary>
        /// queries is optional: HealthCheck passes none, so its request carries no parameters and
        /// no sign.
        /// </summary>
        private RequestHelper GetRequestHelper_Get(string path, Dictionary<string, string> queries = null) {
            if (queries != null) {
                // Adds sign to the caller's own dictionary, computed over every entry present at
                // this point. The dictionary must be complete before this call, and it must not
                // already hold the sign key, or Dictionary.Add throws.
                queries.Add(CreditHttpPortData.Common_Params.sign, this.GetSign(queries));
            }

            // The same dictionary becomes Params, which RestClient appends to the URI as the query
            // string. Every value, including the sign, therefore travels in the URL.
            return new RequestHelper {
                Uri = CreditHttpConfig.baseUrl + path,
                Method = "GET",
                Timeout = 10,
                Params = queries,
                ContentType = "application/json"
            };
        }

        #endregion
        
        /// <summary>
        /// 服务器连通性检查
        /// </summary>
        public void HealthCheck(System.Action<string> callback, System.Action callbackFail = null) {
            // Unlike the other requests, this one sends no parameters and hands the raw response
            // text to callback without parsing it.
            RestClient.Request(this.GetRequestHelper_Get("/common/api/v1/health_check")).Then(response => {
                // Success needs both a 200 status and an empty Error; anything else goes to the
                // failure branch.
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    callback(response.Text);
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                    // callbackFail is optional, so each failure path uses ?. and only logs when no
                    // handler was given.
                    callbackFail?.Invoke();
                }
            }, reject => {
                // The second Then argument handles a rejected request promise, such as a network
                // failure, and reports it the same way as a bad status.
                Debug.LogError(reject.Message);
                callbackFail?.Invoke();
            }).Catch(e => {
                // Catch receives exceptions thrown inside the handlers above, including one thrown
                // by callback, so a throwing callback also ends in callbackFail.
                Debug.LogError(e.Message + " servertime");
                callbackFail?.Invoke();
            });
        }

        /// <summary>
        /// 绑定邀请码
        /// </summary>
        public void BindInviteCode(string userId, string code, System.Action<CreditHttpPortData.Bind_Invitation.DataReceive> callback) {
            // _send is used only for its field values, which serve as the query parameter names;
            // every method below follows the same pattern.
            var _send = new CreditHttpPortData.Bind_Invitation.DataSend();
            var client = this.GetCommonQueryBody();
            client.Add(_send.user_id, userId);
            client.Add(_send.code, code);
            RestClient.Request(this.GetRequestHelper_Get("/invitation/api/v1/bind_invitation_code", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    // LitJson maps the body onto DataReceive. A malformed body throws here and
                    // ends in the Catch handler, so the callback is skipped.
                    var info = JsonMapper.ToObject<CreditHttpPortData.Bind_Invitation.DataReceive>(response.Text);
                    if (info != null) {
                        // callback may be null; then the request still runs and its result is
                        // dropped.
                        callback?.Invoke(info);
                    }
                }
                else {
                    // A non-200 status or error text is only logged; the callback is not invoked,
                    // so the caller hears nothing in this case.
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e.Message + " bindinvite");
            });
        }

        /// <summary>
        /// 获取邀请记录
        /// </summary>
        public void GetInviteRecord(string userId, bool withDetail, System.Action<CreditHttpPortData.Get_Invitation_Record.DataReceive> callback, string date = "", int pageSize = 0, string activityId = null)
        {
            var _send = new CreditHttpPortData.Get_Invitation_Record.DataSend();
            var client = this.GetCommonQueryBody();
            client.Add(_send.user_id, userId);
            // The boolean is sent as "1" or "0" because every parameter value is a string.
            client.Add(_send.with_detail, withDetail ? "1" : "0");
            // date, activityId and pageSize are added only when set: non-empty strings, or a page
            // size above zero. Omitted values are left out of the signed string too, and the
            // default pageSize of 0 drops page_size entirely.
            if (!string.IsNullOrEmpty(date)) {
                client.Add(_send.day, date);
            }
            if (!string.IsNullOrEmpty(activityId)) {
                client.Add(_send.activity_id, activityId);
            }
            if (pageSize > 0) {
                client.Add(_send.page_size, pageSize.ToString());
            }
            RestClient.Request(this.GetRequestHelper_Get("/invitation/api/v1/get_invitation_records", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.Get_Invitation_Record.DataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e.Message + " getinvite");
            });
        }

        /// <summary>
        /// 获取任务列表 (每日清零)
        /// </summary>
        public void GetMissionInfo(string userId, System.Action<CreditHttpPortData.Get_Mission_Info.DataReceive> callback) {
            var _send = new CreditHttpPortData.Get_Mission_Info.DataSend();
            var client = this.GetCommonQueryBody();
            // Only user_id is added to the common parameters; the response type carries the
            // mission list.
            client.Add(_send.user_id, userId);
            RestClient.Request(this.GetRequestHelper_Get("/mission/api/v1/get_info", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.Get_Mission_Info.DataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e.Message + " getmissioninfo");
            });
        }

        /// <summary>
        /// 提交任务
        /// </summary>
        public void MissionSubmit(string userId, string missionId, System.Action<CreditHttpPortData.Mission_Submit.DataReceive> callback, int bonus = 0, int cost = 0, int multi = 1)
        {
            var _send = new CreditHttpPortData.Mission_Submit.DataSend();
            var client = this.GetCommonQueryBody();
            client.Add(_send.user_id, userId);
            client.Add(_send.mission_id, missionId);
            // multiple, cost and bonus are always sent; with the defaults they go out as "1", "0"
            // and "0".
            client.Add(_send.multiple, multi.ToString());
            client.Add(_send.cost, cost.ToString());
            client.Add(_send.bonus, bonus.ToString());
            // channel comes from CustomExtensions.GetSDKChannel, as in the social register and
            // withdraw requests.
            client.Add(_send.channel, CustomExtensions.GetSDKChannel());
            RestClient.Request(this.GetRequestHelper_Get("/mission/api/v1/submit", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.Mission_Submit.DataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
                // Only a rejection whose message contains "timeout" or "host" raises
                // OnCreditRequestTimeout, with missionId as its payload so listeners know which
                // submission failed. The match is case-sensitive, so "Timeout" does not count.
                // Error responses, parse failures and other rejections are only logged.
                if (reject.Message.Contains("timeout") || reject.Message.Contains("host")) {
                    TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditRequestTimeout, missionId);
                }
            }).Catch(e => {
                Debug.LogError(e.Message + " missionsubmit");
            });
        }

        /// <summary>
        /// 任务双倍
        /// </summary>
        public void MissionSubmitMultiple(string userId, string missionId, string recordId, System.Action<CreditHttpPortData.Mission_Submit_Multi.DataReceive> callback, int multi = 2) {
            var _send = new CreditHttpPortData.Mission_Submit_Multi.DataSend();
            var client = this.GetCommonQueryBody();
            client.Add(_send.user_id, userId);
            client.Add(_send.mission_id, missionId);
            client.Add(_send.multiple, multi.ToString());
            // multi defaults to 2, so the multiple parameter is "2" unless the caller overrides
            // it; recordId is sent exactly as given.
            client.Add(_send.record_id, recordId);
            RestClient.Request(this.GetRequestHelper_Get("/mission/api/v1/multiply", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.Mission_Submit_Multi.DataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                // Logs the whole exception, stack trace included, rather than only its message.
                Debug.LogError(e + " missionmultiple");
            });
        }

        /// <summary>
        /// 领取记录
        /// </summary>
        public void QueryMissionRecord(string userId, System.Action<CreditHttpPortData.Mission_Query.DataReceive> callback, string missionId = null, int days = 1, int size = 30, int index = 1) {
            var _send = new CreditHttpPortData.Mission_Query.DataSend();
            var client = this.GetCommonQueryBody();
            client.Add(_send.user_id, userId);

            // mission_id is omitted when null or empty, while days, page_size and page_index are
            // always sent; with the defaults they are "1", "30" and "1".
            if (!string.IsNullOrEmpty(missionId)) {
                client.Add(_send.mission_id, missionId);
            }
            client.Add(_send.days, days.ToString());
            client.Add(_send.page_size, size.ToString());
            client.Add(_send.page_index, index.ToString());
            RestClient.Request(this.GetRequestHelper_Get("/mission/api/v1/query", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.Mission_Query.DataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e.Message + " querymission");
            });
        }

        /// <summary>
        /// 查询任务已完成数量
        /// </summary>
        public void QueryMissionFinishCount(string userId, string missionId, int days = 1, System.Action<CreditHttpPortData.Mission_Count.DataReceive> callback = null)
        {
            var _send = new CreditHttpPortData.Mission_Count.DataSend();
            var client = this.GetCommonQueryBody();
            client.Add(_send.user_id, userId);
            // mission_id is added unconditionally here, unlike QueryMissionRecord, so a null
            // missionId still becomes a parameter entry.
            client.Add(_send.mission_id, missionId);
            client.Add(_send.days, days.ToString());
            RestClient.Request(this.GetRequestHelper_Get("/mission/api/v1/count", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    // A successful response is only written to the log as raw text.
                    Debug.LogError(response.Text);
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e);
            });
        }

        /// <summary>
        /// 存储数据
        /// </summary>
        public void StoreUserData(string userId, string key, string val, System.Action<CreditHttpPortData.Store_Data.DataReceive> callback = null) {
            var _send = new CreditHttpPortData.Store_Data.DataSend();
            var client = this.GetCommonQueryBody();
            client.Add(_send.user_id, userId);
            client.Add(_send.key, key);
            // key and val are plain query parameters, so both are part of the signed string and
            // must be set before the request is built.
            client.Add(_send.value, val);
            RestClient.Request(this.GetRequestHelper_Get("/app_login/api/v1/store_data", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.Store_Data.DataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e.Message + " store");
            });
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        public void RetrieveUserData(string userId, string key, System.Action<CreditHttpPortData.Retrieve_Data.DataReceive> callback = null) {
            var _send = new CreditHttpPortData.Retrieve_Data.DataSend();
            var client = this.GetCommonQueryBody();
            client.Add(_send.user_id, userId);
            client.Add(_send.key, key);
            // Same request shape as StoreUserData, minus the value parameter.
            RestClient.Request(this.GetRequestHelper_Get("/app_login/api/v1/retrieve_data", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.Retrieve_Data.DataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e.Message + " retrieve");
            });
        }

        /// <summary>
        /// 匿名注册
        /// </summary>
        public void RegisterGuest(System.Action<CreditHttpPortData.UserDataReceive> callback) {
            var _send = new CreditHttpPortData.Guest_Register.DataSend();
            // No user_id is sent; device_id from the common parameters is the only identifier in
            // this request.
            var client = this.GetCommonQueryBody();
            client.Add(_send.installed_ts, CustomExtensions.GetTimeStamp());
            // initial_coin and is_risky are always sent as "0".
            client.Add(_send.initial_coin, "0");
            client.Add(_send.is_risky, "0");
            RestClient.Request(this.GetRequestHelper_Get("/app_login/api/v1/register", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.UserDataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e.Message + " reguser");
            });
        }

        /// <summary>
        /// 匿名注册2 - 带社媒授权码
        /// </summary>
        public void RegisterGuest(string appId, string code, string social, System.Action<CreditHttpPortData.UserDataReceive> callback) {
            // Sends the guest fields plus channel, app_id and the social pair. The argument order
            // is (appId, code, social), but social goes into bind_type and code into bind_code.
            var _send = new CreditHttpPortData.Guest_Register_Social.DataSend();
            var client = this.GetCommonQueryBody();
            client.Add(_send.installed_ts, CustomExtensions.GetTimeStamp());
            client.Add(_send.initial_coin, "0");
            client.Add(_send.is_risky, "0");
            // channel is added here but not in the plain guest overload above.
            client.Add(_send.channel, CustomExtensions.GetSDKChannel());
            client.Add(_send.app_id, appId);
            client.Add(_send.bind_type, social);
            client.Add(_send.bind_code, code);
            RestClient.Request(this.GetRequestHelper_Get("/app_login/api/v1/register_by_sns", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.UserDataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e.Message + " regwuser");
            });
        }
        
        /// <summary>
        /// 获取用户资料
        /// </summary>
        public void GetUserInfo(string userId, System.Action<CreditHttpPortData.UserDataReceive> callback) {
            var _send = new CreditHttpPortData.Get_User_Info.DataSend();
            var client = this.GetCommonQueryBody();
            client.Add(_send.user_id, userId);
            RestClient.Request(this.GetRequestHelper_Get("/app_login/api/v1/user_info", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.UserDataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                // Logs the full exception rather than its message.
                Debug.LogError(e);
            });
        }

        /// <summary>
        /// 绑定社交账号
        /// </summary>
        public void BindSocial(string appId, string userId, string code, string social, System.Action<CreditHttpPortData.UserDataReceive> callback) {
            var _send = new CreditHttpPortData.Bind_Social.DataSend();
            var client = this.GetCommonQueryBody();
            // Uses the same bind_type and bind_code mapping as the social register, but ties it to
            // an existing userId.
            client.Add(_send.app_id, appId);
            client.Add(_send.user_id, userId);
            client.Add(_send.bind_type, social);
            client.Add(_send.bind_code, code);
            RestClient.Request(this.GetRequestHelper_Get("/app_login/api/v1/bind", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.UserDataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e.Message + " bindw");
            });
        }
        
        /// <summary>
        /// 绑定社交账号检查
        /// </summary>
        public void BindSocialCheck_Wechat(string appId, string userId, string code, string social, System.Action<CreditHttpPortData.Bind_Social_Check.DataReceive> callback = null) {
            // Reuses Bind_Social's DataSend, so this request carries the same parameter names and
            // values as BindSocial and differs only in its path.
            var _send = new CreditHttpPortData.Bind_Social.DataSend();
            var client = this.GetCommonQueryBody();
            client.Add(_send.app_id, appId);
            client.Add(_send.user_id, userId);
            client.Add(_send.bind_type, social);
            client.Add(_send.bind_code, code);
            RestClient.Request(this.GetRequestHelper_Get("/app_login/api/v1/bind_check", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    // A successful check is only written to the log as raw text.
                    Debug.LogError(response.Text);
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e);
            });
        }

        /// <summary>
        /// 用户排行
        /// </summary>
        public void RequestUserRanking(int count, System.Action<CreditHttpPortData.User_Ranking.DataReceive> callback, int ensure_sns = 0, string condition = "coin") {
            var _send = new CreditHttpPortData.User_Ranking.DataSend();
            // No user_id is sent; count, ensure_sns and condition alone select the ranking. With
            // the defaults, ensure_sns is "0" and condition is "coin".
            var client = this.GetCommonQueryBody();
            client.Add(_send.count, count.ToString());
            client.Add(_send.ensure_sns, ensure_sns.ToString());
            client.Add(_send.condition, condition);
            RestClient.Request(this.GetRequestHelper_Get("/app_login/api/v1/user_ranking", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.User_Ranking.DataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e);
            });
        }

        /// <summary>
        /// 获取提现说明
        /// </summary>
        public void GetWithdrawInfo(string userId, System.Action<CreditHttpPortData.Get_Withdraw_Info.DataReceive> callback) {
            var _send = new CreditHttpPortData.Get_Withdraw_Info.DataSend();
            var client = this.GetCommonQueryBody();
            // Only user_id joins the common parameters.
            client.Add(_send.user_id, userId);
            RestClient.Request(this.GetRequestHelper_Get("/withdraw/api/v1/get_info", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.Get_Withdraw_Info.DataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e.Message + " getwiths");
            });
        }
        
        /// <summary>
        /// 提现请求
        /// </summary>
        public void WithdrawRequest(string userId, string missionId, string realName, string cardId, System.Action<CreditHttpPortData.Withdraw_Request.DataReceive> callback, string payRemark = "", string comment = "") {
            var _send = new CreditHttpPortData.Withdraw_Request.DataSend();
            var client = this.GetCommonQueryBody();
            client.Add(_send.user_id, userId);
            client.Add(_send.mission_id, missionId);
            client.Add(_send.real_name, realName);
            client.Add(_send.id_card, cardId);
            // pay_remark and comment are added even when empty. With the defaults they appear as
            // pairs with an empty value, both in the query and in the signed string, for example
            // "...&k=&..." for a key k.
            client.Add(_send.pay_remark, payRemark);
            client.Add(_send.comment, comment);
            // channel is sent with withdrawals, as with mission submissions.
            client.Add(_send.channel, CustomExtensions.GetSDKChannel());
            RestClient.Request(this.GetRequestHelper_Get("/withdraw/api/v1/request_withdraw", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    var info = JsonMapper.ToObject<CreditHttpPortData.Withdraw_Request.DataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e.Message + " reqwith");
            });
        }

        /// <summary>
        /// 兑换请求
        /// </summary>
        public void RequestExchange(string userId, string giftId, string email, System.Action<CreditHttpPortData.Exchange_Request.DataReceive> callback, string contact = null, string comment = null) {
            var _send = new CreditHttpPortData.Exchange_Request.DataSend();
            var client = this.GetCommonQueryBody();
            client.Add(_send.user_id, userId);
            client.Add(_send.gift_id, giftId);
            client.Add(_send.email, email);
            // Unlike WithdrawRequest, contact and comment are left out when null or empty, so
            // email is the only contact field that is always sent.
            if (!string.IsNullOrEmpty(contact)) {
                client.Add(_send.contact, contact);
            }
            if (!string.IsNullOrEmpty(comment)) {
                client.Add(_send.comment, comment);
            }
            RestClient.Request(this.GetRequestHelper_Get("/withdraw/api/v1/request_exchange", client)).Then(response => {
                if (response.StatusCode == 200 &&
                    string.IsNullOrEmpty(response.Error)) {
                    // Success and failure handling matches the other parsed requests: only a 200
                    // with no error and a non-null parse result reaches callback.
                    var info = JsonMapper.ToObject<CreditHttpPortData.Exchange_Request.DataReceive>(response.Text);
                    if (info != null) {
                        callback?.Invoke(info);
                    }
                }
                else {
                    Debug.LogError(response.StatusCode + " >>> " + response.Error);
                }
            }, reject => {
                Debug.LogError(reject.Message);
            }).Catch(e => {
                Debug.LogError(e.Message + " exchange");
            });
        }

    }
}
