// Stand-in for DevExpress XtraScheduler (recurrence enums): the values that the sync's recurrence conversion uses.
using System;

namespace DevExpress.XtraScheduler
{
    /// <summary>How often a recurrence repeats.</summary>
    public enum RecurrenceType
    {
        Daily = 0,
        Weekly = 1,
        Monthly = 2,
        Yearly = 3,
    }

    /// <summary>How a recurrence ends.</summary>
    public enum RecurrenceRange
    {
        NoEndDate = 0,
        OccurrenceCount = 1,
        EndByDate = 2,
    }

    /// <summary>Days of the week as flags (the same bits as Outlook's day-of-week mask).</summary>
    [Flags]
    public enum WeekDays
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        WeekendDays = Sunday | Saturday,
        WorkDays = Monday | Tuesday | Wednesday | Thursday | Friday,
        EveryDay = WeekendDays | WorkDays,
    }

    /// <summary>Which matching day of a month a relative monthly/yearly recurrence takes.</summary>
    public enum WeekOfMonth
    {
        None = 0,
        First = 1,
        Second = 2,
        Third = 3,
        Fourth = 4,
        Last = 5,
    }

    /// <summary>Kind of a scheduler appointment.</summary>
    public enum AppointmentType
    {
        Normal = 0,
        Pattern = 1,
        Occurrence = 2,
    }
}
