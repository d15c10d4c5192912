// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): appointments with recurrences. A recurring
// master keeps its exceptions (<x i="n"> with the changed properties) and deleted occurrences (attribute "deleted")
// in its own record; occurrences are computed from the pattern and have the id "<master id>_<index>".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public class Appointment : Item
    {
        private string masterId;
        private int occurrenceIndex;
        private bool isException;

        public Appointment(ExchangeService service) : base(service) { }

        internal override string Kind => "Appointment";
        internal override string DefaultItemClass => "IPM.Appointment";
        internal override WellKnownFolderName DefaultFolder => WellKnownFolderName.Calendar;

        internal bool IsOccurrence => masterId != null;

        #region properties

        public DateTime Start
        {
            get => GetValueOrDefault<DateTime>(AppointmentSchema.Start);
            set => SetValue(AppointmentSchema.Start, value, StartTimeZone);
        }

        public DateTime End
        {
            get => GetValueOrDefault<DateTime>(AppointmentSchema.End);
            set => SetValue(AppointmentSchema.End, value, EndTimeZone);
        }

        public TimeSpan Duration => End - Start;

        public TimeZoneInfo StartTimeZone
        {
            get => GetValueOrDefault<TimeZoneInfo>(AppointmentSchema.StartTimeZone) ?? Service.TimeZone;
            set => SetValue(AppointmentSchema.StartTimeZone, value);
        }

        public TimeZoneInfo EndTimeZone
        {
            get => GetValueOrDefault<TimeZoneInfo>(AppointmentSchema.EndTimeZone) ?? StartTimeZone;
            set => SetValue(AppointmentSchema.EndTimeZone, value);
        }

        public bool IsAllDayEvent { get => GetValueOrDefault<bool>(AppointmentSchema.IsAllDayEvent); set => SetValue(AppointmentSchema.IsAllDayEvent, value); }
        public bool IsOnlineMeeting { get => GetValueOrDefault<bool>(AppointmentSchema.IsOnlineMeeting); set => SetValue(AppointmentSchema.IsOnlineMeeting, value); }
        public bool IsResponseRequested { get => GetValueOrDefault<bool>(AppointmentSchema.IsResponseRequested); set => SetValue(AppointmentSchema.IsResponseRequested, value); }
        public string Location { get => GetValueOrDefault<string>(AppointmentSchema.Location); set => SetValue(AppointmentSchema.Location, value); }
        public string MeetingWorkspaceUrl { get => GetValueOrDefault<string>(AppointmentSchema.MeetingWorkspaceUrl); set => SetValue(AppointmentSchema.MeetingWorkspaceUrl, value); }

        public LegacyFreeBusyStatus LegacyFreeBusyStatus
        {
            get => Bag.ContainsKey(AppointmentSchema.LegacyFreeBusyStatus.Key) ? GetValueOrDefault<LegacyFreeBusyStatus>(AppointmentSchema.LegacyFreeBusyStatus) : LegacyFreeBusyStatus.Busy;
            set => SetValue(AppointmentSchema.LegacyFreeBusyStatus, value);
        }

        public MeetingResponseType? MyResponseType =>
            Bag.ContainsKey(AppointmentSchema.MyResponseType.Key) ? GetValueOrDefault<MeetingResponseType>(AppointmentSchema.MyResponseType) : MeetingResponseType.Organizer;

        public EmailAddress Organizer => GetValueOrDefault<EmailAddress>(AppointmentSchema.Organizer)
                                         ?? new EmailAddress(Service.MailboxName, Service.MailboxName, "SMTP");

        public AttendeeCollection RequiredAttendees => GetCollection<AttendeeCollection>(AppointmentSchema.RequiredAttendees);
        public AttendeeCollection OptionalAttendees => GetCollection<AttendeeCollection>(AppointmentSchema.OptionalAttendees);
        public AttendeeCollection Resources => GetCollection<AttendeeCollection>(AppointmentSchema.Resources);

        public bool IsMeeting => AttendeeCount > 0;

        private int AttendeeCount => new[] { AppointmentSchema.RequiredAttendees, AppointmentSchema.OptionalAttendees, AppointmentSchema.Resources }
            .Sum(x => Bag.TryGetValue(x.Key, out var value) && value is AttendeeCollection a ? a.Count : 0);

        public Recurrence Recurrence
        {
            get => IsOccurrence ? null : GetValueOrDefault<Recurrence>(AppointmentSchema.Recurrence);
            set => SetValue(AppointmentSchema.Recurrence, value);
        }

        public bool IsRecurring => AppointmentType != AppointmentType.Single;

        public AppointmentType AppointmentType =>
            IsOccurrence ? (isException ? AppointmentType.Exception : AppointmentType.Occurrence)
            : Recurrence != null ? AppointmentType.RecurringMaster : AppointmentType.Single;

        public DeletedOccurrenceInfoCollection DeletedOccurrences
        {
            get
            {
                if (AppointmentType != AppointmentType.RecurringMaster || Record == null)
                    return null;
                var deleted = DeletedIndices(Record);
                if (deleted.Count == 0)
                    return null;
                var starts = Expand(deleted.Max());
                return new DeletedOccurrenceInfoCollection(deleted.OrderBy(x => x).Where(x => x <= starts.Count)
                    .Select(x => new DeletedOccurrenceInfo(Service.FromStoreTime(starts[x - 1].OriginalStartUtc))));
            }
        }

        public OccurrenceInfoCollection ModifiedOccurrences
        {
            get
            {
                if (AppointmentType != AppointmentType.RecurringMaster || Record == null)
                    return null;
                var indices = Record.Elements("x").Select(x => (int)x.Attribute("i")).OrderBy(x => x).ToList();
                if (indices.Count == 0)
                    return null;
                var occurrences = Expand(indices.Max());
                return new OccurrenceInfoCollection(indices.Where(x => x <= occurrences.Count).Select(x => OccurrenceInfoOf(occurrences[x - 1])));
            }
        }

        /// <summary>
        /// FirstOccurrence is private in this stub and is reached only through GetEffectiveValue,
        /// whereas in the EWS Managed API Appointment.FirstOccurrence is a public property.
        /// </summary>
        private OccurrenceInfo FirstOccurrence
        {
            get
            {
                if (AppointmentType != AppointmentType.RecurringMaster)
                    return null;
                var deleted = DeletedIndices(Record);
                var first = Expand(deleted.Count + 1).FirstOrDefault(x => !deleted.Contains(x.Index));
                return first.Index == 0 ? null : OccurrenceInfoOf(first);
            }
        }

        public OccurrenceInfo LastOccurrence
        {
            get
            {
                if (AppointmentType != AppointmentType.RecurringMaster || !Recurrence.HasEnd)
                    return null;
                var deleted = DeletedIndices(Record);
                var last = Expand(int.MaxValue).LastOrDefault(x => !deleted.Contains(x.Index));
                return last.Index == 0 ? null : OccurrenceInfoOf(last);
            }
        }

        private OccurrenceInfo OccurrenceInfoOf((int Index, DateTime StartUtc, DateTime EndUtc, DateTime OriginalStartUtc) occurrence) =>
            new OccurrenceInfo(new ItemId(OccurrenceId((string)Record.Attribute("id"), occurrence.Index)),
                Service.FromStoreTime(occurrence.StartUtc), Service.FromStoreTime(occurrence.EndUtc), Service.FromStoreTime(occurrence.OriginalStartUtc));

        internal override object GetEffectiveValue(string key)
        {
            switch (key)
            {
                case "AppointmentType": return AppointmentType;
                case "IsRecurring": return IsRecurring;
                case "IsMeeting": return IsMeeting;
                case "LegacyFreeBusyStatus": return LegacyFreeBusyStatus;
                case "MyResponseType": return MyResponseType;
                case "Organizer": return Organizer;
                case "Duration": return Duration;
                case "StartTimeZone": return StartTimeZone;
                case "EndTimeZone": return EndTimeZone;
                case "DeletedOccurrences": return DeletedOccurrences;
                case "ModifiedOccurrences": return ModifiedOccurrences;
                case "FirstOccurrence": return FirstOccurrence;
                case "LastOccurrence": return LastOccurrence;
                case "Recurrence": return Recurrence;
                default: return base.GetEffectiveValue(key);
            }
        }

        #endregion

        #region occurrences

        internal static string OccurrenceId(string masterId, int index) => masterId + "_" + index.ToString(CultureInfo.InvariantCulture);

        internal static bool TryParseOccurrenceId(string id, out string masterId, out int index)
        {
            masterId = null;
            index = 0;
            var pos = id.LastIndexOf('_');
            if (pos <= 0 || !int.TryParse(id.Substring(pos + 1), NumberStyles.None, CultureInfo.InvariantCulture, out index))
                return false;
            masterId = id.Substring(0, pos);
            return true;
        }

        private static List<int> DeletedIndices(XElement record)
        {
            var text = (string)record?.Attribute("deleted");
            return string.IsNullOrEmpty(text) ? new List<int>() : text.Split(',').Select(x => int.Parse(x, CultureInfo.InvariantCulture)).ToList();
        }

        /// <summary>The master's occurrences 1..maxIndex (fewer when the pattern ends), with exception times applied.</summary>
        internal List<(int Index, DateTime StartUtc, DateTime EndUtc, DateTime OriginalStartUtc)> Expand(int maxIndex, DateTime? untilUtc = null)
        {
            var result = new List<(int, DateTime, DateTime, DateTime)>();
            var recurrence = GetValueOrDefault<Recurrence>(AppointmentSchema.Recurrence);
            if (recurrence == null || !Bag.TryGetValue(AppointmentSchema.Start.Key, out var s) || !(s is DateTime startUtc))
                return result;
            var endUtc = Bag.TryGetValue(AppointmentSchema.End.Key, out var e) && e is DateTime end ? end : startUtc;
            var duration = endUtc - startUtc;
            var timeZone = StartTimeZone;
            var localStart = TimeZoneInfo.ConvertTimeFromUtc(startUtc, timeZone);
            var exceptions = Record?.Elements("x").ToDictionary(x => (int)x.Attribute("i")) ?? new Dictionary<int, XElement>();
            var index = 0;
            foreach (var date in recurrence.Dates())
            {
                index++;
                if (index > maxIndex)
                    break;
                var local = DateTime.SpecifyKind(date.Date + localStart.TimeOfDay, DateTimeKind.Unspecified);
                var originalUtc = TimeZoneInfo.ConvertTimeToUtc(local, timeZone);
                if (untilUtc != null && originalUtc >= untilUtc.Value && !exceptions.ContainsKey(index))
                    break;
                var occurrenceStart = originalUtc;
                var occurrenceEnd = originalUtc + duration;
                if (exceptions.TryGetValue(index, out var exception))
                {
                    foreach (var p in exception.Elements("p"))
                    {
                        if ((string)p.Attribute("k") == AppointmentSchema.Start.Key && StoreXml.Read(p) is DateTime xs)
                            occurrenceStart = xs;
                        if ((string)p.Attribute("k") == AppointmentSchema.End.Key && StoreXml.Read(p) is DateTime xe)
                            occurrenceEnd = xe;
                    }
                }

                result.Add((index, occurrenceStart, occurrenceEnd, originalUtc));
            }

            return result;
        }

        /// <summary>Builds occurrence <paramref name="index"/> of a master read from the store.</summary>
        internal static Appointment CreateOccurrence(ExchangeService service, MailboxStore store, XElement masterRecord, int index)
        {
            var master = (Appointment)FromRecord(service, store, masterRecord);
            if (master.AppointmentType != AppointmentType.RecurringMaster)
                throw new ServiceResponseException(ServiceError.ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange, "The item isn't a recurring master.");
            if (index < 1)
                throw new ServiceResponseException(ServiceError.ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange, "The occurrence index is out of the recurrence range.");
            var occurrences = master.Expand(index);
            if (occurrences.Count < index)
                throw new ServiceResponseException(ServiceError.ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange, "The occurrence index is out of the recurrence range.");
            if (DeletedIndices(masterRecord).Contains(index))
                throw new ServiceResponseException(ServiceError.ErrorCalendarOccurrenceIsDeletedFromRecurrence, "The occurrence has been deleted from the recurrence.");

            var occurrence = new Appointment(service);
            occurrence.LoadRecord(store, masterRecord);
            occurrence.masterId = (string)masterRecord.Attribute("id");
            occurrence.occurrenceIndex = index;
            occurrence.Bag.Remove(AppointmentSchema.Recurrence.Key);
            occurrence.Bag[AppointmentSchema.Start.Key] = occurrences[index - 1].StartUtc;
            occurrence.Bag[AppointmentSchema.End.Key] = occurrences[index - 1].EndUtc;
            var exception = masterRecord.Elements("x").FirstOrDefault(x => (int)x.Attribute("i") == index);
            if (exception != null)
            {
                occurrence.isException = true;
                foreach (var p in exception.Elements("p"))
                {
                    var value = StoreXml.Read(p);
                    if (value == null)
                        occurrence.Bag.Remove((string)p.Attribute("k"));
                    else
                        occurrence.Bag[(string)p.Attribute("k")] = value;
                }
            }

            occurrence.ItemIdValue = new ItemId(OccurrenceId(occurrence.masterId, index))
            {
                ChangeKey = (string)masterRecord.Attribute("changeKey") + "-" + index.ToString(CultureInfo.InvariantCulture)
            };
            occurrence.MarkSaved();
            return occurrence;
        }

        public static new Appointment Bind(ExchangeService service, ItemId id, PropertySet propertySet) => Bind<Appointment>(service, id, propertySet);

        public static Appointment BindToOccurrence(ExchangeService service, ItemId recurringMasterId, int occurrenceIndex) =>
            BindToOccurrence(service, recurringMasterId, occurrenceIndex, PropertySet.FirstClassProperties);

        public static Appointment BindToOccurrence(ExchangeService service, ItemId recurringMasterId, int occurrenceIndex, PropertySet propertySet)
        {
            var (store, record) = service.FindItemRecord(recurringMasterId.UniqueId);
            var occurrence = CreateOccurrence(service, store, record, occurrenceIndex);
            occurrence.ApplyRequestedBodyType(propertySet);
            return occurrence;
        }

        public static Appointment BindToRecurringMaster(ExchangeService service, ItemId occurrenceId, PropertySet propertySet)
        {
            // Occurrence ids are split locally as "<master id>_<index>" to find the master,
            // whereas in EWS item ids are opaque strings and the server resolves the recurring
            // master.
            if (TryParseOccurrenceId(occurrenceId.UniqueId, out var master, out _))
                return Bind(service, new ItemId(master), propertySet);
            var appointment = Bind(service, occurrenceId, propertySet);
            if (appointment.AppointmentType != AppointmentType.RecurringMaster)
                throw new ServiceResponseException(ServiceError.ErrorItemNotFound, "The item isn't part of a recurring series.");
            return appointment;
        }

        public override void Load(PropertySet propertySet)
        {
            if (!IsOccurrence)
            {
                base.Load(propertySet);
                return;
            }

            var (store, record) = Service.FindItemRecord(masterId);
            var fresh = CreateOccurrence(Service, store, record, occurrenceIndex);
            LoadFrom(fresh);
            ApplyRequestedBodyType(propertySet);
        }

        private void LoadFrom(Appointment other)
        {
            Record = other.Record;
            Store = other.Store;
            ItemIdValue = other.ItemIdValue;
            isException = other.isException;
            Bag.Clear();
            foreach (var entry in other.Bag)
                Bag[entry.Key] = entry.Value;
            MarkSaved();
        }

        #endregion

        #region save, update, delete

        /// <summary>
        /// The cancellations mode is ignored and no cancellation messages go to attendees, unlike
        /// EWS, where the server sends them when the mode asks for it.
        /// </summary>
        public void Delete(DeleteMode deleteMode, SendCancellationsMode sendCancellationsMode) => DeleteItem(deleteMode);

        internal override void PrepareForSave(bool isNew)
        {
            if (!Bag.ContainsKey(AppointmentSchema.End.Key) && Bag.TryGetValue(AppointmentSchema.Start.Key, out var start))
                Bag[AppointmentSchema.End.Key] = start;
            if (isNew)
            {
                // The server gives every new calendar item a global object id (PidLidGlobalObjectId).
                var globalObjectId = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Meeting, 0x23, MapiPropertyType.Binary);
                if (!Bag.ContainsKey(globalObjectId.Key))
                    Bag[globalObjectId.Key] = Guid.NewGuid().ToByteArray();
            }
        }

        internal override void UpdateItem(ConflictResolutionMode conflictResolutionMode)
        {
            if (!IsOccurrence)
            {
                var (masterStore, masterRecord) = Service.FindItemRecord(Id.UniqueId);
                // Changing the pattern drops the exceptions and deleted occurrences, as Exchange does.
                if (ChangedKeys().Contains(AppointmentSchema.Recurrence.Key))
                {
                    using (masterStore.Lock())
                    {
                        (masterStore, masterRecord) = Service.FindItemRecord(Id.UniqueId);
                        masterRecord.Elements("x").Remove();
                        masterRecord.SetAttributeValue("deleted", null);
                        PrepareForSave(false);
                        WriteChanges(masterRecord);
                        masterStore.WriteItem(masterRecord);
                        AfterWrite(masterStore, masterRecord);
                    }

                    return;
                }

                base.UpdateItem(conflictResolutionMode);
                return;
            }

            // For occurrences the conflict resolution mode is not used and change keys are not
            // compared, unlike EWS, where NeverOverwrite fails on an outdated change key.
            var keys = ChangedKeys().ToList();
            var (store, record) = Service.FindItemRecord(masterId);
            using (store.Lock())
            {
                (store, record) = Service.FindItemRecord(masterId);
                if (keys.Count == 0 && Removed.Count == 0)
                    return;
                var exception = record.Elements("x").FirstOrDefault(x => (int)x.Attribute("i") == occurrenceIndex);
                if (exception == null)
                {
                    exception = new XElement("x", new XAttribute("i", occurrenceIndex));
                    record.Add(exception);
                }

                foreach (var key in keys)
                {
                    exception.Elements("p").Where(x => (string)x.Attribute("k") == key).Remove();
                    exception.Add(StoreXml.Write(key, Bag[key]));
                }

                foreach (var key in Removed)
                {
                    exception.Elements("p").Where(x => (string)x.Attribute("k") == key).Remove();
                    exception.Add(StoreXml.Write(key, null));
                }

                store.WriteItem(record);
                LoadFrom(CreateOccurrence(Service, store, record, occurrenceIndex));
            }
        }

        internal override void DeleteItem(DeleteMode deleteMode)
        {
            if (!IsOccurrence)
            {
                base.DeleteItem(deleteMode);
                return;
            }

            var (store, record) = Service.FindItemRecord(masterId);
            using (store.Lock())
            {
                (store, record) = Service.FindItemRecord(masterId);
                var deleted = DeletedIndices(record);
                if (!deleted.Contains(occurrenceIndex))
                    deleted.Add(occurrenceIndex);
                record.SetAttributeValue("deleted", string.Join(",", deleted.OrderBy(x => x).Select(x => x.ToString(CultureInfo.InvariantCulture))));
                record.Elements("x").Where(x => (int)x.Attribute("i") == occurrenceIndex).Remove();
                store.WriteItem(record);
            }
        }

        #endregion
    }
}
