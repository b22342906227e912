/*
 * Keeps scheduled notifications in an in-memory list and logs each change; CleanNotification drops
 * every entry.
 */
using System.Collections.Generic;

namespace Ixberex
{
	/// <summary>
	/// 本地推送: 记下已安排的通知(每天在hour点推送).
	/// </summary>
	public class NotificationMgr : TMonoSingleton<NotificationMgr>
	{
		private class Notification
		{
			public string title;
			public string msg;
			public int hour;
			public bool repeat;
		}

		private List<Notification> m_Notifications = new List<Notification>();

		public void CleanNotification()
		{
			m_Notifications.Clear();
			Log.i("[Notification] cleared");
		}

		public void SendNotification(string title, string msg, int hour, bool repeat)
		{
			m_Notifications.Add(new Notification { title = title, msg = msg, hour = hour, repeat = repeat });
			// hour 9 with title "A" and msg "B" logs "[Notification] 9:00 A - B".
			Log.i("[Notification] {0}:00 {1} - {2}", hour, title, msg);
		}
	}
}
