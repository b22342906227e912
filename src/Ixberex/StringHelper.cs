/*
 * Joins values into one string. StringBuilder.Append adds nothing for a null entry, so ("a", null,
 * 1) gives "a1".
 */
using System.Text;

namespace Ixberex
{
	public static class StringHelper
	{
		/// <summary>
		/// 按顺序拼接各参数的字符串形式, 如("体力", "+", 3)得到"体力+3".
		/// </summary>
		public static string MakeString(params object[] args)
		{
			var builder = new StringBuilder();
			for (int i = 0; i < args.Length; i++)
			{
				builder.Append(args[i]);
			}
			return builder.ToString();
		}
	}
}
