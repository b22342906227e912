/*
 * Writes the given string into a serialized Text. m_TxtWord must be assigned in the scene, because
 * it starts as null.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BizzyBeeGames.WordBlocks
{
    /// <summary>
    /// 玩家当前选中的字母.
    /// </summary>
    public class SelectedWordHandler : MonoBehaviour
    {
        [SerializeField] private Text m_TxtWord = null;

        public void SetWord(string word)
        {
            m_TxtWord.text = word;
        }
    }
}
