/*
 * Describes the credit-wall HTTP protocol as data only. Each nested endpoint class names its
 * request through a portPath constant and a portMethod constant, which is "GET" in every class
 * that declares one. Its DataSend class lists request parameter keys, each field defaulting to its
 * own name, and its DataReceive and helper classes carry settable properties named after the
 * response fields. Common_Params holds common parameter keys apart from any endpoint,
 * UserDataReceive and UserData give a standalone user shape, and Mission_Query.RecordsItem is the
 * type CreditAchieveData.UpdateNetData reads.
 */
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// 积分墙协议文件
    /// </summary>
    public class CreditHttpPortData
    {
        /// <summary>
        /// 获取单条奖品数据
        /// </summary>
        public class Get_Prize_Status
        {
            /// <summary>
            /// Paths start with a slash and carry no host, so a base address has to be joined in
            /// front of them before a request is sent.
            /// </summary>
            public const string portPath = "/activity/api/v1/get_prize_status";

            public const string portMethod = "GET";

            /// <summary>
            /// Each DataSend field defaults to its own name; for example, new DataSend().prize_id
            /// is "prize_id". An instance therefore supplies parameter keys rather than values.
            /// </summary>
            public class DataSend
            {
                public string prize_id = "prize_id";
            }

            /// <summary>
            /// Has no members, so nothing from the response body can be bound into it.
            /// </summary>
            public class DataReceive
            {
            }
        }

        /// <summary>
        /// 获取奖品列表
        /// </summary>
        public class Get_Prizes_Status
        {
            /// <summary>
            /// Plural form of Get_Prize_Status: one prize_ids key stands for the whole set instead
            /// of one prize_id per prize.
            /// </summary>
            public const string portPath = "/activity/api/v1/get_prizes_status";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string prize_ids = "prize_ids";
            }

            public class DataReceive
            {
            }
        }

        /// <summary>
        /// 领取某个奖品
        /// </summary>
        public class Report_Collect_Prize
        {
            /// <summary>
            /// Report_Collect_Prize and Report_Claim_Prize send the same key pair, user_id and
            /// prize_id, so only portPath tells the two requests apart.
            /// </summary>
            public const string portPath = "/activity/api/v1/report_collect_prize";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
                public string prize_id = "prize_id";
            }

            public class DataReceive
            {
                
            }
        }

        /// <summary>
        /// 领取某个奖品的指定奖励（仅实物和现金有该接口）
        /// </summary>
        public class Report_Claim_Prize
        {
            public const string portPath = "/activity/api/v1/report_claim_prize";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
                public string prize_id = "prize_id";
            }

            public class DataReceive
            {
            }
        }

        /// <summary>
        /// 获取活动详情
        /// </summary>
        public class Get_Activity_Config
        {
            /// <summary>
            /// Only activity_id is sent; no user_id key is part of this request.
            /// </summary>
            public const string portPath = "/activity/api/v1/get_activity_config";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string activity_id = "activity_id";
            }

            public class DataReceive
            {
            }
        }

        /// <summary>
        /// 获取活动账户信息
        /// </summary>
        public class Get_User_Activity_Account
        {
            /// <summary>
            /// The path ends in get_user_account rather than following the class name, so trace
            /// requests by portPath, not by class name.
            /// </summary>
            public const string portPath = "/activity/api/v1/get_user_account";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
                public string activity_id = "activity_id";
            }

            public class DataReceive
            {
            }
        }

        /// <summary>
        /// 获取账户流水记录
        /// </summary>
        public class Get_User_Activity_Records
        {
            public const string portPath = "/activity/api/v1/get_user_records";

            public const string portMethod = "GET";

            /// <summary>
            /// Holds the paging keys page_size and page_index next to the filter keys day,
            /// event_type and rule_id.
            /// </summary>
            public class DataSend
            {
                public string user_id = "user_id";
                public string activity_id = "activity_id";
                public string day = "day";
                public string page_size = "page_size";
                public string page_index = "page_index";
                public string event_type = "event_type";
                public string rule_id = "rule_id";
            }

            public class DataReceive
            {
            }
        }

        /// <summary>
        /// 兑换活动现金接口
        /// </summary>
        public class Draw_Activity_Cash
        {
            /// <summary>
            /// Same user_id and activity_id pair as the account classes, plus a user_data key.
            /// </summary>
            public const string portPath = "/activity/api/v1/draw_activity_cash";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
                public string activity_id = "activity_id";
                public string user_data = "user_data";
            }

            public class DataReceive
            {
            }
        }

        /// <summary>
        /// 申请提现
        /// </summary>
        public class Withdraw_Activity_Cash
        {
            /// <summary>
            /// Same final segment, request_withdraw, as Withdraw_Request, but under /activity
            /// instead of /withdraw, so the two classes build different paths.
            /// </summary>
            public const string portPath = "/activity/api/v1/request_withdraw";

            public const string portMethod = "GET";

            /// <summary>
            /// Carries the identity and payment keys real_name, id_card, phone_no and pay_remark,
            /// plus a free comment key.
            /// </summary>
            public class DataSend
            {
                public string user_id = "user_id";
                public string activity_id = "activity_id";
                public string real_name = "real_name";
                public string id_card = "id_card";
                public string phone_no = "phone_no";
                public string pay_remark = "pay_remark";
                public string comment = "comment";
            }

            public class DataReceive
            {
            }
        }

        /// <summary>
        /// 获取活动提现记录
        /// </summary>
        public class Get_Activity_Withdraw_Records
        {
            public const string portPath = "/activity/api/v1/get_withdraw_records";

            public const string portMethod = "GET";

            /// <summary>
            /// Reuses the identity and payment keys of Withdraw_Activity_Cash, without the comment
            /// key.
            /// </summary>
            public class DataSend
            {
                public string user_id = "user_id";
                public string activity_id = "activity_id";
                public string real_name = "real_name";
                public string id_card = "id_card";
                public string phone_no = "phone_no";
                public string pay_remark = "pay_remark";
            }

            public class DataReceive
            {
            }
        }

        /// <summary>
        /// 绑定邀请码
        /// </summary>
        public class Bind_Invitation
        {
            /// <summary>
            /// This path sits under /invitation, outside the /activity group used by the classes
            /// above.
            /// </summary>
            public const string portPath = "/invitation/api/v1/bind_invitation_code";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
                /// <summary>
                /// This code is the parameter key for the invitation code. DataReceive has its own
                /// int code property, which is a different member.
                /// </summary>
                public string code = "code";
            }

            public class DataReceive
            {
                /// <summary>
                /// code and msg form the status pair found in every non-empty DataReceive in this
                /// file; this file does not interpret their values.
                /// </summary>
                public int code { get; set; }
                public string msg { get; set; }
                public SubData data { get; set; }
            }

            public class SubData
            {
                /// <summary>
                /// award_type is a string beside an int award. current_coin is an int and
                /// current_cash a double, so only cash can carry fractions here.
                /// </summary>
                public string award_type { get; set; }
                public int award { get; set; }
                public int current_coin { get; set; }
                public double current_cash { get; set; }
                public InviteUserInfo user { get; set; }
            }

            /// <summary>
            /// Has the same members as UserData except is_new, yet it is a separate type, so one
            /// cannot be assigned to the other without copying fields.
            /// </summary>
            public class InviteUserInfo
            {
                public string id { get; set; }
                public string name { get; set; }
                public string avatar { get; set; }
                public string device_id { get; set; }
                public string wechat_openid { get; set; }
                public string wechat_appid { get; set; }
                public string wechat_bound_at { get; set; }
                public int coin { get; set; }
                public double cash { get; set; }
                public bool has_withdrawn { get; set; }
                public string installed_at { get; set; }
                public string inviter_id { get; set; }
                public string invitation_code { get; set; }
            }
        }
        
        /// <summary>
        /// 查询绑定邀请记录
        /// </summary>
        public class Get_Invitation_Record
        {
            public const string portPath = "/invitation/api/v1/get_invitation_records";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
                public string day = "day";
                /// <summary>
                /// with_detail is its own key beside day and page_size. There is no page_index key
                /// here, unlike Get_User_Activity_Records.
                /// </summary>
                public string with_detail = "with_detail";
                public string page_size = "page_size";
                public string activity_id = "activity_id";
            }

            public class DataReceive
            {
                public int code { get; set; }
                public string msg { get; set; }
                public SubData data { get; set; }
            }

            public class SubData
            {
                /// <summary>
                /// total, valid, invalid and bound are int counts, while bound_coin and valid_coin
                /// are doubles, unlike the int coin fields of the user types.
                /// </summary>
                public int total { get; set; }
                public int valid { get; set; }
                public int invalid { get; set; }
                public int bound { get; set; }
                public double bound_coin { get; set; }
                public double valid_coin { get; set; }
                public int page_index { get; set; }
                public int page_size { get; set; }
                public List<BindRecord> records { get; set; }
            }

            public class BindRecord
            {
                public int id { get; set; }
                public string invitee_id { get; set; }
                public string invitee_name { get; set; }
                public string invitee_avatar { get; set; }
                public string invited_day { get; set; }
                public string invited_at { get; set; }
                public int status { get; set; }
                public string activity_id { get; set; }
                public string bound_award_type { get; set; }
                public double bound_award { get; set; }
                public string valid_award_type { get; set; }
                public double valid_award { get; set; }
            }
        }

        /// <summary>
        /// 获取可用任务列表
        /// </summary>
        public class Get_Mission_Info
        {
            /// <summary>
            /// The reply's data is a list of SubDataItem placed directly under data, not wrapped in
            /// another object.
            /// </summary>
            public const string portPath = "/mission/api/v1/get_info";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
            }

            public class DataReceive
            {
                public int code { get; set; }
                public string msg { get; set; }
                public List<SubDataItem> data { get; set; }
            }

            public class SubDataItem
            {
                public string id { get; set; }
                public string name { get; set; }
                public string limit_type { get; set; }
                public int limit { get; set; }
                public string bonus_type { get; set; }
                public double bonus { get; set; }
                public double bonus_max { get; set; }
                /// <summary>
                /// daily_bonus_limit is a nullable double, so an absent or null limit stays null
                /// instead of becoming 0; check HasValue before reading Value.
                /// </summary>
                public double? daily_bonus_limit { get; set; }
                public string cost_type { get; set; }
                public double cost { get; set; }
                public bool support_multiply { get; set; }
                public bool support_client_control { get; set; }
                public int max_multiply { get; set; }
            }
        }

        /// <summary>
        /// 提交任务
        /// </summary>
        public class Mission_Submit
        {
            /// <summary>
            /// bonus and cost are sent as request keys alongside multiple and channel.
            /// </summary>
            public const string portPath = "/mission/api/v1/submit";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
                public string mission_id = "mission_id";
                public string multiple = "multiple";
                public string bonus = "bonus";
                public string channel = "channel";
                public string cost = "cost";
            }

            public class DataReceive
            {
                public int code { get; set; }
                public string msg { get; set; }
                public SubData data { get; set; }
            }

            /// <summary>
            /// rest_count appears only in this SubData, not in Mission_Submit_Multi's.
            /// </summary>
            public class SubData
            {
                public SubmitRecord record { get; set; }
                public int coin_delta { get; set; }
                public double cash_delta { get; set; }
                public int current_coin { get; set; }
                public double current_cash { get; set; }
                public int rest_count { get; set; }
            }

            /// <summary>
            /// executed_at and multiply_at are plain strings, not DateTime values, so any time
            /// arithmetic needs a parse first.
            /// </summary>
            public class SubmitRecord
            {
                public string id { get; set; }
                public string user_id { get; set; }
                public string mission_id { get; set; }
                public string bonus_type { get; set; }
                public double bonus { get; set; }
                public int multiply { get; set; }
                public string cost_type { get; set; }
                public double cost { get; set; }
                public string executed_at { get; set; }
                public string multiply_at { get; set; }
            }
        }

        /// <summary>
        /// 提交任务（翻倍）
        /// </summary>
        public class Mission_Submit_Multi
        {
            /// <summary>
            /// Compared with Mission_Submit, this DataSend adds record_id and drops the bonus,
            /// channel and cost keys.
            /// </summary>
            public const string portPath = "/mission/api/v1/multiply";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
                public string mission_id = "mission_id";
                public string multiple = "multiple";
                public string record_id = "record_id";
            }

            public class DataReceive
            {
                public int code { get; set; }
                public string msg { get; set; }
                public SubData data { get; set; }
            }

            public class SubData
            {
                public SubmitRecord record { get; set; }
                public int coin_delta { get; set; }
                public double cash_delta { get; set; }
                public int current_coin { get; set; }
                public double current_cash { get; set; }
            }

            /// <summary>
            /// Has the same members as Mission_Submit.SubmitRecord, but as a distinct nested type,
            /// so a value of one is not assignable to the other.
            /// </summary>
            public class SubmitRecord
            {
                public string id { get; set; }
                public string user_id { get; set; }
                public string mission_id { get; set; }
                public string bonus_type { get; set; }
                public double bonus { get; set; }
                public int multiply { get; set; }
                public string cost_type { get; set; }
                public double cost { get; set; }
                public string executed_at { get; set; }
                public string multiply_at { get; set; }
            }
        }

        /// <summary>
        /// 获取任务记录详情
        /// </summary>
        public class Mission_Query
        {
            public const string portPath = "/mission/api/v1/query";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
                public string mission_id = "mission_id";
                /// <summary>
                /// days, page_size and page_index are separate keys; the reply repeats page_index
                /// and page_size next to begin and end strings.
                /// </summary>
                public string days = "days";
                public string page_size = "page_size";
                public string page_index = "page_index";
            }

            public class DataReceive
            {
                public int code { get; set; }
                public string msg { get; set; }
                public SubData data { get; set; }
            }

            public class SubData
            {
                /// <summary>
                /// UpdateNetData walks this list and reads its Count, so the list passed there must
                /// not be null. Each record whose mission_id has an achievement config marks that
                /// achievement complete.
                /// </summary>
                public List<RecordsItem> records { get; set; }
                public int total { get; set; }
                public int page_index { get; set; }
                public int page_size { get; set; }
                public string begin { get; set; }
                public string end { get; set; }

            }

            public class RecordsItem
            {
                public string id { get; set; }
                /// <summary>
                /// A string, passed unchanged to TDCreditAchievementTable.GetAchievementConf by
                /// UpdateNetData.
                /// </summary>
                public string mission_id { get; set; }
                public string bonus_type { get; set; }
                public double bonus { get; set; }
                public int multiply { get; set; }
                public string cost_type { get; set; }
                public double cost { get; set; }
                public string time { get; set; }
            }
        }

        /// <summary>
        /// 获取任务的完成次数
        /// </summary>
        public class Mission_Count
        {
            /// <summary>
            /// Sends the same user_id, mission_id and days keys as Mission_Query, without the
            /// paging keys, and maps no response fields.
            /// </summary>
            public const string portPath = "/mission/api/v1/count";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
                public string mission_id = "mission_id";
                public string days = "days";
            }

            public class DataReceive
            {
            }
        }

        /// <summary>
        /// 全局公共参数
        /// </summary>
        public class Common_Params
        {
            /// <summary>
            /// These are static fields, not const, so an assignment at runtime changes the key for
            /// every reader, unlike the const portPath and portMethod elsewhere.
            /// </summary>
            public static string device_id = "device_id";
            public static string platform = "platform";
            public static string package_name = "package_name";
            public static string version_code = "version_code";
            public static string timestamp = "timestamp";
            public static string sign = "sign";
        }

        /// <summary>
        /// 健康检查
        /// </summary>
        public class Health_Check
        {
            /// <summary>
            /// Declares only path and method, with no DataSend or DataReceive, so the request has
            /// no keys of its own.
            /// </summary>
            public const string portPath = "/common/api/v1/health_check";

            public const string portMethod = "GET";
        }

        /// <summary>
        /// 存储游客数据
        /// </summary>
        public class Store_Data
        {
            /// <summary>
            /// Sends key and value under user_id. Its DataReceive carries a bool overwritten beside
            /// code and msg, and has no data object.
            /// </summary>
            public const string portPath = "/app_login/api/v1/store_data";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
                public string key = "key";
                public string value = "value";
            }

            public class DataReceive
            {
                public int code { get; set; }
                public string msg { get; set; }
                public bool overwritten { get; set; }
            }
        }

        /// <summary>
        /// 获取游客数据
        /// </summary>
        public class Retrieve_Data
        {
            public const string portPath = "/app_login/api/v1/retrieve_data";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
                public string key = "key";
            }

            public class DataReceive
            {
                public int code { get; set; }
                public string msg { get; set; }
                public SubData data { get; set; }
            }

            /// <summary>
            /// The stored entry comes back as a string key and a string value, so anything stored
            /// travels as text.
            /// </summary>
            public class SubData
            {
                public string key { get; set; }
                public string value { get; set; }
            }
        }

        /// <summary>
        /// 游客登陆
        /// </summary>
        public class Guest_Register
        {
            /// <summary>
            /// Declares no DataReceive. Guest_Register_Social adds channel, app_id, bind_type and
            /// bind_code to these same three keys.
            /// </summary>
            public const string portPath = "/app_login/api/v1/register";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string installed_ts = "installed_ts";
                public string initial_coin = "initial_coin";
                public string is_risky = "is_risky";
            }
        }

        /// <summary>
        /// 社交账号游客登陆
        /// </summary>
        public class Guest_Register_Social
        {
            public const string portPath = "/app_login/api/v1/register_by_sns";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string installed_ts = "installed_ts";
                public string initial_coin = "initial_coin";
                public string is_risky = "is_risky";
                public string channel = "channel";
                public string app_id = "app_id";
                public string bind_type = "bind_type";
                public string bind_code = "bind_code";
            }
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        public class Get_User_Info
        {
            /// <summary>
            /// No DataReceive is nested here; UserDataReceive below gives a user-shaped reply type
            /// that stands on its own.
            /// </summary>
            public const string portPath = "/app_login/api/v1/user_info";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
            }
        }
        
        /// <summary>
        /// 绑定社交账号
        /// </summary>
        public class Bind_Social
        {
            /// <summary>
            /// Sends the same four keys as Bind_Social_Check but declares no response type.
            /// </summary>
            public const string portPath = "/app_login/api/v1/bind";

            public const string portMethod = "GET";
            
            public class DataSend
            {
                public string app_id = "app_id";
                public string bind_type = "bind_type";
                public string bind_code = "bind_code";
                public string user_id = "user_id";
            }
        }

        /// <summary>
        /// 代码护航，检查绑定的账号是否已经存在
        /// 目前市场上经常有渠道将自己的微信账号绑定上去，造成用户投诉
        /// </summary>
        public class Bind_Social_Check
        {
            public const string portPath = "/app_login/api/v1/bind_check";
            
            /// <summary>
            /// A second path for the same check, under /login instead of /app_login. The class only
            /// supplies both constants and does not pick between them.
            /// </summary>
            public const string portPath_backup = "/login/api/v1/bind_check";

            public const string portMethod = "GET";
            
            public class DataSend
            {
                public string app_id = "app_id";
                public string bind_type = "bind_type";
                public string bind_code = "bind_code";
                public string user_id = "user_id";
            }

            public class DataReceive
            {
                public int code { get; set; }
                public string msg { get; set; }
                public SubData data { get; set; }
            }
            
            /// <summary>
            /// Same members as UserData, is_new included, yet a separate type from both UserData
            /// and Bind_Invitation.InviteUserInfo.
            /// </summary>
            public class SubData
            {
                public string id { get; set; }
                public string name { get; set; }
                public string avatar { get; set; }
                public string device_id { get; set; }
                public string wechat_openid { get; set; }
                public string wechat_appid { get; set; }
                public string wechat_bound_at { get; set; }
                public int coin { get; set; }
                public double cash { get; set; }
                public bool has_withdrawn { get; set; }
                public string installed_at { get; set; }
                public string inviter_id { get; set; }
                public string invitation_code { get; set; }
                public bool is_new { get; set; }
            }
        }

        /// <summary>
        /// 用户数据协议
        /// </summary>
        public class UserDataReceive
        {
            /// <summary>
            /// This wrapper is not nested in any endpoint class and pairs code and msg with a
            /// UserData object.
            /// </summary>
            public int code { get; set; }
            public string msg { get; set; }
            public UserData data { get; set; }
        }

        /// <summary>
        /// coin is an int and cash a double. is_new is a bool, so it reads false whenever it is
        /// never set.
        /// </summary>
        public class UserData
        {
            public string id { get; set; }

            public string name { get; set; }

            public string avatar { get; set; }

            public string device_id { get; set; }

            public string wechat_openid { get; set; }

            public string wechat_appid { get; set; }

            public string wechat_bound_at { get; set; }

            public int coin { get; set; }

            public double cash { get; set; }

            public bool has_withdrawn { get; set; }

            public string installed_at { get; set; }

            public string inviter_id { get; set; }

            public string invitation_code { get; set; }

            public bool is_new { get; set; }
        }

        /// <summary>
        /// DataSend takes count, ensure_sns and condition, and the reply's data is a list of
        /// RankData.
        /// </summary>
        public class User_Ranking
        {
            public const string portPath = "/app_login/api/v1/user_ranking";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string count = "count";
                public string ensure_sns = "ensure_sns";
                public string condition = "condition";
            }

            public class DataReceive
            {
                public int code { get; set; }
                public string msg { get; set; }
                public List<RankData> data { get; set; }
            }

            /// <summary>
            /// Holds only id, name, avatar, coin and cash, with the same types those members have
            /// in UserData.
            /// </summary>
            public class RankData
            {
                public string id { get; set; }
                public string name { get; set; }
                public string avatar { get; set; }
                public int coin { get; set; }
                public double cash { get; set; }
            }
        }

        /// <summary>
        /// 获取可体现信息
        /// </summary>
        public class Get_Withdraw_Info
        {
            /// <summary>
            /// Uses the /withdraw group, separate from the /activity withdrawal classes above.
            /// </summary>
            public const string portPath = "/withdraw/api/v1/get_info";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
            }

            public class DataReceive
            {
                public int code { get; set; }
                public string msg { get; set; }
                public SubData data { get; set; }
            }

            public class SubData
            {
                public List<WithdrawRecord> records { get; set; }
                public List<MissionRecord> missions { get; set; }
                /// <summary>
                /// An int, so the reply cannot carry a fractional rate in this field.
                /// </summary>
                public int today_exchange_rate { get; set; }
            }

            public class WithdrawRecord
            {
                public string id { get; set; }
                public string user_id { get; set; }
                public double amount { get; set; }
                public int coin { get; set; }
                public string pay_remark { get; set; }
                public string requested_day { get; set; }
                public string withdraw_channel { get; set; }
                public int status { get; set; }
            }

            public class MissionRecord
            {
                public string id { get; set; }
                public double amount { get; set; }
                public int limit { get; set; }
                public string text { get; set; }
                public string description { get; set; }
            }
        }

        /// <summary>
        /// 用户提现申请
        /// </summary>
        public class Withdraw_Request
        {
            public const string portPath = "/withdraw/api/v1/request_withdraw";

            public const string portMethod = "GET";

            /// <summary>
            /// Carries channel but no phone_no, while Withdraw_Activity_Cash has phone_no and no
            /// channel.
            /// </summary>
            public class DataSend
            {
                public string user_id = "user_id";
                public string mission_id = "mission_id";
                public string real_name = "real_name";
                public string id_card = "id_card";
                public string pay_remark = "pay_remark";
                public string comment = "comment";
                public string channel = "channel";
            }

            public class DataReceive
            {
                public int code { get; set; }
                public string msg { get; set; }
                public SubData data { get; set; }
            }

            /// <summary>
            /// Withdraw_Request and Exchange_Request return the same four members, coin_delta,
            /// cash_delta, current_coin and current_cash, but in separate SubData types.
            /// </summary>
            public class SubData
            {
                public int coin_delta { get; set; }
                public double cash_delta { get; set; }
                public int current_coin { get; set; }
                public double current_cash { get; set; }
            }
        }

        /// <summary>
        /// 用户实物兑换申请
        /// </summary>
        public class Exchange_Request
        {
            public const string portPath = "/withdraw/api/v1/request_exchange";

            public const string portMethod = "GET";

            public class DataSend
            {
                public string user_id = "user_id";
                /// <summary>
                /// The item is chosen by gift_id, and email and contact take the place of the
                /// identity keys used by the withdrawal requests.
                /// </summary>
                public string gift_id = "gift_id";
                public string email = "email";
                public string contact = "contact";
                public string comment = "comment";
            }

            public class DataReceive
            {
                public int code { get; set; }
                public string msg { get; set; }
                public SubData data { get; set; }
            }

            public class SubData
            {
                public int coin_delta { get; set; }
                public double cash_delta { get; set; }
                public int current_coin { get; set; }
                public double current_cash { get; set; }
            }
        }
    }
}
