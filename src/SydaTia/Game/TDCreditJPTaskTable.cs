/*
 * Loads TDCreditJPTask rows into an id cache and an ordered list and offers three derived views.
 * InitServerDict fills a map keyed by serverId, GetJpTasksByType builds per-limitType lists on
 * demand, and GetGlobalJpTask returns the rows whose limitType is not zero. Parse clears the two
 * on-demand caches so they are rebuilt from the new rows. The serverId map is not cleared, so
 * InitServerDict must run again after every Parse or Reload. GetJPTaskShowByLevel scans the list
 * on each call.
 */
using System.Collections.Generic;
using Ixberex;
//auto generated class for Deft.DewTable 
namespace SydaTia.Game
{
	public static class TDCreditJPTaskTable
	{
		static void CompleteRowAdd (TDCreditJPTask tdData)
		{
		}




		#region 批量获得每个广告任务的信息
		private static Dictionary<string, TDCreditJPTask> m_DictServerJPTask =
			new Dictionary<string, TDCreditJPTask>();

		public static Dictionary<string, TDCreditJPTask> dictServerJPTask => m_DictServerJPTask;

		/// <summary>
		/// 初始化奖池任务
		/// </summary>
		public static void InitServerDict ()
		{
			// Rebuilt from scratch on each call, reading m_DataList in table order.
			m_DictServerJPTask.Clear();
			for (int i = 0; i < m_DataList.Count; i++)
			{
				// For a shared serverId, the first row in table order wins.
				if (!m_DictServerJPTask.ContainsKey (m_DataList[i].serverId))
				{
					m_DictServerJPTask.Add (m_DataList[i].serverId, m_DataList[i]);
				}
			}
		}


		public static TDCreditJPTask GetJPTaskConf (string serverId)
		{
			if (m_DictServerJPTask.ContainsKey (serverId))
			{
				return m_DictServerJPTask[serverId];
			}

			// Returns null for an unknown serverId; no warning is logged here, unlike GetData.
			return null;
		}

		#endregion


		private static List<TDCreditJPTask> m_LstJPTask;
		
		/// <summary>
		/// Cache of GetJpTasksByType results keyed by limitType. A returned list is the cached
		/// instance, so edits to it persist until Parse clears the cache.
		/// </summary>
		public static Dictionary<int, List <TDCreditJPTask>> m_DicJPTask = new Dictionary<int, List <TDCreditJPTask>>();

		/// <summary>
		/// 根据type获取任务列表
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static List<TDCreditJPTask> GetJpTasksByType (int type)
		{
			// A type with no rows still caches an empty list, so later calls return it without
			// rescanning; type 3 with no matching rows maps to an empty list.
			if (m_DicJPTask.ContainsKey (type))
			{
				return m_DicJPTask[type];
			}

			List<TDCreditJPTask> tmpList = new List<TDCreditJPTask>();

			for (int i = 0; i < dataList.Count; i++)
			{
				if (dataList[i].limitType == type)
				{
					tmpList.Add (dataList[i]);
				}
			}

			m_DicJPTask.Add (type, tmpList);

			return tmpList;
		}


		/// <summary>
		/// 根据等级获取任务
		/// </summary>
		/// <param name="level"></param>
		public static TDCreditJPTask GetJPTaskShowByLevel (int level)
		{
			for (int i = 0; i < dataList.Count; i++)
			{
				// Only rows with limitType 0 are considered, matched where limitValue equals
				// level. The first such row in table order is returned, or null if there is none.
				if (dataList[i].limitType == 0 && dataList[i].limitValue == level)
				{
					return dataList[i];
				}
			}

			return null;
		}


		public static List<TDCreditJPTask> GetGlobalJpTask ()
		{
			// The cached list is reused only when it is non-empty, so a table with no rows of
			// non-zero limitType is rescanned on every call.
			if (m_LstJPTask != null && m_LstJPTask.Count > 0)
			{
				return m_LstJPTask;
			}

			m_LstJPTask = new List<TDCreditJPTask>();

			for (int i = 0; i < dataList.Count; i++)
			{
				// Includes every row whose limitType is not 0, in table order; these are exactly
				// the rows GetJPTaskShowByLevel ignores.
				if (dataList[i].limitType != 0)
				{
					m_LstJPTask.Add (dataList[i]);
				}
			}

			return m_LstJPTask;
		}


		const string _fileName = "creditJPTask";

		static TDTableMetaData m_MetaData = new TDTableMetaData (Parse, _fileName);

		public static TDTableMetaData metaData { get { return m_MetaData; } }
		
		//runtime data cache
		static Dictionary <int, TDCreditJPTask> m_DataCache = new Dictionary<int, TDCreditJPTask>();
		
		//runtime data list that keep the order the same as the data table
		static List <TDCreditJPTask> m_DataList = new List<TDCreditJPTask>();
		
			
		//解析流		
		public static void Parse(byte[] fileData){
			m_DataCache.Clear();
			m_DataList.Clear();
			// Resetting the derived caches here keeps them from serving rows from the previous
			// load.
			m_DicJPTask.Clear();
			m_LstJPTask = null;
			//解析数据
			DataStreamReader reader = new DataStreamReader(fileData);
			//获取数据数量
			int row = reader.GetRowCount();
			//获取每个字段对应的id
			int[] fields = reader.GetFieldIndex(TDCreditJPTask.GetFieldHeadIndex());
			
			for(int i = 0;i<row;++i){
				TDCreditJPTask memberInstance = new TDCreditJPTask();
				memberInstance.ReadRow(reader,fields);
				OnAddRow(memberInstance);
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}
			Log.i(string.Format("Parse Success {0}", "TDCreditJPTask"));
		}
		
		static void OnAddRow(TDCreditJPTask memberInstance){
			int key = memberInstance.id;		

			if(m_DataCache.ContainsKey (key)){
				Log.e(string.Format("Invaild,  TDCreditJPTaskTable Id already exists {0}",key));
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
		public static List <TDCreditJPTask> dataList{
			get{
				return m_DataList;
			}
		}
		
		//get the data by id
		public static TDCreditJPTask GetData(int key){
			if (m_DataCache.ContainsKey (key)) {
				return m_DataCache [key];
			}
			Log.w (string.Format ("Can't find key {0} in TDCreditJPTask", key));
			return null;
		}
	}
}
