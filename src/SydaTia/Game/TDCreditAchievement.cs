/*
 * Holds one row of an achievement table: id, server id, title, description, type id and value,
 * goal, difficulty and point count, all read-only after loading. GetFieldHeadIndex maps column
 * header names to slot numbers 0 to 8, and ReadRow uses an index array built on those numbers to
 * route each field on a row to its member.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public class TDCreditAchievement
    {
        /// <summary>
        /// Members not present in a row keep these defaults, 0 or null; the int getters and
        /// assignments rely on EInt converting to and from int.
        /// </summary>
        EInt m_Id = 0;
        string m_ServerId = null;
        string m_Title = null;
        string m_Des = null;
        string m_TypeId = null;
        string m_TypeVal = null;
        string m_QuestGoal = null;
        EInt m_Difficulty = 0;
        EInt m_PtNum = 0;

        public void Reset()
        {
            
        }


        public int id { get { return m_Id; } }
        public string serverId { get { return m_ServerId; } }
        public string title { get { return m_Title; } }
        public string des { get { return m_Des; } }
        public string typeId { get { return m_TypeId; } }
        public string typeVal { get { return m_TypeVal; } }
        public string questGoal { get { return m_QuestGoal; } }
        public int difficulty { get { return m_Difficulty; } }
        public int ptNum { get { return m_PtNum; } }

	    public void ReadRow(DataStreamReader dataR, int[] fieldIndex)
	    {
            // The result of MoreFieldOnRow indexes fieldIndex until it returns -1 at the end of
            // the row; fieldIndex turns that position into a slot number, so column order can
            // differ from slot order. Example: if fieldIndex[2] is 8, the field at that position
            // is read as int into m_PtNum; slot numbers outside 0 to 8 are skipped.
            int curField = -1;
            while ((curField = dataR.MoreFieldOnRow()) != -1)
            {                
                switch (fieldIndex[curField])
                {                    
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
                        m_TypeId = dataR.ReadString();
                        break;
                    case 5:
                        m_TypeVal = dataR.ReadString();
                        break;
                    case 6:
                        m_QuestGoal = dataR.ReadString();
                        break;
                    case 7:
                        m_Difficulty = dataR.ReadInt();
                        break;                  
                    case 8:
                        m_PtNum = dataR.ReadInt();
                        break;                  
                    default:
                        break;
                }
            }
	    }
	
	    public static Dictionary<string, int> GetFieldHeadIndex()
	    {
		    // Capacity 9 matches the nine slots; the numbers here must agree with the cases in
		    // ReadRow.
		    var dicIndex = new Dictionary<string, int>(9); 
		    dicIndex.Add("Id", 0);
		    dicIndex.Add("ServerId", 1);
		    dicIndex.Add("Title", 2);
		    dicIndex.Add("Des", 3);
		    dicIndex.Add("TypeId", 4);
		    dicIndex.Add("TypeVal", 5);
		    dicIndex.Add("QuestGoal", 6);
		    dicIndex.Add("Difficulty", 7);
		    dicIndex.Add("PtNum", 8);
		    return dicIndex;
	    }
    }
}
