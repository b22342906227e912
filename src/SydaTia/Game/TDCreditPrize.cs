/*
 * Holds one row of the credit prize table (an integer id, a server id string and a title) and
 * fills itself from a DataStreamReader. GetFieldHeadIndex supplies the header-to-field mapping
 * that the table turns into the fieldIndex array passed to ReadRow for every row.
 */
using UnityEngine;
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
	/// @ generate by CslTableGen

	/// <summary>
	/// 积分兑换
	/// </summary>
	public class TDCreditPrize
	{
		public void Reset()
		{
		}

		private EInt m_Id = 0;

		/// <summary>
		/// 积分兑换
		/// Prize id
		/// </summary>
		public int id
		{
			get { return m_Id; }
		}

		private string m_ServerId;

		/// <summary>
		/// 服务端ID
		/// </summary>
		public string serverId
		{
			get { return m_ServerId; }
		}

		private string m_Title;

		/// <summary>
		/// 提示
		/// </summary>
		public string title
		{
			get { return m_Title; }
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
					// Dispatches on the local number that fieldIndex gives for the current column,
					// so file column order does not matter; unmapped columns are skipped, and a
					// field with no column keeps 0 or null.
					switch (fieldIndex[curField])
					{
						case 0: m_Id = dataR.ReadInt(); break;
						case 1: m_ServerId = dataR.ReadString(); break;
						case 2: m_Title = dataR.ReadString(); break;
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
			index.Add("ServerId", 1);
			index.Add("Title", 2);
			return index;
		}
	}
}
