/*
 * Loads TDCreditJackpotItem rows into an id cache and an ordered list. InitServerDict then builds
 * a map keyed by each row's portId, and GetJackpotItemConf reads that map. Parse leaves the portId
 * map as it was, so InitServerDict has to follow every Parse or Reload before lookups match the
 * loaded rows. IsContainsKey and GetData answer by id; GetData logs a warning on a miss, while
 * IsContainsKey does not.
 */
using System.Collections.Generic;
using Ixberex;
//auto generated class for Deft.DewTable 
namespace SydaTia.Game
{
	public static class TDCreditJackpotItemTable
	{
		static void CompleteRowAdd (TDCreditJackpotItem tdData)
		{
		}


		#region 批量获得每个广告任务的信息
		private static Dictionary<string, TDCreditJackpotItem> m_DictServerDrawItem =
			new Dictionary<string, TDCreditJackpotItem>();

		public static Dictionary<string, TDCreditJackpotItem> dictServerDrawItem => m_DictServerDrawItem;

		public static void InitServerDict ()
		{
			// Cleared before refilling, so rows missing from the current list do not remain in the
			// map.
			m_DictServerDrawItem.Clear();
			for (int i = 0; i < m_DataList.Count; i++)
			{
				// Keyed by portId, not serverId; for a repeated portId the first row in table
				// order is kept.
				if (!m_DictServerDrawItem.ContainsKey (m_DataList[i].portId))
				{
					m_DictServerDrawItem.Add (m_DataList[i].portId, m_DataList[i]);
				}
			}
		}


		/// <summary>
		/// The serverId argument is matched against the portId keys; a miss returns null without
		/// logging.
		/// </summary>
		public static TDCreditJackpotItem GetJackpotItemConf (string serverId)
		{
			if (m_DictServerDrawItem.ContainsKey (serverId))
			{
				return m_DictServerDrawItem[serverId];
			}

			return null;
		}

		#endregion

		/// <summary>
		/// Lets callers test for an id without the warning that GetData logs on a miss.
		/// </summary>
		public static bool IsContainsKey(int key)
		{
			return m_DataCache.ContainsKey(key);
		}

		const string _fileName = "creditJackpotItem";

		static TDTableMetaData m_MetaData = new TDTableMetaData (Parse, _fileName);

		public static TDTableMetaData metaData { get { return m_MetaData; } }
		
		//runtime data cache
		static Dictionary <int, TDCreditJackpotItem> m_DataCache = new Dictionary<int, TDCreditJackpotItem>();
		
		//runtime data list that keep the order the same as the data table
		static List <TDCreditJackpotItem> m_DataList = new List<TDCreditJackpotItem>();

		private static List<TDCreditJackpotItem> m_LstCreditDrawItem;

			
		//解析流		
		public static void Parse(byte[] fileData){
			// Clears the id cache and the list before reading, so a reload replaces rows instead
			// of adding to them.
			m_DataCache.Clear();
			m_DataList.Clear();
			//解析数据
			DataStreamReader reader = new DataStreamReader(fileData);
			//获取数据数量
			int row = reader.GetRowCount();
			//获取每个字段对应的id
			int[] fields = reader.GetFieldIndex(TDCreditJackpotItem.GetFieldHeadIndex());
			
			for(int i = 0;i<row;++i){
				TDCreditJackpotItem memberInstance = new TDCreditJackpotItem();
				memberInstance.ReadRow(reader,fields);
				OnAddRow(memberInstance);
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}
			Log.i(string.Format("Parse Success {0}", "TDCreditJackpotItem"));
		}
		
		static void OnAddRow(TDCreditJackpotItem memberInstance){
			int key = memberInstance.id;		

			// The first row with a given id wins; later duplicates are logged and kept out of both
			// the cache and the list.
			if(m_DataCache.ContainsKey (key)){
				Log.e(string.Format("Invaild,  TDCreditJackpotItemTable Id already exists {0}",key));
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
				// Equals the list length, because OnAddRow adds each accepted row to both.
				return m_DataCache.Count;
			}
		}

		//get the data by index
		public static List <TDCreditJackpotItem> dataList{
			get{
				return m_DataList;
			}
		}
		
		//get the data by id
		public static TDCreditJackpotItem GetData(int key){
			// Returns null for an unknown id, after logging a warning.
			if (m_DataCache.ContainsKey (key)) {
				return m_DataCache [key];
			}
			Log.w (string.Format ("Can't find key {0} in TDCreditJackpotItem", key));
			return null;
		}
	}
}
