/*
 * Lays out a level's letters as child cells, one per character, placed on a grid and wired to
 * report their row and column when clicked. Children are matched to letters by child index, so
 * cells from an earlier level are reused in order and new ones are made only when there are too
 * few. Any child past the last letter is hidden.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace BizzyBeeGames.WordBlocks
{
    /// <summary>
    /// 盘面: 每个字母一个格子(子节点"Cell_行_列", 带Text和Button), 点击格子回调(行, 列).
    /// </summary>
    public class GridHandler : MonoBehaviour
    {
        private const float CELL_SIZE = 100f;

        public void Setup(string[] rows, Action<int, int> onCellClick)
        {
            int count = 0;
            for (int r = 0; r < rows.Length; r++)
            {
                for (int c = 0; c < rows[r].Length; c++)
                {
                    // 上一关的格子重复使用, 不够再建
                    Transform cell = count < transform.childCount ? transform.GetChild(count) : CreateCell();
                    count++;
                    cell.name = string.Format("Cell_{0}_{1}", r, c);
                    // Columns run right and rows run down: row 1, column 2 lands at (200, -100).
                    cell.localPosition = new Vector3(c * CELL_SIZE, -r * CELL_SIZE);
                    cell.gameObject.SetActive(true);
                    cell.GetComponent<Text>().text = rows[r][c].ToString();

                    // These copies are needed because a for-loop variable is one variable shared
                    // by every pass. Without them, every lambda would see the final values of r
                    // and c.
                    int row = r, col = c;
                    Button button = cell.GetComponent<Button>();
                    // A reused cell still holds its click handler from the last Setup. Clearing it
                    // keeps a click from also firing the old level's callback.
                    button.onClick.RemoveAllListeners();
                    button.onClick.AddListener(() => onCellClick(row, col));
                }
            }
            // If the last level used 9 cells and this one needs 6, children 6 to 8 are hidden, not
            // destroyed.
            for (int i = count; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        private Transform CreateCell()
        {
            GameObject cell = new GameObject("Cell");
            cell.transform.SetParent(transform, false);
            cell.AddComponent<Text>();
            cell.AddComponent<Button>();
            return cell.transform;
        }
    }
}
