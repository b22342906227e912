/*
 * Loads the credit task table from bytes into an id-keyed dictionary and an ordered list, and
 * keeps a separate map from server id to task. Parse fills the id collections; InitTaskServerDict
 * must run afterwards to build the server-id map that GetTaskConf and dictServerTasks expose.
 * State is static, so reloading affects every caller.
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
	public static class TDCreditTaskTable
	{
		private static Dictionary<int, TDCreditTask> m_DataCache = new Dictionary<int, TDCreditTask>();
		private static List<TDCreditTask> m_DataList = new List<TDCreditTask>();
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditTask");
		/// <summary>
		/// Left unchanged by Parse and Reload; it reflects the rows as of the last
		/// InitTaskServerDict call.
		/// </summary>
		private static Dictionary<string, TDCreditTask> m_DictServerTasks = new Dictionary<string, TDCreditTask>();
		/// <summary>
		/// Exposes the live map, so callers can add or remove entries and change what GetTaskConf
		/// returns.
		/// </summary>
		public static Dictionary<string, TDCreditTask> dictServerTasks {
			get {
				return m_DictServerTasks;
			}
		}
		
		/// <summary>
		/// 对当前行进行后续扩展处理
		/// </summary>
		/// <param name="tdData"></param>
		private static void CompleteRowAdd(TDCreditTask tdData)
		{
		}
		
		/// <summary>
		/// serverid为key
		/// </summary>
		public static void InitTaskServerDict()
		{
			// Rebuilt from the list in file order; the first row per serverId is kept, and a row
			// with a null serverId makes ContainsKey throw ArgumentNullException.
			m_DictServerTasks.Clear();
			for (int _i = 0; _i < m_DataList.Count; _i++)
			{
				if (!m_DictServerTasks.ContainsKey(m_DataList[_i].serverId))
				{
					m_DictServerTasks.Add(m_DataList[_i].serverId, m_DataList[_i]);
				}
			}
		}
		
		/// <summary>
		/// 通过serverId获取配置
		/// </summary>
		/// <param name="serverId"></param>
		/// <returns></returns>
		public static TDCreditTask GetTaskConf(string serverId)
		{
			// Unknown server ids return null without any log, unlike GetData.
			if (m_DictServerTasks.ContainsKey(serverId))
				return m_DictServerTasks[serverId];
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
			// Only the id dictionary and list are cleared here, not m_DictServerTasks.
			m_DataCache.Clear();
			m_DataList.Clear();
			
			DataStreamReader dataRow = new DataStreamReader(fileData);
			
			int maxRow = dataRow.GetRowCount();
			int[] fieldIndex = dataRow.GetFieldIndex(TDCreditTask.GetFieldHeadIndex());
			for(int i = 0; i < maxRow; ++i)
			{
				TDCreditTask memberInstance = new TDCreditTask();
				memberInstance.ReadRow(dataRow, fieldIndex);
				OnAddRow(memberInstance);
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}
			Log.i(string.Format("Parse Success TDCreditTask"));

		}
		
		/// <summary>
		/// Add Row
		/// </summary>
		private static void OnAddRow(TDCreditTask memberInstance)
		{
			int insId = memberInstance.id;
			if(m_DataCache.ContainsKey(insId))
			{
				Log.e(string.Format("Invaild,  TDCreditTaskTable Id already exists {0}", insId));
				return;
			}
			// Added to both collections together, so a duplicate id is absent from each and count
			// matches the list length.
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
		public static List<TDCreditTask> dataList
		{ 
			get{ return m_DataList; }
		}

		/// <summary>
		/// 获得一条配置数据
		/// </summary>
		public static TDCreditTask GetData(int key)
		{
			if(m_DataCache.ContainsKey(key))
			{
				return m_DataCache[key];
			}
			Log.w(string.Format("Can't find key {0} in TDCreditTask", key));
			return null;
		}
		
	}
}
