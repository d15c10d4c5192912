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

        public TaskService(string targetServer, string userName = null, string accountDomain = null, string password = null, bool forceV1 = false)
        {
            TargetServer = targetServer;
            UserName = userName;
        }

        public string TargetServer { get; }

        public string UserName { get; }

        public TaskFolder RootFolder => new TaskFolder(this);

        public IEnumerable<Task> AllTasks => RootFolder.Tasks;

        /// <summary>The task at the path ("\name" or "name"), or null.</summary>
        public Task GetTask(string taskPath)
        {
            var name = TaskStore.NameOf(taskPath);
            var definition = TaskStore.Load().TryGetValue(name, out var stored) ? stored : null;
            return definition == null ? null : new Task(this, name, definition);
        }

        public Task FindTask(string name, bool searchAllFolders = true) => GetTask(name);

        public TaskDefinition NewTask() => new TaskDefinition();

        /// <summary>Registers a task with one trigger and one program to start.</summary>
        public Task AddTask(string path, Trigger trigger, Action action, string userId = null, string password = null, TaskLogonType logonType = TaskLogonType.InteractiveToken, string description = null)
        {
            var definition = NewTask();
            definition.Triggers.Add(trigger);
            definition.Actions.Add(action);
            definition.RegistrationInfo.Description = description;
            return RootFolder.RegisterTaskDefinition(path, definition, TaskCreation.CreateOrUpdate, userId, password, logonType);
        }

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

        public string Name => "\\";

        public string Path => "\\";

        public TaskCollection Tasks => new TaskCollection(TaskStore.Load().Select(p => new Task(service, p.Key, p.Value)).ToList());

        public Task RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            return RegisterTaskDefinition(path, definition, TaskCreation.CreateOrUpdate, null, null, TaskLogonType.S4U);
        }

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

    public sealed class TaskCollection : IEnumerable<Task>
    {
        private readonly List<Task> tasks;

        internal TaskCollection(List<Task> tasks)
        {
            this.tasks = tasks;
        }

        public int Count => tasks.Count;

        public Task this[string name] => tasks.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));

        public bool Exists(string taskName) => this[taskName] != null;

        public IEnumerator<Task> GetEnumerator() => tasks.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum TaskState
    {
        Unknown,
        Disabled,
        Queued,
        Ready,
        Running,
    }

    public sealed class Task : IDisposable
    {
        internal Task(TaskService service, string name, TaskDefinition definition)
        {
            TaskService = service;
            Name = name;
            Definition = definition;
        }

        public TaskService TaskService { get; }

        public string Name { get; }

        public string Path => "\\" + Name;

        public TaskDefinition Definition { get; }

        public TaskFolder Folder => TaskService.RootFolder;

        public bool Enabled
        {
            get => Definition.Settings.Enabled;
            set
            {
                Definition.Settings.Enabled = value;
                RegisterChanges();
            }
        }

        public TaskState State => Definition.Settings.Enabled ? TaskState.Ready : TaskState.Disabled;

        public bool IsActive => Definition.Settings.Enabled && Definition.Triggers.Any(t => t.Enabled);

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

        /// <summary>This stand-in never runs tasks.</summary>
        public DateTime LastRunTime => DateTime.MinValue;

        public void RegisterChanges()
        {
            Folder.RegisterTaskDefinition(Name, Definition, TaskCreation.Update, null, null, Definition.Principal.LogonType);
        }

        public void Dispose()
        {
        }
    }
}
