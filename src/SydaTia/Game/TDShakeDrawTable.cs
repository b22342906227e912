//Generate
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
	/// <summary>
	/// Static store of every TDShakeDraw row, held both in a dictionary keyed by id and in a list
	/// in file order. m_MetaData ties the "shakeDraw" name to Parse.
	/// </summary>
	public static class TDShakeDrawTable
	{
		private static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "shakeDraw");
		public static TDTableMetaData metaData
		{
			get { return m_MetaData; }
		}

		private static Dictionary<int, TDShakeDraw> m_DataCache = new Dictionary<int, TDShakeDraw>();
		private static List<TDShakeDraw> m_DataList = new List<TDShakeDraw>();
		private static void CompleteRowAdd( TDShakeDraw tdData )
		{
		}
		/// <summary>
		/// Both collections are cleared first, so each call replaces all earlier rows. For each
		/// row, a new TDShakeDraw is read and added. Reset and CompleteRowAdd run after the add and
		/// are empty here.
		/// </summary>
		public static void Parse(byte[] fileData)
		{
			m_DataCache.Clear();
			m_DataList.Clear();
			DataStreamReader dataReader = new DataStreamReader(fileData);
			int nCount = dataReader.GetRowCount();
			int[] nFieldIndex = dataReader.GetFieldIndex(TDShakeDraw.GetFieldHeadIndex());
			for(int i = 0; i < nCount; ++i)
			{
				TDShakeDraw tdInfo = new TDShakeDraw();
				tdInfo.ReadRow(dataReader, nFieldIndex);
				OnAddRow(tdInfo);
				tdInfo.Reset();
				CompleteRowAdd( tdInfo );
			}
			Ixberex.Log.i(string.Format("Parse Success TDShakeDraw"));
		}
		/// <summary>
		/// A duplicate id logs an error and drops the later row, so the first row with that id wins
		/// and the list and dictionary keep the same count.
		/// </summary>
		private static void OnAddRow( TDShakeDraw memberInstance )
		{
			int key = memberInstance.id;
			if(m_DataCache.ContainsKey(key))
			{
				Ixberex.Log.e(string.Format("Invaild,  TDShakeDrawTable Id already exists {0}", key));
				return;
			}
			m_DataCache.Add(key, memberInstance);
			m_DataList.Add(memberInstance);
		}
		public static void Reload(byte[] fileData)
		{
			Parse(fileData);
		}

		public static int count
		{
			get { return m_DataCache.Count; }
		}
		public static List<TDShakeDraw> dataList
		{
			get { return m_DataList; }
		}

		/// <summary>
		/// An unknown key logs a warning and returns null, so callers must check the result.
		/// </summary>
		public static TDShakeDraw GetData(int key)
		{
			if(m_DataCache.ContainsKey(key))
				return m_DataCache[key];
			Ixberex.Log.w(string.Format("Can't find key {0} in TDShakeDraw", key));
			return null;
		}
	}
}
