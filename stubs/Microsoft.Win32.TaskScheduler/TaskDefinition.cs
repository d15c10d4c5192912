// Stand-in for Microsoft.Win32.TaskScheduler's task definition: registration info, settings, principal,
// triggers (time, daily, weekly, monthly, boot, logon) and program actions, with the enums they use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    [Flags]
    public enum TaskCreation
    {
        Create = 2,
        Update = 4,
        CreateOrUpdate = 6,
        Disable = 8,
        DontAddPrincipalAce = 0x10,
        IgnoreRegistrationTriggers = 0x20,
    }

    public enum TaskLogonType
    {
        None,
        Password,
        S4U,
        InteractiveToken,
        Group,
        ServiceAccount,
        InteractiveTokenOrPassword,
    }

    internal enum TaskRunLevel
    {
        LUA,
        Highest,
    }

    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        AllDays = 0x7F,
    }

    [Flags]
    internal enum MonthsOfTheYear : short
    {
        January = 1,
        February = 2,
        March = 4,
        April = 8,
        May = 16,
        June = 32,
        July = 64,
        August = 128,
        September = 256,
        October = 512,
        November = 1024,
        December = 2048,
        AllMonths = 0xFFF,
    }

    internal enum TaskTriggerType
    {
        Event = 0,
        Time = 1,
        Daily = 2,
        Weekly = 3,
        Monthly = 4,
        MonthlyDOW = 5,
        Idle = 6,
        Registration = 7,
        Boot = 8,
        Logon = 9,
        SessionStateChange = 11,
    }

    internal enum TaskActionType
    {
        Execute = 0,
        ComHandler = 5,
        SendEmail = 6,
        ShowMessage = 7,
    }

    public sealed class TaskDefinition
    {
        public TaskRegistrationInfo RegistrationInfo { get; } = new TaskRegistrationInfo();

        public TaskSettings Settings { get; } = new TaskSettings();

        public TaskPrincipal Principal { get; } = new TaskPrincipal();

        public TriggerCollection Triggers { get; } = new TriggerCollection();

        public ActionCollection Actions { get; } = new ActionCollection();
    }

    public sealed class TaskRegistrationInfo
    {
        public string Author { get; set; }

        public string Description { get; set; }

        internal DateTime Date { get; set; }
    }

    public sealed class TaskSettings
    {
        public bool Enabled { get; set; } = true;

        internal bool Hidden { get; set; }

        public TimeSpan ExecutionTimeLimit { get; set; } = TimeSpan.FromDays(3);

        public bool DisallowStartIfOnBatteries { get; set; } = true;

        public bool StopIfGoingOnBatteries { get; set; } = true;

        public bool StartWhenAvailable { get; set; }

        internal bool RunOnlyIfNetworkAvailable { get; set; }

        internal bool WakeToRun { get; set; }
    }

    public sealed class TaskPrincipal
    {
        public string UserId { get; set; }

        /// <summary>
        /// LogonType and RunLevel are internal here, so only RegisterTaskDefinition's logonType
        /// argument sets the logon type, while the library lets callers set both directly.
        /// </summary>
        internal TaskLogonType LogonType { get; set; } = TaskLogonType.InteractiveToken;

        internal TaskRunLevel RunLevel { get; set; } = TaskRunLevel.LUA;
    }

    public sealed class RepetitionPattern
    {
        public TimeSpan Interval { get; set; }

        public TimeSpan Duration { get; set; }

        internal bool StopAtDurationEnd { get; set; }
    }

    public abstract class Trigger
    {
        internal Trigger(TaskTriggerType triggerType)
        {
            TriggerType = triggerType;
        }

        internal TaskTriggerType TriggerType { get; }

        internal bool Enabled { get; set; } = true;

        public DateTime StartBoundary { get; set; } = DateTime.Now;

        internal DateTime EndBoundary { get; set; } = DateTime.MaxValue;

        internal TimeSpan ExecutionTimeLimit { get; set; }

        public RepetitionPattern Repetition { get; } = new RepetitionPattern();

        /// <summary>The first start after the given time that this trigger gives, if it can be known.</summary>
        internal DateTime? NextStartAfter(DateTime now)
        {
            // Windows also starts the task again every Repetition.Interval for Repetition.Duration
            // after each start, but Starts leaves Repetition out, so such repeats never become the
            // next start here.
            foreach (var start in Starts())
            {
                if (start > EndBoundary)
                {
                    break;
                }
                if (start > now)
                {
                    return start;
                }
            }
            return null;
        }

        /// <summary>The starts from the start boundary on, in order (none when the trigger is not time-based).</summary>
        internal abstract IEnumerable<DateTime> Starts();

        /// <summary>
        /// This gives text such as "Daily from" plus the start, where the library describes the
        /// schedule in readable words.
        /// </summary>
        public override string ToString() => $"{TriggerType} from {StartBoundary:g}";
    }

    public sealed class TimeTrigger : Trigger
    {
        internal TimeTrigger()
            : base(TaskTriggerType.Time)
        {
        }

        public TimeTrigger(DateTime startBoundary)
            : this()
        {
            StartBoundary = startBoundary;
        }

        internal override IEnumerable<DateTime> Starts()
        {
            yield return StartBoundary;
        }
    }

    public sealed class DailyTrigger : Trigger
    {
        public DailyTrigger(short daysInterval = 1)
            : base(TaskTriggerType.Daily)
        {
            DaysInterval = daysInterval;
        }

        public short DaysInterval { get; set; }

        internal override IEnumerable<DateTime> Starts()
        {
            for (var date = StartBoundary; date < DateTime.MaxValue.AddYears(-1); date = date.AddDays(Math.Max((short)1, DaysInterval)))
            {
                yield return date;
            }
        }
    }

    public sealed class WeeklyTrigger : Trigger
    {
        public WeeklyTrigger(DaysOfTheWeek daysOfWeek = DaysOfTheWeek.Sunday, short weeksInterval = 1)
            : base(TaskTriggerType.Weekly)
        {
            DaysOfWeek = daysOfWeek;
            WeeksInterval = weeksInterval;
        }

        public DaysOfTheWeek DaysOfWeek { get; set; }

        public short WeeksInterval { get; set; }

        internal override IEnumerable<DateTime> Starts()
        {
            // Day by day: a day counts when its weekday is chosen and it lies in a week of the interval.
            var start = StartBoundary;
            for (var day = 0; day < 366 * 200; day++)
            {
                var date = start.AddDays(day);
                if ((day / 7) % Math.Max((short)1, WeeksInterval) == 0 && ((int)DaysOfWeek & (1 << (int)date.DayOfWeek)) != 0)
                {
                    yield return date;
                }
            }
        }
    }

    /// <summary>
    /// MonthlyTrigger, BootTrigger and LogonTrigger are internal in this stub, as are
    /// Trigger.Enabled and EndBoundary, while the library makes them public, so callers here can
    /// build only time, daily and weekly triggers.
    /// </summary>
    internal sealed class MonthlyTrigger : Trigger
    {
        internal MonthlyTrigger(int dayOfMonth = 1, MonthsOfTheYear monthsOfYear = MonthsOfTheYear.AllMonths)
            : base(TaskTriggerType.Monthly)
        {
            DaysOfMonth = new[] { dayOfMonth };
            MonthsOfYear = monthsOfYear;
        }

        internal int[] DaysOfMonth { get; set; }

        internal MonthsOfTheYear MonthsOfYear { get; set; }

        internal bool RunOnLastDayOfMonth { get; set; }

        internal override IEnumerable<DateTime> Starts()
        {
            var start = StartBoundary;
            var month = new DateTime(start.Year, start.Month, 1, start.Hour, start.Minute, start.Second);
            for (var m = 0; m < 12 * 200; m++, month = month.AddMonths(1))
            {
                if (((int)MonthsOfYear & (1 << (month.Month - 1))) == 0)
                {
                    continue;
                }
                var last = DateTime.DaysInMonth(month.Year, month.Month);
                var days = (DaysOfMonth ?? new int[0]).Where(d => d >= 1 && d <= last).ToList();
                if (RunOnLastDayOfMonth && !days.Contains(last))
                {
                    days.Add(last);
                }
                foreach (var day in days.Distinct().OrderBy(d => d))
                {
                    var date = month.AddDays(day - 1);
                    if (date >= start)
                    {
                        yield return date;
                    }
                }
            }
        }
    }

    internal sealed class BootTrigger : Trigger
    {
        internal BootTrigger()
            : base(TaskTriggerType.Boot)
        {
        }

        internal TimeSpan Delay { get; set; }

        internal override IEnumerable<DateTime> Starts() => Enumerable.Empty<DateTime>();
    }

    internal sealed class LogonTrigger : Trigger
    {
        internal LogonTrigger()
            : base(TaskTriggerType.Logon)
        {
        }

        internal string UserId { get; set; }

        internal TimeSpan Delay { get; set; }

        internal override IEnumerable<DateTime> Starts() => Enumerable.Empty<DateTime>();
    }

    public sealed class TriggerCollection : IEnumerable<Trigger>
    {
        private readonly List<Trigger> triggers = new List<Trigger>();

        public TTrigger Add<TTrigger>(TTrigger trigger)
            where TTrigger : Trigger
        {
            triggers.Add(trigger ?? throw new ArgumentNullException(nameof(trigger)));
            return trigger;
        }

        public IEnumerator<Trigger> GetEnumerator() => triggers.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class Action
    {
        internal abstract TaskActionType ActionType { get; }
    }

    /// <summary>Starts a program.</summary>
    public sealed class ExecAction : Action
    {
        public ExecAction(string path, string arguments = null, string workingDirectory = null)
        {
            Path = path;
            Arguments = arguments;
            WorkingDirectory = workingDirectory;
        }

        internal override TaskActionType ActionType => TaskActionType.Execute;

        /// <summary>
        /// Path, Arguments and WorkingDirectory are internal here but public in the library, so an
        /// action's command can't be read back from outside.
        /// </summary>
        internal string Path { get; set; }

        internal string Arguments { get; set; }

        internal string WorkingDirectory { get; set; }

        public override string ToString() => string.IsNullOrEmpty(Arguments) ? Path : Path + " " + Arguments;
    }

    public sealed class ActionCollection : IEnumerable<Action>
    {
        private readonly List<Action> actions = new List<Action>();

        internal int Count => actions.Count;

        public TAction Add<TAction>(TAction action)
            where TAction : Action
        {
            actions.Add(action ?? throw new ArgumentNullException(nameof(action)));
            return action;
        }

        public IEnumerator<Action> GetEnumerator() => actions.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
