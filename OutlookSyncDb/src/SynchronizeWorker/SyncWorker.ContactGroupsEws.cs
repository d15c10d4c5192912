/*
 * Pushes recurrence changes and contact-group membership from the sync analysis and the database
 * into the mailbox. resetOccurrencesToOutlook and deleteOccurrencesToOutlook walk lists prepared
 * by the analyser. For each recurrence master they look up the SyncItem of the current profile,
 * change the item through the Outlook connector and record the result in the sync-state store.
 * Per-item failures are logged, and the loop stops early once Cancelled is set.
 * runContactGroupSync picks the EWS or RDO contact-group routine from the profile's connector
 * type. The EWS routine pages the matching distribution lists, diffs their members against the
 * database rows per group name, saves creates and updates per name, and applies deletions last.
 */
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeAnalysis;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OutlookSyncDb.SynchronizeWorker
{
    partial class SyncWorker
    {
        /// <summary>
        /// Clears the stored occurrence exceptions of each recurrence master the analyser flagged.
        /// The sync state is updated for every flagged master, even when no SyncItem exists or the
        /// Outlook call failed; a failure is only logged as a warning and the loop moves on.
        /// </summary>
        private void resetOccurrencesToOutlook()
        {
            for (int i = 0; i < analyser.ToResetRecurrencesForOutlook.Count; i++)
            {
                var item = analyser.ToResetRecurrencesForOutlook[i];

                SyncItem syncItem = syncStateDataContext.SyncItems.Where(x => x.RecurrenceMasterId == item && x.ProfileId == profile.Uid).FirstOrDefault();
                // Outlook is not touched for a master that has no SyncItem for this profile, or
                // that the analyser also queues as a new Outlook item. Its removed occurrences are
                // still written to the sync state below.
                if (syncItem != null && !analyser.NewItemsForOutlookList.Any(x => x.RecurrenceMasterId == item))
                {
                    try
                    {
                        IOutlookItem outlookItem = outlookConnector.GetOutlookItem(syncItem);
                        outlookItem.DeleteRecurrences();
                    }
                    catch (Exception ex)
                    {
                        logErrorWarning(ex, i, analyser.ToResetRecurrencesForOutlook.Count, new Log.ErrorItem() { OutlookSourceKey = syncItem.OutlookSourceKey, RecurrenceMasterId = syncItem.RecurrenceMasterId }, LogWarningType.ResetOccurrencesToOutlook);
                    }
                }
                updateSyncStateRemovedOccurrences(item);
                // Checked after the current master's sync state is written, so cancelling stops
                // before the next master.
                if (Cancelled)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Deletes single occurrences in Outlook, grouped so each recurrence master is opened once.
        /// For example, three deleted occurrences of master A and one of master B give two groups
        /// and a progressCount of 2.
        /// </summary>
        private void deleteOccurrencesToOutlook()
        {
            var items = analyser.NewDeletedOccurrencesForOutlook.GroupBy(x => x.RecurrenceMasterId).ToArray();
            int progress = 0;
            int progressCount = items.Count();
            foreach (var newDeletedOccurrences in items)
            {
                SyncItem syncItem = syncStateDataContext.SyncItems.Where(x => x.RecurrenceMasterId == newDeletedOccurrences.Key && x.ProfileId == profile.Uid).FirstOrDefault();
                // Without a SyncItem for this profile there is no Outlook master to open, so the
                // group is reported with a success-type message and skipped.
                if (syncItem == null)
                {
                    OnProgressChanged(new StateChangedEventArgs(string.Format(Properties.Resources.SkipDeleteOccurrenceNoMaster, newDeletedOccurrences.Key), progress, progressCount, MessageType.Success));
                    continue;
                }

                try
                {
                    // progress advances only for masters that were found, and it is passed to the
                    // RDO reference cleanup below.
                    progress++;
                    // With the RDO connector, references are cleaned, passing the running
                    // progress, before each master is opened.
                    if (outlookConnector.IsRdoConnector)
                    {
                        RdoConnector.CleanReferences(progress);
                    }
                    IOutlookItem outlookItem = outlookConnector.GetOutlookItem(syncItem);
                    // Each occurrence is addressed by its RecurrenceIndex on the master and has
                    // its own try, so one failing occurrence does not stop the rest of this
                    // master.
                    foreach (var deletedOccurrence in newDeletedOccurrences)
                    {
                        try
                        {
                            outlookItem.GetOccurrenceItem(deletedOccurrence.RecurrenceIndex).Delete(DeleteFlag.SoftDelete);
                            // The sync state records the deletion only after the Outlook delete
                            // returned without an exception.
                            updateSyncStateDeletedOccurrence(deletedOccurrence.Id, deletedOccurrence.DbItemPrimaryKey, deletedOccurrence.RecurrenceMasterId.Value, deletedOccurrence.RecurrenceIndex);
                            OnProgressChanged(new StateChangedEventArgs(string.Format(Properties.Resources.SyncStateChangeOutlookItems, progress, progressCount), progress, progressCount));
                        }
                        catch (ServiceResponseException ex) when (ex.ErrorCode == ServiceError.ErrorCalendarOccurrenceIsDeletedFromRecurrence)
                        {
                            // EWS reports this error when the occurrence is already removed from
                            // the series. That is the wanted end state, so it is recorded in the
                            // sync state and reported like a successful delete.
                            if (ex.ErrorCode == ServiceError.ErrorCalendarOccurrenceIsDeletedFromRecurrence)
                            {
                                updateSyncStateDeletedOccurrence(deletedOccurrence.Id, deletedOccurrence.DbItemPrimaryKey, deletedOccurrence.RecurrenceMasterId.Value, deletedOccurrence.RecurrenceIndex);
                                OnProgressChanged(new StateChangedEventArgs(string.Format(Properties.Resources.SyncStateChangeOutlookItems, progress, progressCount), progress, progressCount));
                                continue;
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.ErrorItem errorItem = new Log.ErrorItem()
                            {
                                OutlookSourceKey = syncItem.OutlookSourceKey,
                                RecurrenceMasterId = syncItem.RecurrenceMasterId,
                                RecurrenceIndex = deletedOccurrence.RecurrenceIndex
                            };

                            logErrorWarning(ex, progress, progressCount, errorItem, LogWarningType.DeleteOccurrencesToOutlook1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached mainly when the master itself cannot be opened; the warning
                    // identifies only the master, without a RecurrenceIndex.
                    Log.ErrorItem errorItem = new Log.ErrorItem()
                    {
                        OutlookSourceKey = syncItem.OutlookSourceKey,
                        RecurrenceMasterId = syncItem.RecurrenceMasterId,
                    };

                    logErrorWarning(ex, progress, progressCount, errorItem, LogWarningType.DeleteOccurrencesToOutlook2);
                }
                if (Cancelled)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Chooses the contact-group routine by the profile's Outlook connector type. Any other
        /// connector type does no contact-group work and reports success.
        /// </summary>
        private bool runContactGroupSync()
        {
            if (profile.OutlookConnection.OutlookConnectorType == OutlookSyncDb.Outlook.ConnectorType.Ews)
            {
                return runContactGroupEwsSync();
            }
            else
            {
                if (profile.OutlookConnection.OutlookConnectorType == OutlookSyncDb.Outlook.ConnectorType.Rdo)
                {
                    return runContactGroupRdoSync();
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when the sync completes or is disabled in the profile. Returns false when
        /// it is cancelled during loading or when an exception is thrown. Errors surface as a
        /// warning progress message instead of propagating.
        /// </summary>
        private bool runContactGroupEwsSync()
        {
            bool importSuccess = false;

            try
            {
                if (profile.SyncProperties.ContactGroupSyncEnabled)
                {
                    OnProgressChanged(new StateChangedEventArgs(Properties.Resources.StartContactGroupImport, 0, 1));
                    // A named MAPI property in the public-strings set that stores the profile Uid
                    // on each group this routine creates; the search filter below uses it to find
                    // this profile's own groups.
                    ExtendedPropertyDefinition extendedPropertyDefinition = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.PublicStrings, "DistListSyncProfileUid", MapiPropertyType.String);

                    var outlookConnection = profile.OutlookConnection;
                    OutlookSyncDb.Ews.EwsConnector connector = new OutlookSyncDb.Ews.EwsConnector(profile);
                    ExchangeService service = connector.Service;

                    SearchFilter searchFilter;
                    // With ContactGroupDeleteOtherGroups, every distribution list in the folder is
                    // loaded, not only those tagged with this profile's Uid. Untagged groups whose
                    // names are not in the database then also land in the delete list.
                    if (profile.SyncProperties.ContactGroupDeleteOtherGroups)
                    {
                        searchFilter = new SearchFilter.SearchFilterCollection(LogicalOperator.And, new SearchFilter.IsEqualTo(ItemSchema.ItemClass, "IPM.DistList"));
                    }
                    else
                    {
                        searchFilter = new SearchFilter.SearchFilterCollection(LogicalOperator.And,
                               new SearchFilter.IsEqualTo(ItemSchema.ItemClass, "IPM.DistList"),
                               new SearchFilter.IsEqualTo(extendedPropertyDefinition, string.Format("{0}", profile.Uid))
                        );
                    }

                    FindItemsResults<Item> dbListItems = null;
                    // offset stays null for the first page; after each page it takes
                    // NextPageOffset from the result.
                    int? offset = null;


                    List<ContactGroup> existingOutlookContactGroups = new List<ContactGroup>();

                    ItemView view;
                    int progress = 0;

                    OnProgressChanged(new StateChangedEventArgs(Properties.Resources.ReadContactGroupsFromDb, 1, 50));
                    // Database rows, one per member, carrying ContactGroupName, Name and Email;
                    // they are grouped by ContactGroupName below.
                    ContactGroupMemberItem[] contactGroupMemberItems = ContactGroupMemberItem.GetDbContactGroupMembers(profile);

                    OnProgressChanged(new StateChangedEventArgs(Properties.Resources.LoadContactGroups, 2, 50));

                    // Maps the profile's delete flag to the EWS DeleteMode. Any value outside the
                    // three cases keeps SoftDelete.
                    DeleteMode deleteMode = DeleteMode.SoftDelete;
                    switch (profile.SyncProperties.OutlookDeleteFlag)
                    {
                        case OutlookSyncDb.Outlook.DeleteFlag.SoftDelete:
                            deleteMode = DeleteMode.SoftDelete;
                            break;
                        case OutlookSyncDb.Outlook.DeleteFlag.MoveToDeletedItem:
                            deleteMode = DeleteMode.MoveToDeletedItems;
                            break;
                        case OutlookSyncDb.Outlook.DeleteFlag.HardDelete:
                            deleteMode = DeleteMode.HardDelete;
                            break;
                    }

                    // Pages through matching items 50 at a time. Only DisplayName is requested, to
                    // keep each page small; members are loaded later, and only for groups whose
                    // name matches a database group.
                    do
                    {
                        if (offset.HasValue)
                        {
                            view = new ItemView(50, offset.Value);
                        }
                        else
                        {
                            view = new ItemView(50);
                        }
                        view.PropertySet = new PropertySet(
                            new PropertyDefinitionBase[] { ContactGroupSchema.DisplayName }
                        );

                        connector.CreateSubFolderIfNeeded();
                        dbListItems = service.FindItems(connector.FolderId, searchFilter, view);
                        offset = dbListItems.NextPageOffset;
                        foreach (var currentList in dbListItems.Items)
                        {
                            // Items that are not ContactGroup instances are ignored.
                            if (currentList is ContactGroup contactGroup)
                            {
                                existingOutlookContactGroups.Add(contactGroup);
                            }
                        }
                        progress++;
                        if (dbListItems.MoreAvailable)
                        {
                            OnProgressChanged(new StateChangedEventArgs(string.Format(Properties.Resources.LoadContactGroupsFurther, offset),
                                   progress, progress + 1));
                        }
                        // Cancelling here returns false before any group has been changed.
                        if (Cancelled)
                        {
                            return false;
                        }
                    } while (dbListItems.MoreAvailable);

                    // With ContactGroupSyncWriteAllNew, every loaded group is deleted and the list
                    // emptied. The diff below then sees no existing groups and recreates each
                    // group from the database.
                    if (profile.SyncProperties.ContactGroupSyncWriteAllNew)
                    {
                        OnProgressChanged(new StateChangedEventArgs(Properties.Resources.DeleteContactGroups, 3, 50));

                        foreach (var currentList in existingOutlookContactGroups)
                        {
                            currentList.Delete(deleteMode);
                        }
                        existingOutlookContactGroups = new List<ContactGroup>();
                    }

                    OnProgressChanged(new StateChangedEventArgs(Properties.Resources.DetectChangesContactGroup, 4, 50));

                    string[] dbContactGroupNames = contactGroupMemberItems.Select(x => x.ContactGroupName).Distinct().ToArray();
                    // Outlook names are compared after stripping a trailing "#n", so "Sales #2"
                    // counts as "Sales"; names with no database rows become delete candidates.
                    string[] currentOutlookContactGroupNames = existingOutlookContactGroups.Select(x => getCleanGroupName(x.DisplayName, false)).Distinct().ToArray();
                    string[] mustDeleteGroupNames = currentOutlookContactGroupNames.Where(x => !dbContactGroupNames.Contains(x)).ToArray();
                    // Here cleaning also strips the main-group suffix when nested groups are on,
                    // so a main group of Sales maps back to "Sales" and is kept while Sales has
                    // database rows. With nested groups off, it keeps its full name and is
                    // deleted.
                    var listToDelete = existingOutlookContactGroups.Where(x => mustDeleteGroupNames.Contains(getCleanGroupName(x.DisplayName, profile.SyncProperties.ContactGroupSyncNestedGroups))).ToList();

                    // Each database group name is handled on its own, and its creates and updates
                    // are written before the next name.
                    var dbContstactGroupsGrouped = from dbContactGroup in contactGroupMemberItems
                                                   group dbContactGroup by dbContactGroup.ContactGroupName;
                    var dbContstactGroupsGroupedCount = dbContstactGroupsGrouped.Count();
                    progress = 0;
                    foreach (var dbContactGroup in dbContstactGroupsGrouped)
                    {
                        progress++;
                        OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseContactGroups, progress, dbContstactGroupsGroupedCount));

                        // Outlook groups of this name, ordered by their "#n" number with the
                        // unnumbered name first (index 0), so new members fill the lowest-numbered
                        // group that has room. Main groups keep their suffix under this cleaning
                        // and are not included.
                        var currentOutlookGroups = existingOutlookContactGroups.Where(x => getCleanGroupName(x.DisplayName, false) == dbContactGroup.Key).OrderBy(x => getGroupNameIndex(x.DisplayName)).ToArray();

                        foreach (var currentOutlookGroup in currentOutlookGroups)
                        {
                            // Members were not part of the paged view, so each matching group is
                            // loaded with DisplayName and Members before the diff.
                            currentOutlookGroup.Load(new PropertySet(ContactGroupSchema.DisplayName, ContactGroupSchema.Members));
                        }

                        // A member is matched on both address and display name. An Outlook member
                        // whose name differs from the database row is removed here and added again
                        // from the database row below.
                        var itemsToRemove = currentOutlookGroups.SelectMany(x => x.Members, (x, y) => new { Group = x, Member = y }).Where(x => !dbContactGroup.Any(y => y.Email == x.Member.AddressInformation.Address && y.Name == x.Member.AddressInformation.Name)).ToArray();
                        // Database rows with no matching member in any group of this name are the
                        // ones to add.
                        var itemsToAdd = dbContactGroup.Where(x => !currentOutlookGroups.Any(y => y.Members.Any(z => z.AddressInformation?.Address == x.Email && z.AddressInformation?.Name == x.Name))).ToArray();

                        // Existing groups that need an Update; each group is listed once.
                        List<ContactGroup> modifiedGroups = new List<ContactGroup>();
                        foreach (var itemToRemove in itemsToRemove)
                        {
                            itemToRemove.Group.Members.Remove(itemToRemove.Member);
                            // A group left with no members is queued for deletion instead of an
                            // update. If the add step below gives it a new member, it is taken off
                            // the delete list again.
                            if (itemToRemove.Group.Members.Count <= 0)
                            {
                                listToDelete.Add(itemToRemove.Group);
                            }
                            else if (!modifiedGroups.Contains(itemToRemove.Group))
                            {
                                modifiedGroups.Add(itemToRemove.Group);
                            }
                        }

                        List<ContactGroup> addedGroups = new List<ContactGroup>();
                        foreach (var itemToAdd in itemsToAdd)
                        {
                            ContactGroup target = null;
                            // Picks the first existing group in index order, then the first group
                            // created in this pass, that is below
                            // ContactGroupSyncMaxGroupMemberCount. A limit of zero or less means
                            // unlimited, so the first available group is used. For example, with a
                            // limit of 100 and groups holding 100 and 40 members, the second group
                            // is chosen.
                            target = currentOutlookGroups.Union(addedGroups).FirstOrDefault(x => x.Members.Count < profile.SyncProperties.ContactGroupSyncMaxGroupMemberCount || profile.SyncProperties.ContactGroupSyncMaxGroupMemberCount <= 0);
                            if (target == null)
                            {
                                // No group has room, so a new one is created, tagged with the
                                // profile Uid and named from the total group count. With nested
                                // groups off and two existing groups, the first new group gets
                                // index 3 and the name "Sales #2". With nested groups on,
                                // numbering starts at #1, so the same group is named "Sales #3".
                                target = new ContactGroup(service);
                                target.SetExtendedProperty(extendedPropertyDefinition, string.Format("{0}", profile.Uid));
                                addedGroups.Add(target);
                                target.DisplayName = getOutlookGroupName(dbContactGroup.Key, currentOutlookGroups.Length + addedGroups.Count, !profile.SyncProperties.ContactGroupSyncNestedGroups);
                            }
                            else if (!modifiedGroups.Contains(target))
                            {
                                modifiedGroups.Add(target);
                            }

                            // Takes the target off the pending deletions, which matters when the
                            // removal step above emptied it.
                            listToDelete.Remove(target);
                            target.Members.Add(new Microsoft.Exchange.WebServices.Data.GroupMember(itemToAdd.Name, itemToAdd.Email));
                        }

                        // New groups are created with Save in the sync folder. Existing ones are
                        // written with Update, skipping groups that were created and later picked
                        // as a target again, since those are already saved.
                        foreach (var addedGroup in addedGroups)
                        {
                            addedGroup.Save(connector.FolderId);
                        }
                        foreach (var modifiedGroup in modifiedGroups)
                        {
                            if (!addedGroups.Contains(modifiedGroup))
                            {
                                modifiedGroup.Update(ConflictResolutionMode.AlwaysOverwrite);
                            }
                        }

                        // Nested mode keeps a main group, named key plus
                        // ContactGroupMainGroupSuffix, whose members are the member groups of this
                        // name. It runs after the saves above so that new groups have an Id for
                        // AddContactGroup.
                        if (profile.SyncProperties.ContactGroupSyncNestedGroups)
                        {
                            var addedAndModifiedGroups = currentOutlookGroups.Union(addedGroups).ToList();
                            string mainGroupName = dbContactGroup.Key + profile.SyncProperties.ContactGroupMainGroupSuffix;
                            // Looked up by exact display name among the groups loaded earlier.
                            // After WriteAllNew that list is empty, so this is always null then.
                            var existingMainContactGroup = existingOutlookContactGroups.FirstOrDefault(x => x.DisplayName == mainGroupName);
                            if (existingMainContactGroup == null)
                            {
                                // With WriteAllNew and at most one group, no wrapper is created;
                                // the single group, if there is one, is renamed to the main group
                                // name instead.
                                if (addedAndModifiedGroups.Count <= 1 && profile.SyncProperties.ContactGroupSyncWriteAllNew)
                                {
                                    var oldContactGroup = addedAndModifiedGroups.FirstOrDefault();
                                    if (oldContactGroup != null)
                                    {
                                        oldContactGroup.DisplayName = mainGroupName;
                                        oldContactGroup.Update(ConflictResolutionMode.AlwaysOverwrite);
                                    }
                                }
                                else
                                {
                                    // Otherwise a new main group tagged with the profile Uid
                                    // references every member group of this name by Id.
                                    var mainContactGroup = new ContactGroup(service);
                                    mainContactGroup.SetExtendedProperty(extendedPropertyDefinition, string.Format("{0}", profile.Uid));
                                    mainContactGroup.DisplayName = mainGroupName;
                                    foreach (var addedOrModifiedGroup in addedAndModifiedGroups)
                                    {
                                        mainContactGroup.Members.AddContactGroup(addedOrModifiedGroup.Id);
                                    }
                                    mainContactGroup.Save(connector.FolderId);
                                }
                            }
                            else
                            {
                                // An existing main group is emptied and written, then refilled
                                // with the current member groups and written again. Members are
                                // first copied to a separate list so the collection is not changed
                                // while it is enumerated.
                                List<Microsoft.Exchange.WebServices.Data.GroupMember> itemsToDelete = new List<Microsoft.Exchange.WebServices.Data.GroupMember>();
                                existingMainContactGroup.Load(new PropertySet(ContactGroupSchema.DisplayName, ContactGroupSchema.Members));
                                foreach (var item in existingMainContactGroup.Members)
                                {
                                    itemsToDelete.Add(item);
                                }
                                foreach (var item in itemsToDelete)
                                {
                                    existingMainContactGroup.Members.Remove(item);
                                }
                                existingMainContactGroup.Update(ConflictResolutionMode.AlwaysOverwrite);
                                foreach (var addedOrModifiedGroup in addedAndModifiedGroups)
                                {
                                    existingMainContactGroup.Members.AddContactGroup(addedOrModifiedGroup.Id);
                                }
                                existingMainContactGroup.Update(ConflictResolutionMode.AlwaysOverwrite);
                            }
                        }
                    }

                    // Deletions are applied once, after all database groups are processed, with
                    // the delete mode chosen from the profile.
                    OnProgressChanged(new StateChangedEventArgs(Properties.Resources.DeleteContactGroups, 49, 50));
                    foreach (var deleteGroup in listToDelete)
                    {
                        deleteGroup.Delete(deleteMode);
                    }
                }
                importSuccess = true;
            }
            catch (Exception ex)
            {
                // Any failure becomes a warning progress message and a false result. Groups
                // already saved, updated or deleted before the failure stay as they are.
                OnProgressChanged(new StateChangedEventArgs(string.Format(Properties.Resources.ErrorContactGroupsSync, Log.LogWriter.GetErrorDescription(ex)), 1, 1, MessageType.Warning));
                importSuccess = false;
            }
            return importSuccess;
        }
    }
}
