/*
 * Minutes are not capped at 59: 3725 seconds gives "62:05".
 */
namespace Ixberex
{
	public static class DateFormatHelper
	{
		/// <summary>
		/// 秒数格式化为"分:秒", 如125得到"02:05".
		/// </summary>
		public static string FormatTime(int seconds)
		{
			return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
		}
	}
}
