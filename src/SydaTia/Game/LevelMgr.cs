/*
 * Moves the UI between the menu and gameplay panels and takes one stamina when a level starts. It
 * opens the next level through WordMgr. If WordMgr has no data for that level, it loads a small
 * batch of level files through LevelConfMgr on a coroutine and retries. It also reports finished
 * levels to the credit server, under either a per-level key or a section key.
 */
using BizzyBeeGames.WordBlocks;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class LevelMgr : TMonoSingleton<LevelMgr>
    {
        /// <summary>
        /// True while a batch of level files is being loaded; it blocks a second load from
        /// starting.
        /// </summary>
        private bool m_Loading;
        public void Init()
        {
            m_Loading = false;
            TMonoSingleton<WordMgr>.S.Init();
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.MenuPanel);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.WorldUIPanel);
        }

        public void StartLevel()
        {
            TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(UIID.MenuPanel);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.GamingPanel);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.WorldUIPanel);
            //进入关卡体力减一
            TSingleton<StaminaMgr>.S.AddStamina(-1);
            TMonoSingleton<DataAnalysisMgr>.S.LevelBegin(GameData.data.maxLevel.ToString());
        }

        public void EndLevel()
        {
            TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(UIID.GamingPanel);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.MenuPanel);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.WorldUIPanel);
        }

        /// <summary>
        /// 选择新关卡
        /// </summary>
        public void LoadNewLevel(int level)
        {
            // The level looked up is always maxLevel + 1; the level argument is only passed on to
            // the retry.
            if (!TMonoSingleton<WordMgr>.S.GetPackAndLevel(GameData.data.maxLevel + 1, out PackInfo packInfo,
                out LevelData levelData))
            {
                if (GameData.data.maxLevel < Define.MAX_LEVEL_COUNT)
                {
                    // A second request during a load only shows a message, so two batches never
                    // run at once.
                    if (m_Loading)
                    {
                        TSingleton<FloatMessage>.S.ShowMsg("正在加载关卡,请稍后");
                        return;
                    }
                    m_Loading = true;
                    // Reads 10 files starting at index maxLevel; because the reader uses file
                    // index + 1, maxLevel 40 reads 41.txt to 50.txt.
                    StartCoroutine(TSingleton<LevelConfMgr>.S.ReadHundreds(() =>
                    {
                        TMonoSingleton<WordMgr>.S.SupplyLevelDatas();
                        m_Loading = false;
                        // It retries only if the level now resolves, so a load that fails or comes
                        // up short does not loop.
                        if (TMonoSingleton<WordMgr>.S.GetPackAndLevel(GameData.data.maxLevel + 1, out _, out _))
                        {
                            LoadNewLevel(level);
                        }
                    }, GameData.data.maxLevel, 10));
                }
                else
                {
                    TSingleton<FloatMessage>.S.ShowMsg("恭喜您已通过所有关卡,请等待后续更新");
                }
                return;
            }
            TMonoSingleton<WordMgr>.S.StartLevel(packInfo, levelData);
        }

        public void SubmitLevelComplete(int levelId)
        {
            // Levels up to and including 500 each have their own mission key; later levels share
            // one key per section.
            if (levelId <= 500)
            {
                TSingleton<CreditServerMgr>.S.MissionSubmit($"level_{levelId}");
            }
            else
            {
                TSingleton<CreditServerMgr>.S.MissionSubmit($"level_section{GetLevelSection(levelId)}");
            }
        }
        /// <summary>
        /// Returns the 1-based position of the first boundary in LEVEL_SECTIONS greater than
        /// levelId, or Length if there is none. With boundaries {1000, 2000}, level 1500 gives 2
        /// and level 2500 also gives 2.
        /// </summary>
        private int GetLevelSection(int levelId)
        {
            for (int i = 0; i < Define.LEVEL_SECTIONS.Length; i++)
            {
                if (levelId < Define.LEVEL_SECTIONS[i])
                {
                    return i+1;
                }
            }
            return Define.LEVEL_SECTIONS.Length;
        }
    }
}
