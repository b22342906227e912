/*
 * Lists the server endpoint paths, grouped by service prefix: login, invitation, mission,
 * withdraw, activity and common. Each path starts with a slash and carries no host, so a caller
 * has to prefix a base address such as CreditHttpConfig.baseUrl to form a request URL.
 */
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// Holds constants only; the version segment v1 appears in every path, so moving to another API
	/// version means editing each string.
	/// </summary>
	public class CreditHttpApiPath
    {
		// 注册用户
		public const string REGISTER_GUEST = "/app_login/api/v1/register";

		// 注册SNS用户
		public const string REGISTER_GUEST_SNS = "/app_login/api/v1/register_by_sns";

		// 获取用户信息
		public const string GET_USER_INFO = "/app_login/api/v1/user_info";

		// 绑定sns
		public const string BIND_SNS = "/app_login/api/v1/bind";

		// 检查SNS是否可绑定
		public const string BIND_SNS_CHECK = "/app_login/api/v1/bind_check";

		// 用户排行
		public const string USER_RANKING = "/app_login/api/v1/user_ranking";

		// 绑定邀请
		public const string BIND_INVITE = "/invitation/api/v1/bind_invitation_code";

		// 获取邀请记录
		public const string GET_INVITE_RECORDS = "/invitation/api/v1/get_invitation_records";

		// 获取任务信息
		public const string GET_MISSION_INFO = "/mission/api/v1/get_info";

		// 提交任务
		public const string MISSION_SUBMIT = "/mission/api/v1/submit";

		// 翻倍奖励
		public const string MISSION_SUBMIT_MULTIPLY = "/mission/api/v1/multiply";

		// 查询任务
		public const string MISSION_QUERY = "/mission/api/v1/query";

		// 比较任务数量
		public const string MISSION_COUNT = "/mission/api/v1/count";

		// 查询提现信息
		public const string GET_WITHDRAW_INFO = "/withdraw/api/v1/get_info";

		// 请求提现
		public const string REQUEST_WITHDRAW = "/withdraw/api/v1/request_withdraw";

		// 请求兑换
		public const string REQUEST_EXCHANGE = "/withdraw/api/v1/request_exchange";

		// 储存数据
		public const string STORE_DATA = "/app_login/api/v1/store_data";

		// 提取数据
		public const string RETRIEVE_DATA = "/app_login/api/v1/retrieve_data";

		// 获取活动信息
		public const string GET_PRIZE_STATUS = "/activity/api/v1/get_prize_status";

		// 批量获取活动信息
		public const string GET_PRIZES_STATUS = "/activity/api/v1/get_prizes_status";

		// 提交活动进度
		public const string REPORT_COLLECT_PRIZE = "/activity/api/v1/report_collect_prize";

		// 活动领取实物
		public const string REPORT_CLAIM_PRIZE = "/activity/api/v1/report_claim_prize";

		// 活动配置
		public const string GET_ACTIVITY_CONF = "/activity/api/v1/get_activity_config";

		// 现金明细
		public const string GET_ACTIVITY_USER_ACCOUNT = "/activity/api/v1/get_user_account";

		// 提现记录
		public const string GET_ACTIVITY_USER_RECORDS = "/activity/api/v1/get_user_records";

		// 领取现金
		public const string DRAW_ACTIVITY_CASH = "/activity/api/v1/draw_activity_cash";

		// 申请提现
		public const string REQUEST_ACTIVITY_WITHDRAW = "/activity/api/v1/request_withdraw";

		// 获取提现记录
		public const string GET_ACTIVITY_WITHDRAW_RECORDS = "/activity/api/v1/get_withdraw_records";

		// 服务自检
		public const string HEALTH_CHECK = "/common/api/v1/health_check";

		/// <summary>
		/// This entry embeds a {{dealer_id}} template token. If the path is passed through
		/// string.Format, the doubled braces come out as the single-brace text {dealer_id}, so
		/// substitution has to use Replace or similar.
		/// </summary>
		public const string MOCK_ACCOUNT = "/mock/yzh/api/v1/callback/{{dealer_id}}";

		public const string SHUMEI_REPORT_DEVICE_ID = "/shumei/api/v1/report_device_id";
	}
}
