using UnityEngine;
using calvovo;

/// <summary>
/// The reminder the phone shows the next day. SystemMessages 2 to 10 follow the daily boost
/// unlocks (2 names the boost of day 1, Super Finish, up to 10 for the boost of day 9 and
/// later), and 1 is the title. Each finished game replaces the pending reminder.
/// </summary>
public static class NotificationController
{
	private const int reminderId = 1;

	/// <summary>
	/// Today's streak unlocks boost number consecutiveDays, so tomorrow's unlocks the next one.
	/// </summary>
	public static void Refresh()
	{
		int nextDay = Mathf.Min(AccSession.CurrentStatus.consecutiveDays + 1, 9);
		string title = LanguageScript.GetText(LanguageScript.StringType.SystemMessages, 1);
		string message = LanguageScript.GetText(LanguageScript.StringType.SystemMessages, nextDay + 1);
		Tool.Log("NotificationController.Refresh(day: " + nextDay + ")");
		LocalNotifications.Schedule(reminderId, System.DateTime.Now.AddDays(1), title, message);
	}
}
