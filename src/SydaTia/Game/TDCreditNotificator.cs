/*
 * Holds one row of the notification table (an integer id, a title and a message) and fills itself
 * from a DataStreamReader. The owning table first calls GetFieldHeadIndex to turn column headers
 * into local field numbers, then calls ReadRow once per row with that mapping.
 */
using UnityEngine;
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
	/// @ generate by CslTableGen

	/// <summary>
	/// Notification_local
	/// </summary>
	public class TDCreditNotificator
	{
		public void Reset()
		{
		}

		private EInt m_Id = 0;

		/// <summary>
		/// Notification_local
		/// Notification id
		/// </summary>
		public int id
		{
			get { return m_Id; }
		}

		private string m_Title;

		/// <summary>
		/// 标题
		/// </summary>
		public string title
		{
			get { return m_Title; }
		}

		private string m_Msg;

		/// <summary>
		/// 消息内容
		/// </summary>
		public string msg
		{
			get { return m_Msg; }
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
					// fieldIndex turns the file's column position into the local number from
					// GetFieldHeadIndex; with fieldIndex [2,0,1], column 0 fills m_Msg. Columns
					// mapped to any other number are skipped, and a column missing from the row
					// leaves id at 0 or a string at null.
					switch (fieldIndex[curField])
					{
						case 0: m_Id = dataR.ReadInt(); break;
						case 1: m_Title = dataR.ReadString(); break;
						case 2: m_Msg = dataR.ReadString(); break;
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
			index.Add("Title", 1);
			index.Add("Msg", 2);
			return index;
		}
	}
}
