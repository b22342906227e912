/*
 * Holds one row of the draw item table: id, type, reward icon, a float amount, a double flag, a
 * weight, a maximum draw count and an interval string. ReadRow fills them from a DataStreamReader
 * using the column mapping that comes from GetFieldHeadIndex.
 */
using System;
using UnityEngine;
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
	/// @ generate by CslTableGen

	/// <summary>
	/// 抽奖物品
	/// </summary>
	public class TDDrawItem
	{
		public void Reset()
		{
		}

		private EInt m_Id = 0;

		/// <summary>
		/// 抽奖物品
		/// 索引
		/// </summary>
		public int id
		{
			get { return m_Id; }
		}

		private string m_Type;

		/// <summary>
		/// 物品类型
		/// </summary>
		public string type
		{
			get { return m_Type; }
		}

		private string m_RwdIcon;

		/// <summary>
		/// 奖励图片
		/// </summary>
		public string rwdIcon
		{
			get { return m_RwdIcon; }
		}

		/// <summary>
		/// The only field here read with ReadFloat, so fractional amounts such as 0.5 survive.
		/// </summary>
		private EFloat m_Amount = 0f;

		/// <summary>
		/// 对应领取数值,
		/// 货币类-增加数值，物品类-增加数量
		/// </summary>
		public float amount
		{
			get { return m_Amount; }
		}

		private EInt m_CanDouble = 0;

		/// <summary>
		/// 是否支持加倍
		/// </summary>
		public int canDouble
		{
			get { return m_CanDouble; }
		}

		private EInt m_Weight = 0;

		/// <summary>
		/// 权重
		/// </summary>
		public int weight
		{
			get { return m_Weight; }
		}

		/// <summary>
		/// Read as a plain int; -1 passes through unchanged, so callers must check it before
		/// treating it as a limit.
		/// </summary>
		private EInt m_MaxDrawTime = 0;

		/// <summary>
		/// 该项最大领取次数,
		/// -1代表无限次数
		/// </summary>
		public int maxDrawTime
		{
			get { return m_MaxDrawTime; }
		}

		/// <summary>
		/// Kept as a string; converting it to hours is left to callers.
		/// </summary>
		private string m_ShotTime;

		/// <summary>
		/// 领取间隔 小时,
		/// 相当于cd
		/// </summary>
		public string shotTime
		{
			get { return m_ShotTime; }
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
					// Eight local numbers, 0 to 7, match GetFieldHeadIndex; any other value skips
					// the column, and an absent column leaves amount at 0f, other numbers at 0 and
					// strings null.
					switch (fieldIndex[curField])
					{
						case 0: m_Id = dataR.ReadInt(); break;
						case 1: m_Type = dataR.ReadString(); break;
						case 2: m_RwdIcon = dataR.ReadString(); break;
						case 3: m_Amount = dataR.ReadFloat(); break;
						case 4: m_CanDouble = dataR.ReadInt(); break;
						case 5: m_Weight = dataR.ReadInt(); break;
						case 6: m_MaxDrawTime = dataR.ReadInt(); break;
						case 7: m_ShotTime = dataR.ReadString(); break;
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
			Dictionary<string, int> index = new Dictionary<string, int>(8);
			index.Add("Id", 0);
			index.Add("Type", 1);
			index.Add("RwdIcon", 2);
			index.Add("Amount", 3);
			index.Add("CanDouble", 4);
			index.Add("Weight", 5);
			index.Add("MaxDrawTime", 6);
			index.Add("ShotTime", 7);
			return index;
		}
	}
}
