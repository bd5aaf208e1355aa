using System;
using System.Collections.Generic;
using System.Linq;

namespace Quaterio.Shared.Tools
{
    public static class TimeTools
    {
        /// <summary>Every time of day on the given week days from now to daysInAdvance days ahead.</summary>
        public static IEnumerable<DateTime> GetDateTimes(HashSet<DayOfWeek> onDays, TimeSpan timeOfDay, int daysInAdvance)
        {
            var now = DateTime.Now;
            return Enumerable.Range(0, daysInAdvance)
                .Select(x => now.Date.AddDays(x) + timeOfDay)
                .Where(x => x > now && onDays.Contains(x.DayOfWeek))
                .ToList();
        }

        public static int GetMinutesSinceNewYear(DateTime dateTime)
        {
            return (int)(dateTime - new DateTime(dateTime.Year, 1, 1)).TotalMinutes;
        }

        /// <summary>Three times one, two and three minutes from now, to try notifications.</summary>
        public static IEnumerable<DateTime> GetTestData()
        {
            var now = DateTime.Now;
            return new[] { now.AddMinutes(1), now.AddMinutes(2), now.AddMinutes(3) };
        }
    }
}
