//Generate


using UnityEngine;
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
	public class TDAchievementType
	{
		private EInt		m_Id = 0;
		private string		m_Process;

		public void Reset( )
		{
		}

		public int id
		{
			get { return m_Id; }
		}
		public string process
		{
			get { return m_Process; }
		}
		/// <summary>
		/// fieldIndex maps each column position in the row to a field number; numbers with no case
		/// are skipped.
		/// </summary>
		public void ReadRow(DataStreamReader dataR, int[] fieldIndex)
		{
			int curField = 0;
			while((curField = dataR.MoreFieldOnRow()) != -1)
			{
				switch(fieldIndex[curField])
				{
					case 0:
						m_Id = dataR.ReadInt();
						break;
					case 1:
						m_Process = dataR.ReadString();
						break;
				}
			}
		}
		/// <summary>
		/// Header names must match the table columns exactly; the numbers must match the cases in
		/// ReadRow.
		/// </summary>
		public static Dictionary<string, int> GetFieldHeadIndex()
		{
			Dictionary<string, int> _mapHeadIndex = new Dictionary<string, int>(2);
			_mapHeadIndex.Add("Id", 0);
			_mapHeadIndex.Add("Process", 1);
			return _mapHeadIndex;
		}
	}
}
