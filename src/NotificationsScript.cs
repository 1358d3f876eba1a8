/*
 * Schedules thirteen weekly repeating local reminders the first time the game starts, unless the
 * version is 3. A PlayerPrefs flag is saved so later starts skip scheduling. Each reminder fires a
 * multiple of 12 hours from now. Its text is drawn at random from the Friday, Saturday or regular
 * list, chosen by the local weekday on which its first firing falls. The text is fixed at
 * scheduling, so every weekly repeat shows the same message.
 */
using UnityEngine;
using System;

public class NotificationsScript : MonoBehaviour {

	/// <summary>
	/// Repeat interval for every reminder: 604800 seconds.
	/// </summary>
	public const long WEEK_SECONDS = 60 * 60 * 24 * 7;
	public const long DAY_SECONDS = 60 * 60 * 24;

	/// <summary>
	/// Public, so the Inspector can replace these; an empty array makes the random pick below
	/// throw.
	/// </summary>
	public string [] notifTextsRegular = new string[]{ "Show your friends how to play",
													  "Show your family",
													  "Don’t forget your lesson today",
													  "Time for fun! Let’s go!",
													  "Don’t miss your reward today",
													  "You gonna lose you reward today!",
													  "Chopin is waiting for you",
													  "Bach is wating for you",
													  "Get your daily reward"};
	
	public string [] notifTextsFriday = new string[] {"Weekend is coming. Have fun!",
													  "Let’s play before weekend"};

	public string [] notifTextsSaturday = new string[] {"Weekend! Let’s have some fun playing",
														"Weekend is no excuse. Let’s play!",
													    "Show time. Let’s play"};

	/// <summary>
	/// Static, so every instance draws from one generator.
	/// </summary>
	private static System.Random random = new System.Random();

	/// <summary>
	/// Added to every local id, so local ids 1 to 13 become distinct platform notification ids.
	/// </summary>
	private int idModifier = 1684;
	// Use this for initialization
	void Start () 
	{
		
		// Runs only when the flag was never saved and the version is not 3.
		if (!WasNotificationsSet() && PianoTouchScript.version != 3)
		{
			SetAllNotifications();
		}
	}

	private void SetAllNotifications()
	{
		// Delays step by 12 hours from 12 h to 156 h, so firings are spread over six and a half
		// days and then repeat weekly; for example, 36 h after a Thursday 20:00 start is Saturday
		// 08:00, which uses the Saturday texts.
		SetRepeatingNotification(1, 60 * 60 * 12, WEEK_SECONDS);
		SetRepeatingNotification(2, DAY_SECONDS, WEEK_SECONDS);
		SetRepeatingNotification(3, 60 * 60 * 36, WEEK_SECONDS);
		SetRepeatingNotification(4, 60 * 60 * 48, WEEK_SECONDS);
		SetRepeatingNotification(5, 60 * 60 * 60, WEEK_SECONDS);
		SetRepeatingNotification(6, 60 * 60 * 72, WEEK_SECONDS);
		SetRepeatingNotification(7, 60 * 60 * 84, WEEK_SECONDS);
		SetRepeatingNotification(8, 60 * 60 * 96, WEEK_SECONDS);
		SetRepeatingNotification(9, 60 * 60 * 108, WEEK_SECONDS);

		SetRepeatingNotification(10, 60 * 60 * 120, WEEK_SECONDS);
		SetRepeatingNotification(11, 60 * 60 * 132, WEEK_SECONDS);

		SetRepeatingNotification(12, 60 * 60 * 144, WEEK_SECONDS);
		SetRepeatingNotification(13, 60 * 60 * 156, WEEK_SECONDS);

		// Saved only after all thirteen calls, so an interrupted run schedules again on the next
		// start.
		NotificationsWasSet();
	}
	
	private void CancelAllNotifications()
	{
		LocalNotification.CancelNotification(1 + idModifier);
		LocalNotification.CancelNotification(2 + idModifier);
		LocalNotification.CancelNotification(3 + idModifier);
		LocalNotification.CancelNotification(5 + idModifier);
		LocalNotification.CancelNotification(8 + idModifier);
		LocalNotification.CancelNotification(11 + idModifier);
		LocalNotification.CancelNotification(16 + idModifier);
		LocalNotification.CancelNotification(23 + idModifier);
		LocalNotification.CancelNotification(30 + idModifier);
	}
	
	
	private bool WasNotificationsSet()
	{
		// A missing key returns the -1 default, so only a stored value, whatever it is, counts as
		// set.
		if (PlayerPrefs.GetInt ("RegularNotificationsSet", -1) == -1) 
		{
			return false;		
		}
		
		return true;
	}
	
	private void NotificationsWasSet()
	{
		PlayerPrefs.SetInt ("RegularNotificationsSet", 1);
	}
	
	private void SetNotification(int id, long seconds)
	{
		string message = GetMessage (seconds);
		
		LocalNotification.SendNotification (id + idModifier, seconds, "Piano", message, new Color32(0xff, 0x44, 0x44, 0xff), true, true, true, "app_icon");
	}

	private void SetRepeatingNotification(int id, long seconds, long timeout)
	{
		

		// The message is computed once here, from the first firing's weekday.
		LocalNotification.SendRepeatingNotification(id + idModifier, seconds, timeout, 
		                                                 "Piano Learn" , 
		                                                 GetMessage (seconds), 
		                                                 new Color32(0xff, 0x44, 0x44, 0xff), 
		                                                 true, true, true, string.Empty);

	}
	
	private string GetMessage(long timeFromNowInSeconds)
	{	
		var dayOfWeek = CheckDayOfTheWeek (timeFromNowInSeconds);
		
		return GetRandomNotification (dayOfWeek);
	}
	
	private DayOfWeek CheckDayOfTheWeek (long timeFromNowInSeconds)
	{	
		// Uses local time, so the chosen weekday follows the device's time zone.
		var timeFromNow = DateTime.Now;
		timeFromNow = timeFromNow.AddSeconds (timeFromNowInSeconds);
		
		return timeFromNow.DayOfWeek;
	} 
	
	private string GetRandomNotification (DayOfWeek dayOfWeek)
	{
		int randomNumber;

		switch (dayOfWeek) 
		{
			// Next's upper bound is exclusive, so the index always stays within the list.
			case DayOfWeek.Friday: randomNumber = random.Next(0, notifTextsFriday.Length); return notifTextsFriday[randomNumber];
			case DayOfWeek.Saturday: randomNumber = random.Next(0, notifTextsSaturday.Length); return notifTextsSaturday[randomNumber];
		
			default: randomNumber = random.Next(0, notifTextsRegular.Length); return notifTextsRegular[randomNumber];
		}
	}
}
