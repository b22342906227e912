/*
 * Holds one row of the sign-in table: an integer id, an integer coin count and a server id string,
 * filled from a DataStreamReader. The table maps column headers to local numbers with
 * GetFieldHeadIndex, then calls ReadRow per row.
 */
using UnityEngine;
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
	/// @ generate by CslTableGen

	/// <summary>
	/// 签到
	/// </summary>
	public class TDCreditSign
	{
		public void Reset()
		{
		}

		private EInt m_Id = 0;

		/// <summary>
		/// 签到
		/// Sign-in day id
		/// </summary>
		public int id
		{
			get { return m_Id; }
		}

		private EInt m_CoinsCount = 0;

		/// <summary>
		/// 积分数量=coinsCount/100
		/// </summary>
		public int coinsCount
		{
			get { return m_CoinsCount; }
		}

		private string m_ServerID;

		/// <summary>
		/// 服务端ID
		/// </summary>
		public string serverID
		{
			get { return m_ServerID; }
		}

		public void ReadRow(DataStreamReader dataR, int[] fieldIndex)
		{
			while (true)
			{
				int curField = dataR.MoreFieldOnRow();
				if (curField == -1)
				{
					break;
				}
				else
				{
					// Column positions go through fieldIndex, so columns may appear in any order;
					// coinsCount is read as a whole integer, and absent columns leave ints at 0
					// and serverID null.
					switch (fieldIndex[curField])
					{
						case 0: m_Id = dataR.ReadInt(); break;
						case 1: m_CoinsCount = dataR.ReadInt(); break;
						case 2: m_ServerID = dataR.ReadString(); break;
					default: break;
					}
				}
			}
		}

		/// <summary>
		/// 获得这张表的列名Index信息
		/// </summary>
		/// <returns></returns>
		public static Dictionary<string, int> GetFieldHeadIndex()
		{
			Dictionary<string, int> index = new Dictionary<string, int>(3);
			index.Add("Id", 0);
			index.Add("CoinsCount", 1);
			index.Add("ServerID", 2);
			return index;
		}
	}
}
