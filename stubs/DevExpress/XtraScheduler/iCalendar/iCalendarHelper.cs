// Stand-in for DevExpress XtraScheduler iCalendar (iCalendarHelper): RFC 5545 RRULE text to and from a recurrence pattern.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.XtraScheduler.iCalendar
{
    /// <summary>
    /// Converts between a recurrence pattern and the value of an RFC 5545 RRULE.
    /// </summary>
    /// <remarks>
    /// Written forms (parts in this order; INTERVAL only when above 1; then COUNT=n, UNTIL=yyyyMMddTHHmmss[Z] or nothing):
    /// <list type="bullet">
    /// <item>daily: <c>FREQ=DAILY</c>, with <c>BYDAY=MO,TU,WE,TH,FR</c> when not every day;</item>
    /// <item>weekly: <c>FREQ=WEEKLY;BYDAY=MO,WE</c>;</item>
    /// <item>monthly: <c>FREQ=MONTHLY;BYMONTHDAY=15</c>, <c>FREQ=MONTHLY;BYDAY=2TU</c> (last: <c>-1TU</c>), or for a group of
    /// days <c>FREQ=MONTHLY;BYDAY=MO,TU,WE,TH,FR;BYSETPOS=1</c>;</item>
    /// <item>yearly: as monthly plus <c>BYMONTH=m</c> (after BYMONTHDAY/BYDAY, before BYSETPOS).</item>
    /// </list>
    /// Days are listed Monday first. Reading accepts these and the usual variants (an "RRULE:" prefix, any part order,
    /// INTERVAL=1, BYDAY=5MO as last, BYMONTHDAY=-1 as day 31, i.e. the month's last day, date-only UNTIL); WKST is ignored.
    /// </remarks>
    public static class iCalendarHelper
    {
        private static readonly string[] DayCodes = { "SU", "MO", "TU", "WE", "TH", "FR", "SA" };
        private static readonly DayOfWeek[] WrittenDayOrder =
        {
            DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday,
            DayOfWeek.Saturday, DayOfWeek.Sunday,
        };

        /// <summary>The RRULE value (without "RRULE:") that describes <paramref name="recurrenceInfo"/>.</summary>
        public static string ExtractRecurrenceRule(IRecurrenceInfo recurrenceInfo)
        {
            if (recurrenceInfo == null)
            {
                throw new ArgumentNullException(nameof(recurrenceInfo));
            }

            IRecurrenceInfo info = recurrenceInfo;
            List<string> parts = new List<string>();
            parts.Add("FREQ=" + info.Type.ToString().ToUpperInvariant());
            if (info.Periodicity > 1)
            {
                parts.Add("INTERVAL=" + info.Periodicity.ToString(CultureInfo.InvariantCulture));
            }

            WeekDays weekDays = info.WeekDays & WeekDays.EveryDay;
            switch (info.Type)
            {
                case RecurrenceType.Daily:
                    if (weekDays != WeekDays.EveryDay && weekDays != 0)
                    {
                        parts.Add("BYDAY=" + DayList(weekDays, null));
                    }
                    break;

                case RecurrenceType.Weekly:
                    if (weekDays == 0)
                    {
                        weekDays = (WeekDays)(1 << (int)info.Start.DayOfWeek);
                    }
                    parts.Add("BYDAY=" + DayList(weekDays, null));
                    break;

                case RecurrenceType.Monthly:
                case RecurrenceType.Yearly:
                    string setPosition = null;
                    if (info.WeekOfMonth == WeekOfMonth.None)
                    {
                        parts.Add("BYMONTHDAY=" + info.DayNumber.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        string ordinal = info.WeekOfMonth == WeekOfMonth.Last ? "-1" : ((int)info.WeekOfMonth).ToString(CultureInfo.InvariantCulture);
                        if (IsSingleDay(weekDays))
                        {
                            parts.Add("BYDAY=" + DayList(weekDays, ordinal));
                        }
                        else
                        {
                            parts.Add("BYDAY=" + DayList(weekDays == 0 ? WeekDays.EveryDay : weekDays, null));
                            setPosition = ordinal;
                        }
                    }

                    if (info.Type == RecurrenceType.Yearly)
                    {
                        parts.Add("BYMONTH=" + info.Month.ToString(CultureInfo.InvariantCulture));
                    }

                    if (setPosition != null)
                    {
                        parts.Add("BYSETPOS=" + setPosition);
                    }
                    break;
            }

            switch (info.Range)
            {
                case RecurrenceRange.OccurrenceCount:
                    parts.Add("COUNT=" + info.OccurrenceCount.ToString(CultureInfo.InvariantCulture));
                    break;
                case RecurrenceRange.EndByDate:
                    parts.Add("UNTIL=" + info.End.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture) + (info.End.Kind == DateTimeKind.Utc ? "Z" : string.Empty));
                    break;
            }

            return string.Join(";", parts);
        }

        /// <summary>
        /// Sets the pattern of <paramref name="recurrenceInfo"/> from an RRULE value; what the rule leaves open comes from
        /// the pattern's Start (weekday, day, month). Throws <see cref="ArgumentException"/> for a rule that is not a
        /// daily, weekly, monthly or yearly RRULE of a form listed above.
        /// </summary>
        public static void ApplyRecurrenceRule(string rule, IRecurrenceInfo recurrenceInfo)
        {
            if (recurrenceInfo == null)
            {
                throw new ArgumentNullException(nameof(recurrenceInfo));
            }

            Dictionary<string, string> parts = Split(rule);
            if (!parts.TryGetValue("FREQ", out string frequency))
            {
                throw new ArgumentException("The recurrence rule has no FREQ: " + rule, nameof(rule));
            }

            RecurrenceType type;
            switch (frequency)
            {
                case "DAILY": type = RecurrenceType.Daily; break;
                case "WEEKLY": type = RecurrenceType.Weekly; break;
                case "MONTHLY": type = RecurrenceType.Monthly; break;
                case "YEARLY": type = RecurrenceType.Yearly; break;
                default: throw new ArgumentException("Unsupported recurrence frequency: " + frequency, nameof(rule));
            }

            IRecurrenceInfo info = recurrenceInfo;
            DateTime start = info.Start;
            int periodicity = parts.TryGetValue("INTERVAL", out string interval) ? ParseInt(interval, rule) : 1;
            if (periodicity < 1)
            {
                throw new ArgumentException("Invalid INTERVAL in recurrence rule: " + rule, nameof(rule));
            }

            WeekDays weekDays = 0;
            WeekOfMonth weekOfMonth = WeekOfMonth.None;
            if (parts.TryGetValue("BYDAY", out string byDay))
            {
                foreach (string item in byDay.Split(','))
                {
                    string day = item.Trim();
                    if (day.Length < 2)
                    {
                        throw new ArgumentException("Invalid BYDAY in recurrence rule: " + rule, nameof(rule));
                    }

                    int dayIndex = Array.IndexOf(DayCodes, day.Substring(day.Length - 2));
                    if (dayIndex < 0)
                    {
                        throw new ArgumentException("Invalid BYDAY in recurrence rule: " + rule, nameof(rule));
                    }

                    weekDays |= (WeekDays)(1 << dayIndex);
                    string ordinal = day.Substring(0, day.Length - 2);
                    if (ordinal.Length > 0)
                    {
                        WeekOfMonth itemWeek = ToWeekOfMonth(ParseInt(ordinal, rule), rule);
                        if (weekOfMonth != WeekOfMonth.None && weekOfMonth != itemWeek)
                        {
                            throw new ArgumentException("BYDAY with different positions is not supported: " + rule, nameof(rule));
                        }
                        weekOfMonth = itemWeek;
                    }
                }
            }

            if (parts.TryGetValue("BYSETPOS", out string setPosition))
            {
                weekOfMonth = ToWeekOfMonth(ParseInt(setPosition, rule), rule);
            }

            int dayNumber = start.Day;
            if (parts.TryGetValue("BYMONTHDAY", out string byMonthDay))
            {
                dayNumber = ParseInt(byMonthDay, rule);
                if (dayNumber == -1)
                {
                    dayNumber = 31;
                }
                else if (dayNumber < 1 || dayNumber > 31)
                {
                    throw new ArgumentException("Unsupported BYMONTHDAY in recurrence rule: " + rule, nameof(rule));
                }
            }

            int month = start.Month;
            if (parts.TryGetValue("BYMONTH", out string byMonth))
            {
                month = ParseInt(byMonth, rule);
                if (month < 1 || month > 12)
                {
                    throw new ArgumentException("Invalid BYMONTH in recurrence rule: " + rule, nameof(rule));
                }
            }

            switch (type)
            {
                case RecurrenceType.Daily:
                    weekOfMonth = WeekOfMonth.None;
                    if (weekDays == 0)
                    {
                        weekDays = WeekDays.EveryDay;
                    }
                    break;
                case RecurrenceType.Weekly:
                    weekOfMonth = WeekOfMonth.None;
                    if (weekDays == 0)
                    {
                        weekDays = (WeekDays)(1 << (int)start.DayOfWeek);
                    }
                    break;
                default:
                    if (weekOfMonth == WeekOfMonth.None)
                    {
                        weekDays = WeekDays.EveryDay;
                    }
                    else if (weekDays == 0)
                    {
                        weekDays = WeekDays.EveryDay;
                    }
                    break;
            }

            info.Type = type;
            info.Periodicity = periodicity;
            info.WeekDays = weekDays;
            info.WeekOfMonth = weekOfMonth;
            info.DayNumber = dayNumber;
            info.Month = month;
            if (parts.TryGetValue("COUNT", out string count))
            {
                info.Range = RecurrenceRange.OccurrenceCount;
                info.OccurrenceCount = ParseInt(count, rule);
            }
            else if (parts.TryGetValue("UNTIL", out string until))
            {
                info.Range = RecurrenceRange.EndByDate;
                info.End = ParseUntil(until, rule);
            }
            else
            {
                info.Range = RecurrenceRange.NoEndDate;
            }
        }

        private static Dictionary<string, string> Split(string rule)
        {
            if (string.IsNullOrWhiteSpace(rule))
            {
                throw new ArgumentException("The recurrence rule is empty.", nameof(rule));
            }

            string text = rule.Trim();
            // A whole property ("RRULE:...", possibly among other lines): take the RRULE line.
            foreach (string line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.TrimStart().StartsWith("RRULE", StringComparison.OrdinalIgnoreCase))
                {
                    text = line.Trim();
                    break;
                }
            }

            if (text.StartsWith("RRULE", StringComparison.OrdinalIgnoreCase))
            {
                int colon = text.IndexOf(':');
                text = colon >= 0 ? text.Substring(colon + 1) : text.Substring(5);
            }

            Dictionary<string, string> parts = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (string part in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = part.IndexOf('=');
                if (equals <= 0)
                {
                    throw new ArgumentException("Invalid recurrence rule part '" + part + "': " + rule, nameof(rule));
                }

                parts[part.Substring(0, equals).Trim().ToUpperInvariant()] = part.Substring(equals + 1).Trim().ToUpperInvariant();
            }

            return parts;
        }

        private static string DayList(WeekDays weekDays, string ordinal)
        {
            StringBuilder builder = new StringBuilder();
            foreach (DayOfWeek day in WrittenDayOrder)
            {
                if ((weekDays & (WeekDays)(1 << (int)day)) != 0)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(',');
                    }

                    builder.Append(ordinal).Append(DayCodes[(int)day]);
                }
            }

            return builder.ToString();
        }

        private static bool IsSingleDay(WeekDays weekDays)
        {
            int bits = (int)weekDays;
            return bits != 0 && (bits & (bits - 1)) == 0;
        }

        private static WeekOfMonth ToWeekOfMonth(int position, string rule)
        {
            switch (position)
            {
                case 1: return WeekOfMonth.First;
                case 2: return WeekOfMonth.Second;
                case 3: return WeekOfMonth.Third;
                case 4: return WeekOfMonth.Fourth;
                case 5:
                case -1: return WeekOfMonth.Last;
                default: throw new ArgumentException("Unsupported day position " + position + " in recurrence rule: " + rule, nameof(rule));
            }
        }

        private static int ParseInt(string value, string rule)
        {
            if (!int.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int result))
            {
                throw new ArgumentException("Invalid number '" + value + "' in recurrence rule: " + rule, nameof(rule));
            }

            return result;
        }

        private static DateTime ParseUntil(string value, string rule)
        {
            bool utc = value.EndsWith("Z", StringComparison.Ordinal);
            string text = utc ? value.Substring(0, value.Length - 1) : value;
            string[] formats = { "yyyyMMdd'T'HHmmss", "yyyyMMdd'T'HHmm", "yyyyMMdd" };
            if (!DateTime.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result))
            {
                throw new ArgumentException("Invalid UNTIL in recurrence rule: " + rule, nameof(rule));
            }

            return utc ? DateTime.SpecifyKind(result, DateTimeKind.Utc) : result;
        }
    }
}
