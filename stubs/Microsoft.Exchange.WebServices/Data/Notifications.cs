// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): streaming subscriptions. An open connection
// watches the subscribed folders' stores (FileSystemWatcher on the change counter, plus polling) and raises
// OnNotificationEvent with an ItemEvent for each item created, changed or removed in a subscribed folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Microsoft.Exchange.WebServices.Data
{
    public abstract class NotificationEvent
    {
        internal NotificationEvent(EventType eventType, DateTime timeStamp, FolderId parentFolderId, FolderId oldParentFolderId)
        {
            EventType = eventType;
            TimeStamp = timeStamp;
            ParentFolderId = parentFolderId;
            OldParentFolderId = oldParentFolderId;
        }

        public EventType EventType { get; }
        public DateTime TimeStamp { get; }
        public FolderId ParentFolderId { get; }
        public FolderId OldParentFolderId { get; }
    }

    public sealed class ItemEvent : NotificationEvent
    {
        internal ItemEvent(EventType eventType, DateTime timeStamp, ItemId itemId, FolderId parentFolderId, FolderId oldParentFolderId)
            : base(eventType, timeStamp, parentFolderId, oldParentFolderId)
        {
            ItemId = itemId;
        }

        public ItemId ItemId { get; }
    }

    public sealed class NotificationEventArgs : EventArgs
    {
        internal NotificationEventArgs(StreamingSubscription subscription, IEnumerable<NotificationEvent> events)
        {
            Subscription = subscription;
            Events = events.ToList();
        }

        public StreamingSubscription Subscription { get; }
        public IEnumerable<NotificationEvent> Events { get; }
    }

    public sealed class SubscriptionErrorEventArgs : EventArgs
    {
        internal SubscriptionErrorEventArgs(StreamingSubscription subscription, Exception exception)
        {
            Subscription = subscription;
            Exception = exception;
        }

        public StreamingSubscription Subscription { get; }
        public Exception Exception { get; }
    }

    public sealed class StreamingSubscription
    {
        private readonly List<(MailboxStore Store, string FolderId)> folders;
        private readonly Dictionary<string, long> lastSeen = new Dictionary<string, long>();

        internal StreamingSubscription(ExchangeService service, List<(MailboxStore Store, string FolderId)> folders, EventType[] eventTypes)
        {
            Service = service;
            this.folders = folders;
            EventTypes = eventTypes;
            Id = MailboxStore.NewId();
            foreach (var store in folders.Select(x => x.Store).Distinct())
                lastSeen[store.Directory] = store.CurrentChangeNumber();
        }

        public string Id { get; }
        public ExchangeService Service { get; }
        internal EventType[] EventTypes { get; }
        internal bool IsUnsubscribed { get; private set; }
        internal IEnumerable<MailboxStore> Stores => folders.Select(x => x.Store).Distinct();

        public void Unsubscribe()
        {
            if (IsUnsubscribed)
                throw new ServiceResponseException(ServiceError.ErrorInvalidOperation, "The subscription has already been removed.");
            // Only a local flag is set, so the connection stops polling this subscription; the EWS
            // Managed API instead sends an Unsubscribe request to the server.
            IsUnsubscribed = true;
        }

        /// <summary>The events since the last poll, in the order they happened.</summary>
        internal List<NotificationEvent> Poll()
        {
            var events = new List<NotificationEvent>();
            foreach (var group in folders.GroupBy(x => x.Store))
            {
                var store = group.Key;
                // The counter and the records are read as one: a write of another process between them is seen once.
                using var storeLock = store.Lock();
                var since = lastSeen[store.Directory];
                var current = store.CurrentChangeNumber();
                if (current == since)
                    continue;
                foreach (var (_, folderId) in group)
                {
                    foreach (var change in store.ChangesSince(folderId, since))
                    {
                        // Changes map only to Created, Deleted or Modified, and each event gets
                        // the local time of the poll and no old folder id. The EWS Managed API
                        // also reports Moved, Copied and NewMail events and carries the server's
                        // time stamp.
                        var type = change.Type == ChangeType.Create ? EventType.Created : change.Type == ChangeType.Delete ? EventType.Deleted : EventType.Modified;
                        if (EventTypes.Length == 0 || EventTypes.Contains(type))
                            events.Add(new ItemEvent(type, DateTime.Now, new ItemId(change.Id), new FolderId(folderId), null));
                    }
                }

                lastSeen[store.Directory] = current;
            }

            return events;
        }
    }

    public delegate void NotificationEventDelegate(object sender, NotificationEventArgs args);

    public delegate void SubscriptionErrorDelegate(object sender, SubscriptionErrorEventArgs args);

    public sealed class StreamingSubscriptionConnection : IDisposable
    {
        private readonly List<StreamingSubscription> subscriptions = new List<StreamingSubscription>();
        private readonly List<FileSystemWatcher> watchers = new List<FileSystemWatcher>();
        private readonly AutoResetEvent changed = new AutoResetEvent(false);
        private Thread thread;
        private volatile bool open;

        public StreamingSubscriptionConnection(ExchangeService service, int lifetime)
        {
            // The service argument is ignored and may be null, whereas the EWS Managed API checks
            // it and its version; the 1 to 30 minute lifetime check matches the library.
            if (lifetime < 1 || lifetime > 30)
                throw new ArgumentOutOfRangeException(nameof(lifetime));
            Lifetime = lifetime;
        }

        private int Lifetime { get; }
        public bool IsOpen => open;

        public IEnumerable<StreamingSubscription> CurrentSubscriptions
        {
            get
            {
                lock (subscriptions)
                {
                    return subscriptions.Where(x => !x.IsUnsubscribed).ToList();
                }
            }
        }

        public event NotificationEventDelegate OnNotificationEvent;
        public event SubscriptionErrorDelegate OnSubscriptionError;
        public event SubscriptionErrorDelegate OnDisconnect;

        public void AddSubscription(StreamingSubscription subscription)
        {
            lock (subscriptions)
            {
                subscriptions.Add(subscription);
            }
        }

        public void Open()
        {
            if (open)
                throw new ServiceLocalException("The connection has already been opened.");
            if (!CurrentSubscriptions.Any())
                throw new ServiceLocalException("You must add at least one subscription to this connection before it can be opened.");
            open = true;
            foreach (var store in CurrentSubscriptions.SelectMany(x => x.Stores).Distinct())
            {
                var watcher = new FileSystemWatcher(store.Directory, Path.GetFileName(store.CounterPath)) { NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Size | NotifyFilters.FileName };
                watcher.Changed += (s, e) => changed.Set();
                watcher.Created += (s, e) => changed.Set();
                watcher.EnableRaisingEvents = true;
                watchers.Add(watcher);
            }

            thread = new Thread(Run) { IsBackground = true, Name = "EWS stand-in streaming connection" };
            thread.Start();
        }

        public void Close()
        {
            if (!open)
                throw new ServiceLocalException("The connection is already closed.");
            Stop(null);
        }

        private void Stop(Exception exception)
        {
            open = false;
            changed.Set();
            foreach (var watcher in watchers)
                watcher.Dispose();
            watchers.Clear();
            OnDisconnect?.Invoke(this, new SubscriptionErrorEventArgs(null, exception));
        }

        private void Run()
        {
            var closeAt = DateTime.UtcNow.AddMinutes(Lifetime);
            while (open)
            {
                changed.WaitOne(500);
                if (!open)
                    return;
                foreach (var subscription in CurrentSubscriptions)
                {
                    try
                    {
                        var events = subscription.Poll();
                        if (events.Count > 0)
                            OnNotificationEvent?.Invoke(this, new NotificationEventArgs(subscription, events));
                    }
                    catch (Exception ex)
                    {
                        OnSubscriptionError?.Invoke(this, new SubscriptionErrorEventArgs(subscription, ex));
                    }
                }

                if (DateTime.UtcNow >= closeAt && open)
                {
                    Stop(null);
                    return;
                }
            }
        }

        public void Dispose()
        {
            if (open)
                Stop(null);
        }
    }
}
