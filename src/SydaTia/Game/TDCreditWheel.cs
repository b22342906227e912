/*
 * Holds one row of the credit wheel table: id, tip text, type, icon, handler name, amount, weight,
 * check method name, wheel count and reward count. ReadRow fills the fields from a
 * DataStreamReader through the column mapping built from GetFieldHeadIndex.
 */
using System;
using UnityEngine;
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
	/// @ generate by CslTableGen

	/// <summary>
	/// 积分转盘
	/// </summary>
	public class TDCreditWheel
	{
		public void Reset()
		{
		}

		private EInt m_Id = 0;

		/// <summary>
		/// 积分转盘
		/// Wheel slot id
		/// </summary>
		public int id
		{
			get { return m_Id; }
		}

		private string m_Tips;

		/// <summary>
		/// 提示
		/// </summary>
		public string tips
		{
			get { return m_Tips; }
		}

		private string m_Type;

		/// <summary>
		/// 类型
		/// </summary>
		public string type
		{
			get { return m_Type; }
		}

		private string m_DesIcon;

		/// <summary>
		/// 类型描述icon
		/// </summary>
		public string desIcon
		{
			get { return m_DesIcon; }
		}

		private string m_HandlerName;

		/// <summary>
		/// 发放handler
		/// </summary>
		public string handlerName
		{
			get { return m_HandlerName; }
		}

		private EInt m_Amount = 0;

		/// <summary>
		/// 分数，次数等
		/// </summary>
		public int amount
		{
			get { return m_Amount; }
		}

		/// <summary>
		/// Read as an int; nothing in this class turns it into a probability.
		/// </summary>
		private EInt m_Weight = 0;

		/// <summary>
		/// 权重
		/// </summary>
		public int weight
		{
			get { return m_Weight; }
		}

		/// <summary>
		/// Stored as a name string; nothing here resolves or invokes it.
		/// </summary>
		private string m_CheckMethod;

		/// <summary>
		/// 方法名
		/// </summary>
		public string checkMethod
		{
			get { return m_CheckMethod; }
		}

		/// <summary>
		/// Read with ReadString even though rewardCount is read with ReadInt, so callers must parse
		/// it themselves.
		/// </summary>
		private string m_WheelCount;

		/// <summary>
		/// 次数
		/// </summary>
		public string wheelCount
		{
			get { return m_WheelCount; }
		}

		private EInt m_RewardCount = 0;

		/// <summary>
		/// 积分奖励次数
		/// </summary>
		public int rewardCount
		{
			get { return m_RewardCount; }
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
					// Ten local numbers, 0 to 9, line up with GetFieldHeadIndex; with fieldIndex
					// [6,0], column 0 fills m_Weight and column 1 fills m_Id. Unmapped columns are
					// skipped and missing ones keep 0 or null.
					switch (fieldIndex[curField])
					{
						case 0: m_Id = dataR.ReadInt(); break;
						case 1: m_Tips = dataR.ReadString(); break;
						case 2: m_Type = dataR.ReadString(); break;
						case 3: m_DesIcon = dataR.ReadString(); break;
						case 4: m_HandlerName = dataR.ReadString(); break;
						case 5: m_Amount = dataR.ReadInt(); break;
						case 6: m_Weight = dataR.ReadInt(); break;
						case 7: m_CheckMethod = dataR.ReadString(); break;
						case 8: m_WheelCount = dataR.ReadString(); break;
						case 9: m_RewardCount = dataR.ReadInt(); break;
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
			Dictionary<string, int> index = new Dictionary<string, int>(10);
			index.Add("Id", 0);
			index.Add("Tips", 1);
			index.Add("Type", 2);
			index.Add("DesIcon", 3);
			index.Add("HandlerName", 4);
			index.Add("Amount", 5);
			index.Add("Weight", 6);
			index.Add("CheckMethod", 7);
			index.Add("WheelCount", 8);
			index.Add("RewardCount", 9);
			return index;
		}
	}
}
