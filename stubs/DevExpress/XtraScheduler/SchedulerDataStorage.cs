// Stand-in for DevExpress XtraScheduler (SchedulerDataStorage, SchedulerControl.Storage): only the non-visual part
// that creates appointments for the recurrence and reminder conversion; no scheduler view is drawn.
using System;

namespace DevExpress.XtraScheduler
{
    /// <summary>Creates appointments.</summary>
    public class SchedulerDataStorage
    {
        public Appointment CreateAppointment(AppointmentType type)
        {
            return new Appointment(type);
        }
    }

    /// <summary>The scheduler, reduced to its appointment storage.</summary>
    public class SchedulerControl
    {
        private readonly SchedulerDataStorage storage = new SchedulerDataStorage();

        public SchedulerDataStorage Storage
        {
            get { return storage; }
        }
    }
}
