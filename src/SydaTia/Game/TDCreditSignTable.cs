/*
 * Loads the sign-in table from bytes into an id-keyed dictionary and an ordered list, and also
 * keeps a second map keyed by server id. Parse fills only the id dictionary and list;
 * InitServerDict builds the server-id map from the list afterwards, and GetConfByServerId reads
 * that map. All of this is static and shared.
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
	public static class TDCreditSignTable
	{
		private static Dictionary<int, TDCreditSign> m_DataCache = new Dictionary<int, TDCreditSign>();
		private static List<TDCreditSign> m_DataList = new List<TDCreditSign>();
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditSign");
		/// <summary>
		/// Filled only by InitServerDict; Parse and Reload leave it as it was, so call
		/// InitServerDict after each load for it to match the current rows.
		/// </summary>
		private static Dictionary<string, TDCreditSign> m_DictServerItems = new Dictionary<string, TDCreditSign>();
		
		/// <summary>
		/// 对当前行进行后续扩展处理
		/// </summary>
		/// <param name="tdData"></param>
		private static void CompleteRowAdd(TDCreditSign tdData)
		{
		}
		public static void InitServerDict()
		{
			m_DictServerItems.Clear();
			for (int _i = 0; _i < m_DataList.Count; _i++)
			{
				// When two rows share a serverID the first in file order wins; a row whose
				// serverID is null makes ContainsKey throw ArgumentNullException.
				if (!m_DictServerItems.ContainsKey(m_DataList[_i].serverID))
				{
					m_DictServerItems.Add(m_DataList[_i].serverID, m_DataList[_i]);
				}
			}
		}
		
		/// <summary>
		/// 通过serverId获取每日签到配置数据
		/// </summary>
		/// <param name="serverId"></param>
		/// <returns></returns>
		public static TDCreditSign GetConfByServerId(string serverId)
		{
			// Returns null for an unknown server id without logging; a null serverId throws from
			// ContainsKey.
			if (m_DictServerItems.ContainsKey(serverId))
				return m_DictServerItems[serverId];
			return null;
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
			// Rebuilds the id dictionary and list only; the server-id map still holds the previous
			// rows until InitServerDict runs.
			m_DataCache.Clear();
			m_DataList.Clear();
			
			DataStreamReader dataRow = new DataStreamReader(fileData);
			
			int maxRow = dataRow.GetRowCount();
			int[] fieldIndex = dataRow.GetFieldIndex(TDCreditSign.GetFieldHeadIndex());
			for(int i = 0; i < maxRow; ++i)
			{
				TDCreditSign memberInstance = new TDCreditSign();
				memberInstance.ReadRow(dataRow, fieldIndex);
				OnAddRow(memberInstance);
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}
			Log.i(string.Format("Parse Success TDCreditSign"));

		}
		
		/// <summary>
		/// Add Row
		/// </summary>
		private static void OnAddRow(TDCreditSign memberInstance)
		{
			int insId = memberInstance.id;
			if(m_DataCache.ContainsKey(insId))
			{
				Log.e(string.Format("Invaild,  TDCreditSignTable Id already exists {0}", insId));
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
		public static List<TDCreditSign> dataList
		{ 
			get{ return m_DataList; }
		}

		/// <summary>
		/// 获得一条配置数据
		/// </summary>
		public static TDCreditSign GetData(int key)
		{
			if(m_DataCache.ContainsKey(key))
			{
				return m_DataCache[key];
			}
			Log.w(string.Format("Can't find key {0} in TDCreditSign", key));
			return null;
		}
		
	}
}
