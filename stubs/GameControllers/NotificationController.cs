// Stand-in for the phone's local notifications (GameControllers.NotificationController): no phone
// here, the scheduled notifications are kept and printed, and cleared on cancel.
using System;
using System.Collections.Generic;

namespace GameControllers
{
	public class NotificationController
	{
		public static NotificationController instance = new NotificationController();

		/// <summary>What is scheduled: title, text and seconds ahead.</summary>
		public List<(string title, string message, int seconds)> scheduled = new List<(string, string, int)>();

		public void SetNotification(string title, string message, int seconds)
		{
			scheduled.Add((title, message, seconds));
			Console.WriteLine("[notification] in " + seconds + " s: " + title + ": " + message);
		}

		public void CancelAllNotifications()
		{
			scheduled.Clear();
			Console.WriteLine("[notification] all cancelled");
		}
	}
}
