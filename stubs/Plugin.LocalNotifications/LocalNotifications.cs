// Stand-in for Xam.Plugins.Notifier (not served by any registry): keeps one pending notification
// per id and shows it on the screen (standard output) when its time comes while the app runs.
using System;
using System.Collections.Generic;
using System.Threading;
using Plugin.LocalNotifications.Abstractions;

namespace Plugin.LocalNotifications.Abstractions
{
    public interface ILocalNotifications
    {
        void Show(string title, string body, int id, DateTime notifyTime);
        void Cancel(int id);
    }
}

namespace Plugin.LocalNotifications
{
    public static class CrossLocalNotifications
    {
        public static ILocalNotifications Current { get; } = new LocalNotificationsImplementation();
    }

    public class LocalNotificationsImplementation : ILocalNotifications
    {
        /// <summary>
        /// Set but never read here; the plugin's Android build uses it as the notification's small
        /// icon.
        /// </summary>
        public static int NotificationIconId { get; set; }

        readonly Dictionary<int, (string Title, string Body, DateTime NotifyTime, Timer Timer)> pending =
            new Dictionary<int, (string, string, DateTime, Timer)>();

        /// <summary>What is scheduled, by id: what the phone's notification manager holds.</summary>
        public IReadOnlyDictionary<int, (string Title, string Body, DateTime NotifyTime)> Pending
        {
            get
            {
                lock (pending)
                {
                    var copy = new Dictionary<int, (string, string, DateTime)>();
                    foreach (var p in pending)
                        copy[p.Key] = (p.Value.Title, p.Value.Body, p.Value.NotifyTime);
                    return copy;
                }
            }
        }

        public void Show(string title, string body, int id, DateTime notifyTime)
        {
            lock (pending)
            {
                Cancel(id);
                var due = notifyTime - DateTime.Now;
                var timer = new Timer(_ =>
                {
                    lock (pending)
                        pending.Remove(id);
                    Console.WriteLine("[notification " + id + "] " + title + " - " + body);
                }, null, due < TimeSpan.Zero ? TimeSpan.Zero : due, Timeout.InfiniteTimeSpan);
                pending[id] = (title, body, notifyTime, timer);
            }
        }

        public void Cancel(int id)
        {
            lock (pending)
            {
                if (pending.TryGetValue(id, out var p))
                {
                    p.Timer.Dispose();
                    pending.Remove(id);
                }
            }
        }
    }
}
