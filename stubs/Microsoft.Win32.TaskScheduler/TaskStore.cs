// Stand-in for the Windows task scheduler's task store: one XML file, named by TASKSCHEDULER_STORE
// (default <application data>/TaskSchedulerStandIn/tasks.xml), with a <Task Name="..."> element per task.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    /// <summary>
    /// Windows keeps each registered task as its own XML file in the System32\Tasks folder tree, in
    /// the Task Scheduler schema; here every task is one Task element of a single file, with
    /// attributes this stub defines.
    /// </summary>
    internal static class TaskStore
    {
        public const string StoreVariable = "TASKSCHEDULER_STORE";

        private static readonly object gate = new object();

        public static string StoreFile
        {
            get
            {
                var file = Environment.GetEnvironmentVariable(StoreVariable);
                return string.IsNullOrEmpty(file)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TaskSchedulerStandIn", "tasks.xml")
                    : file;
            }
        }

        /// <summary>The task's name from a path such as "\name"; all tasks live in the root folder.</summary>
        public static string NameOf(string path)
        {
            // A null or blank path is rejected here, while the Windows scheduler registers a task
            // that has no name under a GUID name that it makes up.
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException("A task needs a name.", nameof(path));
            }
            // Only leading backslashes are removed, so "\Reports\Daily" is kept as the single name
            // "Reports\Daily" in the root, where Windows would treat Reports as a folder holding
            // Daily.
            return path.TrimStart('\\');
        }

        public static Dictionary<string, TaskDefinition> Load()
        {
            // The gate only orders loads and saves inside this process, while Windows routes every
            // change through its one scheduler service.
            lock (gate)
            {
                var tasks = new Dictionary<string, TaskDefinition>(StringComparer.OrdinalIgnoreCase);
                if (!File.Exists(StoreFile))
                {
                    return tasks;
                }
                foreach (var element in XDocument.Load(StoreFile).Root.Elements("Task"))
                {
                    tasks[(string)element.Attribute("Name")] = Read(element);
                }
                return tasks;
            }
        }

        public static void Save(Dictionary<string, TaskDefinition> tasks)
        {
            lock (gate)
            {
                var file = StoreFile;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                var document = new XDocument(new XElement("Tasks", tasks.OrderBy(t => t.Key, StringComparer.OrdinalIgnoreCase).Select(t => Write(t.Key, t.Value))));
                var temp = file + ".tmp";
                document.Save(temp);
                if (File.Exists(file))
                {
                    File.Replace(temp, file, null);
                }
                else
                {
                    File.Move(temp, file);
                }
            }
        }

        private static string Text(DateTime value) => XmlConvert.ToString(value, XmlDateTimeSerializationMode.RoundtripKind);

        private static string Text(TimeSpan value) => XmlConvert.ToString(value);

        private static DateTime Date(XElement element, string name, DateTime fallback)
        {
            var text = (string)element.Attribute(name);
            return text == null ? fallback : XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
        }

        private static TimeSpan Span(XElement element, string name)
        {
            var text = (string)element.Attribute(name);
            return text == null ? TimeSpan.Zero : XmlConvert.ToTimeSpan(text);
        }

        private static XElement Write(string name, TaskDefinition definition)
        {
            var task = new XElement("Task", new XAttribute("Name", name),
                new XElement("RegistrationInfo",
                    new XAttribute("Author", definition.RegistrationInfo.Author ?? string.Empty),
                    new XAttribute("Description", definition.RegistrationInfo.Description ?? string.Empty),
                    new XAttribute("Date", Text(definition.RegistrationInfo.Date))),
                new XElement("Principal",
                    new XAttribute("UserId", definition.Principal.UserId ?? string.Empty),
                    new XAttribute("LogonType", definition.Principal.LogonType),
                    new XAttribute("RunLevel", definition.Principal.RunLevel)),
                new XElement("Settings",
                    new XAttribute("Enabled", definition.Settings.Enabled),
                    new XAttribute("Hidden", definition.Settings.Hidden),
                    new XAttribute("ExecutionTimeLimit", Text(definition.Settings.ExecutionTimeLimit)),
                    new XAttribute("DisallowStartIfOnBatteries", definition.Settings.DisallowStartIfOnBatteries),
                    new XAttribute("StopIfGoingOnBatteries", definition.Settings.StopIfGoingOnBatteries),
                    new XAttribute("StartWhenAvailable", definition.Settings.StartWhenAvailable),
                    new XAttribute("RunOnlyIfNetworkAvailable", definition.Settings.RunOnlyIfNetworkAvailable),
                    new XAttribute("WakeToRun", definition.Settings.WakeToRun)));

            foreach (var trigger in definition.Triggers)
            {
                var element = new XElement("Trigger",
                    new XAttribute("Type", trigger.TriggerType),
                    new XAttribute("Enabled", trigger.Enabled),
                    new XAttribute("StartBoundary", Text(trigger.StartBoundary)),
                    new XAttribute("EndBoundary", Text(trigger.EndBoundary)),
                    new XAttribute("ExecutionTimeLimit", Text(trigger.ExecutionTimeLimit)),
                    new XAttribute("RepetitionInterval", Text(trigger.Repetition.Interval)),
                    new XAttribute("RepetitionDuration", Text(trigger.Repetition.Duration)),
                    new XAttribute("StopAtDurationEnd", trigger.Repetition.StopAtDurationEnd));
                switch (trigger)
                {
                    case DailyTrigger daily:
                        element.SetAttributeValue("DaysInterval", daily.DaysInterval);
                        break;
                    case WeeklyTrigger weekly:
                        element.SetAttributeValue("DaysOfWeek", (int)weekly.DaysOfWeek);
                        element.SetAttributeValue("WeeksInterval", weekly.WeeksInterval);
                        break;
                    case MonthlyTrigger monthly:
                        element.SetAttributeValue("DaysOfMonth", string.Join(" ", monthly.DaysOfMonth ?? new int[0]));
                        element.SetAttributeValue("MonthsOfYear", (int)monthly.MonthsOfYear);
                        element.SetAttributeValue("RunOnLastDayOfMonth", monthly.RunOnLastDayOfMonth);
                        break;
                    case BootTrigger boot:
                        element.SetAttributeValue("Delay", Text(boot.Delay));
                        break;
                    case LogonTrigger logon:
                        element.SetAttributeValue("UserId", logon.UserId ?? string.Empty);
                        element.SetAttributeValue("Delay", Text(logon.Delay));
                        break;
                }
                task.Add(element);
            }

            foreach (var action in definition.Actions.OfType<ExecAction>())
            {
                task.Add(new XElement("Exec",
                    new XAttribute("Path", action.Path ?? string.Empty),
                    new XAttribute("Arguments", action.Arguments ?? string.Empty),
                    new XAttribute("WorkingDirectory", action.WorkingDirectory ?? string.Empty)));
            }
            return task;
        }

        private static TaskDefinition Read(XElement task)
        {
            var definition = new TaskDefinition();
            var registration = task.Element("RegistrationInfo");
            if (registration != null)
            {
                definition.RegistrationInfo.Author = NullIfEmpty((string)registration.Attribute("Author"));
                definition.RegistrationInfo.Description = NullIfEmpty((string)registration.Attribute("Description"));
                definition.RegistrationInfo.Date = Date(registration, "Date", DateTime.MinValue);
            }
            var principal = task.Element("Principal");
            if (principal != null)
            {
                definition.Principal.UserId = NullIfEmpty((string)principal.Attribute("UserId"));
                definition.Principal.LogonType = (TaskLogonType)Enum.Parse(typeof(TaskLogonType), (string)principal.Attribute("LogonType"));
                definition.Principal.RunLevel = (TaskRunLevel)Enum.Parse(typeof(TaskRunLevel), (string)principal.Attribute("RunLevel"));
            }
            var settings = task.Element("Settings");
            if (settings != null)
            {
                definition.Settings.Enabled = (bool)settings.Attribute("Enabled");
                definition.Settings.Hidden = (bool)settings.Attribute("Hidden");
                definition.Settings.ExecutionTimeLimit = Span(settings, "ExecutionTimeLimit");
                definition.Settings.DisallowStartIfOnBatteries = (bool)settings.Attribute("DisallowStartIfOnBatteries");
                definition.Settings.StopIfGoingOnBatteries = (bool)settings.Attribute("StopIfGoingOnBatteries");
                definition.Settings.StartWhenAvailable = (bool)settings.Attribute("StartWhenAvailable");
                definition.Settings.RunOnlyIfNetworkAvailable = (bool)settings.Attribute("RunOnlyIfNetworkAvailable");
                definition.Settings.WakeToRun = (bool)settings.Attribute("WakeToRun");
            }

            foreach (var element in task.Elements("Trigger"))
            {
                Trigger trigger;
                switch ((TaskTriggerType)Enum.Parse(typeof(TaskTriggerType), (string)element.Attribute("Type")))
                {
                    case TaskTriggerType.Daily:
                        trigger = new DailyTrigger((short)element.Attribute("DaysInterval"));
                        break;
                    case TaskTriggerType.Weekly:
                        trigger = new WeeklyTrigger((DaysOfTheWeek)(int)element.Attribute("DaysOfWeek"), (short)element.Attribute("WeeksInterval"));
                        break;
                    case TaskTriggerType.Monthly:
                        trigger = new MonthlyTrigger(1, (MonthsOfTheYear)(int)element.Attribute("MonthsOfYear"))
                        {
                            DaysOfMonth = ((string)element.Attribute("DaysOfMonth")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(d => int.Parse(d, CultureInfo.InvariantCulture)).ToArray(),
                            RunOnLastDayOfMonth = (bool)element.Attribute("RunOnLastDayOfMonth"),
                        };
                        break;
                    case TaskTriggerType.Boot:
                        trigger = new BootTrigger { Delay = Span(element, "Delay") };
                        break;
                    case TaskTriggerType.Logon:
                        trigger = new LogonTrigger { UserId = NullIfEmpty((string)element.Attribute("UserId")), Delay = Span(element, "Delay") };
                        break;
                    default:
                        trigger = new TimeTrigger();
                        break;
                }
                trigger.Enabled = (bool)element.Attribute("Enabled");
                trigger.StartBoundary = Date(element, "StartBoundary", DateTime.Now);
                trigger.EndBoundary = Date(element, "EndBoundary", DateTime.MaxValue);
                trigger.ExecutionTimeLimit = Span(element, "ExecutionTimeLimit");
                trigger.Repetition.Interval = Span(element, "RepetitionInterval");
                trigger.Repetition.Duration = Span(element, "RepetitionDuration");
                trigger.Repetition.StopAtDurationEnd = (bool)element.Attribute("StopAtDurationEnd");
                definition.Triggers.Add(trigger);
            }

            foreach (var element in task.Elements("Exec"))
            {
                definition.Actions.Add(new ExecAction(
                    (string)element.Attribute("Path"),
                    NullIfEmpty((string)element.Attribute("Arguments")),
                    NullIfEmpty((string)element.Attribute("WorkingDirectory"))));
            }
            return definition;
        }

        private static string NullIfEmpty(string value) => string.IsNullOrEmpty(value) ? null : value;
    }
}
