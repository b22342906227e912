/*
 * Holds one row of the credit jackpot item table and fills it from a DataStreamReader using the
 * column mapping built from GetFieldHeadIndex. amount and maxAmount are floats stored as EFloat,
 * and the integer columns are stored as EInt. shotTime stays a raw string until GetShotTimeList
 * first splits it on '|' into an int list, which is then cached on the row.
 */
using System;
using Ixberex;
using System.Collections.Generic;

//auto generated class for Deft.DewTable 
namespace SydaTia.Game
{
	public class TDCreditJackpotItem
	{
		private List<int> m_ShotTimeList;

		public void Reset(){
		}

		public List<int> GetShotTimeList()
		{
			// The list is built only on the first call. Later calls return the same instance, so a
			// caller that edits it changes what every later caller sees.
			if (m_ShotTimeList == null)
			{
				m_ShotTimeList = new List<int>();
				// Splits shotTime on '|' through Helper.String2ListInt.
				m_ShotTimeList = Helper.String2ListInt(this.shotTime, "|");
			}

			return m_ShotTimeList;
		}
		
		private EInt m_Id  = 0;
		public int id{
			get{
				return m_Id;
			}
		}
		private string m_PortId;
		public string portId{
			get{
				return m_PortId;
			}
		}
		private string m_Des;
		public string des{
			get{
				return m_Des;
			}
		}
		private string m_Type;
		public string type{
			get{
				return m_Type;
			}
		}
		private string m_RwdIcon;
		public string rwdIcon{
			get{
				return m_RwdIcon;
			}
		}
		private EFloat m_Amount  = 0f;
		public float amount{
			get{
				return m_Amount;
			}
		}
		private EInt m_CanDouble  = 0;
		public int canDouble{
			get{
				return m_CanDouble;
			}
		}
		private EInt m_Weight  = 0;
		public int weight{
			get{
				return m_Weight;
			}
		}
		private EFloat m_MaxAmount  = 0f;
		public float maxAmount{
			get{
				return m_MaxAmount;
			}
		}
		private string m_ShotTime;
		public string shotTime{
			get{
				return m_ShotTime;
			}
		}


		//解析成员		
		public void ReadRow(DataStreamReader dataR, int[] fieldIndex){
			int field = 0;
			// Reads until MoreFieldOnRow returns -1; ReadFloat is used only for the Amount and
			// MaxAmount columns, and ReadInt or ReadString for the rest.
			while( ( field = dataR.MoreFieldOnRow()) != -1 ){
				switch(fieldIndex[field]){
				case 0:
					m_Id = dataR.ReadInt();
					break;
				case 1:
					m_PortId = dataR.ReadString();
					break;
				case 2:
					m_Des = dataR.ReadString();
					break;
				case 3:
					m_Type = dataR.ReadString();
					break;
				case 4:
					m_RwdIcon = dataR.ReadString();
					break;
				case 5:
					m_Amount = dataR.ReadFloat();
					break;
				case 6:
					m_CanDouble = dataR.ReadInt();
					break;
				case 7:
					m_Weight = dataR.ReadInt();
					break;
				case 8:
					m_MaxAmount = dataR.ReadFloat();
					break;
				case 9:
					m_ShotTime = dataR.ReadString();
					break;
				}
			}
		}
		/// <summary>
		/// Indices 0 to 9 must match the switch in ReadRow; the Id column becomes the key of the
		/// table's id cache.
		/// </summary>
		public static Dictionary<string,int> GetFieldHeadIndex(){
			//得到表头对应的 每个字段的id，下标以schema为标准

			Dictionary <string,int> rowHead = new Dictionary<string, int>(10);
			rowHead.Add("Id",0);
			rowHead.Add("PortId",1);
			rowHead.Add("Des",2);
			rowHead.Add("Type",3);
			rowHead.Add("RwdIcon",4);
			rowHead.Add("Amount",5);
			rowHead.Add("CanDouble",6);
			rowHead.Add("Weight",7);
			rowHead.Add("MaxAmount",8);
			rowHead.Add("ShotTime",9);

			return rowHead;
		}
	}
}
