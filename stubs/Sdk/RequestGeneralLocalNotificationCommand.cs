// Stand-in for the TabTale SDK's TabTale.RequestGeneralLocalNotificationCommand: schedules the general "come back" notification; the device's notifications are not reached, so it is kept in memory.
using System;
using System.Collections.Generic;
using strange.extensions.command.impl;
using UnityEngine;

namespace TabTale
{
	public class RequestGeneralLocalNotificationCommand : Command
	{
		/// <summary>
		/// How long after the request the notification fires.
		/// </summary>
		public static readonly TimeSpan Delay = TimeSpan.FromHours(24);

		private static readonly List<DateTime> s_Scheduled = new List<DateTime>();

		/// <summary>
		/// When each notification scheduled since the start fires, oldest request first.
		/// </summary>
		public static IList<DateTime> Scheduled
		{
			get { return s_Scheduled.AsReadOnly(); }
		}

		public override void Execute()
		{
			DateTime fireTime = DateTime.Now.Add(Delay);
			s_Scheduled.Add(fireTime);
			Debug.Log("[LocalNotifications] general notification scheduled for " + fireTime.ToString("yyyy-MM-dd HH:mm"));
		}
	}
}
