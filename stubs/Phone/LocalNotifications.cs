// Stands in for the phone's local notification service (the native plugin that schedules a notification; not its
// code). It prints what is scheduled instead of showing it later, and keeps the pending ones in
// Scheduled so a run or a test can read them.
using System;
using System.Collections.Generic;

public static class LocalNotifications
{
	public class Notification
	{
		public int id;
		public DateTime fireDate;
		public string message;
	}

	public static readonly List<Notification> Scheduled = new List<Notification>();

	/// <summary>Replaces a pending notification with the same id, as the phone does.</summary>
	public static void Schedule(int id, DateTime fireDate, string title, string message)
	{
		Scheduled.RemoveAll(n => n.id == id);
		Scheduled.Add(new Notification { id = id, fireDate = fireDate, message = message });
		Console.WriteLine("[notification] " + id + " scheduled for " + fireDate.ToString("yyyy-MM-dd HH:mm") + ": " + title + ": " + message);
	}
}
