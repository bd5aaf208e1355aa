/*
 * Contract for local notifications: initialization, immediate display, one-off and recurring daily
 * scheduling, cancellation by int id, removal of shown or scheduled items, and counting scheduled
 * reminders by tag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public interface INotificationService
    {
        void Init();

        /// <summary>
        /// Schedule and ScheduleDaily both accept an optional tag, the same kind of string
        /// GetScheduledReminderCount takes; daysInAdvance defaults to 30.
        /// </summary>
        void ScheduleDaily(string title, string message, HashSet<DayOfWeek> onDays, TimeSpan timeOfDay,
            int daysInAdvance = 30, string launch = null, string tag = null);

        void Show(string title, string body, int id = 0, string launch = null);

        void Schedule(string title, string body, int id, DateTime notifyTime, string launch, string tag = null);

        void Cancel(int id);

        void RemoveAllNotifications();

        Task RemoveAllScheduledNotifications();

        void TestSchedule();
        
        Task<int> GetScheduledReminderCount(string tag);
    }
}
