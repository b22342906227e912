//Generate


using UnityEngine;
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
	/// <summary>
	/// One row of the shakeDraw table, filled by ReadRow. The EInt fields are returned through int
	/// getters.
	/// </summary>
	public class TDShakeDraw
	{
		private EInt		m_Id = 0;
		private string		m_Comment;
		private EInt		m_Type = 0;
		private EInt		m_Reward = 0;
		private string		m_ServerId;

		public void Reset( )
		{
		}

		public int id
		{
			get { return m_Id; }
		}
		public string comment
		{
			get { return m_Comment; }
		}
		public int type
		{
			get { return m_Type; }
		}
		public int reward
		{
			get { return m_Reward; }
		}
		public string serverId
		{
			get { return m_ServerId; }
		}
		/// <summary>
		/// Each column's position is looked up in fieldIndex to get a field number from 0 (Id) to 4
		/// (ServerId). Numbers with no case store nothing. A field with no column keeps its
		/// default: 0 for the EInt fields, null for the strings.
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
						m_Comment = dataR.ReadString();
						break;
					case 2:
						m_Type = dataR.ReadInt();
						break;
					case 3:
						m_Reward = dataR.ReadInt();
						break;
					case 4:
						m_ServerId = dataR.ReadString();
						break;
				}
			}
		}
		/// <summary>
		/// Keys are column header names and values are the field numbers that ReadRow switches on.
		/// Renaming or adding a field means changing both places.
		/// </summary>
		public static Dictionary<string, int> GetFieldHeadIndex()
		{
			Dictionary<string, int> _mapHeadIndex = new Dictionary<string, int>(5);
			_mapHeadIndex.Add("Id", 0);
			_mapHeadIndex.Add("Comment", 1);
			_mapHeadIndex.Add("Type", 2);
			_mapHeadIndex.Add("Reward", 3);
			_mapHeadIndex.Add("ServerId", 4);
			return _mapHeadIndex;
		}
	}
}
