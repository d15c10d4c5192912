// Stand-in for DevExpress XtraScheduler (OccurrenceCalculator): expands a recurrence pattern into its occurrences.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraScheduler
{
    /// <summary>
    /// Expands a recurrence pattern into the occurrences that fall in a time interval.
    /// </summary>
    /// <remarks>
    /// Rules: occurrences never lie before the day of <see cref="IRecurrenceInfo.Start"/> and start at its time of day
    /// (midnight for all-day patterns). Daily: every Periodicity-th day, limited to <see cref="IRecurrenceInfo.WeekDays"/>.
    /// Weekly: the WeekDays of every Periodicity-th week (weeks begin on Sunday). Monthly/Yearly: every Periodicity-th
    /// month/year (in Month for yearly) on DayNumber (clamped to the month's last day), or, with a WeekOfMonth, on the
    /// first..fourth or last day of the month that is one of WeekDays. The range ends after OccurrenceCount
    /// occurrences, or after the day of End (inclusive), or never.
    /// </remarks>
    public abstract class OccurrenceCalculator
    {
        public static OccurrenceCalculator CreateInstance(IRecurrenceInfo recurrenceInfo)
        {
            if (recurrenceInfo == null)
            {
                throw new ArgumentNullException(nameof(recurrenceInfo));
            }

            return new PatternOccurrenceCalculator(recurrenceInfo);
        }

        /// <summary>
        /// The occurrences of the pattern that overlap <paramref name="interval"/> (zero-length ones: that start in it),
        /// in time order; each lasts as long as <paramref name="pattern"/>.
        /// </summary>
        public abstract AppointmentBaseCollection CalcOccurrences(TimeInterval interval, Appointment pattern);

        private sealed class PatternOccurrenceCalculator : OccurrenceCalculator
        {
            private readonly IRecurrenceInfo info;

            public PatternOccurrenceCalculator(IRecurrenceInfo info)
            {
                this.info = info;
            }

            public override AppointmentBaseCollection CalcOccurrences(TimeInterval interval, Appointment pattern)
            {
                if (interval == null)
                {
                    throw new ArgumentNullException(nameof(interval));
                }

                TimeSpan duration = pattern != null && pattern.End > pattern.Start ? pattern.End - pattern.Start : TimeSpan.Zero;
                TimeSpan timeOfDay = info.AllDay ? TimeSpan.Zero : info.Start.TimeOfDay;
                DateTime firstDay = info.Start.Date;
                DateTime lastDay = DateTime.MaxValue.Date;
                if (info.Range == RecurrenceRange.EndByDate)
                {
                    DateTime end = info.End.Kind == DateTimeKind.Utc ? info.End.ToLocalTime() : info.End;
                    lastDay = end.Date;
                }

                int maxCount = info.Range == RecurrenceRange.OccurrenceCount ? Math.Max(0, info.OccurrenceCount) : int.MaxValue;
                // Without a count limit the periods before the interval need not be walked.
                DateTime skipBefore = DateTime.MinValue;
                if (maxCount == int.MaxValue && interval.Start.Date > DateTime.MinValue.AddDays(duration.Days + 1))
                {
                    skipBefore = interval.Start.Date.AddDays(-(duration.Days + 1));
                }

                AppointmentBaseCollection result = new AppointmentBaseCollection();
                int count = 0;
                foreach (DateTime day in Days(firstDay, skipBefore))
                {
                    if (day > lastDay || count >= maxCount)
                    {
                        break;
                    }

                    count++;
                    if (day.Ticks > DateTime.MaxValue.Ticks - timeOfDay.Ticks - duration.Ticks)
                    {
                        break;
                    }

                    DateTime occurrenceStart = DateTime.SpecifyKind(day + timeOfDay, info.Start.Kind);
                    if (occurrenceStart >= interval.End && !(occurrenceStart == interval.Start))
                    {
                        break;
                    }

                    DateTime occurrenceEnd = occurrenceStart + duration;
                    bool inInterval = occurrenceStart >= interval.Start || occurrenceEnd > interval.Start;
                    if (inInterval)
                    {
                        // Each occurrence gets only its start and end; in DevExpress an occurrence
                        // also carries the pattern's other properties and a link back to its
                        // pattern with its recurrence index.
                        result.Add(new Appointment(AppointmentType.Occurrence, occurrenceStart, occurrenceEnd));
                    }
                }

                return result;
            }

            /// <summary>The days of the pattern from <paramref name="firstDay"/> on, in order.</summary>
            private IEnumerable<DateTime> Days(DateTime firstDay, DateTime skipBefore)
            {
                int periodicity = Math.Max(1, info.Periodicity);
                WeekDays weekDays = info.WeekDays & WeekDays.EveryDay;
                if (weekDays == 0)
                {
                    weekDays = info.Type == RecurrenceType.Weekly ? ToWeekDays(firstDay.DayOfWeek) : WeekDays.EveryDay;
                }

                switch (info.Type)
                {
                    case RecurrenceType.Daily:
                    {
                        long step = 0;
                        if (skipBefore > firstDay)
                        {
                            step = (skipBefore - firstDay).Days / periodicity;
                        }

                        for (; ; step++)
                        {
                            long days = step * periodicity;
                            if (days > (DateTime.MaxValue.Date - firstDay).Days)
                            {
                                yield break;
                            }

                            DateTime day = firstDay.AddDays(days);
                            if ((weekDays & ToWeekDays(day.DayOfWeek)) != 0)
                            {
                                yield return day;
                            }
                        }
                    }

                    case RecurrenceType.Weekly:
                    {
                        DateTime firstWeek = firstDay.AddDays(-(int)firstDay.DayOfWeek);
                        if (firstWeek < DateTime.MinValue.AddDays(7))
                        {
                            firstWeek = DateTime.MinValue;
                        }

                        long step = 0;
                        if (skipBefore > firstWeek)
                        {
                            step = (skipBefore - firstWeek).Days / 7 / periodicity;
                        }

                        for (; ; step++)
                        {
                            long days = step * periodicity * 7;
                            if (days + 6 > (DateTime.MaxValue.Date - firstWeek).Days)
                            {
                                yield break;
                            }

                            DateTime week = firstWeek.AddDays(days);
                            for (int i = 0; i < 7; i++)
                            {
                                DateTime day = week.AddDays(i);
                                if (day >= firstDay && (weekDays & ToWeekDays(day.DayOfWeek)) != 0)
                                {
                                    yield return day;
                                }
                            }
                        }
                    }

                    case RecurrenceType.Monthly:
                    case RecurrenceType.Yearly:
                    {
                        int stepMonths = info.Type == RecurrenceType.Monthly ? periodicity : periodicity * 12;
                        int month = info.Month >= 1 && info.Month <= 12 ? info.Month : firstDay.Month;
                        int firstIndex = info.Type == RecurrenceType.Monthly
                            ? firstDay.Year * 12 + firstDay.Month - 1
                            : firstDay.Year * 12 + month - 1;
                        int lastIndex = 9999 * 12 + 11;
                        int index = firstIndex;
                        int skipIndex = skipBefore.Year * 12 + skipBefore.Month - 2;
                        if (skipIndex > firstIndex)
                        {
                            index += (skipIndex - firstIndex) / stepMonths * stepMonths;
                        }

                        for (; index <= lastIndex; index += stepMonths)
                        {
                            DateTime? day = DayInMonth(index / 12, index % 12 + 1, weekDays);
                            if (day.HasValue && day.Value >= firstDay)
                            {
                                yield return day.Value;
                            }
                        }

                        yield break;
                    }

                    default:
                        yield break;
                }
            }

            /// <summary>The pattern's day in the given month, or null when that month has none.</summary>
            private DateTime? DayInMonth(int year, int month, WeekDays weekDays)
            {
                if (year < 1)
                {
                    return null;
                }

                int daysInMonth = DateTime.DaysInMonth(year, month);
                if (info.WeekOfMonth == WeekOfMonth.None)
                {
                    int dayNumber = info.DayNumber >= 1 ? info.DayNumber : info.Start.Day;
                    return new DateTime(year, month, Math.Min(dayNumber, daysInMonth));
                }

                List<int> matching = new List<int>();
                for (int d = 1; d <= daysInMonth; d++)
                {
                    if ((weekDays & ToWeekDays(new DateTime(year, month, d).DayOfWeek)) != 0)
                    {
                        matching.Add(d);
                    }
                }

                int position = info.WeekOfMonth == WeekOfMonth.Last ? matching.Count - 1 : (int)info.WeekOfMonth - 1;
                if (position < 0 || position >= matching.Count)
                {
                    return null;
                }

                return new DateTime(year, month, matching[position]);
            }

            private static WeekDays ToWeekDays(DayOfWeek dayOfWeek)
            {
                return (WeekDays)(1 << (int)dayOfWeek);
            }
        }
    }
}
