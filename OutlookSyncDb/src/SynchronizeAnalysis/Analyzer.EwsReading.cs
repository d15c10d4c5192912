/*
 * Builds the Outlook-side change lists for an EWS folder from incremental folder sync
 * (SyncFolderItems with the stored ICS state), compared against previousOutlookItemList by item
 * unique id. Each reported change passes the profile filters unless the direction is DB to
 * Outlook, then becomes a new, changed or deleted item through an EwsItemListManager wrapping
 * three local lists. For calendars synced as one-time appointments, series are expanded with
 * getFilteredRecurrences when something recurring changed. When a date filter applies and Outlook
 * is a source, a FindItems pass prunes out-of-range new items, deletes out-of-range tracked items
 * and adds in-range untracked ones. Deletions are then settled, and the new sync state is kept in
 * SyncData.
 */
using System;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public partial class Analyzer 
    {
        private void fillRawOutlookListsWithEws()
        {
            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseReadIcsData, 0, 1));
            // The connector supplies the EWS service, the target folder id and the store
            // identifier used below.
            var connector = new Ews.EwsConnector(AnalyseProfile);
            var service = connector.Service;
            var newOutlookItems = new System.Collections.Generic.List<IAnalysisItem>();
            var deletedItems = new System.Collections.Generic.List<IAnalysisItem>();
            var changedOutlookItems = new System.Collections.Generic.List<IAnalysisItem>();

            // Items added through the manager end up in these three lists, which are later
            // published as the raw new, changed and deleted lists.
            var newItemListManager = new EwsItemListManager(ref newOutlookItems, ref changedOutlookItems, ref deletedItems);
            // An empty category array means that filter is off, as the two flags below record.
            string[] categories = AnalyseProfile.EwsFolder.GetCategoriesFromText(AnalyseProfile.EwsFolder.CategoryFilter);
            string[] noUpdateCategories = AnalyseProfile.EwsFolder.GetCategoriesFromText(AnalyseProfile.EwsFolder.NoUpdateCategory);
            var extendedCategoryFilter = (categories.Length > 0) ? (true) : (false);
            var extendedNoUpdateCategory = (noUpdateCategories.Length > 0) ? (true) : (false);
            // Age filter start: N days back from now, or from midnight when whole days are used.
            // For example, 7 whole days gives today minus 7 at 00:00. The value "%now%" forces
            // today at midnight.
            int ageFilter = AnalyseProfile.EwsFolder.AgeFilterResolved;
            DateTime? ageFilterDate = null;
            if (ageFilter > 0)
            {
                if (!AnalyseProfile.EwsFolder.AgeWholeDay)
                    ageFilterDate = DateTime.Now.AddDays(-1 * ageFilter);
                else
                    ageFilterDate = DateTime.Today.AddDays(-1 * ageFilter);
            }
            if ((AnalyseProfile.EwsFolder.AgeFilter == "%now%"))
            {
                ageFilterDate = DateTime.Now.Date;
            }
            DateTime? filterDate;
            // Uses the earlier of the age date and the fixed date filter when both exist,
            // otherwise whichever is set. For example, age Mar 1 and date filter Feb 1 gives Feb
            // 1.
            if (ageFilterDate.HasValue && AnalyseProfile.EwsFolder.DateFilterResolved.HasValue
                && ageFilterDate < AnalyseProfile.EwsFolder.DateFilterResolved)
                filterDate = ageFilterDate;
            else
                filterDate = AnalyseProfile.EwsFolder.DateFilterResolved ?? ageFilterDate;
            bool filterDateIsAssigned = filterDate.HasValue;
            // Recurrence expansion starts at the later of the filter date and the configured
            // recurrence start. It ends at the fixed end date, or today plus RecurrenceRange days.
            var recurrenceEwsFromDate = (filterDateIsAssigned && filterDate > AnalyseProfile.EwsFolder.RecurrenceFromDateResolved)
                ? filterDate.Value : AnalyseProfile.EwsFolder.RecurrenceFromDateResolved;
            var recurrenceToDate = AnalyseProfile.EwsFolder.RecurrenceToDate ?? (DateTime.Now.Date.AddDays(AnalyseProfile.EwsFolder.RecurrenceRange));

            
            // The subfolder must exist before its FolderId is read.
            connector.CreateSubFolderIfNeeded();
            var folderId = connector.FolderId;
            try
            {
                // Binding loads only TotalCount for OutlookItemCount. On the first run the
                // folder's unique id is stored as StateFolderId. A busy server is retried once
                // after its back-off.
                Folder folder = Folder.Bind(service, folderId
                    , new PropertySet(FolderSchema.TotalCount));
                if (string.IsNullOrEmpty(AnalyseProfile.StateFolderId))
                {
                    AnalyseProfile.StateFolderId = folder.Id.UniqueId;
                }
                OutlookItemCount = folder.TotalCount;
            }
            catch (ServerBusyException ex)
            {
                System.Threading.Thread.Sleep(ex.BackOffMilliseconds);
                Folder folder = Folder.Bind(service, folderId
                    , new PropertySet(FolderSchema.TotalCount));
                if (string.IsNullOrEmpty(AnalyseProfile.StateFolderId))
                {
                    AnalyseProfile.StateFolderId = folder.Id.UniqueId;
                }
                OutlookItemCount = folder.TotalCount;
            }
            var newIcsItemsList = new System.Collections.Generic.List<AnalysisItem>();

            // As in the recurrence reader, only properties the filters below read are loaded,
            // since reading an unloaded property throws.
            var propSet = new PropertySet(BasePropertySet.IdOnly);
            if (extendedCategoryFilter || extendedNoUpdateCategory)
                propSet.Add(ItemSchema.Categories);
            if (AnalyseProfile.EwsFolder.SensitivityFilterResolved != default(SynchronizeProfile.SensitivityFilterType))
                propSet.Add(ItemSchema.Sensitivity);
            if (AnalyseProfile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olJournalItem
                && AnalyseProfile.EwsFolder.JournalTypeFilter != SynchronizeProfile.JournalTypeFlag.None)
                propSet.Add(Ews.EwsItem.JournalTypePropertyDefinition);

            bool filterOtherOwnerApp = false;
            if (AnalyseProfile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olAppointmentItem
                && AnalyseProfile.EwsFolder.FilterOtherOwnerMeetings)
            {
                filterOtherOwnerApp = true;
                propSet.Add(AppointmentSchema.IsMeeting);
                propSet.Add(AppointmentSchema.MyResponseType);
                propSet.Add(AppointmentSchema.Organizer);
            }
            if (AnalyseProfile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olTaskItem
                && AnalyseProfile.EwsFolder.NoCompletedTasksFilter)
            {
                propSet.Add(TaskSchema.IsComplete);
            }
            string syncState;
            // An empty sync state makes the server report every item as created, which is treated
            // as a first sync.
            if (IgnoreIcs)
            {
                syncState = string.Empty;
            }
            else
            {
                syncState = AnalyseProfile.GetIcsParameter();
            }
            bool firstSyncAction = string.IsNullOrEmpty(syncState);
            // When the database is the source, Outlook items are not filtered per change and the
            // date-filter pass below is skipped.
            bool isDestinationOutlook = (AnalyseProfile.SyncProperties.Direction == SynchronizeProfile.SyncDirection.FromDbToOutlook) ? (true) : (false);
            var notMatchedIds = new System.Collections.Generic.List<string>();
            bool useDummyEntryId = AnalyseProfile.UseDummyEntryId;
            // Starts true on a first sync. Any recurring item or unknown delete sets it later, and
            // it triggers recurrence expansion after the change loop.
            bool currentEwsFolderChanged = firstSyncAction;
            // Store identity is recorded and the profile saved when missing or on a first sync,
            // but only if the connector returns a non-empty id.
            if ((AnalyseProfile.StoreInfo == null) || (firstSyncAction))
            {
                var storeUid = connector.GetLicenseCountUid();
                if (!string.IsNullOrEmpty(storeUid))
                {
                    AnalyseProfile.StoreInfo = new Licensing.StoreInfo 
                    {
                        IsPublicFolder = AnalyseProfile.OutlookConnection.EwsIsPublicFolder,
                        StoreId = storeUid
                    };
                    AnalyseProfile.SaveToFile(false, false);
                }
            }
            // With one-time appointments and no fixed end date, the expansion window moves with
            // the calendar day. A last sync before today therefore forces re-expansion. A missing
            // last sync date compares as false and does not force it.
            if (!currentEwsFolderChanged && (AnalyseProfile.EwsFolder.RecurrencesMethod == SynchronizeProfile.EwsRecurrencesMethod.AsOneTimeAppointment))
            {
                if (AnalyseProfile.EwsFolder.RecurrenceToDate == null)
                {
                    var lastSyncInfo = AnalyseProfile.GetLastSyncResult();
                    DateTime? lastSyncDate = (lastSyncInfo == null) ? null : lastSyncInfo.LastSyncDate?.Date;
                    if (lastSyncDate < DateTime.Now.Date)
                    {
                        currentEwsFolderChanged = true;
                    }
                }
            }

            // AppointmentType is always loaded for calendars; the change loop and the date-filter
            // pass read it.
            if (AnalyseProfile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olAppointmentItem)
            {
                propSet.Add(AppointmentSchema.AppointmentType);
                if (AnalyseProfile.EwsFolder.FreeBusyStatusFilter.Active)
                    propSet.Add(AppointmentSchema.LegacyFreeBusyStatus);
            }

            ChangeCollection<ItemChange> changes = null;
            // Reads changes in batches of at most 512. Each batch's SyncState is fed into the next
            // call until the server reports no more changes. A busy server is retried once per
            // batch.
            do
            {
                try
                {
                    changes = service.SyncFolderItems(folderId
                                                      , propSet, null, 512
                                                      , AnalyseProfile.EwsFolder.EwsIcsNumberOfDays  // numberOfDays
                                                      , SyncFolderItemsScope.NormalItems
                                                      , syncState);
                }
                catch (ServerBusyException ex)
                {
                    System.Threading.Thread.Sleep(ex.BackOffMilliseconds);
                    changes = service.SyncFolderItems(folderId
                                                      , propSet, null, 512
                                                      , AnalyseProfile.EwsFolder.EwsIcsNumberOfDays  // numberOfDays
                                                      , SyncFolderItemsScope.NormalItems
                                                      , syncState);
                }
                syncState = changes.SyncState;
                if (changes.Count > 0)
                {
                    int itemCounter = 0;
                    int itemCount = changes.Count;
                    foreach (ItemChange itemChange in changes)
                    {
                        Item item = null;
                        item = itemChange.Item;

                        // Creates and updates whose item type does not match the folder's default
                        // type are skipped. Deletes are always processed, since they carry only an
                        // id.
                        if ((itemChange.ChangeType != ChangeType.Delete)
                          && (((AnalyseProfile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olAppointmentItem) && !(item is Appointment))
                                || ((AnalyseProfile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olContactItem) && !(item is Contact))
                                || ((AnalyseProfile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olTaskItem) && !(item is Task))
                                || ((AnalyseProfile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olPostItem) && !(item is PostItem))))
                            continue;

                        Appointment appointmentItem;
                        int firstMatchedOccurenceHashCode;
                        int lastMatchedOccurenceHashCode;
                        // Loads recurrence details for the item. Its out values feed
                        // resolveOccurrencesIfNeeded below; the return value is not used here.
                        tryLoadRecurringProperties(item, AnalyseProfile.EwsFolder.IgnoreRecurrencesPattern, out appointmentItem
                                        , out firstMatchedOccurenceHashCode, out lastMatchedOccurenceHashCode);

                        // A type that cannot be read leaves the item treated as Single.
                        AppointmentType appointmentType = AppointmentType.Single;
                        try
                        {
                            var app = item as Appointment;
                            if (app != null)
                            {
                                appointmentType = app.AppointmentType;
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // Any series, occurrence or exception marks the folder as changed so
                        // recurrences are re-expanded after the loop.
                        var isParent = appointmentType != AppointmentType.Single;
                        if (isParent)
                        {
                            currentEwsFolderChanged = true;
                        }

                        bool itemAdmit = true;

                        // Filters apply only when Outlook is a source and the change carries an
                        // item body; deletes and read-flag changes are always admitted.
                        if (!isDestinationOutlook 
                            && (itemChange.ChangeType != ChangeType.Delete) && (itemChange.ChangeType != ChangeType.ReadFlagChange))
                        {
                            bool isAdmittedSensitivityFilter = true;

                            if (AnalyseProfile.EwsFolder.SensitivityFilterResolved == SynchronizeProfile.SensitivityFilterType.OnlyPrivate)
                                isAdmittedSensitivityFilter = item.Sensitivity == Sensitivity.Private;
                            else if (AnalyseProfile.EwsFolder.SensitivityFilterResolved == SynchronizeProfile.SensitivityFilterType.OnlyNormal)
                                isAdmittedSensitivityFilter = (item.Sensitivity == Sensitivity.Normal);

                            bool isAdmittedCategoryFilter = true;
                            // Same rule as in getFilteredRecurrences: IncludeSomeone needs a
                            // match, ExcludeSomeone needs none. Other filter types reject.
                            if (extendedCategoryFilter)
                                isAdmittedCategoryFilter 
                                    = ((AnalyseProfile.EwsFolder.CategoryFilterType == SynchronizeProfile.EwsCategoryFilterType.IncludeSomeone)
                                        && item.Categories.Any(x => categories.Any(y => isWildcardMatching(x, y)))) 
                                   || ((AnalyseProfile.EwsFolder.CategoryFilterType == SynchronizeProfile.EwsCategoryFilterType.ExcludeSomeone)
                                        && !item.Categories.Any(x => categories.Any(y => isWildcardMatching(x, y))));

                            bool isAdmittedJournalFilter = true;
                            if (AnalyseProfile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olJournalItem
                                && AnalyseProfile.EwsFolder.JournalTypeFilter != SynchronizeProfile.JournalTypeFlag.None)
                            {
                                string journalType;
                                // Items without a readable journal type stay admitted.
                                if (item.TryGetProperty(Ews.EwsItem.JournalTypePropertyDefinition, out journalType))
                                    isAdmittedJournalFilter = Outlook.JournalType.IsMatch(AnalyseProfile.EwsFolder.JournalTypeFilter, journalType);
                            }

                            // When recurrence patterns are ignored, every non-single appointment
                            // is rejected.
                            bool isAdmittedRecurrenceFilter = (AnalyseProfile.EwsFolder.IgnoreRecurrencesPattern && (appointmentType != AppointmentType.Single)) ? false : true;
                            bool isAdmittedContactFilter = true;
                            if ((item is Contact) && AnalyseProfile.EwsFolder.CustomerIdNotNullOrEmptyFilter)
                            {
                                // The contact is bound again to read the string extended property
                                // with tag 14922. An absent or empty value rejects the contact.
                                var customerIdExtProp = new ExtendedPropertyDefinition(14922, MapiPropertyType.String);
                                Contact contact;
                                try
                                {
                                    contact = Contact.Bind(service, item.Id, new PropertySet(customerIdExtProp));
                                }
                                catch (ServerBusyException ex)
                                {
                                    System.Threading.Thread.Sleep(ex.BackOffMilliseconds);
                                    contact = Contact.Bind(service, item.Id, new PropertySet(customerIdExtProp));
                                }
                                string customerId;
                                if (contact.TryGetProperty(customerIdExtProp, out customerId))
                                {
                                    isAdmittedContactFilter = !string.IsNullOrEmpty(customerId);
                                }
                                else
                                {
                                    isAdmittedContactFilter = false;
                                }

                            }
                            bool isAdmittedTaskFilter = true;
                            if (AnalyseProfile.EwsFolder.NoCompletedTasksFilter)
                            {
                                var task = item as Task;
                                if ((task != null) && task.IsComplete)
                                    isAdmittedTaskFilter = false;
                            }
                            bool isAdmittedOtherOwnerApp = true;
                            bool isAdmittedFreeBusyStatus = true;
                            var itemAsApp = item as Appointment;
                            if (itemAsApp != null)
                            {
                                // Failure to read meeting details is logged as a warning and
                                // leaves the item admitted. The same holds for free/busy below,
                                // where unlisted statuses also stay admitted.
                                try
                                {
                                    if (filterOtherOwnerApp && itemAsApp.IsMeeting)
                                    {
                                        if (itemAsApp.MyResponseType != MeetingResponseType.Organizer)
                                        {
                                            isAdmittedOtherOwnerApp = false;
                                            if (!string.IsNullOrEmpty(AnalyseProfile.EwsFolder.OrganizationMeetingsOwnerRegexPatternResolved))
                                            {
                                                if ((itemAsApp.Organizer != null) && (itemAsApp.Organizer.RoutingType == "SMTP"))
                                                    isAdmittedOtherOwnerApp = !System.Text.RegularExpressions.Regex.IsMatch(itemAsApp.Organizer.Address, AnalyseProfile.EwsFolder.OrganizationMeetingsOwnerRegexPatternResolved);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    AnalyseProfile.LogWriter.WriteWithRef(string.Format(Properties.Resources.ErrorReadingMeetingResponse, ex.Message, itemAsApp.Id.UniqueId)
                                        , Log.EventIdType.AnalyseFilterWarning);
                                }
                                try
                                {
                                    // LegacyFreeBusyStatus
                                    if (AnalyseProfile.EwsFolder.FreeBusyStatusFilter.Active)
                                    {
                                        switch (itemAsApp.LegacyFreeBusyStatus)
                                        {
                                            case LegacyFreeBusyStatus.Free:
                                                isAdmittedFreeBusyStatus = AnalyseProfile.EwsFolder.FreeBusyStatusFilter.Free;
                                                break;
                                            case LegacyFreeBusyStatus.Tentative:
                                                isAdmittedFreeBusyStatus = AnalyseProfile.EwsFolder.FreeBusyStatusFilter.Tentative;
                                                break;
                                            case LegacyFreeBusyStatus.Busy:
                                                isAdmittedFreeBusyStatus = AnalyseProfile.EwsFolder.FreeBusyStatusFilter.Busy;
                                                break;
                                            case LegacyFreeBusyStatus.OOF:
                                                isAdmittedFreeBusyStatus = AnalyseProfile.EwsFolder.FreeBusyStatusFilter.OOF;
                                                break;
                                            case LegacyFreeBusyStatus.WorkingElsewhere:
                                                isAdmittedFreeBusyStatus = AnalyseProfile.EwsFolder.FreeBusyStatusFilter.WorkingElsewhere;
                                                break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    AnalyseProfile.LogWriter.WriteWithRef(string.Format(Properties.Resources.ErrorReadingBusyStatus, ex.Message, itemAsApp.Id.UniqueId)
                                        , Log.EventIdType.AnalyseFilterWarning);
                                }
                            }

                            // An item is admitted only if every filter passes.
                            itemAdmit = isAdmittedSensitivityFilter && isAdmittedCategoryFilter && isAdmittedJournalFilter 
                                        && isAdmittedRecurrenceFilter && isAdmittedContactFilter
                                        && isAdmittedOtherOwnerApp && isAdmittedFreeBusyStatus
                                        && isAdmittedTaskFilter
                                ;
                        }
                        // Rejected ids are remembered so the date-filter pass does not add them
                        // back as new.
                        if (!itemAdmit)
                        {
                            notMatchedIds.Add(itemChange.ItemId.UniqueId);
                        }
                        // Items in a no-update category are recorded whether or not they were
                        // admitted.
                        if ((itemChange.ChangeType != ChangeType.Delete) && extendedNoUpdateCategory)
                        {
                            if (item.Categories.Any(x => noUpdateCategories.Any(y => isWildcardMatching(x, y))))
                            {
                                noUpdateCategoryItemList.Add(itemChange.ItemId.UniqueId);
                            }
                        }
                        // On a create, admitted items are recorded in newIcsItemsList, which also
                        // shields them from deletion at the end. Unknown ids become new items. A
                        // rejected create is ignored.
                        if (itemChange.ChangeType == ChangeType.Create)
                        {
                            if (itemAdmit)
                            {
                                var prevOutlookItem = previousOutlookItemList.Find(x => x.OutlookSourceKey == itemChange.ItemId.UniqueId);
                                newIcsItemsList.Add(new AnalysisItem { OutlookSourceKey = itemChange.ItemId.UniqueId });

                                if (prevOutlookItem == null)
                                {
                                    var newItem = new SpecializeIcsAnalysisItem
                                    {
                                        Id = 0
                                        , OutlookSourceKey = itemChange.ItemId.UniqueId
                                        , OutlookItemEntryId = Ews.EwsItem.GetEntryID(item, useDummyEntryId)
                                    };
                                    newItemListManager.AddToNewItems(newItem);
                                    resolveOccurrencesIfNeeded(connector, appointmentItem, firstMatchedOccurenceHashCode, lastMatchedOccurenceHashCode, ref newItem);
                                }
                                else if ((prevOutlookItem.ChangeKey != itemChange.ItemId.ChangeKey)
                                    || (unreadIsAssigned && (prevOutlookItem.IsRead != getCurrentIsRead(item))))
                                {
                                    // A tracked item whose ChangeKey or read state differs is
                                    // rechecked unless it carries ItemIsNotChangedHashCode. It
                                    // goes into changedIcsItemsList, and is queued as changed only
                                    // when its recomputed hash differs. A hashing failure yields
                                    // 0, which counts as changed unless the stored hash is also 0.
                                    if (prevOutlookItem.HashCode != ItemIsNotChangedHashCode)
                                    {
                                        resolveOccurrencesIfNeeded(connector, appointmentItem, firstMatchedOccurenceHashCode, lastMatchedOccurenceHashCode, ref prevOutlookItem);
                                        changedIcsItemsList.Add(prevOutlookItem);
                                        int newHashCode = 0;
                                        try { newHashCode = GetMailHashCode(new Outlook.OutlookItem(item, AnalyseProfile, connector), true); }
                                        catch (Exception) { }
                                        if (prevOutlookItem.HashCode != newHashCode)
                                            newItemListManager.AddToChangedItems(prevOutlookItem);
                                    }
                                }
                            }
                        }
                        else if (itemChange.ChangeType == ChangeType.Update)
                        {
                            // An admitted update is handled like a create, except its id is not
                            // added to newIcsItemsList.
                            if (itemAdmit)
                            {
                                var prevItem = previousOutlookItemList.Find(x => x.OutlookSourceKey == itemChange.ItemId.UniqueId);
                                if (prevItem == null)
                                {
                                    var newItem = new SpecializeIcsAnalysisItem
                                    {
                                        Id = 0
                                        , OutlookSourceKey = itemChange.ItemId.UniqueId
                                        , OutlookItemEntryId = Ews.EwsItem.GetEntryID(item, useDummyEntryId)
                                    };
                                    newItemListManager.AddToNewItems(newItem);
                                    resolveOccurrencesIfNeeded(connector, appointmentItem, firstMatchedOccurenceHashCode, lastMatchedOccurenceHashCode, ref newItem);
                                }
                                else if ((prevItem.ChangeKey != itemChange.ItemId.ChangeKey)
                                    || (unreadIsAssigned && (prevItem.IsRead != getCurrentIsRead(item))))
                                {
                                    if (prevItem.HashCode != ItemIsNotChangedHashCode)
                                    {
                                        resolveOccurrencesIfNeeded(connector, appointmentItem, firstMatchedOccurenceHashCode, lastMatchedOccurenceHashCode, ref prevItem);
                                        changedIcsItemsList.Add(prevItem);
                                        int newHashCode = 0;
                                        try { newHashCode = GetMailHashCode(new Outlook.OutlookItem(item, AnalyseProfile, connector), true); }
                                        catch (Exception) { }
                                        if (prevItem.HashCode != newHashCode)
                                            newItemListManager.AddToChangedItems(prevItem);
                                    }
                                }
                            }
                            else
                            {
                                // An update that no longer passes the filters removes a tracked
                                // item from the sync.
                                var prevItem = previousOutlookItemList.Find(x => x.OutlookSourceKey == itemChange.ItemId.UniqueId);
                                if (prevItem != null)
                                    newItemListManager.AddToDeletedItems(prevItem);
                            }
                        }
                        else if ((itemChange.ChangeType == ChangeType.ReadFlagChange) && unreadIsAssigned)
                        {
                            // Read-flag changes matter only when the read state is mapped, and
                            // never for items marked as not changed.
                            var prevItem = previousOutlookItemList.Find(x => x.OutlookSourceKey == itemChange.ItemId.UniqueId);
                            if ((prevItem != null) && (prevItem.HashCode != ItemIsNotChangedHashCode))
                            {
                                newItemListManager.AddToChangedItems(prevItem);
                            }
                        }
                        else if (itemChange.ChangeType == ChangeType.Delete)
                        {
                            // Tracked ids are deleted; for an untracked id the recurrences are
                            // rechecked.
                            var prevItem = previousOutlookItemList.Find(x => x.OutlookSourceKey == itemChange.ItemId.UniqueId);
                            if (prevItem != null)
                                newItemListManager.AddToDeletedItems(prevItem);
                            else
                                currentEwsFolderChanged = true; // recurrences to delete
                        }
                        itemCounter++;
                        if (changes.MoreChangesAvailable)
                            fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Properties.Resources.AnalyseXFromYElementsMoreChangesAvailable, itemCounter, itemCount), itemCounter, itemCount));
                        else
                            fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Properties.Resources.AnalyseXfromY, itemCounter, itemCount), itemCounter, itemCount));
                        // Returning here leaves SyncData unset, so the sync state is not advanced
                        // past a cancelled read.
                        if (Cancelled)
                            return;
                    }
                }
            }
            while (changes.MoreChangesAvailable);

            IAnalysisItem[] oldExceptions = null;
            System.Collections.Generic.List<Appointment> allRecurrenses = null;
            // Recurrence handling applies only to calendars. With the one-time-appointment method,
            // series are expanded only if something recurring may have changed. Otherwise
            // oldExceptions stays null.
            if (AnalyseProfile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olAppointmentItem)
            {
                if (AnalyseProfile.EwsFolder.RecurrencesMethod == SynchronizeProfile.EwsRecurrencesMethod.AsOneTimeAppointment)
                {
                    if (currentEwsFolderChanged)
                    {
                        OnProgressChanged(new StateChangedEventArgs(Properties.Resources.ReadingRecurrences, 0, 1));
                        allRecurrenses = getFilteredRecurrences(service, folderId, categories, recurrenceEwsFromDate, recurrenceToDate);

                        // Duplicate source keys in the previous list are reduced to their first
                        // entry, since ToDictionary would throw on duplicates.
                        var prevOutlookItemsDictionary = previousOutlookItemList.GroupBy(x => x.OutlookSourceKey).Select(x => x.First()).ToDictionary(x => x.OutlookSourceKey);
                        // Occurrences in the window that are not tracked yet become new items of
                        // type Occurrence.
                        foreach (Appointment newApp in allRecurrenses.Where(x => !prevOutlookItemsDictionary.ContainsKey(x.Id.UniqueId)))
                        {
                            var newItem = new SpecializeIcsAnalysisItem
                            {
                                Id = 0
                                , OutlookSourceKey = newApp.Id.UniqueId
                                , OutlookItemEntryId = Ews.EwsItem.GetEntryID(newApp, useDummyEntryId)
                                , Type = SyncItemType.Occurrence
                            };
                            newItemListManager.AddToNewItems(newItem);
                        }
                        // Tracked occurrences whose ChangeKey moved are rehashed and queued as
                        // changed only if the hash differs. A hashing failure yields 0.
                        var recsToUpd = allRecurrenses.Where(x => prevOutlookItemsDictionary.ContainsKey(x.Id.UniqueId)
                                && (prevOutlookItemsDictionary[x.Id.UniqueId].ChangeKey != x.Id.ChangeKey));
                        int recItemCount = recsToUpd.Count();
                        int recItemCounter = 0;
                        foreach (Appointment updApp in recsToUpd)
                        {
                            int newHashCode = 0;
                            try { newHashCode = GetMailHashCode(new Outlook.OutlookItem(updApp, AnalyseProfile, connector), true); }
                            catch (Exception) { }
                            if (newHashCode != prevOutlookItemsDictionary[updApp.Id.UniqueId].HashCode)
                            {
                                newItemListManager.AddToChangedItems(prevOutlookItemsDictionary[updApp.Id.UniqueId]);
                            }
                            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.CheckModifiedRecurrenses, ++recItemCounter, recItemCount));
                        }

                        // Tracked occurrences no longer produced by the expansion are queued for
                        // deletion at the end of the method.
                        oldExceptions = previousOutlookItemList.Where(x => x.IsOccurrences && !allRecurrenses.Any(y => y.Id.UniqueId == x.OutlookSourceKey)).ToArray();
                    }
                }
                else
                {
                    // With any other recurrences method, every tracked occurrence is queued for
                    // deletion.
                    oldExceptions = previousOutlookItemList.Where(x => x.IsOccurrences).ToArray();
                }
            }
            // mogą być nowe obiekty z przed aktualnego okresu
            SyncData = syncState;
            HasSyncData = true;

            // From here on the date-filter pass edits rawNewOutlookItems directly and also adds
            // through the manager.
            rawNewOutlookItems = newOutlookItems;
            rawChangedOutlookItems = changedOutlookItems;

            if (Cancelled)
                return;

            DateTime? maxAppoimentDate = null;
            // Upper end date limit: now plus LimitDaysAhead plus one day. Without a limit,
            // comparisons against this null value are false.
            if (AnalyseProfile.EwsFolder.LimitDaysAhead > 0)
            {
                maxAppoimentDate = DateTime.Now.AddDays(AnalyseProfile.EwsFolder.LimitDaysAhead + 1);
            }
            if (filterDateIsAssigned && !isDestinationOutlook)
            {
                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.ReadingItemsForDateFilter, 0, 1));
                var filterPartItems = new System.Collections.Generic.List<SearchFilter>();
                // Appointments are selected by End on or after the filter date, and on or before
                // the upper limit when set. Other items are selected by DateTimeSent. Sensitivity
                // is added as a server-side condition, and a single condition is used without an
                // AND wrapper.
                if (AnalyseProfile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olAppointmentItem)
                {
                    filterPartItems.Add(new SearchFilter.IsGreaterThanOrEqualTo(AppointmentSchema.End, filterDate));
                    if (maxAppoimentDate != null)
                    {
						filterPartItems.Add(new SearchFilter.IsLessThanOrEqualTo(AppointmentSchema.End, maxAppoimentDate));
					}
                }
                else
                {
                    filterPartItems.Add(new SearchFilter.IsGreaterThanOrEqualTo(ItemSchema.DateTimeSent, filterDate));
                }
                if (AnalyseProfile.EwsFolder.SensitivityFilterResolved == SynchronizeProfile.SensitivityFilterType.OnlyPrivate)
                    filterPartItems.Add(new SearchFilter.IsEqualTo(ItemSchema.Sensitivity, Sensitivity.Private));
                else if (AnalyseProfile.EwsFolder.SensitivityFilterResolved == SynchronizeProfile.SensitivityFilterType.OnlyNormal)
                    filterPartItems.Add(new SearchFilter.IsEqualTo(ItemSchema.Sensitivity, Sensitivity.Normal));
                SearchFilter itemRestriction;
                if (filterPartItems.Count == 1)
                    itemRestriction = filterPartItems.First();
                else
                    itemRestriction = new SearchFilter.SearchFilterCollection(LogicalOperator.And, filterPartItems.ToArray());

                int? nextOffset = null;
                System.Collections.Generic.List<Item> inDateRangeItems = new System.Collections.Generic.List<Item>();
                int pagesCount = 0;
                FindItemsResults<Item> fRes;
                // Pages through matching items maxItemsForAgeFilterView at a time, using the
                // server's next page offset. Only the category filter is applied client-side.
                do
                {
                    ItemView iv;
                    if (nextOffset.HasValue)
                        iv = new ItemView(maxItemsForAgeFilterView, nextOffset.Value);
                    else
                        iv = new ItemView(maxItemsForAgeFilterView);
                    iv.PropertySet = new PropertySet(BasePropertySet.IdOnly);
                    if (extendedCategoryFilter || extendedNoUpdateCategory)
                        iv.PropertySet.Add(ItemSchema.Categories);
                    if (AnalyseProfile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olAppointmentItem)
                        iv.PropertySet.Add(AppointmentSchema.AppointmentType);

                    try
                    {
                        fRes = service.FindItems(folderId, itemRestriction, iv);
                    }
                    catch (ServerBusyException ex)
                    {
                        System.Threading.Thread.Sleep(ex.BackOffMilliseconds);
                        fRes = service.FindItems(folderId, itemRestriction, iv);
                    }
                    nextOffset = fRes.NextPageOffset;

                    foreach (Item item in fRes.Items)
                    {
                        bool extCategCond = true;
                        if (extendedCategoryFilter)
                            extCategCond = ((AnalyseProfile.EwsFolder.CategoryFilterType == SynchronizeProfile.EwsCategoryFilterType.IncludeSomeone)
                                        && item.Categories.Any(x => categories.Any(y => isWildcardMatching(x, y))))
                                    || ((AnalyseProfile.EwsFolder.CategoryFilterType == SynchronizeProfile.EwsCategoryFilterType.ExcludeSomeone)
                                        && !item.Categories.Any(x => categories.Any(y => isWildcardMatching(x, y))));
                        if (extCategCond)
                            inDateRangeItems.Add(item);
                    }
                    pagesCount++;
                    if (fRes.MoreAvailable)
                    {
                        // The final page count is unknown, so progress always shows one more page
                        // than read so far.
                        OnProgressChanged(new StateChangedEventArgs(string.Format(Properties.Resources.ReadingMoreItemsForDateFilter, nextOffset)
                            , pagesCount, pagesCount + 1));
                    }
                    if (Cancelled)
                        return;
                }
                while (fRes.MoreAvailable);

                // Walks backwards so RemoveAt does not shift the indexes still to visit. The
                // progress value total - i runs 1, 2, ... as i falls.
                for (int i = rawNewOutlookItems.Count - 1; i >= 0; i--)
                {
                    int total = rawNewOutlookItems.Count;
                    OnProgressChanged(new StateChangedEventArgs(Properties.Resources.ApplyFilterToAddItems
                          , -(i - total), rawNewOutlookItems.Count));
                    var newOutlookItem = rawNewOutlookItems[i];
                    var newSpecializeAnalysisItem = newOutlookItem as SpecializeIcsAnalysisItem;

                    // A new non-occurrence item missing from the in-range results is removed. A
                    // series master is removed only when its last date is known and lies before
                    // the filter date; its modified and deleted occurrence entries go with it.
                    if ((newSpecializeAnalysisItem != null) && !newSpecializeAnalysisItem.IsOccurrences
                        && !inDateRangeItems.Any(x => x.Id.UniqueId == newOutlookItem.OutlookSourceKey))
                    {
                        if (newSpecializeAnalysisItem.IsRecurringMaster)
                        {
                            bool isDeleted;
                            var maxRecDate = getMaxDate(service, new ItemId(newOutlookItem.OutlookSourceKey), out isDeleted);
                            if (maxRecDate.HasValue && (maxRecDate < filterDate))
                            {
                                modifiedOccurenceIcsItemFullList.RemoveAll(x => x.MasterId == newSpecializeAnalysisItem.RecurrenceMasterId);
                                deletedOccurenceIcsItemFullList.RemoveAll(x => x.MasterId == newSpecializeAnalysisItem.RecurrenceMasterId);
                                rawNewOutlookItems.RemoveAt(i);
                            }
                        }
                        else
                            rawNewOutlookItems.RemoveAt(i);
                    }
                    if (Cancelled)
                        return;
                }

                // Tracked items outside the date range that are not already deleted are checked
                // here. Non-calendar items are deleted outright.
                var outOfRangeItems = previousOutlookItemList
                                    .Where(x => !inDateRangeItems.Any(y => y.Id.UniqueId == x.OutlookSourceKey)
                                            && !deletedItems.Any(y => y.OutlookSourceKey == x.OutlookSourceKey)
                                ).ToArray();
                using (var clientDbContext = new SyncStateDataContext(AnalyseProfile.GetSyncStateConnectionProperties()))
                {
                    int total = outOfRangeItems.Length;
                    int counter = 0;
                    bool somethingChanged = false;
                    foreach (var outOffRangeItem in outOfRangeItems)
                    {
                        counter++;
                        OnProgressChanged(new StateChangedEventArgs(Properties.Resources.ApplyFilterToOldItems
                            , counter, total));

                        bool isDeleted = false;
                        if (AnalyseProfile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olAppointmentItem)
                        {
                            DateTime? maxDate;
                            // The cached end date is trusted unless the item changed in this run
                            // or has none. Otherwise the last date is fetched and written to both
                            // the sync-state row and the item. First() throws if the row is
                            // missing.
                            if (!changedOutlookItems.Any(x => x.OutlookSourceKey == outOffRangeItem.OutlookSourceKey)
                                && outOffRangeItem.EndDate.HasValue)
                            {
                                maxDate = outOffRangeItem.EndDate;
                            }
                            else
                            {
                                maxDate = getMaxDate(service, new ItemId(outOffRangeItem.OutlookSourceKey), out isDeleted);
                                clientDbContext.SyncItems.First(x => x.Id == outOffRangeItem.Id).EndDate = maxDate;
                                outOffRangeItem.EndDate = maxDate;
                                somethingChanged = true;
                            }
                            // Deleted when it ended before the filter date, ends after the upper
                            // limit, or no longer exists on the server.
                            if ((maxDate.HasValue && (maxDate < filterDate))
                                || (maxDate > maxAppoimentDate) || isDeleted)
                            {
                                newItemListManager.AddToDeletedItems(outOffRangeItem);

                            }
                        }
                        else
                        {
                            newItemListManager.AddToDeletedItems(outOffRangeItem);
                        }
                        if (Cancelled)
                            return;
                    }
                    // The sync-state database is written once, and only when an end date was
                    // refreshed.
                    if (somethingChanged)
                        clientDbContext.SaveChanges();
                }
                // In-range items that were neither rejected, tracked before, nor reported as
                // created in this run.
                var rootItems = inDateRangeItems.Where(x => !notMatchedIds.Any(y => y == x.Id.UniqueId) 
                                && !previousOutlookItemList.Any(y => x.Id.UniqueId == y.OutlookSourceKey)
                                && !newIcsItemsList.Any(y => x.Id.UniqueId == y.OutlookSourceKey)).ToArray();
                int rootItemsCount = rootItems.Length;
                int rootItemsCounter = 0;
                foreach (var rootItem in rootItems)
                {
                    rootItemsCounter++;
                    OnProgressChanged(new StateChangedEventArgs(Properties.Resources.ApplyFilterToNewItems, rootItemsCounter, rootItemsCount));

                    Appointment appointmentItem;
                    int firstMatchedOccurenceHashCode;
                    int lastMatchedOccurenceHashCode;
                    bool canIgnoreItem = tryLoadRecurringProperties(rootItem, AnalyseProfile.EwsFolder.IgnoreRecurrencesPattern, out appointmentItem
                                    , out firstMatchedOccurenceHashCode, out lastMatchedOccurenceHashCode);

                    // Items the recurrence check does not let through are added as new items
                    // together with their occurrences.
                    if (!canIgnoreItem)
                    {
                        var newItem = new SpecializeIcsAnalysisItem
                        {
                            Id = 0
                            , OutlookSourceKey = rootItem.Id.UniqueId
                            , OutlookItemEntryId = Ews.EwsItem.GetEntryID(rootItem, useDummyEntryId)
                        };
                        newItemListManager.AddToNewItems(newItem);
                        resolveOccurrencesIfNeeded(connector, appointmentItem, firstMatchedOccurenceHashCode, lastMatchedOccurenceHashCode, ref newItem);
                    }
                    else if ((rootItem as Appointment).AppointmentType == AppointmentType.Occurrence
                            || (rootItem as Appointment).AppointmentType == AppointmentType.Exception)
                    {
                        // scenariusz dla dat poza zakresem
                        // tylko okurencja i nie ma dodaj master do nowych;
                        Appointment recurrenceMasterAppointment;
                        // For an occurrence or exception, the series master is bound, with its
                        // EntryID loaded unless dummy ids are used. The master is added as new if
                        // it is neither tracked nor already new.
                        var recItemPropSet = new PropertySet();
                        if (!useDummyEntryId)
                            recItemPropSet.Add(Ews.EwsItem.EntryIDPropertyDefinition);
                        try
                        {
                            recurrenceMasterAppointment = Appointment.BindToRecurringMaster(service, appointmentItem.Id, recItemPropSet);
                        }
                        catch (ServerBusyException ex)
                        {
                            System.Threading.Thread.Sleep(ex.BackOffMilliseconds);
                            recurrenceMasterAppointment = Appointment.BindToRecurringMaster(service, appointmentItem.Id, recItemPropSet);
                        }

                        if (!(previousOutlookItemList.Any(x => x.OutlookSourceKey == recurrenceMasterAppointment.Id.UniqueId)
                                || rawNewOutlookItems.Any(x => x.OutlookSourceKey == recurrenceMasterAppointment.Id.UniqueId)) ) 
                        {
                            var newItem = new SpecializeIcsAnalysisItem
                            {
                                Id = 0
                                , OutlookSourceKey = recurrenceMasterAppointment.Id.UniqueId
                                , OutlookItemEntryId = Ews.EwsItem.GetEntryID(recurrenceMasterAppointment, useDummyEntryId)
                            };
                            newItemListManager.AddToNewItems(newItem);
                            resolveOccurrencesIfNeeded(connector, appointmentItem, firstMatchedOccurenceHashCode, lastMatchedOccurenceHashCode, ref newItem);
                        }
                    }
                    if (Cancelled)
                        return;
                }
            }

            // On a first sync, a tracked item is deleted in either of two cases. One: it is not an
            // occurrence and was not reported as created. Two: its end date is before the filter
            // date or after the upper limit. The && binds tighter than ||, so these two cases are
            // alternatives.
            if (firstSyncAction)
            {
                // import 
                rawDeletedOutlookItems = previousOutlookItemList.Cast<IAnalysisItem>().Where(p =>
                                                     !newIcsItemsList.Any(x => x.OutlookSourceKey == p.OutlookSourceKey)
                                                     && !p.IsOccurrences ||
                                                     (p.EndDate != null && p.EndDate < filterDate || p.EndDate > maxAppoimentDate)).ToList();
            }
            else
            {

                // Ids inserted during the last sync that were not reported as created now are
                // deleted if they are tracked.
                var icsDeleteUpdateItems = AnalyseProfile.GetIcsInsertsFromLastSync().Where(x => !newIcsItemsList.Any(y => string.Compare(y.OutlookSourceKey, x) == 0)).ToArray();
                foreach (string delId in icsDeleteUpdateItems)
                {
                    var currentRawDeletedItem = previousOutlookItemList.FirstOrDefault(x => x.OutlookSourceKey == delId);
                    if (currentRawDeletedItem != null)
                        newItemListManager.AddToDeletedItems(currentRawDeletedItem);
                }
                rawDeletedOutlookItems = deletedItems;
            }

            // Occurrences collected during recurrence handling are appended to whichever deletion
            // list was chosen above.
            if ((oldExceptions != null) && (oldExceptions.Count() > 0))
            {
                rawDeletedOutlookItems.AddRange(oldExceptions);
            }
        }
    }
}
