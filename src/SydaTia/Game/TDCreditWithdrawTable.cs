/*
 * Loads the withdraw table from bytes into an id-keyed dictionary and an ordered list, and serves
 * them to callers. Parse clears both, reads each row through ReadRow and adds it via OnAddRow,
 * which keeps the first row per id. Everything is static; metaData passes Parse and the name
 * "creditWithdraw" to TDTableMetaData.
 */
using UnityEngine;
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
	/// <summary>
	/// 配置解析
	/// @ generate by CslTableGen
	/// </summary>
	public static class TDCreditWithdrawTable
	{
		private static Dictionary<int, TDCreditWithdraw> m_DataCache = new Dictionary<int, TDCreditWithdraw>();
		private static List<TDCreditWithdraw> m_DataList = new List<TDCreditWithdraw>();
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditWithdraw");
		
		/// <summary>
		/// 对当前行进行后续扩展处理
		/// </summary>
		/// <param name="tdData"></param>
		private static void CompleteRowAdd(TDCreditWithdraw tdData)
		{
		}
		
		/// <summary>
		/// 获取源文件对比
		/// </summary>
		public static TDTableMetaData metaData
		{ 
			get { return m_MetaData; }
		}
		
		/// <summary>
		/// 解析加载
		/// 数据表
		/// </summary>
		public static void Parse(byte[] fileData)
		{
			// Clearing up front makes Parse and Reload idempotent for the same bytes.
			m_DataCache.Clear();
			m_DataList.Clear();
			
			DataStreamReader dataRow = new DataStreamReader(fileData);
			
			int maxRow = dataRow.GetRowCount();
			int[] fieldIndex = dataRow.GetFieldIndex(TDCreditWithdraw.GetFieldHeadIndex());
			for(int i = 0; i < maxRow; ++i)
			{
				TDCreditWithdraw memberInstance = new TDCreditWithdraw();
				memberInstance.ReadRow(dataRow, fieldIndex);
				OnAddRow(memberInstance);
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}
			Log.i(string.Format("Parse Success TDCreditWithdraw"));

		}
		
		/// <summary>
		/// Add Row
		/// </summary>
		private static void OnAddRow(TDCreditWithdraw memberInstance)
		{
			int insId = memberInstance.id;
			// A duplicate id is logged and dropped, so count equals dataList.Count after parsing.
			if(m_DataCache.ContainsKey(insId))
			{
				Log.e(string.Format("Invaild,  TDCreditWithdrawTable Id already exists {0}", insId));
				return;
			}
			m_DataCache.Add(insId, memberInstance);	
			m_DataList.Add(memberInstance);
			
		}

		/// <summary>
		/// 重加载
		/// </summary>
		public static void Reload(byte[] fileData)
		{
			Parse(fileData);
		}
		

		/// <summary>
		/// get count
		/// </summary>
		public static int count
		{ 
			get{ return m_DataCache.Count; }
		}

		/// <summary>
		/// get datalist
		/// </summary>
		public static List<TDCreditWithdraw> dataList
		{ 
			// Returns the internal list, so caller edits persist until the next Parse.
			get{ return m_DataList; }
		}

		/// <summary>
		/// 获得一条配置数据
		/// </summary>
		public static TDCreditWithdraw GetData(int key)
		{
			// Absent ids log a warning and produce null.
			if(m_DataCache.ContainsKey(key))
			{
				return m_DataCache[key];
			}
			Log.w(string.Format("Can't find key {0} in TDCreditWithdraw", key));
			return null;
		}
		
	}
}
