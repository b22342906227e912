/*
 * Holds the free-hint count; AddHintChance also takes negative counts, as WordMgr spends one, and
 * still sends OnHintChanceAdded.
 */
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// 免费提示次数, 存在GameData里.
    /// </summary>
    public class HintData : DataDirtyHandler
    {
        public int leftChance;

        public void AddHintChance(int count)
        {
            leftChance += count;
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnHintChanceAdded);
        }
    }
}
