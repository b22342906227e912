using System.Collections.Generic;
using Ixberex;
//auto generated class for Deft.DewTable 
namespace SydaTia.Game
{
	public static class TDCreditDrawRuleTable
	{
		static void CompleteRowAdd (TDCreditDrawRule tdData)
		{
		}


		const string _fileName = "creditDrawRule";

		static TDTableMetaData m_MetaData = new TDTableMetaData (Parse, _fileName);

		public static TDTableMetaData metaData { get { return m_MetaData; } }
		
		//runtime data cache
		static Dictionary <int, TDCreditDrawRule> m_DataCache = new Dictionary<int, TDCreditDrawRule>();
		
		//runtime data list that keep the order the same as the data table
		static List <TDCreditDrawRule> m_DataList = new List<TDCreditDrawRule>();
		
			
		//解析流		
		public static void Parse(byte[] fileData){
			m_DataCache.Clear();
			m_DataList.Clear();
			//解析数据
			DataStreamReader reader = new DataStreamReader(fileData);
			//获取数据数量
			int row = reader.GetRowCount();
			//获取每个字段对应的id
			int[] fields = reader.GetFieldIndex(TDCreditDrawRule.GetFieldHeadIndex());
			
			for(int i = 0;i<row;++i){
				TDCreditDrawRule memberInstance = new TDCreditDrawRule();
				memberInstance.ReadRow(reader,fields);
				OnAddRow(memberInstance);
				memberInstance.Reset();
				CompleteRowAdd(memberInstance);
			}
			Log.i(string.Format("Parse Success {0}", "TDCreditDrawRule"));
		}
		
		static void OnAddRow(TDCreditDrawRule memberInstance){
			int key = memberInstance.id;		

			if(m_DataCache.ContainsKey (key)){
				Log.e(string.Format("Invaild,  TDCreditDrawRuleTable Id already exists {0}",key));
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
		public static List <TDCreditDrawRule> dataList{
			get{
				return m_DataList;
			}
		}
		
		//get the data by id
		public static TDCreditDrawRule GetData(int key){
			if (m_DataCache.ContainsKey (key)) {
				return m_DataCache [key];
			}
			Log.w (string.Format ("Can't find key {0} in TDCreditDrawRule", key));
			return null;
		}
	}
}
