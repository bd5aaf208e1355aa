/*
 * Edits a weekly reminder made of checked weekdays and a time of day. On arrival it builds the
 * Monday-to-Sunday list and applies the saved reminder, or falls back to a default time. On
 * leaving it saves the selection, then schedules reminders for the checked days, or cancels them
 * when no day is checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Strings;
using GalaSoft.MvvmLight.Ioc;

namespace Quaterio.Shared.ViewModel
{
    public class ReminderPageViewModel : VMBase
    {
        readonly IReminderManager _reminderManager;
        readonly ISettingsService _settings;

        public ReminderPageViewModel(IReminderManager reminderManager, ISettingsService settings)
        {
            this.PageName = Pages.Reminder;

            this._reminderManager = reminderManager;
            this._settings = settings;
        }

        IEnumerable<DayOfWeekViewModel> _Days;
        public IEnumerable<DayOfWeekViewModel> Days
        {
            get => this._Days;
            set => this.Set(ref this._Days, value);
        }

        TimeSpan _TimeOfDay;
        public TimeSpan TimeOfDay
        {
            get => this._TimeOfDay;
            set => this.Set(ref this._TimeOfDay, value);
        }

        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            // NB for normalization purposes starts from monday
            this.Days = new List<DayOfWeekViewModel>()
                        {
                            new DayOfWeekViewModel() { Day = DayOfWeek.Monday, DisplayName = StringsBase.GetString(nameof(DayOfWeek.Monday)) },
                            new DayOfWeekViewModel() { Day = DayOfWeek.Tuesday, DisplayName = StringsBase.GetString(nameof(DayOfWeek.Tuesday)) },
                            new DayOfWeekViewModel() { Day = DayOfWeek.Wednesday, DisplayName = StringsBase.GetString(nameof(DayOfWeek.Wednesday)) },
                            new DayOfWeekViewModel() { Day = DayOfWeek.Thursday, DisplayName = StringsBase.GetString(nameof(DayOfWeek.Thursday)) },
                            new DayOfWeekViewModel() { Day = DayOfWeek.Friday, DisplayName = StringsBase.GetString(nameof(DayOfWeek.Friday)) },
                            new DayOfWeekViewModel() { Day = DayOfWeek.Saturday, DisplayName = StringsBase.GetString(nameof(DayOfWeek.Saturday)) },
                            new DayOfWeekViewModel() { Day = DayOfWeek.Sunday, DisplayName = StringsBase.GetString(nameof(DayOfWeek.Sunday)) }
                        };

            // Saved days are matched by DayOfWeek value, and a repeated day only checks the same
            // entry again.
            var lastConfiguredReminder = await _settings.GetReminderInUse();
            if (lastConfiguredReminder != null)
            {
                this.TimeOfDay = lastConfiguredReminder.TimeOfDay;

                if (lastConfiguredReminder.Days != null)
                {
                    foreach (var day in lastConfiguredReminder.Days)
                    {
                        var matched = this.Days.FirstOrDefault(x => x.Day == day);
                        if (matched != null)
                            matched.IsChecked = true;
                    }
                }
            }
            else
            {
                // With no saved reminder, no day is checked and the time defaults to 20:00.
                this.TimeOfDay = TimeSpan.FromHours(20);
            }
        }

        public override async Task OnNavigatingFrom(object parameter, NavigationModeShared mode)
        {
            // This runs for every navigation mode, so any departure saves and reschedules.
            var reminder = await this.Save();

            if (reminder != null)
            {
                // The HashSet drops duplicate days before scheduling.
                var days = new HashSet<DayOfWeek>(reminder.Days);
                this._reminderManager.ScheduleReminders(days, reminder.TimeOfDay);
            }
            else
                this._reminderManager.UnScheduleReminders();
        }

        /// <summary>
        /// Returns null without saving when Days was never built. When no day is checked, null is
        /// stored, which clears the saved reminder, and the caller then cancels reminders. Example:
        /// Monday and Friday checked at 07:30 gives a Reminder with Days [Monday, Friday] and
        /// TimeOfDay 07:30.
        /// </summary>
        async Task<Reminder> Save()
        {
            if (this.Days == null)
                return null;

            Reminder reminder = null;

            // This query is deferred and is evaluated by both Any and Select.
            var checkedDays = this.Days.Where(x => x.IsChecked);
            
            if (checkedDays.Any())
                reminder = new Reminder() { TimeOfDay = this.TimeOfDay, Days = checkedDays.Select(x => x.Day).ToArray() };

            await this._settings.SetReminderInUse(reminder);

            return reminder;
        }
    }
}
