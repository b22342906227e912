/*
 * Holds one row of the credit language table, a string id and its text, read from a
 * DataStreamReader with the two-column mapping from GetFieldHeadIndex. Unlike the other credit
 * rows, the id is a string, which the language table uses as its lookup key.
 */
using Ixberex;
using System.Collections.Generic;

//auto generated class for Deft.DewTable 
namespace SydaTia.Game
{
	public class TDCreditLanguage
	{
		public void Reset(){
		}
		private string m_Id;
		public string id{
			get{
				return m_Id;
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
			// Stops when MoreFieldOnRow returns -1; a row with no Value column leaves value null.
			while( ( field = dataR.MoreFieldOnRow()) != -1 ){
				switch(fieldIndex[field]){
				case 0:
					m_Id = dataR.ReadString();
					break;
				case 1:
					m_Value = dataR.ReadString();
					break;
				}
			}
		}
		public static Dictionary<string,int> GetFieldHeadIndex(){
			//得到表头对应的 每个字段的id，下标以schema为标准

			Dictionary <string,int> rowHead = new Dictionary<string, int>(2);
			rowHead.Add("Id",0);
			rowHead.Add("Value",1);

			return rowHead;
		}
	}
}
