/*
 * Loads TDCreditLanguage rows into a string-keyed cache and an ordered list and serves text by
 * key. Get and GetFormat return an empty string for a key that Helper.IsConfigStringValid rejects
 * and the stored text for a known key. For an unknown key they log a warning and return the key
 * itself. GetLanguageMetaData picks the file to load: the table name with the current language
 * prefix appended when that file exists, otherwise the base file.
 */
using System.Collections.Generic;
using Ixberex;
//auto generated class for Deft.DewTable 
namespace SydaTia.Game
{
	public static class TDCreditLanguageTable
	{
		static void CompleteRowAdd (TDCreditLanguage tdData)
		{
		}


		public static string Get (string key)
		{
			// Starts as the key, so a missing entry falls back to showing the key text.
			string retValue = key;
			if (!Helper.IsConfigStringValid (key))
			{
				return string.Empty;
			}

			if (m_DataCache.ContainsKey (key))
			{
				retValue = m_DataCache[key].value;
			}
			else
			{
				Log.w (string.Format ("Can't find key {0} in TDLanguage", key));
			}

			return retValue;
		}


		public static string GetFormat (string key, params object[] args)
		{
			string retValue = key;
			if (!Helper.IsConfigStringValid (key))
			{
				return string.Empty;
			}

			if (m_DataCache.ContainsKey (key))
			{
				retValue = m_DataCache[key].value;
			}
			else
			{
				Log.w (string.Format ("Can't find key {0} in TDLanguage", key));
			}

			// With params, a call that passes no extra arguments gets an empty array rather than
			// null, so string.Format still runs and braces in the text act as placeholders; a
			// value of "Win {0}" with the argument 5 gives "Win 5".
			return args != null ? string.Format (retValue, args) : retValue;
		}


		public static TDTableMetaData GetLanguageMetaData ()
		{
			string key = TSingleton<I18Mgr>.S.languagePrefix;
			string newName = FormatTableName (metaData.tableName, key);
			// If tableName is creditLanguage and the prefix is en, the file checked is
			// creditLanguage_en; when that file is absent, the unsuffixed metadata is returned.
			if (!TSingleton<FileMgr>.S.FileExists (TableHelper.GetTableFilePath (newName)))
			{
				return metaData;
			}

			// A new metadata object is created on each call with the same Parse callback, so
			// loading through it still fills this class's cache.
			return new TDTableMetaData (Parse, newName);
		}

		//返回带语言的表名 keyword_1
		static string FormatTableName (string rawName, string key)
		{
			return string.Format ("{0}_{1}", rawName, key);
		}


		//debug code
		public static void DumpAllKey ()
		{
			// Logs ids from the last row to the first.
			for (int i = m_DataList.Count - 1; i >= 0; i--)
			{
				Log.i (m_DataList[i].id);
			}
		}


		const string _fileName = "creditLanguage";

		static TDTableMetaData m_MetaData = new TDTableMetaData (Parse, _fileName);

		public static TDTableMetaData metaData { get { return m_MetaData; } }
		
		//runtime data cache
		static Dictionary <string, TDCreditLanguage> m_DataCache = new Dictionary<string, TDCreditLanguage>();
		
		//runtime data list that keep the order the same as the data table
		static List <TDCreditLanguage> m_DataList = new List<TDCreditLanguage>();
		
			
		//解析流		
		public static void Parse(byte[] fileData){
			m_DataCache.Clear();
			m_DataList.Clear();
			//解析数据
			DataStreamReader reader = new DataStreamReader(fileData);
			//获取数据数量
			int row = reader.GetRowCount();
			//获取每个字段对应的id
			int[] fields = reader.GetFieldIndex(TDCreditLanguage.GetFieldHeadIndex());
			
			for(int i = 0;i<row;++i){
				TDCreditLanguage memberInstance = new TDCreditLanguage();
				memberInstance.ReadRow(reader,fields);
				OnAddRow(memberInstance);
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}
			Log.i(string.Format("Parse Success {0}", "TDCreditLanguage"));
		}
		
		static void OnAddRow(TDCreditLanguage memberInstance){
			string key = memberInstance.id;		

			// A duplicate id keeps the first row's text; the later row is logged and dropped.
			if(m_DataCache.ContainsKey (key)){
				Log.e(string.Format("Invaild,  TDCreditLanguageTable Id already exists {0}",key));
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
		public static List <TDCreditLanguage> dataList{
			get{
				return m_DataList;
			}
		}
		
		//get the data by id
		public static TDCreditLanguage GetData(string key){
			// Unlike Get, this returns the whole row, and it returns null with a warning rather
			// than falling back to the key.
			if (m_DataCache.ContainsKey (key)) {
				return m_DataCache [key];
			}
			Log.w (string.Format ("Can't find key {0} in TDCreditLanguage", key));
			return null;
		}
	}
}
