/*
 * Schedules reminder notifications for one, three, seven and fourteen days ahead whenever the app
 * is paused or quit, and cancels them when it resumes. On start, it stores the launch time and
 * uses the previous launch time to log an analytics event. Scheduling goes through a shared
 * notification controller, which receives the delay in seconds after conversion from minutes.
 */
using UnityEngine;
using System;
using GameControllers;
public class NotificationManager : MonoBehaviour {
	const string LastOpenKey="LastOpen";

	public static NotificationManager instance;
	
	void Start () {
		instance=this;
		// This flag is set to true on every start, so the guard checks in the pause, quit and
		// cancel handlers pass from then on.
		Items.NotificationPermitionAsked=true;

		DateTime lastOpenTime=DateTime.MinValue;

		// A missing or unparsable stored time skips the event logging, which is what happens on a
		// first launch.
		if(DateTime.TryParse(PlayerPrefs.GetString(LastOpenKey,string.Empty),out lastOpenTime))
		{
			var diff=DateTime.Now-lastOpenTime;
			// Only whole elapsed days are counted, so 2 days and 23 hours counts as 2.
			int days=diff.Days;
			// The value counts the reminders (days 1, 3, 7 and 14) not yet due; 14 or more sends none.
			if(days<1)
			{
				GameAnalyticsSDK.GameAnalytics.NewDesignEvent("NotificationNotShown",4);
			}
			else if(days>=1 && days<3)
			{
				GameAnalyticsSDK.GameAnalytics.NewDesignEvent("NotificationNotShown",3);
			}
			else if(days>=3 && days<7)
			{
				GameAnalyticsSDK.GameAnalytics.NewDesignEvent("NotificationNotShown",2);
			}
			else if(days>=7 && days<14)
			{
				GameAnalyticsSDK.GameAnalytics.NewDesignEvent("NotificationNotShown",1);
			}
		}
		// The round-trip format lets the next launch parse this value back with TryParse.
		PlayerPrefs.SetString(LastOpenKey,DateTime.Now.ToString("o"));
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("NotificationSend",4);
	}

	public void AskNotificationPermition()
	{
	}

	public void SetNotification(string message,int minute)
	{
		// Converts minutes to seconds, so 1440 minutes (one day) becomes 86400.
		NotificationController.instance.SetNotification("ION space",message,minute*60);
	}

	public void CancelAllNotification()
	{
		if(!Items.NotificationPermitionAsked)
			return;

		NotificationController.instance.CancelAllNotifications();
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if(!Items.NotificationPermitionAsked)
			return;

		if(pauseStatus)
		{
			// Integer Range excludes its upper bound, so i is 0 or 1 and picks one of the two
			// underscore-separated variants of the text.
			int i=UnityEngine.Random.Range(0,2);
			SetNotification(LanguageTexts.GetText("day1Notif").Split('_')[i],1*1440);
			i=UnityEngine.Random.Range(0,2);
			SetNotification(LanguageTexts.GetText("day3Notif").Split('_')[i],3*1440);
			
			// The star in the text is replaced with a random number from 59 to 114, and a random
			// name is added in quotes before it.
			SetNotification("'"+GameManager.instance.names.getRandomName(false)+"' "+LanguageTexts.GetText("day7Notif").Replace("*",UnityEngine.Random.Range(59,115).ToString()),7*1440);
			i=UnityEngine.Random.Range(0,2);
			SetNotification(LanguageTexts.GetText("day14Notif").Split('_')[i],14*1440);
		}
		else
		{
			CancelAllNotification();
		}
	}

	void OnApplicationQuit()
	{
		if(!Items.NotificationPermitionAsked)
			return;

		// Clears pending reminders first, then schedules the same four reminders that a pause
		// would.
		CancelAllNotification();
		int i=UnityEngine.Random.Range(0,2);
		SetNotification(LanguageTexts.GetText("day1Notif").Split('_')[i],1*1440);
		i=UnityEngine.Random.Range(0,2);
		SetNotification(LanguageTexts.GetText("day3Notif").Split('_')[i],3*1440);
		
		SetNotification("'"+GameManager.instance.names.getRandomName(false)+"' "+LanguageTexts.GetText("day7Notif").Replace("*",UnityEngine.Random.Range(59,115).ToString()),7*1440);
		i=UnityEngine.Random.Range(0,2);
		SetNotification(LanguageTexts.GetText("day14Notif").Split('_')[i],14*1440);
	}
}
