/*
 * Persistent handler for CreditJackpotData: the constructor loads saved data, then turns on
 * auto-save, and the class exposes a shared event system and dirty recorder as statics.
 */
using UnityEngine;
using Ixberex;

namespace Ixberex
{
    /// <summary>
    /// 奖池数据管理器
    /// </summary>
    public class CreditJPInfoMgr : DataClassHandler<SydaTia.Game.CreditJackpotData>
    {
        public static EventSystem itemEventSystem = new EventSystem();

        public static DataDirtyRecorder dataDirtyRecorder = new DataDirtyRecorder();

        public CreditJPInfoMgr() : base()
        {
            Load();
            EnableAutoSave();
        }
    }
}
