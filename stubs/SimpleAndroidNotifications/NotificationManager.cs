// Stand-in for the device's Android notifications package (no device here): a notification is
// logged with its title and delay.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell, Star }

    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title, Message, Ticker, LargeIcon;
        public bool Sound, Vibrate, Light;
        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
    }

    public static class NotificationManager
    {
        public static void SendCustom(NotificationParams notificationParams) =>
            Debug.Log("Notification: \"" + notificationParams.Title + "\" in " + notificationParams.Delay);
    }
}
