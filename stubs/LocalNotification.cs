// Stand-in for the LocalNotification plugin (the phone's notification service): keeps a table of
// scheduled notifications (a send with the same id replaces, a cancel removes) and writes each call
// as one console line instead of posting anything.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
	private class Scheduled
	{
		public long Delay;   // seconds from the send until the first firing
		public long Repeat;  // seconds between firings; 0 for a one-shot
		public string Title;
		public string Text;
	}

	private static readonly Dictionary<int, Scheduled> scheduled = new Dictionary<int, Scheduled>();
	private static readonly object sync = new object();

	public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
	{
		Schedule(id, delay, 0, title, message);
		Debug.Log("Notification: id=" + id + " in " + delay + "s \"" + title + "\": " + message);
	}

	public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
	{
		Schedule(id, delay, timeout, title, message);
		Debug.Log("Notification: repeating id=" + id + " in " + delay + "s every " + timeout + "s \"" + title + "\": " + message);
	}

	public static void CancelNotification(int id)
	{
		lock (sync)
		{
			scheduled.Remove(id);
		}
		Debug.Log("Notification: cancel id=" + id);
	}

	private static void Schedule(int id, long delay, long repeat, string title, string text)
	{
		Scheduled entry = new Scheduled();
		entry.Delay = delay;
		entry.Repeat = repeat;
		entry.Title = title;
		entry.Text = text;
		lock (sync)
		{
			scheduled[id] = entry;
		}
	}
}
