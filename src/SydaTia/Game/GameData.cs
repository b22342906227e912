/*
 * Holds the persisted player save: nested hint, stamina and shake-draw records, plus the token
 * count, highest level and last play time. Setters call SetDataDirty, and each nested record gets
 * the same dirty recorder from PlayerInfoMgr, so edits made anywhere mark the save for writing.
 * After a load, missing nested records are recreated, the max level is mirrored into PlayerPrefs,
 * and daily values reset when a new day is detected.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.Assertions;

namespace SydaTia.Game
{
    public class GameData : IDataClass
    {
        internal static GameData data { get { return DataClassHandler<GameData>.data; } }
        // Data Need To SaveToLocal
        public HintData hintData;
        public StaminaData staminaData;
        public ShakeDrawData shakeDrawData;

        public EInt gameToken = 0;
        public EInt maxLevel = 0;

        /// <summary>
        /// Kept as a string and compared through long.Parse, so it has to hold a decimal integer;
        /// it starts as "0".
        /// </summary>
        public string lastPlayTimeString = 0.ToString();

        public GameData()
        {
            SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
        }

        public override void InitWithEmptyData()
        {
            Log.w("InitWithEmptyData");

            hintData = new HintData();
            staminaData = new StaminaData();
            shakeDrawData = new ShakeDrawData();
        }

        /// <summary>
        /// Any nested record absent from the loaded save is null here and is replaced with a fresh
        /// one. Each record then gets the shared dirty recorder.
        /// </summary>
        public override void OnDataLoadFinish()
        {
            if (hintData == null)
            {
                hintData = new HintData();
            }

            hintData.SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);

            if (staminaData == null)
            {
                staminaData = new StaminaData();
            }

            staminaData.SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);

            if (shakeDrawData == null)
            {
                shakeDrawData = new ShakeDrawData();
            }

            shakeDrawData.SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);

            PlayerPrefs.SetInt(Define.MAX_LEVEL_SAVE_KEY, maxLevel);

            // Runs after the null checks because it calls ResetDaily on staminaData and
            // shakeDrawData.
            ResetDailyParams();
        }

        public void ResetData()
        {
            InitWithEmptyData();
        }

        public void ResetDailyParams()
        {
            if (CustomExtensions.CheckIsNewDay(Define.SIGN_DAY_KEY) > 0)
            {
                staminaData.ResetDaily();
                shakeDrawData.ResetDaily();
                
                SetDataDirty();
            }
        }

        #region GAME_TOKEN

        public void AddGameTokenCount(int count)
        {
            gameToken += count;
            // Caps the total. For example, 999999990 plus 20 is stored as 999999999.
            if (gameToken > 999999999)
            {
                gameToken = 999999999;
            }

            SetDataDirty();
        }

        public int GetGameTokenCount()
        {
            return gameToken;
        }
        #endregion

        #region MAX_LEVEL
        public bool AddMaxLevel()
        {
            maxLevel += 1;
            SetDataDirty();

            PlayerPrefs.SetInt(Define.MAX_LEVEL_SAVE_KEY, maxLevel);
            return true;
        }

        /// <summary>
        /// Unlike AddMaxLevel, this leaves the PlayerPrefs copy unchanged, and it only marks dirty
        /// when the value actually changes.
        /// </summary>
        public void SetMaxLevel(int lvl)
        {
            if (lvl != maxLevel)
            {
                maxLevel = lvl;
                SetDataDirty();
            }
        }
        #endregion

        public void SetLastPlayTime(string time)
        {
            // Only a later time replaces the stored one. For example, a stored 100 and a passed 90
            // leave 100.
            if (long.Parse(time) > long.Parse(lastPlayTimeString))
            {
                lastPlayTimeString = time;
                SetDataDirty();
            }
        }
    }
}
