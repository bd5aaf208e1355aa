/*
 * Schedules local reminders with AlarmManager broadcasts to AlarmReceiver and posts notifications
 * on one default channel. ScheduleDaily first clears earlier reminders. It then sets one alarm per
 * date from TimeTools and saves a SavedReminder list under SCHEDULED_REMINDER_IDS. Each reminder's
 * minutes-since-new-year value is its alarm id. RemoveAllScheduledNotifications reads that saved
 * list back to cancel each alarm, and GetScheduledReminderCount trims and counts it. Init must run
 * before Show on Android O and later, since Show posts to DEFAULT_CHANNEL_ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using AndroidX.Core.App;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;

namespace Quaterio.Droid.Services
{
    public class NotificationService : INotificationService
    {
        /// <summary>
        /// Prefixing the package name keeps the channel id unique to this app; Init creates the
        /// channel and Show posts to it.
        /// </summary>
        public static readonly string DEFAULT_CHANNEL_ID = Application.Context.PackageName + ".default";
        public static readonly string DEFAULT_CHANNEL_NAME = "default";
        public static readonly string SCHEDULED_REMINDER_IDS = "ScheduledReminderIds";

        private readonly ISettingsService _settingsService;

        public NotificationService(ISettingsService settingsService)
        {
            _settingsService = settingsService;
		}

        /// <summary>
        /// Notification channels exist only from Android O, so older versions skip this and Show
        /// works without a channel.
        /// </summary>
        public void Init()
        {
            if(Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var channel = new NotificationChannel(DEFAULT_CHANNEL_ID, DEFAULT_CHANNEL_NAME, NotificationImportance.Default);
                channel.EnableVibration(true);
                channel.LockscreenVisibility = NotificationVisibility.Public;

                var notificationManager = NotificationManagerCompat.From(Application.Context);
                notificationManager.CreateNotificationChannel(channel);
            }
        }

        /// <summary>
        /// The minute count from TimeTools acts as both the alarm request code and the saved id.
        /// Cancel can rebuild a matching PendingIntent from the saved value alone. tag is not used.
        /// </summary>
        public async void ScheduleDaily(string title, string message, HashSet<DayOfWeek> onDays, TimeSpan timeOfDay, int daysInAdvance = 30, string launch = null, string tag = null)
        {
            // Clearing first keeps alarms from an earlier schedule from firing alongside the new
            // ones, and it also empties the saved list.
            await RemoveAllScheduledNotifications();  // clear all scheduled notifications

            var dates = TimeTools.GetDateTimes(onDays, timeOfDay, daysInAdvance);

            var reminders = new List<SavedReminder>();
            foreach (var dt in dates)
            {
                var minutesSinceNewYear = TimeTools.GetMinutesSinceNewYear(dt);
                // Year is stored alongside the minute count so GetScheduledReminderCount can tell
                // a reminder later this year from one in a past year.
                reminders.Add(new SavedReminder { MinutesSinceNewYear = minutesSinceNewYear, Year = dt.Year });
                Schedule(title, message, minutesSinceNewYear, dt, launch);
            }
            _settingsService.Save(SCHEDULED_REMINDER_IDS, reminders);
        }

        /// <summary>
        /// Drops reminders already passed, earlier this year or in an earlier year, and saves the
        /// trimmed list before counting. tag is not used.
        /// </summary>
        public async Task<int> GetScheduledReminderCount(string tag)
        {
            var reminders = await _settingsService.Get<List<SavedReminder>>(SCHEDULED_REMINDER_IDS);
            if (reminders != null)
            {
                var currentMinutesSinceNewYear = TimeTools.GetMinutesSinceNewYear(DateTime.Now);
                var currentYear = DateTime.Now.Year;
                // && binds tighter than ||, so a reminder goes if it is from an earlier year, or
                // from this year at an earlier minute. Example: now is minute 5000 of year Y. (Y,
                // 4000) goes, (Y, 6000) stays and (Y-1, 9000) goes.
                var remindersToRemove = reminders.Where(x => x.Year < currentYear || x.MinutesSinceNewYear < currentMinutesSinceNewYear && x.Year == currentYear).ToArray();
                foreach (var reminderToRemove in remindersToRemove)
                {
                    reminders.Remove(reminderToRemove);
                }
                await _settingsService.Save(SCHEDULED_REMINDER_IDS, reminders);
                return reminders.Count;
            }
            return 0;
        }

        /// <summary>
        /// Reads the settings entry as a list of ints, drops the id when present and writes the
        /// list back, saving a null list if none was stored.
        /// </summary>
        private async Task RemoveSavedReminder(int id)
        {
            var ids = await _settingsService.Get<List<int>>(SCHEDULED_REMINDER_IDS);
            if (ids != null && ids.Contains(id))
                ids.Remove(id);
            await _settingsService.Save(SCHEDULED_REMINDER_IDS, ids);
        }

        /// <summary>
        /// The alarm id is used as the PendingIntent request code and inside the action from
        /// CreateIntent. UpdateCurrent then replaces the extras of an existing alarm with the same
        /// id instead of adding a second one. tag is not used.
        /// </summary>
        public void Schedule(string title, string body, int id, DateTime notifyTime, string launch = null, string tag = null)
        {
            var intent = CreateIntent(id);
            intent.PutExtra(Extras.Id, id);
            intent.PutExtra(Extras.Message, body);
            intent.PutExtra(Extras.Title, title);
            if (launch != null) intent.PutExtra(Extras.Launch, launch);

            var pendingIntent = PendingIntent.GetBroadcast(Application.Context, id, intent, PendingIntentFlags.UpdateCurrent);

            var triggerTime = NotifyTimeInMilliseconds(notifyTime);
            var alarmManager = GetAlarmManager();
            // RtcWakeup takes wall-clock milliseconds since the Unix epoch and wakes the device
            // when the alarm fires.
            alarmManager.Set(AlarmType.RtcWakeup, triggerTime, pendingIntent);
        }

        public void Show(string title, string body, int id = 0, string launch = null)
        {
            var context = Application.Context;
            var launchIntent = context.PackageManager.GetLaunchIntentForPackage(context.PackageName);
            // launch is only added when given, so the opened activity can check whether the extra
            // is present.
            if (launch != null) launchIntent.PutExtra(Extras.Launch, launch);
            var builder = new NotificationCompat.Builder(context, DEFAULT_CHANNEL_ID)
                .SetContentIntent(PendingIntent.GetActivity(context.ApplicationContext, (int)DateTime.Now.Ticks, launchIntent, PendingIntentFlags.UpdateCurrent))
                .SetContentTitle(title)
                .SetContentText(body)
                .SetTicker(body)
                .SetAutoCancel(true)
                .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                .SetVibrate(new long[] { 0, 100, 1000 })
                .SetSmallIcon(Resource.Drawable.stat_notify_sim);          

            var notificationManager = NotificationManagerCompat.From(context);
            notificationManager.Notify(id, builder.Build());
        }

        public void Cancel(int id)
        {
            // Rebuilding the intent with the same action and request code as Schedule makes the
            // PendingIntent match the one held by AlarmManager. Without that match, Cancel would
            // not find the alarm.
            var intent = CreateIntent(id);
            var pendingIntent = PendingIntent.GetBroadcast(Application.Context, id, intent, PendingIntentFlags.CancelCurrent);
            var alarmManager = GetAlarmManager();
            alarmManager.Cancel(pendingIntent);

            // A reminder that has already fired and is showing under the same id is dismissed as
            // well.
            var notificationManager = NotificationManagerCompat.From(Application.Context);
            notificationManager.Cancel(id);
        }

        public void RemoveAllNotifications()
        {
            var notificationManager = NotificationManagerCompat.From(Application.Context);
            notificationManager.CancelAll();
        }

        public async Task RemoveAllScheduledNotifications()
        {
            RemoveAllNotifications();
            var reminders = await _settingsService.Get<List<SavedReminder>>(SCHEDULED_REMINDER_IDS);
            // Each saved minute count is the id Schedule used, so Cancel can recreate the matching
            // PendingIntent.
            reminders?.ForEach(x => Cancel(x.MinutesSinceNewYear));
            // Saving null afterwards makes GetScheduledReminderCount return 0 until ScheduleDaily
            // saves a new list.
            await _settingsService.Save<List<SavedReminder>>(SCHEDULED_REMINDER_IDS, null);  // clear previously scheduled notifications
        }

        public void TestSchedule()
        {
            RemoveAllScheduledNotifications();  // clear all scheduled notifications

            var rnd = new Random();
            var dates = TimeTools.GetTestData();
            foreach (var date in dates)
            {
                // Random ids are not written to settings, so RemoveAllScheduledNotifications
                // cannot cancel these test alarms by id.
                Schedule("title", "message " + date.ToString(), rnd.Next(), date);
            }
        }

        private Intent CreateIntent(int id)
        {
            return new Intent(Application.Context, typeof(AlarmReceiver))
                .SetAction("LocalNotifierIntent" + id);
        }

        private AlarmManager GetAlarmManager()
        {
            return Application.Context.GetSystemService(Application.AlarmService) as AlarmManager;
        }

        private long NotifyTimeInMilliseconds(DateTime notifyTime)
        {
            // Must convert to UTC before setting the alarm.
            // If you don't do this the alarm will fire offset by
            // the number of minutes of your timezone. E.g., CST in US would be 6 hours behind.
            var utcTime = TimeZoneInfo.ConvertTimeToUtc(notifyTime);
            // Seconds from DateTime.MinValue to the Unix epoch. Subtracting them shifts .NET ticks
            // onto the Unix epoch, so a UTC time of 1970-01-01 00:00:01 gives 1000.
            var epochDifference = (new DateTime(1970, 1, 1) - DateTime.MinValue).TotalSeconds;
            var utcAlarmTimeInMillis = utcTime.AddSeconds(-epochDifference).Ticks / TimeSpan.TicksPerMillisecond;
            return utcAlarmTimeInMillis;
        }
    }

    /// <summary>
    /// One saved alarm. MinutesSinceNewYear is also the alarm id passed to Schedule and Cancel, and
    /// Year dates the minute count.
    /// </summary>
    public class SavedReminder
    {
        public int Year { get; set; }
        public int MinutesSinceNewYear { get; set; }
    }
}
