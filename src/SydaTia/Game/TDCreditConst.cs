/*
 * Holds one row of the credit constants table, an integer id and a key/value string pair, and
 * fills itself from a DataStreamReader using the column mapping built from GetFieldHeadIndex.
 */
using Ixberex;
using System.Collections.Generic;

//auto generated class for Deft.DewTable 
namespace SydaTia.Game
{
	public class TDCreditConst
	{
		public void Reset(){
		}
		private EInt m_Id  = 0;
		public int id{
			get{
				return m_Id;
			}
		}
		private string m_Key;
		public string key{
			get{
				return m_Key;
			}
		}
		private string m_Value;
		public string value{
			get{
				return m_Value;
			}
		}


		//解析成员		
		public void ReadRow(DataStreamReader dataR, int[] fieldIndex){
			int field = 0;
			// Reads until MoreFieldOnRow returns -1; fieldIndex turns the position it returns into
			// the schema index that the switch dispatches on.
			while( ( field = dataR.MoreFieldOnRow()) != -1 ){
				switch(fieldIndex[field]){
				case 0:
					m_Id = dataR.ReadInt();
					break;
				case 1:
					m_Key = dataR.ReadString();
					break;
				case 2:
					m_Value = dataR.ReadString();
					break;
				}
			}
		}
		public static Dictionary<string,int> GetFieldHeadIndex(){
			//得到表头对应的 每个字段的id，下标以schema为标准

			Dictionary <string,int> rowHead = new Dictionary<string, int>(3);
			// These indices must stay in step with the cases in ReadRow.
			rowHead.Add("Id",0);
			rowHead.Add("Key",1);
			rowHead.Add("Value",2);

			return rowHead;
		}
	}
}
