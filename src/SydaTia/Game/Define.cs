/*
 * Shared constants: save keys, level limits, screen offsets, costs, event and ad placement names,
 * coin drop bounds and stamina supply settings.
 */
using UnityEngine;

namespace SydaTia.Game
{
    public class Define
    {
        /// <summary>
        /// GameData writes the max level to PlayerPrefs under this key after loading and on each
        /// AddMaxLevel.
        /// </summary>
        public const string MAX_LEVEL_SAVE_KEY = "player_max_pass_level_1234";
        public const int MAX_LEVEL_COUNT = 5498;
        /// <summary>
        /// GameData.ResetDailyParams passes this key to CustomExtensions.CheckIsNewDay when
        /// deciding whether to reset daily values.
        /// </summary>
        public const string SIGN_DAY_KEY = "Gameplay_StartDate";
        
        public const int LONG_SCREEN_OFFSET_TOP = 60;
        public const int LONG_SCREEN_OFFSET_BOTTOM = 15;

        /// <summary>
        /// The five bounds ascend, and the last, 6000, is above MAX_LEVEL_COUNT of 5498.
        /// </summary>
        public readonly static int[] LEVEL_SECTIONS = new int[] { 800, 1100, 1500, 2000, 6000 };
        
        public const int HINT_ITEM_COST = 600;
        
        public const string START_GAME = "StartGaming";
        public const string BUZZ_STATE = "Buzz_State";
        public const string SHAKE_STATE = "Shake_State";
        public const string EVT_SHARE = "ShareGameLink";
        public const string SINGLE_TABLE = "SingleTable";
        public const string AD_PLACEMENT_REWARD = "MainReward";
        public const string AD_PLACEMENT_INTER = "MainInter";
        public const string MISSION_SHAKE = "shake_coin";
        
        public const int MIN_DROP_COIN = 20;
        public const int MAX_DROP_COIN = 40;
        
        public const int SUPPLY_STAMINA_COUNT = 3;
        public const int SUPPLY_STAMINA_LIMIT = 10;
        public const int SUPPLY_STAMINA_DURATION = 1200;
        
    }
}
