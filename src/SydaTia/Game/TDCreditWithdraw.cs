/*
 * Holds one row of the withdraw table (an id, a display cash string and a required point count)
 * and fills it from a DataStreamReader. The table builds the column mapping from GetFieldHeadIndex
 * and then calls ReadRow once per row.
 */
using UnityEngine;
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
	/// @ generate by CslTableGen

	/// <summary>
	/// 提现界面
	/// </summary>
	public class TDCreditWithdraw
	{
		public void Reset()
		{
		}

		private EInt m_Id = 0;

		/// <summary>
		/// 提现界面
		/// Withdraw tier id
		/// </summary>
		public int id
		{
			get { return m_Id; }
		}

		private string m_Cash;

		/// <summary>
		/// 显示金额
		/// </summary>
		public string cash
		{
			get { return m_Cash; }
		}

		private EInt m_NeedPt = 0;

		/// <summary>
		/// 积分兑换
		/// </summary>
		public int needPt
		{
			get { return m_NeedPt; }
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
					// cash is kept as text while needPt is read as an int; a missing column leaves
					// needPt at 0 and cash null.
					switch (fieldIndex[curField])
					{
						case 0: m_Id = dataR.ReadInt(); break;
						case 1: m_Cash = dataR.ReadString(); break;
						case 2: m_NeedPt = dataR.ReadInt(); break;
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
			index.Add("Cash", 1);
			index.Add("NeedPt", 2);
			return index;
		}
	}
}
