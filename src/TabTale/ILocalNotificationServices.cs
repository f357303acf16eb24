/*
 * Schedules a local notification with a title, body, image and DateTime, returns it, and lists the
 * pending ones.
 */
using System;
using System.Collections.Generic;

namespace TabTale
{
    public interface ILocalNotificationServices : IService
    {
        ILocalGameNotifiation Schedule(string title, string body, string image, DateTime time);
        IEnumerable<ILocalGameNotifiation> Pending { get; }
    }
}
