/*
 * Schedules reminder notifications on chosen weekdays at a fixed time of day and keeps them topped
 * up. ScheduleReminders books them 30 days in advance, all under one tag and one deep link into
 * the main page. RescheduleReminders gets the reminder in use and books another batch once four or
 * fewer are left under that tag. UnScheduleReminders asks the notification service to remove all
 * scheduled notifications. Each operation also sends an analytics event.
 */
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Strings;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    /// <summary>
    /// Weekdays and time of day of a reminder set, passed back to RescheduleReminders so the same
    /// schedule can be booked again.
    /// </summary>
    public class Reminder
    {
        public DayOfWeek[] Days { get; set; }
        public TimeSpan TimeOfDay { get; set; }
    }

    public class ReminderManager : IReminderManager
    {
        // Constants
        public static readonly string Reminder_Launch = $"{DeepLinkParameters.Base}/{Pages.Main}/?p={DeepLinkParameters.Reminder}";
        /// <summary>
        /// The tag groups every reminder so the pending ones can be counted in RescheduleReminders.
        /// </summary>
        public static readonly string Reminder_Tag = "reminder";
        public static readonly int Reminder_DaysInAdvance = 30;
        /// <summary>
        /// Rescheduling starts when the pending count under the tag is at or below this value.
        /// </summary>
        public static readonly int Reminder_Minimum_Reschedule_Count = 4;

        // Services
        private readonly INotificationService _notificationService;
        private readonly IGAnalyticsService _gAnalyticsService;

        public ReminderManager(INotificationService notificationService,
            IGAnalyticsService gAnalyticsService)
        {
            _notificationService = notificationService;
            _gAnalyticsService = gAnalyticsService;
        }

        /// <summary>
        /// Schedules a handful of reminders on different weekdays and time of day.
        /// </summary>
        /// <param name="onDays">Weekdays when you want to show up as a notification</param>
        /// <param name="timeOfDay">Time of day to notify the end user</param>
        public void ScheduleReminders(
            HashSet<DayOfWeek> onDays,
            TimeSpan timeOfDay)
        {
            // A null or empty day set schedules nothing and sends no analytics event.
            if (onDays == null || onDays.Count == 0)
                return;

            _notificationService.ScheduleDaily(
                title: QuaterioStrings.ReminderTitle,
                message: QuaterioStrings.ReminderMessage,
                onDays: onDays,
                timeOfDay: timeOfDay,
                daysInAdvance: Reminder_DaysInAdvance,
                launch: Reminder_Launch,
                tag: Reminder_Tag);

            _gAnalyticsService.SendEvent("Reminder", "Set", onDays.Count.ToString());
        }

        /// <summary>
        /// Will reschedule reminders if they are about to run out.
        /// </summary>
        /// <param name="reminderInUse">What was the last reminder that was used</param>
        public async Task RescheduleReminders(
            Reminder reminderInUse)
        {
            // A null reminder or one with no days leaves everything as is, without querying the
            // pending count.
            if (reminderInUse == null || reminderInUse?.Days == null || reminderInUse.Days.Length == 0)
                return;

            // Check how many are left
            if (await _notificationService.GetScheduledReminderCount(Reminder_Tag) <= Reminder_Minimum_Reschedule_Count)
            {
                // Building a set from the array drops duplicate days, so the event label counts
                // distinct weekdays.
                var onDays = new HashSet<DayOfWeek>(reminderInUse.Days);

                _notificationService.ScheduleDaily(
                    title: QuaterioStrings.ReminderTitle,
                    message: QuaterioStrings.ReminderMessage,
                    onDays: onDays,
                    timeOfDay: reminderInUse.TimeOfDay,
                    daysInAdvance: Reminder_DaysInAdvance,
                    launch: Reminder_Launch,
                    tag: Reminder_Tag);

                _gAnalyticsService.SendEvent("Reminder", "Reschedule", onDays.Count.ToString());
            }
        }

        /// <summary>
        /// This is not limited to the reminder tag.
        /// </summary>
        public void UnScheduleReminders()
        {
            _notificationService.RemoveAllScheduledNotifications();
            _gAnalyticsService.SendEvent("Reminder", "Remove", "");
        }
    }
}
