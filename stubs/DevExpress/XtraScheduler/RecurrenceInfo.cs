// Stand-in for DevExpress XtraScheduler (RecurrenceInfo / IRecurrenceInfo): a plain holder of a recurrence pattern.
using System;

namespace DevExpress.XtraScheduler
{
    /// <summary>A recurrence pattern: type, interval, days, range.</summary>
    public interface IRecurrenceInfo
    {
        /// <summary>Identifier of the pattern (a <see cref="Guid"/>, or null when none is known).</summary>
        object Id { get; set; }
        RecurrenceType Type { get; set; }
        int Periodicity { get; set; }
        WeekDays WeekDays { get; set; }
        WeekOfMonth WeekOfMonth { get; set; }
        int DayNumber { get; set; }
        int Month { get; set; }
        RecurrenceRange Range { get; set; }
        DateTime Start { get; set; }
        DateTime End { get; set; }
        int OccurrenceCount { get; set; }
        bool AllDay { get; set; }
    }

    /// <summary>A recurrence pattern. A new one repeats daily, without end, from its start.</summary>
    public class RecurrenceInfo : IRecurrenceInfo
    {
        public RecurrenceInfo()
            : this(DateTime.Today)
        {
        }

        public RecurrenceInfo(DateTime start)
        {
            Id = Guid.NewGuid();
            Start = start;
            End = start;
            Type = RecurrenceType.Daily;
            Periodicity = 1;
            WeekDays = WeekDays.EveryDay;
            WeekOfMonth = WeekOfMonth.None;
            DayNumber = start.Day;
            Month = start.Month;
            Range = RecurrenceRange.NoEndDate;
            OccurrenceCount = 1;
        }

        public object Id { get; set; }
        public RecurrenceType Type { get; set; }
        public int Periodicity { get; set; }
        public WeekDays WeekDays { get; set; }
        public WeekOfMonth WeekOfMonth { get; set; }
        public int DayNumber { get; set; }
        public int Month { get; set; }
        public RecurrenceRange Range { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public int OccurrenceCount { get; set; }
        public bool AllDay { get; set; }
    }
}
