/*
 * Loads the credit constants table into an id cache and an ordered list, then InitConst copies it
 * into a key-to-value string map that the typed getters read. Parse or Reload must run before
 * InitConst. Parse leaves the key map as it was, so InitConst must run again after each reload.
 * GetKeyStr, GetKeyInt and GetKeyBool look a key up in that map and return null, 0 or false when
 * it is absent.
 */
using System.Collections.Generic;
using Ixberex;
//auto generated class for Deft.DewTable 
namespace SydaTia.Game
{
	public static class TDCreditConstTable
	{
		static void CompleteRowAdd (TDCreditConst tdData)
		{
		}


		private static Dictionary<string, string> m_CreditConsts = new Dictionary<string, string>();
		
		/// <summary>
		/// 初始化常量数值
		/// </summary>
		public static void InitConst ()
		{
			// Cleared before refilling, so constants removed from the table disappear from the
			// map.
			m_CreditConsts.Clear();
			for (int i = 0; i < m_DataList.Count; i++)
			{
				// For a key repeated across rows, the first row's value is kept.
				if (!m_CreditConsts.ContainsKey (m_DataList[i].key))
				{
					m_CreditConsts.Add (m_DataList[i].key, m_DataList[i].value);
				}
			}
		}
		
		
		public static string GetKeyStr (string key)
		{
			if (m_CreditConsts.ContainsKey (key))
			{
				return m_CreditConsts[key];
			}

			return null;
		}
		
		
		public static int GetKeyInt (string key)
		{
			if (m_CreditConsts.ContainsKey (key))
			{
				// int.Parse throws FormatException when the stored text is not a whole number and
				// OverflowException when it is outside the int range. A missing key returns 0
				// instead, so a result of 0 does not tell an absent key from a stored zero.
				return int.Parse(m_CreditConsts[key]);
			}

			return 0;
		}
		
		
		public static bool GetKeyBool (string key)
		{
			if (m_CreditConsts.ContainsKey (key))
			{
				// Any positive integer counts as true: "1" or "12" give true, while "0" or "-1"
				// give false. Non-numeric text throws, as in GetKeyInt.
				int value = int.Parse (m_CreditConsts[key]);
				return value > 0;
			}

			return false;
		}


		const string _fileName = "creditConst";

		static TDTableMetaData m_MetaData = new TDTableMetaData (Parse, _fileName);

		public static TDTableMetaData metaData { get { return m_MetaData; } }
		
		//runtime data cache
		static Dictionary <int, TDCreditConst> m_DataCache = new Dictionary<int, TDCreditConst>();
		
		//runtime data list that keep the order the same as the data table
		static List <TDCreditConst> m_DataList = new List<TDCreditConst>();
		
			
		//解析流		
		public static void Parse(byte[] fileData){
			// Clears both id structures so that a reload replaces the rows.
			m_DataCache.Clear();
			m_DataList.Clear();
			//解析数据
			DataStreamReader reader = new DataStreamReader(fileData);
			//获取数据数量
			int row = reader.GetRowCount();
			//获取每个字段对应的id
			int[] fields = reader.GetFieldIndex(TDCreditConst.GetFieldHeadIndex());
			
			for(int i = 0;i<row;++i){
				TDCreditConst memberInstance = new TDCreditConst();
				memberInstance.ReadRow(reader,fields);
				OnAddRow(memberInstance);
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}
			Log.i(string.Format("Parse Success {0}", "TDCreditConst"));
		}
		
		static void OnAddRow(TDCreditConst memberInstance){
			int key = memberInstance.id;		

			// The first row with a given id wins; later duplicates are logged and dropped from
			// both the cache and the list.
			if(m_DataCache.ContainsKey (key)){
				Log.e(string.Format("Invaild,  TDCreditConstTable Id already exists {0}",key));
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
			// Equals the list length, because OnAddRow adds each accepted row to both.
			get{				
				return m_DataCache.Count;
			}
		}

		//get the data by index
		public static List <TDCreditConst> dataList{
			get{
				return m_DataList;
			}
		}
		
		//get the data by id
		public static TDCreditConst GetData(int key){
			if (m_DataCache.ContainsKey (key)) {
				return m_DataCache [key];
			}
			Log.w (string.Format ("Can't find key {0} in TDCreditConst", key));
			return null;
		}
	}
}
