/*
 * Persistent handler for CreditLocalData that loads saved data and then enables auto-save;
 * CreditLocalData and its sub-records report changes to its static dataDirtyRecorder.
 */
using UnityEngine;
using Ixberex;
using System.Numerics;

namespace Ixberex
{
    public class CreditLocalInfoMgr : DataClassHandler<CreditLocalData>
    {
        public static EventSystem itemEventSystem = new EventSystem();

        public static DataDirtyRecorder dataDirtyRecorder = new DataDirtyRecorder();

        public CreditLocalInfoMgr() : base()
        {
            Load();
            EnableAutoSave();
        }
    }
}
