/*
 * Parses a tab-separated UTF-8 table into one header row and a list of data rows, then reads it
 * through a cursor. MoreFieldOnRow moves the cursor across the columns of the current row and on
 * to the next row at its end, and the Read methods parse the cell under the cursor.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Ixberex
{
	/// <summary>
	/// 表数据读取: 纯文本表, 第一行是列名, 之后每行一条数据, 列之间用 Tab 分隔 (UTF-8).
	/// 每行先用 MoreFieldOnRow 取下一列的下标 (行尾返回 -1 并转到下一行), 再按需 ReadInt/ReadFloat/ReadString;
	/// 不读的列直接跳过.
	/// </summary>
	public class DataStreamReader
	{
		private string[] m_Heads;
		private List<string[]> m_Rows = new List<string[]>();
		private int m_Row;
		/// <summary>
		/// Starts at -1 so the first MoreFieldOnRow call returns column 0.
		/// </summary>
		private int m_Field = -1;

		public DataStreamReader(byte[] data)
		{
			// Dropping a leading BOM keeps it out of the first header name, which would otherwise
			// fail to match in GetFieldIndex.
			string text = Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
			string[] lines = text.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].TrimEnd('\r');
				// Blank or whitespace-only lines are skipped anywhere in the file, so they count
				// as neither the header nor a row.
				if (line.Trim().Length == 0)
				{
					continue;
				}

				string[] cells = line.Split('\t');
				if (m_Heads == null)
				{
					m_Heads = cells;
					for (int h = 0; h < m_Heads.Length; h++)
					{
						// Only header names are trimmed; data cells keep their spaces, and
						// ReadString returns them as they are.
						m_Heads[h] = m_Heads[h].Trim();
					}
				}
				else
				{
					m_Rows.Add(cells);
				}
			}

			if (m_Heads == null)
			{
				m_Heads = new string[0];
			}
		}

		public int GetRowCount()
		{
			return m_Rows.Count;
		}

		/// <summary>
		/// 文件中每一列对应的字段 id (表类给出的列名->id), 没有的列为 -1.
		/// </summary>
		public int[] GetFieldIndex(Dictionary<string, int> fieldHeadIndex)
		{
			int[] index = new int[m_Heads.Length];
			for (int i = 0; i < m_Heads.Length; i++)
			{
				int id;
				// A header that has no id in the map gets -1; two equal headers get the same id.
				index[i] = fieldHeadIndex.TryGetValue(m_Heads[i], out id) ? id : -1;
			}

			return index;
		}

		public int MoreFieldOnRow()
		{
			// With three headers it returns 0, 1, 2, then -1 while moving to the next row, so
			// cells past the header count are never visited.
			if (++m_Field < m_Heads.Length)
			{
				return m_Field;
			}

			m_Row++;
			m_Field = -1;
			return -1;
		}

		public string ReadString()
		{
			string[] cells = m_Rows[m_Row];
			// A row shorter than the header reads as empty here, which ReadInt and ReadFloat turn
			// into 0.
			return m_Field < cells.Length ? cells[m_Field] : string.Empty;
		}

		public int ReadInt()
		{
			string value = ReadString().Trim();
			return value.Length == 0 ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
		}

		public float ReadFloat()
		{
			string value = ReadString().Trim();
			return value.Length == 0 ? 0f : float.Parse(value, CultureInfo.InvariantCulture);
		}
	}
}
