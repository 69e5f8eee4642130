// Stand-in for the outside local-notifications plug-in (Android local notifications and the
// plug-in's shared singleton helper), written for this project from the way src/ calls it
// (GameManager's Awake, OnApplicationPause and OnApplicationQuit). Nothing reaches the phone's
// notification tray: scheduling adds to a small in-memory list of pending notifications, read back
// by LoadPendingNotifications and emptied by CancelAllLocalNotifications. The list lives as long as
// the process; each scheduled notification is also written to the console.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
    /// <summary>One shared instance of T, created on first use.</summary>
    public static class Singleton<T> where T : class, new()
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}

public class LocalNotificationTemplate
{
    public LocalNotificationTemplate(int id, string title, string message, DateTime fireDate)
    {
        Id = id;
        Title = title;
        Message = message;
        FireDate = fireDate;
    }

    public int Id { get; private set; }
    public string Title { get; private set; }
    public string Message { get; private set; }

    /// <summary>When the notification would show, on the real clock (the game reads DateTime.Now too).</summary>
    public DateTime FireDate { get; private set; }
}

public class AndroidNotificationManager
{
    private readonly List<LocalNotificationTemplate> pending = new List<LocalNotificationTemplate>();
    private int lastId;

    /// <summary>Adds a notification due in the given number of seconds; returns its id.</summary>
    public int ScheduleLocalNotification(string title, string message, int seconds)
    {
        lastId++;
        pending.Add(new LocalNotificationTemplate(lastId, title, message, DateTime.Now.AddSeconds(seconds)));
        Debug.Log("[Notification] #" + lastId + " in " + seconds + " s: " + title + " - " + message);
        return lastId;
    }

    /// <summary>
    /// A copy of the pending list. With includeFired false, notifications whose time has already
    /// come (and so would have been shown) are left out.
    /// </summary>
    public List<LocalNotificationTemplate> LoadPendingNotifications(bool includeFired)
    {
        List<LocalNotificationTemplate> list = new List<LocalNotificationTemplate>();
        DateTime now = DateTime.Now;
        foreach (LocalNotificationTemplate notification in pending)
        {
            if (includeFired || notification.FireDate > now)
            {
                list.Add(notification);
            }
        }
        return list;
    }

    public void CancelAllLocalNotifications()
    {
        pending.Clear();
    }
}
