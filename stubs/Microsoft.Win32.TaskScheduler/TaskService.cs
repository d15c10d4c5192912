// Stand-in for Microsoft.Win32.TaskScheduler's TaskService, TaskFolder and Task: the Windows task scheduler's
// tasks kept in one XML file (TASKSCHEDULER_STORE, default <application data>/TaskSchedulerStandIn/tasks.xml),
// all in the root folder. Registering, finding, changing and deleting tasks work on that file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    public sealed class TaskService : IDisposable
    {
        public TaskService()
        {
        }

        public TaskFolder RootFolder => new TaskFolder(this);

        /// <summary>The task at the path ("\name" or "name"), or null.</summary>
        public Task GetTask(string taskPath)
        {
            var name = TaskStore.NameOf(taskPath);
            var definition = TaskStore.Load().TryGetValue(name, out var stored) ? stored : null;
            return definition == null ? null : new Task(this, name, definition);
        }

        public TaskDefinition NewTask() => new TaskDefinition();

        /// <summary>There is no task scheduler console here: nothing is opened.</summary>
        public void StartSystemTaskSchedulerManager()
        {
        }

        public void Dispose()
        {
        }
    }

    public sealed class TaskFolder
    {
        private readonly TaskService service;

        internal TaskFolder(TaskService service)
        {
            this.service = service;
        }

        public Task RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            return RegisterTaskDefinition(path, definition, TaskCreation.CreateOrUpdate, null, null, TaskLogonType.S4U);
        }

        /// <summary>
        /// password and sddl are ignored here, and so are the DontAddPrincipalAce and
        /// IgnoreRegistrationTriggers flags, whereas the library passes all of them on to the
        /// Windows scheduler.
        /// </summary>
        public Task RegisterTaskDefinition(string path, TaskDefinition definition, TaskCreation createType, string userId, string password = null, TaskLogonType logonType = TaskLogonType.S4U, string sddl = null)
        {
            if (definition == null)
            {
                throw new ArgumentNullException(nameof(definition));
            }
            if (definition.Actions.Count == 0)
            {
                throw new InvalidOperationException("The task must have at least one action.");
            }
            var name = TaskStore.NameOf(path);
            var tasks = TaskStore.Load();
            var exists = tasks.ContainsKey(name);
            if (exists && (createType & TaskCreation.Update) == 0)
            {
                throw new InvalidOperationException($"Cannot create a file when that file already exists. (Task '{name}')");
            }
            if (!exists && (createType & TaskCreation.Create) == 0)
            {
                throw new System.IO.FileNotFoundException($"The system cannot find the file specified. (Task '{name}')");
            }
            if (userId != null)
            {
                definition.Principal.UserId = userId;
            }
            definition.Principal.LogonType = logonType;
            if ((createType & TaskCreation.Disable) != 0)
            {
                definition.Settings.Enabled = false;
            }
            if (definition.RegistrationInfo.Date == DateTime.MinValue)
            {
                definition.RegistrationInfo.Date = DateTime.Now;
            }
            tasks[name] = definition;
            TaskStore.Save(tasks);
            return new Task(service, name, definition);
        }

        public void DeleteTask(string name, bool exceptionOnNotExists = true)
        {
            var key = TaskStore.NameOf(name);
            var tasks = TaskStore.Load();
            if (!tasks.Remove(key))
            {
                if (exceptionOnNotExists)
                {
                    throw new System.IO.FileNotFoundException($"The system cannot find the file specified. (Task '{key}')");
                }
                return;
            }
            TaskStore.Save(tasks);
        }
    }

    public sealed class Task : IDisposable
    {
        internal Task(TaskService service, string name, TaskDefinition definition)
        {
            Name = name;
            Definition = definition;
        }

        internal string Name { get; }

        public TaskDefinition Definition { get; }

        /// <summary>The next start that one of the enabled triggers gives, or DateTime.MinValue.</summary>
        public DateTime NextRunTime
        {
            get
            {
                if (!Definition.Settings.Enabled)
                {
                    return DateTime.MinValue;
                }
                var now = DateTime.Now;
                var next = Definition.Triggers.Where(t => t.Enabled).Select(t => t.NextStartAfter(now)).Where(d => d.HasValue).Select(d => d.Value).ToList();
                return next.Count == 0 ? DateTime.MinValue : next.Min();
            }
        }

        public void Dispose()
        {
        }
    }
}
