/*
 * Handles GameData: the constructor loads it and then turns on autosave, while the static event
 * system and dirty recorder are shared by every instance.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;


namespace SydaTia.Game
{
    public class PlayerInfoMgr : DataClassHandler<GameData>
    {
        public static EventSystem itemEventSystem = new EventSystem();
        public static DataDirtyRecorder dataDirtyRecorder = new DataDirtyRecorder();
        public PlayerInfoMgr()
        {
            Load();
            EnableAutoSave();
        }
    }
}
