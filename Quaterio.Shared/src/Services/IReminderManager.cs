/*
 * Contract for scheduling reminders on chosen weekdays at a time of day, rescheduling from a
 * Reminder, and unscheduling them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public interface IReminderManager
    {
        void ScheduleReminders(HashSet<DayOfWeek> onDays, TimeSpan timeOfDay);
        
        Task RescheduleReminders(Reminder reminderInUse);

        void UnScheduleReminders();
    }
}
