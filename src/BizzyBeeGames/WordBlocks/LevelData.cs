/*
 * Parses one level's text into the board's row strings and the list of words to find.
 */
using System.Collections.Generic;

namespace BizzyBeeGames.WordBlocks
{
    /// <summary>
    /// 一关的数据, 由关卡文本(LevelConfMgr.levelConfs里的conf)得来. 文本格式:
    /// 第一行是盘面各行的字母, 行与行之间用'|'隔开; 之后每行一个要找的词.
    /// 例: "CAT|ODG\nCAT\nDOG" 是两行三列的盘面, 要找CAT和DOG.
    /// </summary>
    public class LevelData
    {
        public int LevelNumber { get; private set; }
        public string[] rows;
        public List<string> words = new List<string>();

        public LevelData(int levelNumber, string text)
        {
            LevelNumber = levelNumber;
            // Splits only on '\n'. The Trim calls below remove any '\r' left by Windows line ends.
            string[] lines = text.Split('\n');
            rows = lines[0].Trim().Split('|');
            for (int i = 1; i < lines.Length; i++)
            {
                string word = lines[i].Trim();
                // Blank lines, such as one left by a trailing newline, are skipped, so they never
                // become empty words.
                if (word.Length > 0)
                {
                    words.Add(word);
                }
            }
        }
    }
}
