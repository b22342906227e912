/*
 * Holds one TDCreditJPTask row, whose limitType and limitValue are the values TDCreditJPTaskTable
 * filters on and whose serverId keys that table's secondary index. ReadRow copies each column from
 * a DataStreamReader into the field chosen by its schema index. GetFieldHeadIndex gives the twelve
 * header names and indices that the mapping relies on. Numeric columns are stored as EInt and
 * returned as int.
 */
using Ixberex;
using System.Collections.Generic;

//auto generated class for Deft.DewTable 
namespace SydaTia.Game
{
	public class TDCreditJPTask
	{
		public void Reset(){
		}
		private EInt m_Id  = 0;
		public int id{
			get{
				return m_Id;
			}
		}
		private string m_ServerId;
		public string serverId{
			get{
				return m_ServerId;
			}
		}
		private string m_Title;
		public string title{
			get{
				return m_Title;
			}
		}
		private string m_Des;
		public string des{
			get{
				return m_Des;
			}
		}
		private EInt m_LimitType  = 0;
		public int limitType{
			get{
				return m_LimitType;
			}
		}
		private EInt m_LimitValue  = 0;
		public int limitValue{
			get{
				return m_LimitValue;
			}
		}
		private EInt m_NeedNew  = 0;
		public int needNew{
			get{
				return m_NeedNew;
			}
		}
		private string m_QuestGoal;
		public string questGoal{
			get{
				return m_QuestGoal;
			}
		}
		private EInt m_CanDouble  = 0;
		public int canDouble{
			get{
				return m_CanDouble;
			}
		}
		private EInt m_PtNum  = 0;
		public int ptNum{
			get{
				return m_PtNum;
			}
		}
		private string m_Handler;
		public string handler{
			get{
				return m_Handler;
			}
		}
		private string m_Data;
		public string data{
			get{
				return m_Data;
			}
		}


		//解析成员		
		public void ReadRow(DataStreamReader dataR, int[] fieldIndex){
			int field = 0;
			// Reads until MoreFieldOnRow returns -1; any field absent from a row keeps its
			// default, which is 0 for the numeric fields and null for the strings.
			while( ( field = dataR.MoreFieldOnRow()) != -1 ){
				switch(fieldIndex[field]){
				case 0:
					m_Id = dataR.ReadInt();
					break;
				case 1:
					m_ServerId = dataR.ReadString();
					break;
				case 2:
					m_Title = dataR.ReadString();
					break;
				case 3:
					m_Des = dataR.ReadString();
					break;
				case 4:
					m_LimitType = dataR.ReadInt();
					break;
				case 5:
					m_LimitValue = dataR.ReadInt();
					break;
				case 6:
					m_NeedNew = dataR.ReadInt();
					break;
				case 7:
					m_QuestGoal = dataR.ReadString();
					break;
				case 8:
					m_CanDouble = dataR.ReadInt();
					break;
				case 9:
					m_PtNum = dataR.ReadInt();
					break;
				case 10:
					m_Handler = dataR.ReadString();
					break;
				case 11:
					m_Data = dataR.ReadString();
					break;
				}
			}
		}
		/// <summary>
		/// Indices 0 to 11 must line up with the switch in ReadRow; the capacity of 12 matches the
		/// number of entries.
		/// </summary>
		public static Dictionary<string,int> GetFieldHeadIndex(){
			//得到表头对应的 每个字段的id，下标以schema为标准

			Dictionary <string,int> rowHead = new Dictionary<string, int>(12);
			rowHead.Add("Id",0);
			rowHead.Add("ServerId",1);
			rowHead.Add("Title",2);
			rowHead.Add("Des",3);
			rowHead.Add("LimitType",4);
			rowHead.Add("LimitValue",5);
			rowHead.Add("NeedNew",6);
			rowHead.Add("QuestGoal",7);
			rowHead.Add("CanDouble",8);
			rowHead.Add("PtNum",9);
			rowHead.Add("Handler",10);
			rowHead.Add("Data",11);

			return rowHead;
		}
	}
}
