/*
 * Shows each word on its own Text line, revealing only its first hinted letters. Lines are matched
 * to words by child index: existing children are reused, missing ones are created, and extra ones
 * are hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BizzyBeeGames.WordBlocks
{
    /// <summary>
    /// 还要找的词: 每个词一个Text(子节点"Word_序号"), 提示过的字母照写, 其余显示为'_'.
    /// </summary>
    public class WordListHandler : MonoBehaviour
    {
        private const float LINE_HEIGHT = 60f;

        public void Setup(List<string> words, List<int> revealCounts)
        {
            for (int i = 0; i < words.Count; i++)
            {
                // A reused child keeps its old name and position. Only a new child gets placed, by
                // CreateWord.
                Text txtWord = i < transform.childCount ? transform.GetChild(i).GetComponent<Text>() : CreateWord(i);
                txtWord.gameObject.SetActive(true);
                // "DOG" with a reveal count of 1 shows "D__". Each revealCounts[i] must lie
                // between 0 and the word's length, or Substring or the string constructor throws.
                txtWord.text = words[i].Substring(0, revealCounts[i]) + new string('_', words[i].Length - revealCounts[i]);
            }
            for (int i = words.Count; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        private Text CreateWord(int index)
        {
            GameObject word = new GameObject("Word_" + index);
            word.transform.SetParent(transform, false);
            // Index 2 is placed at y = -120.
            word.transform.localPosition = new Vector3(0, -index * LINE_HEIGHT);
            return word.AddComponent<Text>();
        }
    }
}
