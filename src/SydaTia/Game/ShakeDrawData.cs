/*
 * Persistent list of draw ids not yet recorded since the last daily reset. ResetDaily refills it
 * with every TDShakeDrawTable id, and AddDrawRecord removes one occurrence of an id, marking the
 * data dirty only when something changed.
 */
using System.Collections.Generic;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
	public class ShakeDrawData : DataDirtyHandler
	{
		public void ResetDaily()
		{
			lstDrawedIds.Clear();
		
			for (int i = 0; i < TDShakeDrawTable.count; i++)
			{
				lstDrawedIds.Add(TDShakeDrawTable.dataList[i].id);
			}
			SetDataDirty();
		}
		
		public void AddDrawRecord(int id)
		{
			if (lstDrawedIds.Contains(id))
			{
				lstDrawedIds.Remove(id);
				SetDataDirty();
			}
		}

		public List<int> lstDrawedIds = new List<int>();
	}
}
