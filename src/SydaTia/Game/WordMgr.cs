/*
 * Turns the level texts read by LevelConfMgr into packs of LevelData, starts levels through
 * LevelMgr, and runs the board. Cell clicks build a selection path, and a completed word leaves
 * the word list; a hint reveals one letter of a word still to be found. Packs are filled by level
 * number, and a level already placed is never replaced. StartLevel only records the active level.
 * The board, the word list and the click handler are set up later by StartGameControl, which the
 * gameplay panel calls, and clicks reach OnCellClick only after that. A hint spends a free chance
 * first, otherwise coins through the server; an ad hint is the other route.
 */
using System.Collections.Generic;
using BizzyBeeGames.WordBlocks;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// 找词玩法: 把LevelConfMgr读到的关卡文本做成LevelData分组(PackInfo), 开始关卡, 处理选字和提示.
    /// 在盘面上依次点相邻(八个方向)的字母连成词, 每格只用一次; 再点最后选中的格子取消选择,
    /// 点不相邻或已选过的格子从这一格重新选. 连成还没找到的词就找到了它, 词都找到即过关.
    /// </summary>
    public class WordMgr : TMonoSingleton<WordMgr>
    {
        public enum HintTypeEnum
        {
            Letter,
        }

        /// <summary>
        /// Packs are indexed by (level - 1) / LEVEL_COUNT, and a slot in a pack stays null until
        /// that level's text is read.
        /// </summary>
        private List<PackInfo> m_Packs = new List<PackInfo>();

        private LevelData m_ActiveLevelData;
        public LevelData ActiveLevelData
        {
            get { return m_ActiveLevelData; }
        }

        private WordListHandler m_WordList;
        private SelectedWordHandler m_SelectedWord;
        // 还没找到的词和各自已提示的字母数
        private List<string> m_LeftWords = new List<string>();
        /// <summary>
        /// Parallel to m_LeftWords: entry i counts the letters already shown for word i.
        /// </summary>
        private List<int> m_RevealCounts = new List<int>();
        /// <summary>
        /// Cells clicked so far, in order; the word is read along this path.
        /// </summary>
        private List<(int row, int col)> m_Selected = new List<(int row, int col)>();

        public void Init()
        {
            SupplyLevelDatas();
        }

        /// <summary>
        /// 把新读到的关卡文本加进关卡组, 已有的关不重复加.
        /// </summary>
        public void SupplyLevelDatas()
        {
            List<LevelConf> confs = TSingleton<LevelConfMgr>.S.levelConfs;
            for (int i = 0; i < confs.Count; i++)
            {
                // 关卡id n 是文件levels/{n+1}.txt, 即第n+1关
                int level = confs[i].id + 1;
                // Level n goes to pack (n-1)/LEVEL_COUNT and slot (n-1)%LEVEL_COUNT, so level
                // LEVEL_COUNT+1 is the first level of pack 1.
                int packIndex = (level - 1) / PackInfo.LEVEL_COUNT;
                // Empty packs are added up to the needed one, so levels can arrive out of order or
                // with gaps, and skipped packs stay empty.
                while (m_Packs.Count <= packIndex)
                {
                    m_Packs.Add(new PackInfo());
                }
                LevelData[] levelDatas = m_Packs[packIndex].levelDatas;
                // A slot that is already filled keeps its LevelData, so calling this again after
                // more texts are read adds only the new levels.
                if (levelDatas[(level - 1) % PackInfo.LEVEL_COUNT] == null)
                {
                    levelDatas[(level - 1) % PackInfo.LEVEL_COUNT] = new LevelData(level, confs[i].conf);
                }
            }
        }

        public bool GetPackAndLevel(int level, out PackInfo packInfo, out LevelData levelData)
        {
            int packIndex = (level - 1) / PackInfo.LEVEL_COUNT;
            // The level > 0 check is needed because integer division maps level 0 to pack 0, and
            // (level - 1) % LEVEL_COUNT would then be a negative slot index.
            packInfo = level > 0 && packIndex < m_Packs.Count ? m_Packs[packIndex] : null;
            levelData = packInfo != null ? packInfo.levelDatas[(level - 1) % PackInfo.LEVEL_COUNT] : null;
            // False when the level's pack is missing or its slot is still null.
            return levelData != null;
        }

        public void StartLevel(int packIndex, int levelIndex)
        {
            // Both indices are zero-based, so pack 1 with levelIndex 2 is level LEVEL_COUNT+3.
            if (!GetPackAndLevel(packIndex * PackInfo.LEVEL_COUNT + levelIndex + 1, out PackInfo packInfo, out LevelData levelData))
            {
                Log.w("Level {0} is not loaded, no level starts", packIndex * PackInfo.LEVEL_COUNT + levelIndex + 1);
                return;
            }
            StartLevel(packInfo, levelData);
        }

        public void StartLevel(PackInfo packInfo, LevelData levelData)
        {
            // StartGameControl reads this field later to lay out the board.
            m_ActiveLevelData = levelData;
            // 关闭菜单, 打开GamingPanel(它调用StartGameControl), 扣体力
            TMonoSingleton<LevelMgr>.S.StartLevel();
        }

        public void StartNextLevel()
        {
            // This goes by the saved maxLevel, not by the active level, so after an earlier level
            // is replayed it still loads maxLevel + 1.
            TMonoSingleton<LevelMgr>.S.LoadNewLevel(DataClassHandler<GameData>.data.maxLevel + 1);
        }

        /// <summary>
        /// 把当前关摆到界面上: 盘面的字母, 要找的词, 选中的字母.
        /// </summary>
        public void StartGameControl(Transform container, WordListHandler wordList, SelectedWordHandler selectedWord, GridHandler grid)
        {
            m_WordList = wordList;
            m_SelectedWord = selectedWord;
            // The word list is copied, so found words can be removed without changing the level
            // data.
            m_LeftWords = new List<string>(m_ActiveLevelData.words);
            // One zero per word: no letters revealed yet.
            m_RevealCounts = new List<int>(new int[m_LeftWords.Count]);
            // Clears any selection left over from an earlier level.
            m_Selected.Clear();

            grid.Setup(m_ActiveLevelData.rows, OnCellClick);
            m_WordList.Setup(m_LeftWords, m_RevealCounts);
            m_SelectedWord.SetWord("");
        }

        private void OnCellClick(int row, int col)
        {
            // With nothing selected, last is (-2,-2), two away from every real cell, so the first
            // click always starts a new path.
            var last = m_Selected.Count > 0 ? m_Selected[m_Selected.Count - 1] : (row: -2, col: -2);
            // Clicking the last selected cell drops the whole selection.
            if (last == (row, col))
            {
                m_Selected.Clear();
            }
            else
            {
                // A cell that is already used, or one that is not among the eight neighbours of
                // the last cell, starts a new path there; e.g. after (0,0) and (0,1), clicking
                // (0,0) restarts the path at (0,0).
                if (m_Selected.Contains((row, col)) || Mathf.Abs(last.row - row) > 1 || Mathf.Abs(last.col - col) > 1)
                {
                    m_Selected.Clear();
                }
                m_Selected.Add((row, col));
            }

            string word = "";
            foreach (var cell in m_Selected)
            {
                word += m_ActiveLevelData.rows[cell.row][cell.col];
            }

            // Only exact matches count, so a word must be traced in its stored order; a word
            // listed twice is found one copy at a time.
            int index = m_LeftWords.IndexOf(word);
            // The shown selection is emptied when a word is found; otherwise it shows the path so
            // far.
            m_SelectedWord.SetWord(index >= 0 ? "" : word);
            if (index < 0)
            {
                return;
            }
            // Both lists drop the same index, so the reveal counts stay lined up with their words.
            m_LeftWords.RemoveAt(index);
            m_RevealCounts.RemoveAt(index);
            m_Selected.Clear();
            m_WordList.Setup(m_LeftWords, m_RevealCounts);
            TSingleton<EventSystem>.S.Send(EventID.AddWord, word);

            if (m_LeftWords.Count == 0)
            {
                // 过关: 最高关加一, 向服务器提交关卡任务, 服务器应答后弹出关卡奖励
                DataClassHandler<GameData>.data.AddMaxLevel();
                TSingleton<EventSystem>.S.Send(EventID.OnNewMaxLvl);
                TMonoSingleton<LevelMgr>.S.SubmitLevelComplete(m_ActiveLevelData.LevelNumber);
            }
        }

        /// <summary>
        /// 先用免费提示次数, 没有则花金币(服务器任务item_tip的cost), 金币不够不提示.
        /// </summary>
        public void UseCoinHint(HintTypeEnum type)
        {
            // When there is nothing left to reveal, no free chance or coin is spent.
            if (FindHintWord() < 0)
            {
                return;
            }
            HintData hintData = DataClassHandler<GameData>.data.hintData;
            // A free chance is used before coins are even checked, and its letter shows at once.
            if (hintData.leftChance > 0)
            {
                hintData.AddHintChance(-1);
                RevealLetter();
                return;
            }

            // Coins are checked locally against the price, but the spend goes to the server, and
            // the letter shows only in the MissionSubmit callback.
            if (DataClassHandler<CreditLocalData>.data.GetPts() < GetHintCost())
            {
                TSingleton<FloatMessage>.S.ShowMsg("金币不足");
                return;
            }
            TSingleton<CreditServerMgr>.S.MissionSubmit("item_tip", data => RevealLetter());
        }

        /// <summary>
        /// 金币提示的价格: 服务器任务item_tip的cost.
        /// </summary>
        public int GetHintCost()
        {
            // Used when the server has no "item_tip" mission info.
            int cost = Define.HINT_ITEM_COST;

            if (TSingleton<CreditTaskMgr>.S.GetServerMissionInfo("item_tip") != null)
            {
                // The sign is dropped, so a server cost of -600 shows as 600.
                cost = Mathf.Abs((int)TSingleton<CreditTaskMgr>.S.GetServerMissionInfo("item_tip").cost);
            }
            return cost;
        }

        public void UseAdHint(HintTypeEnum type)
        {
            if (FindHintWord() < 0)
            {
                return;
            }
            // RevealLetter runs from the ad callback, whatever its isClick value.
            CustomExtensions.PlayAd("UseAdHint", isClick => RevealLetter(), "Reward0", "MainReward");
        }

        /// <summary>
        /// 第一个还有字母没提示的待找词的序号, 没有则为-1.
        /// </summary>
        private int FindHintWord()
        {
            // Words are checked in list order, so hints finish one word before moving to the next;
            // e.g. with counts [3,0] for CAT and DOG, CAT is complete, so DOG gets the hint.
            for (int i = 0; i < m_LeftWords.Count; i++)
            {
                if (m_RevealCounts[i] < m_LeftWords[i].Length)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 提示一个字母: 显示第一个还有字母没提示的待找词的下一个字母.
        /// </summary>
        private void RevealLetter()
        {
            // The word is looked up again because the list can change before a server or ad
            // callback runs.
            int index = FindHintWord();
            if (index >= 0)
            {
                m_RevealCounts[index]++;
                // The word list is set up again so the new letter shows.
                m_WordList.Setup(m_LeftWords, m_RevealCounts);
            }
        }
    }
}
