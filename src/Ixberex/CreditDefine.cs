/*
 * Holds the shared string keys, mission ids, tuning arrays and user-facing message texts that the
 * credit managers look up instead of writing literals inline. Several values are read elsewhere in
 * this document. SIGN_DAY_KEY drives the new-day check in CreditMgr.Init, and MISSION_EGG names
 * the mission the draw reward is submitted under. MISSION_JACKPOT is the substring that keeps
 * jackpot missions from being staged, and CREDIT_BREAK_EGG_REWARD sets the egg reward ceiling for
 * each damping level. Every member is const or static readonly, so the class holds no instance
 * state.
 */
using UnityEngine;

namespace Ixberex
{
	public class CreditDefine
    {
		/// <summary>
		/// Keys for values kept between runs; SIGN_DAY_KEY is passed to
		/// CustomExtensions.CheckIsNewDay, so changing its text points that check at a different
		/// stored entry.
		/// </summary>
		public const string USERID_TEMP_SAVE_KEY = "userid_temp_save_key";
		public const string WXID_TEMP_SAVE_KEY = "wxid_temp_save_key";
		public const string SIGN_DAY_KEY = "Creditest_StartDate";

		public const string EVT_SHARE = "Credit_Share";

		/// <summary>
		/// Parameter names whose text is the lookup name itself, so each must match the
		/// configuration source exactly, including case.
		/// </summary>
		public const string GAS_DURATION = "GAS_DURATION";
		public const string DAILY_DRAW_LIMIT = "DAILY_DRAW_LIMIT";
		public const string DAILY_BREAK_DRAW_LIMIT = "DAILY_BREAK_DRAW_LIMIT";
		public const string DRAW_AD_COUNT = "DRAW_AD_COUNT";
		public const string DAILY_DROP_COUNT = "DAILY_DROP_COUNT";
		public const string DAILY_DROP_DELAY = "DAILY_DROP_DELAY";
		public const string DAILY_POP_COUNT = "DAILY_POP_COUNT";
		
		public const string TASK_DOUBLE_LIMIT_TIME = "TASK_DOUBLE_LIMIT_TIME";
		public const string DEFAULT_CURRENCY_RATIO = "DEFAULT_CURRENCY_RATIO";
		public const string INIT_GAS = "INIT_GAS";
		public const string INIT_COIN = "INIT_COIN";
		public const string FREE_GAS_RATIO = "FREE_GAS_RATIO";

		public const string MOCK_APP_ID = "mock_appid";

		public const string SOCIAL_WECHAT = "wechat";

		public const string MISSION_DAILY_CLEAR_BONUS = "daily_clear";

		public const string MISSION_DAILY_BONUS = "daily_bigbonus";

		public const string MISSION_DAILY_SHARE = "daily_share";

		public const string MISSION_DAILY_VIDEO = "daily_videoreward";

		public const string MISSION_DAILY_SPIN = "daily_roulette";

		public const string MISSION_INIT_COIN = "initial_coin";

		/// <summary>
		/// Ends in an underscore and is used as a prefix rather than a full mission name.
		/// </summary>
		public const string MISSION_SIGN = "sign_";

		public const string MISSION_DAILY_DROPCOIN = "daily_dropcoin";

		public const string MISSION_DAILY_POPCOIN = "daily_popcoin";

		public const string MISSION_EGG = "egg";

		/// <summary>
		/// Also a prefix; CreditMgr tests mission names with Contains on this value, so any name
		/// holding "act_" is submitted without staging.
		/// </summary>
		public const string MISSION_JACKPOT = "act_";

		public const string MISSION_JACKPOT_VIDEO_CHANCE = "act_chancevideo";

		public const string MISSION_JACKPOT_CHANCE = "act_chancedaily";

		public const string MISSION_JACKPOT_COINBAG = "act_coinsbox";

		public const string MISSION_TYPE_GLOBAL = "global";

		public const string MISSION_TYPE_DAILY = "daily";

		public const string CREDIT_COIN = "coin";

		public const string CREDIT_CASH = "cash";

		public static readonly int[] CREDIT_COIN_DAMPINGS = new int[] {100000, 200000, 300000, 400000};

		public static readonly float[] CREDIT_COINRANDOM_DAMPINGS = new float[] { 1, 0.5f, 0.25f, 0.125f, 0.1f };

		/// <summary>
		/// Indexed by coin damping level in CreditDrawMgr.GetBreakReward: level 0 gives a ceiling
		/// of 50 and level 4 gives 10, and any higher level reuses the last entry, 10.
		/// </summary>
		public static readonly int[] CREDIT_BREAK_EGG_REWARD = new int[] { 50, 40, 30, 20, 10 };

		public const string ACT_PRIZEINFO_NAME = "act_prize_info_realname";

		public const string ACT_PRIZEINFO_ADDR = "act_prize_info_addr";

		public const string ACT_PRIZEINFO_PHONE = "act_prize_info_phonenum";

		public const string ACT_PRIZEINFO_COMMENT = "act_prize_info_comment";

		public const int RANKING_DEFAULT_COUNT = 50;
		
        #region CODE
        // 操作成功
        public const string CODE_OK = "操作成功";
		// 操作失败
		public const string CODE_ERR = "操作失败";
        // 参数为空
        public const string CODE_ERR_PARAM = "参数错误";
		// 签名失败
		public const string CODE_ERR_SIGN = "签名错误";
        // 系统错误
        public const string CODE_ERR_SERVER = "服务器错误";
		// 全局任务
		public const string CODE_MISSION_GLOBAL_COUNT = "这个任务奖励已经领取过啦";
		// 已签到
		public const string CODE_MISSION_SIGNED = "今天已经签过到啦,请勿重复签到";
		// 超出每日任务上限
		public const string CODE_MISSION_DAILY_COUNT = "当前奖励超出每日领取次数上限";
		// 签到天数间隔不够
		public const string CODE_MISSION_DAYS_INTERVAL = "超出最短天数间隔限制";
		// 分钟数间隔不够
		public const string CODE_MISSION_MINUTES_INTERVAL = "超出最短分钟数间隔限制";
		// 超出当日任务奖励
		public const string CODE_MISSION_DAILY_BONUS = "超出当日任务奖励限额";
		// 超出限额
		public const string CODE_MISSION_BONUS_MAX = "超出限额";
		// 请求超时
		public const string CODE_MISSION_REQUEST_TIMEOUT = "网络请求超时，请重试";
		// 重复翻倍
		public const string CODE_MULTIPLY_TWICE = "已经翻倍过了";
		// 超时翻倍
		public const string CODE_MULTIPLY_TIMEOUT = "已过可翻倍时间";
		// 不可翻倍
		public const string CODE_MULTIPLY_UNSUPPORTED = "奖励不支持翻倍";
		// 翻倍倍数异常
		public const string CODE_MULTIPLY_TOO_BIG = "翻倍倍数异常";
		// 奖励为0，无法翻倍
		public const string CODE_MULTIPLY_ZERO_BONUS = "奖励为0,不可翻倍";

		#endregion

		#region DRAW

		public const double DRAW_PHONE_PIECE_MAX_NUM = 9.8;

		public const string DRAW_TYPE_PHONE = "phone";
		public const string DRAW_TYPE_TV = "tv";

		#endregion

	}
}
