// Stand-in for DevExpress XtraScheduler (Appointment, Reminder, AppointmentBaseCollection, TimeInterval):
// the non-visual appointment data that the recurrence and reminder conversion work with.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraScheduler
{
    /// <summary>An appointment: start, end and an optional reminder.</summary>
    public class Appointment : IDisposable
    {
        private DateTime start;
        private Reminder reminder;

        internal Appointment(AppointmentType type)
            : this(type, DateTime.Today, DateTime.Today)
        {
        }

        internal Appointment(AppointmentType type, DateTime start, DateTime end)
        {
            this.start = start;
            End = end;
        }

        public DateTime Start
        {
            get { return start; }
            set
            {
                start = value;
                reminder?.Recalculate();
            }
        }

        internal DateTime End { get; set; }

        /// <summary>Setting true attaches a reminder (15 minutes before start), false removes it.</summary>
        public bool HasReminder
        {
            get { return reminder != null; }
            set
            {
                if (value && reminder == null)
                {
                    reminder = new Reminder(this);
                }
                else if (!value)
                {
                    reminder = null;
                }
            }
        }

        /// <summary>The reminder, or null when <see cref="HasReminder"/> is false.</summary>
        public Reminder Reminder
        {
            get { return reminder; }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A reminder: how long before the appointment start it alerts, and when.</summary>
    public class Reminder
    {
        private readonly Appointment appointment;
        private TimeSpan timeBeforeStart = TimeSpan.FromMinutes(15);

        internal Reminder(Appointment appointment)
        {
            this.appointment = appointment;
            Recalculate();
        }

        public TimeSpan TimeBeforeStart
        {
            get { return timeBeforeStart; }
            set
            {
                timeBeforeStart = value;
                Recalculate();
            }
        }

        public DateTime AlertTime { get; internal set; }

        /// <summary>Sets both values as read from storage, without recalculating.</summary>
        internal void Restore(TimeSpan timeBeforeStart, DateTime alertTime)
        {
            this.timeBeforeStart = timeBeforeStart;
            AlertTime = alertTime;
        }

        internal void Recalculate()
        {
            if (appointment == null)
            {
                return;
            }

            DateTime start = appointment.Start;
            AlertTime = start.Ticks - DateTime.MinValue.Ticks >= timeBeforeStart.Ticks ? start - timeBeforeStart : DateTime.MinValue;
        }
    }

    /// <summary>A list of appointments, e.g. the occurrences that an <see cref="OccurrenceCalculator"/> computed.</summary>
    public class AppointmentBaseCollection : Collection<Appointment>
    {
    }

    /// <summary>A span of time from <see cref="Start"/> to <see cref="End"/>.</summary>
    public class TimeInterval
    {
        public TimeInterval(DateTime start, DateTime end)
        {
            if (end < start)
            {
                throw new ArgumentException("The end of a time interval must not be before its start.", nameof(end));
            }

            Start = start;
            End = end;
        }

        internal DateTime Start { get; }
        internal DateTime End { get; }
    }
}
