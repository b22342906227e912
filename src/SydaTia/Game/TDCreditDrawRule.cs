/*
 * Holds one row of the credit draw rule table: id, tip text, type, icon name, amount, weight and
 * limit count. ReadRow fills the fields from a DataStreamReader, dispatching on the schema index
 * that the reader's field mapping gives each column. GetFieldHeadIndex supplies the
 * header-name-to-index map that the mapping is built from. Integer columns are stored as EInt and
 * handed out as int through the getters.
 */
using System;
using Ixberex;
using System.Collections.Generic;

//auto generated class for Deft.DewTable 
namespace SydaTia.Game
{
	public class TDCreditDrawRule
	{
		public void Reset(){
		}
		private EInt m_Id  = 0;
		public int id{
			get{
				return m_Id;
			}
		}
		private string m_Tips;
		public string tips{
			get{
				return m_Tips;
			}
		}
		private string m_Type;
		public string type{
			get{
				return m_Type;
			}
		}
		private string m_DesIcon;
		public string desIcon{
			get{
				return m_DesIcon;
			}
		}
		private EInt m_Amount  = 0;
		public int amount{
			get{
				return m_Amount;
			}
		}
		private EInt m_Weight  = 0;
		public int weight{
			get{
				return m_Weight;
			}
		}
		private EInt m_LimitCount  = 0;
		public int limitCount{
			get{
				return m_LimitCount;
			}
		}


		//解析成员		
		public void ReadRow(DataStreamReader dataR, int[] fieldIndex){
			int field = 0;
			// Loops until MoreFieldOnRow returns -1; a column whose mapped index has no case here
			// is not read by this method, and the field it would have set keeps its default.
			while( ( field = dataR.MoreFieldOnRow()) != -1 ){
				switch(fieldIndex[field]){
				case 0:
					m_Id = dataR.ReadInt();
					break;
				case 1:
					m_Tips = dataR.ReadString();
					break;
				case 2:
					m_Type = dataR.ReadString();
					break;
				case 3:
					m_DesIcon = dataR.ReadString();
					break;
				case 4:
					m_Amount = dataR.ReadInt();
					break;
				case 5:
					m_Weight = dataR.ReadInt();
					break;
				case 6:
					m_LimitCount = dataR.ReadInt();
					break;
				}
			}
		}
		/// <summary>
		/// Indices 0 to 6 must match the cases in ReadRow; changing a header name here changes
		/// which file column feeds each field.
		/// </summary>
		public static Dictionary<string,int> GetFieldHeadIndex(){
			//得到表头对应的 每个字段的id，下标以schema为标准

			Dictionary <string,int> rowHead = new Dictionary<string, int>(7);
			rowHead.Add("Id",0);
			rowHead.Add("Tips",1);
			rowHead.Add("Type",2);
			rowHead.Add("DesIcon",3);
			rowHead.Add("Amount",4);
			rowHead.Add("Weight",5);
			rowHead.Add("LimitCount",6);

			return rowHead;
		}
	}
}
