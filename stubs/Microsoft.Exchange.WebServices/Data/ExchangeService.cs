// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): ExchangeService, answering from the mailbox
// store on disk that its Url (host) and mailbox choose. The mailbox is the impersonated user, else the mailbox a
// FolderId names (delegate access), else the X-AnchorMailbox header, else the autodiscover address, else the
// credentials' user name; the X-PublicFolderMailbox header and PublicFoldersRoot choose the public folder store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Exchange.WebServices.Autodiscover;

namespace Microsoft.Exchange.WebServices.Data
{
    public interface ITraceListener
    {
        void Trace(string traceType, string traceMessage);
    }

    public delegate bool AutodiscoverRedirectionUrlValidationCallback(string redirectionUrl);

    public abstract class AlternateIdBase
    {
    }

    public sealed class ExchangeService
    {
        private string autodiscoverAddress;

        public ExchangeService() : this(ExchangeVersion.Exchange2013_SP1) { }

        public ExchangeService(ExchangeVersion requestedServerVersion) : this(requestedServerVersion, TimeZoneInfo.Local) { }

        /// <summary>
        /// requestedServerVersion is ignored in this stub. The library stores it and exposes it as
        /// RequestedServerVersion.
        /// </summary>
        public ExchangeService(ExchangeVersion requestedServerVersion, TimeZoneInfo timeZone)
        {
            TimeZone = timeZone ?? TimeZoneInfo.Local;
        }

        internal TimeZoneInfo TimeZone { get; }
        public Uri Url { get; set; }
        public ExchangeCredentials Credentials { get; set; }
        public bool UseDefaultCredentials { get; set; }
        public ImpersonatedUserId ImpersonatedUserId { get; set; }
        public IDictionary<string, string> HttpHeaders { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Timeout, KeepAlive, ConnectionGroupName and WebProxy are only stored here, because no
        /// HTTP request is made. The library applies them to each request it sends.
        /// </summary>
        public int Timeout { get; set; } = 100000;
        public bool KeepAlive { get; set; } = true;
        public string ConnectionGroupName { get; set; }
        public IWebProxy WebProxy { get; set; }
        public bool TraceEnabled { get; set; }
        public TraceFlags TraceFlags { get; set; } = TraceFlags.All;
        public ITraceListener TraceListener { get; set; }

        #region autodiscover

        public void AutodiscoverUrl(string emailAddress) => AutodiscoverUrl(emailAddress, null);

        /// <summary>
        /// validateRedirectionUrlCallback is never called here. The URL comes from
        /// AutodiscoverConfiguration, while the library queries the Autodiscover service and calls
        /// the callback before following a redirection.
        /// </summary>
        public void AutodiscoverUrl(string emailAddress, AutodiscoverRedirectionUrlValidationCallback validateRedirectionUrlCallback)
        {
            var url = AutodiscoverConfiguration.EwsUrlFor(emailAddress);
            if (url == null)
                throw new AutodiscoverLocalException("The Autodiscover service couldn't be located.");
            Url = new Uri(url);
            autodiscoverAddress = emailAddress;
            Trace("AutodiscoverConfiguration", "EWS URL for " + emailAddress + ": " + url);
        }

        #endregion

        #region time conversion

        internal DateTime ToStoreTime(DateTime value, TimeZoneInfo timeZone)
        {
            switch (value.Kind)
            {
                case DateTimeKind.Utc:
                    return value;
                case DateTimeKind.Local:
                    return value.ToUniversalTime();
                default:
                    return TimeZoneInfo.ConvertTimeToUtc(value, timeZone ?? TimeZone);
            }
        }

        internal DateTime FromStoreTime(DateTime value)
        {
            if (value.Kind != DateTimeKind.Utc)
                return value;
            if (TimeZone.Id == TimeZoneInfo.Local.Id)
                return value.ToLocalTime();
            return DateTime.SpecifyKind(TimeZoneInfo.ConvertTimeFromUtc(value, TimeZone), DateTimeKind.Unspecified);
        }

        #endregion

        #region stores

        internal string MailboxName
        {
            get
            {
                if (!string.IsNullOrEmpty(ImpersonatedUserId?.Id))
                    return ImpersonatedUserId.Id;
                if (HttpHeaders.TryGetValue("X-AnchorMailbox", out var anchor) && !string.IsNullOrEmpty(anchor))
                    return anchor;
                if (!string.IsNullOrEmpty(autodiscoverAddress))
                    return autodiscoverAddress;
                if (UseDefaultCredentials || Credentials == null)
                    return Environment.UserName;
                return Credentials.AccountName ?? "default";
            }
        }

        private string HostDirectory
        {
            get
            {
                if (Url == null)
                    throw new ServiceLocalException("The Url property on the ExchangeService object must be set.");
                return MailboxStore.HostDirectory(Url);
            }
        }

        internal MailboxStore DefaultStore(Mailbox mailbox = null)
        {
            if (mailbox != null && !string.IsNullOrEmpty(mailbox.Address))
                return MailboxStore.Open(HostDirectory, mailbox.Address);
            if (HttpHeaders.TryGetValue("X-PublicFolderMailbox", out var pf) && !string.IsNullOrEmpty(pf))
                return MailboxStore.Open(HostDirectory, MailboxStore.PublicMailboxName);
            return MailboxStore.Open(HostDirectory, MailboxName);
        }

        private IEnumerable<MailboxStore> CandidateStores()
        {
            var first = DefaultStore();
            yield return first;
            foreach (var store in MailboxStore.AllStores(HostDirectory))
            {
                if (store != first)
                    yield return store;
            }
        }

        internal (MailboxStore Store, XElement Record) FindItemRecord(string uniqueId)
        {
            Trace("EwsRequest", "GetItem " + uniqueId);
            foreach (var store in CandidateStores())
            {
                var record = store.GetItem(uniqueId);
                if (record != null)
                    return (store, record);
            }

            throw new ServiceResponseException(ServiceError.ErrorItemNotFound, "The specified object was not found in the store.");
        }

        internal (MailboxStore Store, XElement Record) FindFolderRecord(FolderId folderId)
        {
            if (folderId == null)
                throw new ArgumentNullException(nameof(folderId));
            Trace("EwsRequest", "GetFolder " + folderId);
            if (folderId.FolderName != null)
            {
                var store = folderId.FolderName == WellKnownFolderName.PublicFoldersRoot
                    ? MailboxStore.Open(HostDirectory, MailboxStore.PublicMailboxName)
                    : DefaultStore(folderId.Mailbox);
                var record = store.GetWellKnownFolder(folderId.FolderName.Value);
                if (record == null)
                    throw new ServiceResponseException(ServiceError.ErrorFolderNotFound, "The specified folder could not be found in the store.");
                return (store, record);
            }

            foreach (var store in CandidateStores())
            {
                var record = store.GetFolder(folderId.UniqueId);
                if (record != null)
                    return (store, record);
            }

            throw new ServiceResponseException(ServiceError.ErrorFolderNotFound, "The specified folder could not be found in the store.");
        }

        private void Trace(string traceType, string message)
        {
            // TraceFlags is not checked, so every trace type reaches the listener whenever tracing
            // is on. The library writes only the trace types whose flag is set in TraceFlags.
            if (TraceEnabled && TraceListener != null)
                TraceListener.Trace(traceType, message);
        }

        #endregion

        #region name resolution

        /// <summary>
        /// Resolves a name against the stand-in's directory: the host's mailboxes, then the SMTP addresses of the contacts
        /// in the mailbox's Contacts folder. A legacy Exchange DN ("/o=.../cn=alias") finds the entries whose address has
        /// that alias as its local part, an SMTP address ("smtp:" prefix allowed) the equal addresses, other text the
        /// entries whose name or address starts with it. No match gives an empty collection.
        /// </summary>
        public NameResolutionCollection ResolveName(string nameToResolve)
        {
            Trace("EwsRequest", "ResolveNames " + nameToResolve);
            const StringComparison ignoreCase = StringComparison.OrdinalIgnoreCase;
            var text = (nameToResolve ?? string.Empty).Trim();
            if (text.StartsWith("smtp:", ignoreCase))
                text = text.Substring(5);
            var entries = MailboxStore.AllStores(HostDirectory).Where(x => !x.IsPublic)
                .Select(x => new EmailAddress(null, System.IO.Path.GetFileName(x.Directory), "SMTP", MailboxType.Mailbox)).ToList();
            var store = DefaultStore();
            var contacts = store.GetWellKnownFolder(WellKnownFolderName.Contacts);
            foreach (var contact in contacts == null ? new List<XElement>() : store.FolderItems((string)contacts.Attribute("id")))
            {
                if (Item.FromRecord(this, store, contact) is Contact c)
                {
                    entries.AddRange(c.EmailAddresses.Select(x => x.Value)
                        .Where(x => !string.IsNullOrEmpty(x?.Address) && (string.IsNullOrEmpty(x.RoutingType) || string.Equals(x.RoutingType, "SMTP", ignoreCase)))
                        .Select(x => new EmailAddress(string.IsNullOrEmpty(x.Name) ? c.DisplayName : x.Name, x.Address, "SMTP", MailboxType.Contact)));
                }
            }

            Func<EmailAddress, bool> matches;
            if (text.StartsWith("/o=", ignoreCase))
            {
                var cn = text.LastIndexOf("/cn=", ignoreCase);
                var alias = cn < 0 ? text : text.Substring(cn + 4);
                matches = x => alias.Equals(x.Address.Split('@')[0], ignoreCase) || alias.EndsWith("-" + x.Address.Split('@')[0], ignoreCase);
            }
            else if (text.Contains("@"))
            {
                matches = x => x.Address.Equals(text, ignoreCase);
            }
            else
            {
                matches = x => (x.Name ?? string.Empty).StartsWith(text, ignoreCase) || x.Address.StartsWith(text, ignoreCase);
            }

            return new NameResolutionCollection(entries.Where(matches).Select(x => new NameResolution(x)));
        }

        #endregion

        #region find

        public FindItemsResults<Item> FindItems(FolderId parentFolderId, ItemView view) => FindItems(parentFolderId, (SearchFilter)null, view);

        public FindItemsResults<Item> FindItems(FolderId parentFolderId, SearchFilter searchFilter, ItemView view) =>
            FindItems(parentFolderId, x => searchFilter == null || searchFilter.Matches(x), view);

        /// <summary>FindItems with an AQS query string; the stand-in understands System.Category:"x", words, OR, AND, NOT and parentheses.</summary>
        public FindItemsResults<Item> FindItems(FolderId parentFolderId, string queryString, ItemView view)
        {
            var query = string.IsNullOrWhiteSpace(queryString) ? null : AqsQuery.Parse(queryString);
            return FindItems(parentFolderId, x => query == null || query(x), view);
        }

        private FindItemsResults<Item> FindItems(FolderId parentFolderId, Func<Item, bool> predicate, ItemView view)
        {
            var (store, folder) = FindFolderRecord(parentFolderId);
            var matches = store.FolderItems((string)folder.Attribute("id"))
                .Select(x => Item.FromRecord(this, store, x))
                .Where(predicate)
                .ToList();
            foreach (var item in matches)
                item.ApplyRequestedBodyType(view.PropertySet);
            var page = matches.Skip(view.Offset).Take(view.PageSize).ToList();
            var next = view.Offset + page.Count;
            return new FindItemsResults<Item>(page, matches.Count, next < matches.Count ? next : (int?)null);
        }

        public FindFoldersResults FindFolders(FolderId parentFolderId, SearchFilter searchFilter, FolderView view)
        {
            var (store, parent) = FindFolderRecord(parentFolderId);
            IEnumerable<XElement> Children(string id, bool deep) =>
                store.ChildFolders(id).SelectMany(x => deep ? new[] { x }.Concat(Children((string)x.Attribute("id"), true)) : new[] { x });
            var matches = Children((string)parent.Attribute("id"), view.Traversal == FolderTraversal.Deep)
                .Select(x => Folder.FromRecord(this, store, x))
                .Where(x => searchFilter == null || searchFilter.Matches(x))
                .OrderBy(x => x.DisplayName, StringComparer.OrdinalIgnoreCase)
                .ToList();
            var page = matches.Skip(view.Offset).Take(view.PageSize).ToList();
            var next = view.Offset + page.Count;
            return new FindFoldersResults(page, matches.Count, next < matches.Count ? next : (int?)null);
        }

        /// <summary>Single appointments and occurrences/exceptions of recurring series that overlap the view.</summary>
        public FindItemsResults<Appointment> FindAppointments(FolderId parentFolderId, CalendarView calendarView)
        {
            var (store, folder) = FindFolderRecord(parentFolderId);
            var from = ToStoreTime(calendarView.StartDate, null);
            var to = ToStoreTime(calendarView.EndDate, null);
            var result = new List<(DateTime Start, Appointment Appointment)>();
            foreach (var record in store.FolderItems((string)folder.Attribute("id")).Where(x => (string)x.Attribute("kind") == "Appointment"))
            {
                var appointment = (Appointment)Item.FromRecord(this, store, record);
                if (appointment.AppointmentType == AppointmentType.RecurringMaster)
                {
                    var deleted = ((string)record.Attribute("deleted") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var occurrence in appointment.Expand(int.MaxValue, to))
                    {
                        if (deleted.Contains(occurrence.Index.ToString(CultureInfo.InvariantCulture)))
                            continue;
                        if (occurrence.StartUtc < to && (occurrence.EndUtc > from || occurrence.StartUtc >= from && occurrence.EndUtc == occurrence.StartUtc))
                            result.Add((occurrence.StartUtc, Appointment.CreateOccurrence(this, store, record, occurrence.Index)));
                    }
                }
                else if (appointment.Bag.TryGetValue(AppointmentSchema.Start.Key, out var s) && s is DateTime start)
                {
                    var end = appointment.Bag.TryGetValue(AppointmentSchema.End.Key, out var e) && e is DateTime en ? en : start;
                    if (start < to && (end > from || start >= from && end == start))
                        result.Add((start, appointment));
                }
            }

            var ordered = result.OrderBy(x => x.Start).Select(x => x.Appointment).ToList();
            foreach (var appointment in ordered)
                appointment.ApplyRequestedBodyType(calendarView.PropertySet);
            var max = calendarView.MaxItemsReturned ?? int.MaxValue;
            return new FindItemsResults<Appointment>(ordered.Take(max), ordered.Count, ordered.Count > max ? max : (int?)null);
        }

        #endregion

        #region sync

        public ChangeCollection<ItemChange> SyncFolderItems(FolderId syncFolderId, PropertySet propertySet, IEnumerable<ItemId> ignoredItemIds,
            int maxChangesReturned, SyncFolderItemsScope syncScope, string syncState) =>
            SyncFolderItems(syncFolderId, propertySet, ignoredItemIds, maxChangesReturned, 0, syncScope, syncState);

        /// <summary>
        /// The changes of a folder's items since the sync state (all items for an empty state). The sync state names the
        /// folder and the store's change number; numberOfDays (when above 0) leaves out items created before that window.
        /// </summary>
        public ChangeCollection<ItemChange> SyncFolderItems(FolderId syncFolderId, PropertySet propertySet, IEnumerable<ItemId> ignoredItemIds,
            int maxChangesReturned, int numberOfDays, SyncFolderItemsScope syncScope, string syncState)
        {
            // syncScope is never read in this stub, whereas the library sends it to the server,
            // which includes associated items for NormalAndAssociatedItems. propertySet is used
            // only to choose the body type.
            if (maxChangesReturned < 1 || maxChangesReturned > 512)
                throw new ArgumentOutOfRangeException(nameof(maxChangesReturned));
            var (store, folder) = FindFolderRecord(syncFolderId);
            var folderId = (string)folder.Attribute("id");
            long since = 0;
            if (!string.IsNullOrEmpty(syncState))
            {
                string[] parts;
                try
                {
                    parts = Encoding.UTF8.GetString(Convert.FromBase64String(syncState)).Split('|');
                }
                catch (FormatException)
                {
                    parts = new string[0];
                }

                if (parts.Length != 3 || parts[0] != "ewsstandin" || parts[1] != folderId)
                    throw new ServiceResponseException(ServiceError.ErrorInvalidSyncStateData, "Synchronization state data is corrupt or otherwise invalid.");
                since = long.Parse(parts[2], CultureInfo.InvariantCulture);
            }

            var ignored = new HashSet<string>((ignoredItemIds ?? Enumerable.Empty<ItemId>()).Select(x => x.UniqueId));
            var windowStart = numberOfDays > 0 ? DateTime.UtcNow.AddDays(-numberOfDays) : DateTime.MinValue;
            using (store.Lock())
            {
                var current = store.CurrentChangeNumber();
                var all = store.ChangesSince(folderId, since)
                    .Where(x => !ignored.Contains(x.Id))
                    .Where(x => x.Record == null || new DateTime((long)x.Record.Attribute("createdTime"), DateTimeKind.Utc) >= windowStart)
                    .ToList();
                var taken = all.Take(maxChangesReturned).ToList();
                var more = all.Count > taken.Count;
                var state = more ? taken[taken.Count - 1].Cn : current;
                var changes = taken.Select(x =>
                {
                    var change = new ItemChange { ChangeType = x.Type };
                    if (x.Record != null)
                    {
                        change.Item = Item.FromRecord(this, store, x.Record);
                        change.Item.ApplyRequestedBodyType(propertySet);
                        change.ItemId = change.Item.Id;
                        change.IsRead = (change.Item as EmailMessage)?.IsRead ?? false;
                    }
                    else
                    {
                        change.ItemId = new ItemId(x.Id);
                    }

                    return change;
                });
                var newState = Convert.ToBase64String(Encoding.UTF8.GetBytes("ewsstandin|" + folderId + "|" + state.ToString(CultureInfo.InvariantCulture)));
                return new ChangeCollection<ItemChange>(changes, newState, more);
            }
        }

        #endregion

        #region ids and notifications

        /// <summary>Converts between the EWS id (the item's unique id) and the entry id (its bytes, as hex or base64).</summary>
        public AlternateIdBase ConvertId(AlternateIdBase id, IdFormat destinationFormat)
        {
            var source = (AlternateId)id;
            string ewsId;
            switch (source.Format)
            {
                case IdFormat.EntryId:
                case IdFormat.HexEntryId:
                    var bytes = Regex.IsMatch(source.UniqueId, "^([0-9A-Fa-f]{2})+$")
                        ? Enumerable.Range(0, source.UniqueId.Length / 2).Select(i => Convert.ToByte(source.UniqueId.Substring(i * 2, 2), 16)).ToArray()
                        : Convert.FromBase64String(source.UniqueId);
                    ewsId = Encoding.UTF8.GetString(bytes);
                    break;
                default:
                    ewsId = source.UniqueId;
                    break;
            }

            FindItemRecord(ewsId);
            string converted;
            switch (destinationFormat)
            {
                case IdFormat.EntryId:
                    // Entry ids here are just the UTF-8 bytes of the EWS id, as base64 or hex. The
                    // server returns MAPI entry ids instead, so ids taken from one do not convert
                    // in the other.
                    converted = Convert.ToBase64String(Encoding.UTF8.GetBytes(ewsId));
                    break;
                case IdFormat.HexEntryId:
                    converted = BitConverter.ToString(Encoding.UTF8.GetBytes(ewsId)).Replace("-", string.Empty);
                    break;
                default:
                    converted = ewsId;
                    break;
            }

            return new AlternateId(destinationFormat, converted, source.Mailbox);
        }

        public StreamingSubscription SubscribeToStreamingNotifications(IEnumerable<FolderId> folderIds, params EventType[] eventTypes)
        {
            var folders = folderIds.Select(FindFolderRecord).ToList();
            return new StreamingSubscription(this, folders.Select(x => (x.Store, (string)x.Record.Attribute("id"))).ToList(), eventTypes);
        }

        #endregion
    }
}
