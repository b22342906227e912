/*
 * Routes messages to Unity's Debug log at three levels, formatting only when arguments are given.
 */
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 日志: i/w/e 对应引擎的Log/LogWarning/LogError; 带参数时msg作为格式串.
	/// </summary>
	public static class Log
	{
		public static void i(object msg, params object[] args)
		{
			Debug.Log(Format(msg, args));
		}

		public static void w(object msg, params object[] args)
		{
			Debug.LogWarning(Format(msg, args));
		}

		public static void e(object msg, params object[] args)
		{
			Debug.LogError(Format(msg, args));
		}

		private static object Format(object msg, object[] args)
		{
			// Without args msg is passed as is, so "{0}" logs literally instead of throwing
			// FormatException; a non-string msg is never formatted.
			if (args == null || args.Length == 0 || !(msg is string))
			{
				return msg;
			}
			return string.Format((string)msg, args);
		}
	}
}
