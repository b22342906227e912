/*
 * Holds one row of the credit task table: id, server id, title, description, a handler name, a
 * new-flag, a quest goal, a double flag and a point count. ReadRow fills these from a
 * DataStreamReader using the column mapping the table derives from GetFieldHeadIndex.
 */
using UnityEngine;
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
	/// @ generate by CslTableGen

	/// <summary>
	/// 任务
	/// </summary>
	public class TDCreditTask
	{
		public void Reset()
		{
		}

		private EInt m_Id = 0;

		/// <summary>
		/// 任务
		/// Task id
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
		/// 任务名称
		/// </summary>
		public string title
		{
			get { return m_Title; }
		}

		private string m_Des;

		/// <summary>
		/// 任务描述
		/// </summary>
		public string des
		{
			get { return m_Des; }
		}

		private string m_Handler;

		/// <summary>
		/// 对应完成逻辑
		/// </summary>
		public string handler
		{
			get { return m_Handler; }
		}

		/// <summary>
		/// Stored as an int read with ReadInt, not a bool, so callers compare it to a number.
		/// </summary>
		private EInt m_NeedNew = 0;

		/// <summary>
		/// 是否显示new标志
		/// </summary>
		public int needNew
		{
			get { return m_NeedNew; }
		}

		/// <summary>
		/// Kept as the raw string from the file; nothing here parses it.
		/// </summary>
		private string m_QuestGoal;

		/// <summary>
		/// questgoal
		/// </summary>
		public string questGoal
		{
			get { return m_QuestGoal; }
		}

		/// <summary>
		/// Also an int flag, read with ReadInt like needNew.
		/// </summary>
		private EInt m_CanDouble = 0;

		/// <summary>
		/// can_double
		/// </summary>
		public int canDouble
		{
			get { return m_CanDouble; }
		}

		private EInt m_PtNum = 0;

		/// <summary>
		/// 积分数量
		/// </summary>
		public int ptNum
		{
			get { return m_PtNum; }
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
					// Nine local numbers, 0 to 8, match the entries in GetFieldHeadIndex; a column
					// whose fieldIndex entry falls outside that range is skipped, and any field
					// without a column stays 0 or null.
					switch (fieldIndex[curField])
					{
						case 0: m_Id = dataR.ReadInt(); break;
						case 1: m_ServerId = dataR.ReadString(); break;
						case 2: m_Title = dataR.ReadString(); break;
						case 3: m_Des = dataR.ReadString(); break;
						case 4: m_Handler = dataR.ReadString(); break;
						case 5: m_NeedNew = dataR.ReadInt(); break;
						case 6: m_QuestGoal = dataR.ReadString(); break;
						case 7: m_CanDouble = dataR.ReadInt(); break;
						case 8: m_PtNum = dataR.ReadInt(); break;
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
			Dictionary<string, int> index = new Dictionary<string, int>(9);
			index.Add("Id", 0);
			index.Add("ServerId", 1);
			index.Add("Title", 2);
			index.Add("Des", 3);
			index.Add("Handler", 4);
			index.Add("NeedNew", 5);
			index.Add("QuestGoal", 6);
			index.Add("CanDouble", 7);
			index.Add("PtNum", 8);
			return index;
		}
	}
}
