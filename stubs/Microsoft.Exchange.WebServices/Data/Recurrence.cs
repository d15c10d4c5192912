// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): recurrence patterns, with the expansion into
// occurrence dates that the stand-in's store uses for occurrences, exceptions and calendar views.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public sealed class DayOfTheWeekCollection : IEnumerable<DayOfTheWeek>
    {
        private readonly List<DayOfTheWeek> items = new List<DayOfTheWeek>();

        internal int Count => items.Count;

        public void Add(DayOfTheWeek dayOfTheWeek)
        {
            if (!items.Contains(dayOfTheWeek))
                items.Add(dayOfTheWeek);
        }

        internal void AddRange(IEnumerable<DayOfTheWeek> daysOfTheWeek)
        {
            foreach (var day in daysOfTheWeek)
                Add(day);
        }

        public bool Contains(DayOfTheWeek dayOfTheWeek) => items.Contains(dayOfTheWeek);

        public void Clear() => items.Clear();

        public IEnumerator<DayOfTheWeek> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class Recurrence : IStoreValue
    {
        private DateTime? endDate;
        private int? numberOfOccurrences;

        private Recurrence() { }

        public DateTime StartDate { get; set; }

        public DateTime? EndDate
        {
            get => endDate;
            set
            {
                endDate = value;
                if (value != null)
                    numberOfOccurrences = null;
            }
        }

        public int? NumberOfOccurrences
        {
            get => numberOfOccurrences;
            set
            {
                if (value != null && value < 1)
                    throw new ArgumentOutOfRangeException(nameof(value), "NumberOfOccurrences must be greater than 0.");
                numberOfOccurrences = value;
                if (value != null)
                    endDate = null;
            }
        }

        public bool HasEnd => endDate != null || numberOfOccurrences != null;

        public void NeverEnds()
        {
            endDate = null;
            numberOfOccurrences = null;
        }

        /// <summary>The dates (day precision) the pattern yields from StartDate on, in order, up to its end.</summary>
        internal IEnumerable<DateTime> Dates()
        {
            var count = 0;
            foreach (var date in Candidates().Where(x => x >= StartDate.Date))
            {
                if (numberOfOccurrences != null && count >= numberOfOccurrences.Value)
                    yield break;
                if (endDate != null && date > endDate.Value.Date)
                    yield break;
                if (date.Year > 4000)
                    yield break;
                count++;
                yield return date;
            }
        }

        /// <summary>Candidate dates in ascending order (may start before StartDate).</summary>
        internal abstract IEnumerable<DateTime> Candidates();

        internal static bool Matches(DateTime date, DayOfTheWeek day)
        {
            switch (day)
            {
                case DayOfTheWeek.Day:
                    return true;
                case DayOfTheWeek.Weekday:
                    return date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday;
                case DayOfTheWeek.WeekendDay:
                    return date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday;
                default:
                    return (int)date.DayOfWeek == (int)day;
            }
        }

        /// <summary>The n-th (or last) day of a month that matches a day kind.</summary>
        internal static DateTime NthDay(int year, int month, DayOfTheWeek day, DayOfTheWeekIndex index)
        {
            var days = Enumerable.Range(1, DateTime.DaysInMonth(year, month)).Select(d => new DateTime(year, month, d)).Where(d => Matches(d, day)).ToList();
            return index == DayOfTheWeekIndex.Last ? days[days.Count - 1] : days[(int)index];
        }

        internal static DateTime DayInMonth(int year, int month, int dayOfMonth) =>
            new DateTime(year, month, Math.Min(Math.Max(dayOfMonth, 1), DateTime.DaysInMonth(year, month)));

        void IStoreValue.Write(XElement element)
        {
            element.SetAttributeValue("kind", GetType().Name);
            element.SetAttributeValue("start", StoreXml.DateText(StartDate));
            if (endDate != null)
                element.SetAttributeValue("end", StoreXml.DateText(endDate.Value));
            element.SetAttributeValue("count", numberOfOccurrences);
            WritePattern(element);
        }

        internal abstract void WritePattern(XElement element);
        internal abstract void ReadPattern(XElement element);

        internal static Recurrence Read(XElement element)
        {
            Recurrence recurrence;
            switch ((string)element.Attribute("kind"))
            {
                case nameof(DailyPattern): recurrence = new DailyPattern(); break;
                case nameof(WeeklyPattern): recurrence = new WeeklyPattern(); break;
                case nameof(MonthlyPattern): recurrence = new MonthlyPattern(); break;
                case nameof(RelativeMonthlyPattern): recurrence = new RelativeMonthlyPattern(); break;
                case nameof(YearlyPattern): recurrence = new YearlyPattern(); break;
                default: recurrence = new RelativeYearlyPattern(); break;
            }

            recurrence.StartDate = StoreXml.ParseDate((string)element.Attribute("start"));
            var end = (string)element.Attribute("end");
            if (end != null)
                recurrence.EndDate = StoreXml.ParseDate(end);
            var count = (string)element.Attribute("count");
            if (count != null)
                recurrence.NumberOfOccurrences = int.Parse(count);
            recurrence.ReadPattern(element);
            return recurrence;
        }

        private static T Enum<T>(XElement element, string name) => (T)System.Enum.Parse(typeof(T), (string)element.Attribute(name));

        public abstract class IntervalPattern : Recurrence
        {
            private int interval = 1;

            internal IntervalPattern() { }

            public int Interval
            {
                get => interval;
                set
                {
                    if (value < 1)
                        throw new ArgumentOutOfRangeException(nameof(value), "The interval must be greater than or equal to 1.");
                    interval = value;
                }
            }

            internal override void WritePattern(XElement element) => element.SetAttributeValue("interval", interval);
            internal override void ReadPattern(XElement element) => interval = (int?)element.Attribute("interval") ?? 1;
        }

        public sealed class DailyPattern : IntervalPattern
        {
            /// <summary>
            /// The patterns here have only parameterless constructors; the EWS Managed API also has
            /// ones taking the start date, interval and pattern values.
            /// </summary>
            public DailyPattern() { }

            internal override IEnumerable<DateTime> Candidates()
            {
                for (var date = StartDate.Date; ; date = date.AddDays(Interval))
                    yield return date;
            }
        }

        public sealed class WeeklyPattern : IntervalPattern
        {
            public WeeklyPattern() { }

            public DayOfTheWeekCollection DaysOfTheWeek { get; } = new DayOfTheWeekCollection();
            /// <summary>
            /// FirstDayOfWeek is private here and stays Sunday unless set from stored XML, while
            /// the EWS Managed API lets callers set it.
            /// </summary>
            private DayOfWeek FirstDayOfWeek { get; set; } = DayOfWeek.Sunday;

            internal override IEnumerable<DateTime> Candidates()
            {
                var days = DaysOfTheWeek.Count > 0 ? DaysOfTheWeek.ToArray() : new[] { (DayOfTheWeek)(int)StartDate.DayOfWeek };
                var weekStart = StartDate.Date.AddDays(-(((int)StartDate.DayOfWeek - (int)FirstDayOfWeek + 7) % 7));
                for (; ; weekStart = weekStart.AddDays(7 * Interval))
                {
                    for (var i = 0; i < 7; i++)
                    {
                        var date = weekStart.AddDays(i);
                        if (days.Any(d => Matches(date, d)))
                            yield return date;
                    }
                }
            }

            internal override void WritePattern(XElement element)
            {
                base.WritePattern(element);
                element.SetAttributeValue("days", string.Join(",", DaysOfTheWeek));
                element.SetAttributeValue("firstDay", FirstDayOfWeek);
            }

            internal override void ReadPattern(XElement element)
            {
                base.ReadPattern(element);
                var days = (string)element.Attribute("days");
                if (!string.IsNullOrEmpty(days))
                    DaysOfTheWeek.AddRange(days.Split(',').Select(x => (DayOfTheWeek)System.Enum.Parse(typeof(DayOfTheWeek), x)));
                FirstDayOfWeek = Enum<DayOfWeek>(element, "firstDay");
            }
        }

        public sealed class MonthlyPattern : IntervalPattern
        {
            public MonthlyPattern() { }

            /// <summary>
            /// DayOfMonth is not checked here, and DayInMonth clamps any value into the month,
            /// while the EWS Managed API throws ArgumentOutOfRangeException outside 1 to 31.
            /// </summary>
            public int DayOfMonth { get; set; }

            internal override IEnumerable<DateTime> Candidates()
            {
                for (var month = new DateTime(StartDate.Year, StartDate.Month, 1); ; month = month.AddMonths(Interval))
                    yield return DayInMonth(month.Year, month.Month, DayOfMonth);
            }

            internal override void WritePattern(XElement element)
            {
                base.WritePattern(element);
                element.SetAttributeValue("dayOfMonth", DayOfMonth);
            }

            internal override void ReadPattern(XElement element)
            {
                base.ReadPattern(element);
                DayOfMonth = (int)element.Attribute("dayOfMonth");
            }
        }

        public sealed class RelativeMonthlyPattern : IntervalPattern
        {
            public RelativeMonthlyPattern() { }

            public DayOfTheWeek DayOfTheWeek { get; set; }
            public DayOfTheWeekIndex DayOfTheWeekIndex { get; set; }

            internal override IEnumerable<DateTime> Candidates()
            {
                for (var month = new DateTime(StartDate.Year, StartDate.Month, 1); ; month = month.AddMonths(Interval))
                    yield return NthDay(month.Year, month.Month, DayOfTheWeek, DayOfTheWeekIndex);
            }

            internal override void WritePattern(XElement element)
            {
                base.WritePattern(element);
                element.SetAttributeValue("day", DayOfTheWeek);
                element.SetAttributeValue("index", DayOfTheWeekIndex);
            }

            internal override void ReadPattern(XElement element)
            {
                base.ReadPattern(element);
                DayOfTheWeek = Enum<DayOfTheWeek>(element, "day");
                DayOfTheWeekIndex = Enum<DayOfTheWeekIndex>(element, "index");
            }
        }

        public sealed class YearlyPattern : Recurrence
        {
            public YearlyPattern() { }

            public Month Month { get; set; }
            /// <summary>
            /// This is likewise unchecked and clamped here, where the library rejects values
            /// outside 1 to 31.
            /// </summary>
            public int DayOfMonth { get; set; }

            internal override IEnumerable<DateTime> Candidates()
            {
                for (var year = StartDate.Year; ; year++)
                    yield return DayInMonth(year, (int)Month, DayOfMonth);
            }

            internal override void WritePattern(XElement element)
            {
                element.SetAttributeValue("month", Month);
                element.SetAttributeValue("dayOfMonth", DayOfMonth);
            }

            internal override void ReadPattern(XElement element)
            {
                Month = Enum<Month>(element, "month");
                DayOfMonth = (int)element.Attribute("dayOfMonth");
            }
        }

        public sealed class RelativeYearlyPattern : Recurrence
        {
            public RelativeYearlyPattern() { }

            public Month Month { get; set; }
            public DayOfTheWeek DayOfTheWeek { get; set; }
            public DayOfTheWeekIndex DayOfTheWeekIndex { get; set; }

            internal override IEnumerable<DateTime> Candidates()
            {
                for (var year = StartDate.Year; ; year++)
                    yield return NthDay(year, (int)Month, DayOfTheWeek, DayOfTheWeekIndex);
            }

            internal override void WritePattern(XElement element)
            {
                element.SetAttributeValue("month", Month);
                element.SetAttributeValue("day", DayOfTheWeek);
                element.SetAttributeValue("index", DayOfTheWeekIndex);
            }

            internal override void ReadPattern(XElement element)
            {
                Month = Enum<Month>(element, "month");
                DayOfTheWeek = Enum<DayOfTheWeek>(element, "day");
                DayOfTheWeekIndex = Enum<DayOfTheWeekIndex>(element, "index");
            }
        }
    }
}
