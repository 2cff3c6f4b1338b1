// Stand-in for the Android notifications plugin: the scheduled notifications are kept here, standing
// for the phone's alarm service, and each is printed when it is scheduled.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public class NotificationParams
	{
		public int Id;
		public TimeSpan Delay;
		public string Title;
		public string Message;
		public string Ticker;
		public bool Sound;
		public bool Vibrate;
		public int[] Vibration;
		public bool Light;
		public int LightOnMs;
		public int LightOffMs;
		public Color LightColor;
		public NotificationIcon SmallIcon;
		public Color SmallIconColor;
		public string LargeIcon;
		public NotificationExecuteMode ExecuteMode;
		public bool Repeat;
		public TimeSpan RepeatInterval;
	}

	public static class NotificationManager
	{
		public static List<NotificationParams> scheduled = new List<NotificationParams> ();

		/// <summary>
		/// Only stores and prints the request. Unlike the plugin, it schedules nothing with
		/// Android, and no notification appears.
		/// </summary>
		public static void SendCustom (NotificationParams notificationParams)
		{
			scheduled.Add (notificationParams);
			Console.WriteLine ("Notification " + notificationParams.Id + " in " + notificationParams.Delay + ": " + notificationParams.Title + " - " + notificationParams.Message
				+ (notificationParams.Repeat ? ", repeating every " + notificationParams.RepeatInterval : ""));
		}

		public static void CancelAll ()
		{
			// Only empties this list, while the plugin cancels the scheduled notifications on the
			// device.
			scheduled.Clear ();
		}
	}

	public static class NotificationIdHandler
	{
		private static int lastId;

		public static int GetNotificationId ()
		{
			return ++lastId;
		}
	}
}
