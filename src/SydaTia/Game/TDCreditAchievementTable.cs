/*
 * Loads the credit achievement table from bytes into an id-keyed cache and an ordered list, and
 * can build a second index keyed by each row's serverId. Parse fills the id cache and the list,
 * whether it is called directly, through Reload or as the callback stored in metaData.
 * InitAchievementServerDict builds the serverId index from the list, so it must run after Parse.
 * Parse leaves that index as it was, so InitAchievementServerDict has to run again after every
 * reload before GetAchievementConf and dictServerAchievements reflect the new rows.
 */
using System.Collections.Generic;
using Ixberex;
//auto generated class for Deft.DewTable 
namespace SydaTia.Game
{
	public static class TDCreditAchievementTable
	{
		public static Dictionary<string, TDCreditAchievement> dictServerAchievements => m_DictServerAchievements;

		private static Dictionary<string, TDCreditAchievement> m_DictServerAchievements =
			new Dictionary<string, TDCreditAchievement>();

		static void CompleteRowAdd (TDCreditAchievement tdData)
		{
		}


		/// <summary>
		/// 初始化成就
		/// </summary>
		public static void InitAchievementServerDict ()
		{
			// The index is rebuilt from scratch so that rows dropped by a reload do not linger;
			// rows are read from m_DataList in table order.
			m_DictServerAchievements.Clear();
			for (int i = 0; i < m_DataList.Count; i++)
			{
				// When several rows share a serverId, the first in table order is kept and the
				// rest are skipped without a log; serverIds A, B, A keep rows one and two.
				if (!m_DictServerAchievements.ContainsKey (m_DataList[i].serverId))
				{
					m_DictServerAchievements.Add (m_DataList[i].serverId, m_DataList[i]);
				}
			}
		}


		public static TDCreditAchievement GetAchievementConf (string serverId)
		{
			if (m_DictServerAchievements.ContainsKey (serverId))
			{
				return m_DictServerAchievements[serverId];
			}

			// An unknown serverId, or any lookup made before InitAchievementServerDict has run,
			// returns null without logging, unlike GetData.
			return null;
		}


		const string _fileName = "creditAchievement";

		/// <summary>
		/// Pairs the Parse callback with the table file name.
		/// </summary>
		static TDTableMetaData m_MetaData = new TDTableMetaData (Parse, _fileName);

		public static TDTableMetaData metaData { get { return m_MetaData; } }

		
		//runtime data cache
		static Dictionary <int, TDCreditAchievement> m_DataCache = new Dictionary<int, TDCreditAchievement>();

		//runtime data list that keep the order the same as the data table
		static List <TDCreditAchievement> m_DataList = new List<TDCreditAchievement>();
		
			
		//解析流		
		public static void Parse(byte[] fileData){
			// Both id structures are cleared first so that a reload replaces the rows rather than
			// appending to them.
			m_DataCache.Clear();
			m_DataList.Clear();
			//解析数据
			DataStreamReader reader = new DataStreamReader(fileData);
			//获取数据数量
			int row = reader.GetRowCount();
			//获取每个字段对应的id
			int[] fields = reader.GetFieldIndex(TDCreditAchievement.GetFieldHeadIndex());
			
			for(int i = 0;i<row;++i){
				TDCreditAchievement memberInstance = new TDCreditAchievement();
				memberInstance.ReadRow(reader,fields);
				OnAddRow(memberInstance);
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}
			Log.i(string.Format("Parse Success {0}", "TDCreditAchievement"));
		}
		
		static void OnAddRow(TDCreditAchievement memberInstance){
			int key = memberInstance.id;		

			// Keyed on id: a repeated id is logged as an error and that row goes into neither the
			// cache nor the list, so the first row wins. Ids 5, 7, 5 leave two rows and a count of
			// 2.
			if(m_DataCache.ContainsKey (key)){
				Log.e(string.Format("Invaild,  TDCreditAchievementTable Id already exists {0}",key));
				return;
			}
			
			m_DataCache.Add(key,memberInstance);
			m_DataList.Add(memberInstance);
		}
		
		public static void Reload(byte[] fileData){
			Parse (fileData);
		}
		
		
		
		//get the count of the table
		public static int count{
			get{				
				return m_DataCache.Count;
			}
		}

		//get the data by index
		public static List <TDCreditAchievement> dataList{
			get{
				return m_DataList;
			}
		}
		
		//get the data by id
		public static TDCreditAchievement GetData(int key){
			if (m_DataCache.ContainsKey (key)) {
				return m_DataCache [key];
			}
			Log.w (string.Format ("Can't find key {0} in TDCreditAchievement", key));
			return null;
		}
	}
}
