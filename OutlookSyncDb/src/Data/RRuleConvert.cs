/*
 * Translates recurrence between Exchange appointments, DevExpress scheduler recurrence info and
 * iCalendar RRULE strings, and packs numeric ids into GUIDs and back. ToRecurrenceInfo reads an
 * Exchange pattern into a RecurrenceInfo, and ConvertRecurrencePatternToRRule turns that into rule
 * text through iCalendarHelper. SetRecurrencePatternFromRRule goes the other way: it parses the
 * rule into a fresh RecurrenceInfo and writes a matching Exchange pattern onto the item.
 * GetTimestamps and GetAppointments expand a recurrence into occurrences with
 * OccurrenceCalculator, up to a fixed upper date, using pattern appointments made by one shared
 * static storage.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.iCalendar;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Properties;
using ExchangeAppointment = Microsoft.Exchange.WebServices.Data.Appointment;
using SchedulerAppointment = DevExpress.XtraScheduler.Appointment;
using SchedulerAppointmentType = DevExpress.XtraScheduler.AppointmentType;

namespace OutlookSyncDb.Data {

    /// <summary>
    /// Converts recurrence patterns between Exchange appointments and iCalendar recurrence rules.
    /// </summary>
    public static class RRuleConvert {

        /// <summary>
        /// One storage instance for the whole class; every occurrence calculation below asks it for
        /// a throwaway pattern appointment.
        /// </summary>
        private static SchedulerDataStorage schedulerDataStorage = new SchedulerDataStorage();

        /// <summary>
        /// Maps the scheduler's week-of-month to the Exchange index; None and any unlisted value
        /// fall back to First.
        /// </summary>
        private static DayOfTheWeekIndex getDayOfWeekIndex(WeekOfMonth weekOfMonth) {
            switch (weekOfMonth) {
                case WeekOfMonth.First:
                    return DayOfTheWeekIndex.First;
                case WeekOfMonth.Fourth:
                    return DayOfTheWeekIndex.Fourth;
                case WeekOfMonth.Last:
                    return DayOfTheWeekIndex.Last;
                case WeekOfMonth.Second:
                    return DayOfTheWeekIndex.Second;
                case WeekOfMonth.Third:
                    return DayOfTheWeekIndex.Third;
                default:
                    return DayOfTheWeekIndex.First;
            }
        }

        /// <summary>
        /// Inverse of getDayOfWeekIndex, except that an unlisted index yields WeekOfMonth.None
        /// rather than First.
        /// </summary>
        private static WeekOfMonth getWeekOfMonth(DayOfTheWeekIndex weekOfMonth) {
            switch (weekOfMonth) {
                case DayOfTheWeekIndex.First:
                    return WeekOfMonth.First;
                case DayOfTheWeekIndex.Fourth:
                    return WeekOfMonth.Fourth;
                case DayOfTheWeekIndex.Last:
                    return WeekOfMonth.Last;
                case DayOfTheWeekIndex.Second:
                    return WeekOfMonth.Second;
                case DayOfTheWeekIndex.Third:
                    return WeekOfMonth.Third;
                default:
                    return WeekOfMonth.None;
            }
        }

        /// <summary>
        /// Maps an Exchange weekday value to scheduler flags; the group values map to groups (Day
        /// to EveryDay, Weekday to WorkDays, WeekendDay to WeekendDays), and anything unlisted
        /// gives EveryDay.
        /// </summary>
        private static WeekDays getWeekDay(DayOfTheWeek dayOfTheWeek) {
            switch (dayOfTheWeek) {
                case DayOfTheWeek.Day:
                    return WeekDays.EveryDay;
                case DayOfTheWeek.Friday:
                    return WeekDays.Friday;
                case DayOfTheWeek.Monday:
                    return WeekDays.Monday;
                case DayOfTheWeek.Saturday:
                    return WeekDays.Saturday;
                case DayOfTheWeek.Sunday:
                    return WeekDays.Sunday;
                case DayOfTheWeek.Thursday:
                    return WeekDays.Thursday;
                case DayOfTheWeek.Tuesday:
                    return WeekDays.Tuesday;
                case DayOfTheWeek.Wednesday:
                    return WeekDays.Wednesday;
                case DayOfTheWeek.Weekday:
                    return WeekDays.WorkDays;
                case DayOfTheWeek.WeekendDay:
                    return WeekDays.WeekendDays;
                default:
                    return WeekDays.EveryDay;
            }
        }

        /// <summary>
        /// Builds the scheduler recurrence info from the recurrence of an Exchange appointment.
        /// </summary>
        /// <param name="appointment">The Exchange appointment.</param>
        /// <param name="modEndDate">True to set the end to the last second of the end day in local time.</param>
        /// <returns>The recurrence info, or null if the appointment has no recurrence.</returns>
        public static RecurrenceInfo ToRecurrenceInfo(ExchangeAppointment appointment, bool modEndDate) {
            // Takes only the calendar day of the date, stamps it 23:59:59 UTC and shifts it into
            // the machine's local zone. With a local offset of +2 h, day D becomes 01:59:59 on day
            // D+1; with -5 h it becomes 18:59:59 on day D.
            DateTime getDateModUnspec(DateTime date) {
                DateTime local = new DateTime(date.Year, date.Month, date.Day, 23, 59, 59, DateTimeKind.Utc).ToLocalTime();
                // This constructor yields DateTimeKind.Unspecified, so the result keeps the local
                // clock reading with no zone mark.
                return new DateTime(local.Year, local.Month, local.Day, local.Hour, local.Minute, local.Second);
            }

            // A non-recurring appointment yields null, which ConvertRecurrencePatternToRRule turns
            // into an empty string.
            if (appointment.Recurrence == null)
                return null;

            Recurrence recurrence = appointment.Recurrence;
            // When the appointment's Start lies after the recurrence end date, the series start
            // falls back to the recurrence's own StartDate, so the info does not begin after its
            // end.
            DateTime start = appointment.Start;
            DateTime? recurrenceEnd = appointment.Recurrence.EndDate;
            if (recurrenceEnd.HasValue && start > recurrenceEnd.Value)
                start = appointment.Recurrence.StartDate;

            RecurrenceInfo recurrenceInfo = new RecurrenceInfo(start);
            // DayNumber and Month are seeded from the appointment's Start; absolute monthly and
            // yearly patterns overwrite them below, while relative patterns keep some of these
            // seeds.
            recurrenceInfo.DayNumber = appointment.Start.Day;
            recurrenceInfo.Month = appointment.Start.Month;
            recurrenceInfo.AllDay = appointment.IsAllDayEvent;

            // Range is picked in this order: no end, then a count of occurrences, and only
            // otherwise an end date.
            if (!recurrence.HasEnd) {
                recurrenceInfo.Range = RecurrenceRange.NoEndDate;
            } else if (recurrence.NumberOfOccurrences.HasValue) {
                recurrenceInfo.Range = RecurrenceRange.OccurrenceCount;
                recurrenceInfo.OccurrenceCount = recurrence.NumberOfOccurrences.Value;
            } else {
                recurrenceInfo.Range = RecurrenceRange.EndByDate;
                // Any exception while computing or assigning End is rethrown as
                // ArgumentOutOfRangeException, with a resource message formatted from the
                // recurrence start and end dates and the original exception kept as inner.
                try {
                    // True gives the end-of-day local value from the helper above; false keeps
                    // only the midnight of the end date.
                    if (modEndDate)
                        recurrenceInfo.End = getDateModUnspec(recurrence.EndDate.Value);
                    else
                        recurrenceInfo.End = recurrence.EndDate.Value.Date;
                } catch (Exception ex) {
                    throw new ArgumentOutOfRangeException(string.Format(Resources.ErrorSetRecurrence, appointment.Recurrence.StartDate, appointment.Recurrence.EndDate), ex);
                }
            }

            // Each Exchange pattern type sets Type, WeekOfMonth, WeekDays and Periodicity; a
            // pattern matching none of these branches leaves them as the RecurrenceInfo
            // constructor set them.
            if (recurrence is Recurrence.DailyPattern dailyPattern) {
                recurrenceInfo.Type = RecurrenceType.Daily;
                recurrenceInfo.WeekOfMonth = WeekOfMonth.None;
                recurrenceInfo.WeekDays = WeekDays.EveryDay;
                recurrenceInfo.Periodicity = dailyPattern.Interval;
            } else if (recurrence is Recurrence.WeeklyPattern weeklyPattern) {
                recurrenceInfo.Type = RecurrenceType.Weekly;
                recurrenceInfo.WeekOfMonth = WeekOfMonth.None;
                // Starts with no flags and ORs in one flag per listed day, so Monday and Wednesday
                // give Monday|Wednesday. Group values such as Weekday add nothing here, and an
                // empty list leaves the value at zero.
                WeekDays weekDays = 0;
                foreach (DayOfTheWeek day in weeklyPattern.DaysOfTheWeek) {
                    if (day == DayOfTheWeek.Friday)
                        weekDays |= WeekDays.Friday;
                    if (day == DayOfTheWeek.Monday)
                        weekDays |= WeekDays.Monday;
                    if (day == DayOfTheWeek.Saturday)
                        weekDays |= WeekDays.Saturday;
                    if (day == DayOfTheWeek.Sunday)
                        weekDays |= WeekDays.Sunday;
                    if (day == DayOfTheWeek.Thursday)
                        weekDays |= WeekDays.Thursday;
                    if (day == DayOfTheWeek.Tuesday)
                        weekDays |= WeekDays.Tuesday;
                    if (day == DayOfTheWeek.Wednesday)
                        weekDays |= WeekDays.Wednesday;
                }
                recurrenceInfo.WeekDays = weekDays;
                recurrenceInfo.Periodicity = weeklyPattern.Interval;
            } else if (recurrence is Recurrence.MonthlyPattern monthlyPattern) {
                recurrenceInfo.Type = RecurrenceType.Monthly;
                recurrenceInfo.WeekOfMonth = WeekOfMonth.None;
                recurrenceInfo.WeekDays = WeekDays.EveryDay;
                recurrenceInfo.Periodicity = monthlyPattern.Interval;
                // The absolute monthly day replaces the day seeded from Start.
                recurrenceInfo.DayNumber = monthlyPattern.DayOfMonth;
            } else if (recurrence is Recurrence.RelativeMonthlyPattern relativeMonthlyPattern) {
                recurrenceInfo.Type = RecurrenceType.Monthly;
                // Relative monthly patterns use the index and weekday helpers and keep DayNumber
                // from Start.
                recurrenceInfo.WeekOfMonth = getWeekOfMonth(relativeMonthlyPattern.DayOfTheWeekIndex);
                recurrenceInfo.WeekDays = getWeekDay(relativeMonthlyPattern.DayOfTheWeek);
                recurrenceInfo.Periodicity = relativeMonthlyPattern.Interval;
            } else if (recurrence is Recurrence.YearlyPattern yearlyPattern) {
                recurrenceInfo.Type = RecurrenceType.Yearly;
                recurrenceInfo.WeekOfMonth = WeekOfMonth.None;
                recurrenceInfo.WeekDays = WeekDays.EveryDay;
                // Yearly patterns get a fixed periodicity of 1; no interval is read from them.
                recurrenceInfo.Periodicity = 1;
                // The Exchange Month enum value is taken as the month number by a cast;
                // SetRecurrencePatternFromRRule casts it back the same way.
                recurrenceInfo.Month = (int)yearlyPattern.Month;
                recurrenceInfo.DayNumber = yearlyPattern.DayOfMonth;
            } else if (recurrence is Recurrence.RelativeYearlyPattern relativeYearlyPattern) {
                recurrenceInfo.Type = RecurrenceType.Yearly;
                recurrenceInfo.WeekOfMonth = getWeekOfMonth(relativeYearlyPattern.DayOfTheWeekIndex);
                recurrenceInfo.WeekDays = getWeekDay(relativeYearlyPattern.DayOfTheWeek);
                recurrenceInfo.Periodicity = 1;
                recurrenceInfo.Month = (int)relativeYearlyPattern.Month;
            }

            return recurrenceInfo;
        }

        /// <summary>
        /// Calculates the Unix timestamps of all occurrences from the given start up to 2038-01-19.
        /// </summary>
        public static long[] GetTimestamps(RecurrenceInfo recurrenceInfo, DateTime start) {
            // Each occurrence between start and the fixed upper bound is converted to UTC and then
            // to a Unix timestamp; occurrences past the bound are not returned, and none gives an
            // empty array.
            SchedulerAppointment pattern = schedulerDataStorage.CreateAppointment(SchedulerAppointmentType.Pattern);
            OccurrenceCalculator calculator = OccurrenceCalculator.CreateInstance(recurrenceInfo);
            TimeInterval interval = new TimeInterval(start, new DateTime(2038, 1, 19));
            AppointmentBaseCollection occurrences = calculator.CalcOccurrences(interval, pattern);
            List<long> timestamps = new List<long>();
            for (int i = 0; i < occurrences.Count; i++) {
                timestamps.Add(UnixTimeHelper.DateTimeToUnixTimeStamp(occurrences[i].Start.ToUniversalTime()));
            }
            return timestamps.ToArray();
        }

        /// <summary>
        /// Calculates the occurrences of a recurrence rule from the given start up to 2038-01-19.
        /// </summary>
        public static AppointmentBaseCollection GetAppointments(DateTime start, string rRule) {
            // Same calculation as GetTimestamps, but the recurrence comes from rule text and the
            // occurrences are returned as scheduler appointments.
            SchedulerAppointment pattern = schedulerDataStorage.CreateAppointment(SchedulerAppointmentType.Pattern);
            IRecurrenceInfo recurrenceInfo = new RecurrenceInfo(start);
            // The info is created with start first, so the parsed rule is anchored at that moment.
            iCalendarHelper.ApplyRecurrenceRule(rRule, recurrenceInfo);
            OccurrenceCalculator calculator = OccurrenceCalculator.CreateInstance(recurrenceInfo);
            TimeInterval interval = new TimeInterval(start, new DateTime(2038, 1, 19));
            return calculator.CalcOccurrences(interval, pattern);
        }

        /// <summary>
        /// The index counts occurrences inside a window with a fixed lower bound, not from the
        /// series start, so earlier occurrences are not counted; an index past the last occurrence
        /// fails in the collection indexer.
        /// </summary>
        private static long getTimestamp(RecurrenceInfo recurrenceInfo, int index) {
            SchedulerAppointment pattern = schedulerDataStorage.CreateAppointment(SchedulerAppointmentType.Pattern);
            OccurrenceCalculator calculator = OccurrenceCalculator.CreateInstance(recurrenceInfo);
            TimeInterval interval = new TimeInterval(new DateTime(2020, 1, 1), new DateTime(2038, 1, 19));
            return UnixTimeHelper.DateTimeToUnixTimeStamp(calculator.CalcOccurrences(interval, pattern)[index].Start.ToUniversalTime());
        }

        /// <summary>
        /// Builds a GUID from a master id; the suffixes "AN" and "AB" are kept in the second GUID part.
        /// </summary>
        public static Guid GuidFromJalnorelId(string id) {
            // Null or empty input gives the default GUID instead of an error.
            if (string.IsNullOrEmpty(id))
                return default(Guid);
            // The suffix checks come before the plain parse, because Convert.ToInt32 would throw
            // on text such as "123AN". The number goes into the first GUID part and the suffix
            // code into the second: AN is 1, AB is 2, none is 0. So "123AN" becomes (123, 1, 0,
            // zeros); non-numeric or out-of-range text throws from Convert.ToInt32.
            if (id.EndsWith("AN"))
                return new Guid(Convert.ToInt32(id.Substring(0, id.Length - 2)), 1, 0, new byte[8]);
            if (id.EndsWith("AB"))
                return new Guid(Convert.ToInt32(id.Substring(0, id.Length - 2)), 2, 0, new byte[8]);
            return new Guid(Convert.ToInt32(id), 0, 0, new byte[8]);
        }

        /// <summary>
        /// Restores the master id from a GUID built by <see cref="GuidFromJalnorelId"/>.
        /// </summary>
        public static string JalnorelMasterIdFromGuid(Guid? value) {
            if (!value.HasValue)
                return null;
            // ToByteArray stores the first GUID part little-endian in bytes 0 to 3 and the second
            // part starting at byte 4. So (123, 1, 0, ...) gives bytes 123, 0, 0, 0 and then 1,
            // which rebuilds "123AN"; the shifts also restore the sign bit of negative ids.
            byte[] bytes = value.Value.ToByteArray();
            int id = bytes[0] | bytes[1] << 8 | bytes[2] << 16 | bytes[3] << 24;
            // Only the low byte of the second part is checked; any value other than 1 or 2 yields
            // the bare number.
            if (bytes[4] == 1)
                return id.ToString() + "AN";
            if (bytes[4] == 2)
                return id.ToString() + "AB";
            return Convert.ToString(id);
        }

        /// <summary>
        /// Converts the recurrence pattern of an Exchange appointment to an iCalendar recurrence rule.
        /// </summary>
        public static string ConvertRecurrencePatternToRRule(ExchangeAppointment appointment) {
            // Passing true makes an end date come out as the local-time end of that day before the
            // rule is built.
            RecurrenceInfo recurrenceInfo = ToRecurrenceInfo(appointment, true);
            if (recurrenceInfo != null)
                return iCalendarHelper.ExtractRecurrenceRule(recurrenceInfo);
            return string.Empty;
        }

        /// <summary>
        /// Sets the recurrence pattern of an Exchange appointment from an iCalendar recurrence rule.
        /// </summary>
        public static void SetRecurrencePatternFromRRule(string rRule, Item item) {
            // An empty rule leaves the item untouched.
            if (string.IsNullOrEmpty(rRule))
                return;

            // The cast throws if the item is not an Exchange appointment.
            ExchangeAppointment appointment = (ExchangeAppointment)item;
            Recurrence recurrence = null;
            // If reading Recurrence throws, for instance when it was not loaded with the item, the
            // exception is swallowed and recurrence stays null, so a new pattern is created below.
            try {
                recurrence = appointment.Recurrence;
            } catch (Exception) {
            }

            // No start is given here; only the fields filled in from the rule are used.
            IRecurrenceInfo recurrenceInfo = new RecurrenceInfo();
            iCalendarHelper.ApplyRecurrenceRule(rRule, recurrenceInfo);
            // A set week of month selects the relative monthly or yearly pattern.
            bool relative = recurrenceInfo.WeekOfMonth != WeekOfMonth.None;

            DayOfTheWeek dayOfTheWeek;
            // Matches whole values only: a single day, or exactly the weekend or workday groups.
            // Any other combination, such as Monday|Wednesday, falls back to Day. Only the
            // relative branches use this result; the weekly branch reads the flags itself.
            switch (recurrenceInfo.WeekDays) {
                case WeekDays.Sunday:
                    dayOfTheWeek = DayOfTheWeek.Sunday;
                    break;
                case WeekDays.Monday:
                    dayOfTheWeek = DayOfTheWeek.Monday;
                    break;
                case WeekDays.Tuesday:
                    dayOfTheWeek = DayOfTheWeek.Tuesday;
                    break;
                case WeekDays.Wednesday:
                    dayOfTheWeek = DayOfTheWeek.Wednesday;
                    break;
                case WeekDays.Thursday:
                    dayOfTheWeek = DayOfTheWeek.Thursday;
                    break;
                case WeekDays.Friday:
                    dayOfTheWeek = DayOfTheWeek.Friday;
                    break;
                case WeekDays.Saturday:
                    dayOfTheWeek = DayOfTheWeek.Saturday;
                    break;
                case WeekDays.WeekendDays:
                    dayOfTheWeek = DayOfTheWeek.WeekendDay;
                    break;
                case WeekDays.WorkDays:
                    dayOfTheWeek = DayOfTheWeek.Weekday;
                    break;
                default:
                    dayOfTheWeek = DayOfTheWeek.Day;
                    break;
            }

            // An existing pattern of the right type is reused and keeps its other properties;
            // otherwise a new pattern replaces it. Types not listed leave the recurrence as it was
            // read.
            switch (recurrenceInfo.Type) {
                case RecurrenceType.Daily:
                    if (!(recurrence is Recurrence.DailyPattern))
                        recurrence = new Recurrence.DailyPattern();
                    ((Recurrence.DailyPattern)recurrence).Interval = recurrenceInfo.Periodicity;
                    break;

                case RecurrenceType.Monthly:
                    if (!relative) {
                        if (!(recurrence is Recurrence.MonthlyPattern))
                            recurrence = new Recurrence.MonthlyPattern();
                        Recurrence.MonthlyPattern monthlyPattern = (Recurrence.MonthlyPattern)recurrence;
                        monthlyPattern.DayOfMonth = recurrenceInfo.DayNumber;
                        monthlyPattern.Interval = recurrenceInfo.Periodicity;
                    } else {
                        if (!(recurrence is Recurrence.RelativeMonthlyPattern))
                            recurrence = new Recurrence.RelativeMonthlyPattern();
                        Recurrence.RelativeMonthlyPattern relativeMonthlyPattern = (Recurrence.RelativeMonthlyPattern)recurrence;
                        relativeMonthlyPattern.Interval = recurrenceInfo.Periodicity;
                        relativeMonthlyPattern.DayOfTheWeek = dayOfTheWeek;
                        // An unlisted week of month leaves DayOfTheWeekIndex as the pattern
                        // already had it.
                        switch (recurrenceInfo.WeekOfMonth) {
                            case WeekOfMonth.First:
                                relativeMonthlyPattern.DayOfTheWeekIndex = DayOfTheWeekIndex.First;
                                break;
                            case WeekOfMonth.Fourth:
                                relativeMonthlyPattern.DayOfTheWeekIndex = DayOfTheWeekIndex.Fourth;
                                break;
                            case WeekOfMonth.Last:
                                relativeMonthlyPattern.DayOfTheWeekIndex = DayOfTheWeekIndex.Last;
                                break;
                            case WeekOfMonth.Second:
                                relativeMonthlyPattern.DayOfTheWeekIndex = DayOfTheWeekIndex.Second;
                                break;
                            case WeekOfMonth.Third:
                                relativeMonthlyPattern.DayOfTheWeekIndex = DayOfTheWeekIndex.Third;
                                break;
                        }
                    }
                    break;

                case RecurrenceType.Weekly:
                    if (!(recurrence is Recurrence.WeeklyPattern))
                        recurrence = new Recurrence.WeeklyPattern();
                    Recurrence.WeeklyPattern weeklyPattern = (Recurrence.WeeklyPattern)recurrence;
                    weeklyPattern.Interval = recurrenceInfo.Periodicity;
                    // Clearing first keeps days from a reused pattern from lingering.
                    weeklyPattern.DaysOfTheWeek.Clear();
                    // Each flag is tested on its own, so the WorkDays group adds Monday through
                    // Friday as five separate days.
                    if ((recurrenceInfo.WeekDays & WeekDays.Friday) == WeekDays.Friday)
                        weeklyPattern.DaysOfTheWeek.Add(DayOfTheWeek.Friday);
                    if ((recurrenceInfo.WeekDays & WeekDays.Monday) == WeekDays.Monday)
                        weeklyPattern.DaysOfTheWeek.Add(DayOfTheWeek.Monday);
                    if ((recurrenceInfo.WeekDays & WeekDays.Saturday) == WeekDays.Saturday)
                        weeklyPattern.DaysOfTheWeek.Add(DayOfTheWeek.Saturday);
                    if ((recurrenceInfo.WeekDays & WeekDays.Sunday) == WeekDays.Sunday)
                        weeklyPattern.DaysOfTheWeek.Add(DayOfTheWeek.Sunday);
                    if ((recurrenceInfo.WeekDays & WeekDays.Thursday) == WeekDays.Thursday)
                        weeklyPattern.DaysOfTheWeek.Add(DayOfTheWeek.Thursday);
                    if ((recurrenceInfo.WeekDays & WeekDays.Tuesday) == WeekDays.Tuesday)
                        weeklyPattern.DaysOfTheWeek.Add(DayOfTheWeek.Tuesday);
                    if ((recurrenceInfo.WeekDays & WeekDays.Wednesday) == WeekDays.Wednesday)
                        weeklyPattern.DaysOfTheWeek.Add(DayOfTheWeek.Wednesday);
                    break;

                case RecurrenceType.Yearly:
                    if (!relative) {
                        if (!(recurrence is Recurrence.YearlyPattern))
                            recurrence = new Recurrence.YearlyPattern();
                        Recurrence.YearlyPattern yearlyPattern = (Recurrence.YearlyPattern)recurrence;
                        yearlyPattern.DayOfMonth = recurrenceInfo.DayNumber;
                        yearlyPattern.Month = (Month)recurrenceInfo.Month;
                    } else {
                        if (!(recurrence is Recurrence.RelativeYearlyPattern))
                            recurrence = new Recurrence.RelativeYearlyPattern();
                        Recurrence.RelativeYearlyPattern relativeYearlyPattern = (Recurrence.RelativeYearlyPattern)recurrence;
                        relativeYearlyPattern.Month = (Month)recurrenceInfo.Month;
                        relativeYearlyPattern.DayOfTheWeek = dayOfTheWeek;
                        // Uses the helper, whose mapping matches the inline switch of the monthly
                        // branch but falls back to First.
                        relativeYearlyPattern.DayOfTheWeekIndex = getDayOfWeekIndex(recurrenceInfo.WeekOfMonth);
                    }
                    break;
            }

            // The range is applied after the pattern has been chosen, so it lands on whichever
            // pattern instance is kept.
            switch (recurrenceInfo.Range) {
                case RecurrenceRange.EndByDate:
                    recurrence.EndDate = recurrenceInfo.End;
                    break;
                case RecurrenceRange.NoEndDate:
                    recurrence.NeverEnds();
                    break;
                case RecurrenceRange.OccurrenceCount:
                    recurrence.NumberOfOccurrences = recurrenceInfo.OccurrenceCount;
                    break;
            }

            // The series start is taken from the appointment's current Start before the pattern is
            // attached.
            recurrence.StartDate = appointment.Start;
            appointment.Recurrence = recurrence;
            appointment.Start = appointment.Start;
        }
    }
}
