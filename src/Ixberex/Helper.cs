/*
 * Static parsers that turn config strings into bools, numbers, vectors, colours and lists. Numbers
 * use the invariant culture, so a dot is the decimal separator whatever the device locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 配置字符串解析.
	/// </summary>
	public static class Helper
	{
		public static bool IsConfigStringValid(string s)
		{
			return !string.IsNullOrEmpty(s);
		}

		/// <summary>
		/// "1"/"true"(不区分大小写)为true.
		/// </summary>
		public static bool String2Bool(string s)
		{
			// Trimming lets " TRUE " count as true; any other text, such as "yes" or "0", is
			// false.
			s = s.Trim();
			return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
		}

		public static float String2Float(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// "x,y,z"(也可用'|'分隔, 可带括号); 缺少的分量为0.
		/// </summary>
		public static Vector3 String2Vector3(string s)
		{
			// "(1,2)" gives (1, 2, 0); "1|2|3" gives (1, 2, 3).
			string[] parts = s.Trim('(', ')', ' ').Split(',', '|');
			var v = Vector3.zero;
			if (parts.Length > 0) v.x = String2Float(parts[0]);
			if (parts.Length > 1) v.y = String2Float(parts[1]);
			if (parts.Length > 2) v.z = String2Float(parts[2]);
			return v;
		}

		/// <summary>
		/// 十六进制颜色"RRGGBB"或"RRGGBBAA"(可带'#').
		/// </summary>
		public static Color String2ColorHex(string s)
		{
			s = s.TrimStart('#');
			// "#FF8000" gives r 1, g 128/255 ≈ 0.502, b 0, and a 1, because no alpha pair is
			// present.
			float r = Convert.ToInt32(s.Substring(0, 2), 16) / 255f;
			float g = Convert.ToInt32(s.Substring(2, 2), 16) / 255f;
			float b = Convert.ToInt32(s.Substring(4, 2), 16) / 255f;
			float a = s.Length >= 8 ? Convert.ToInt32(s.Substring(6, 2), 16) / 255f : 1f;
			return new Color(r, g, b, a);
		}

		public static List<string> String2ListString(string s, string sep)
		{
			var result = new List<string>();
			if (string.IsNullOrEmpty(s))
			{
				return result;
			}
			// With ";" as the separator, "a;;b" gives [a, b]; a piece of only spaces survives the
			// split and becomes "" after Trim.
			foreach (string part in s.Split(new[] { sep }, StringSplitOptions.RemoveEmptyEntries))
			{
				result.Add(part.Trim());
			}
			return result;
		}

		public static List<int> String2ListInt(string s, string sep)
		{
			// Each trimmed piece is parsed with the invariant culture, so "1, 2, 3" with "," gives
			// [1, 2, 3].
			return String2ListString(s, sep).ConvertAll(p => int.Parse(p, CultureInfo.InvariantCulture));
		}

		public static List<float> String2ListFloat(string s, string sep)
		{
			return String2ListString(s, sep).ConvertAll(p => String2Float(p));
		}

		public static int[] String2IntArray(string s, string sep)
		{
			return String2ListInt(s, sep).ToArray();
		}
	}
}
