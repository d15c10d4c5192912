/*
 * Compares the stored sync state with the items currently read from Outlook and the database, and
 * fills the analyser's work lists. These hold the items to add, change and delete on each side,
 * plus recurrence occurrences to add, change, delete or reset. Analyse reloads the profile if
 * needed, loads the previous state and reads raw lists for the sides the sync direction needs,
 * then combines them by direction and conflict rule. Occurrence lists are derived next; then some
 * state rows are purged, suppression options prune the lists and the counts are copied into
 * Result. Cancelled is checked between stages, and isDone is set only by a run that reaches the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OutlookSyncDb.Common;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeWorker;
using System.Data;
using System.Globalization;
using System.Security.Cryptography;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public partial class Analyzer
    {
        /// <summary>
        /// Fills every work list in one pass; callers read the lists and Result afterwards. Each
        /// early return on Cancelled skips filling Result and setting isDone.
        /// </summary>
        public void Analyse()
        {
            // Reloads the profile when its file was written after it was last read, so that
            // options edited between runs take effect. Every later read goes through the new
            // AnalyseProfile instance.
            if (AnalyseProfile.LastReadTime < AnalyseProfile.GetLastWriteTime())
            {
                AnalyseProfile = Profile.LoadProfileFromPath(this.AnalyseProfile.ProfileFilePath);
            }

            Cancelled = false;

            // The flag mirrors the log level at the start of the run. The final WriteDebugLog
            // check re-reads the setting instead of using this flag.
            if (Common.AppSettings.Default.LogLevel > 2)
            {
                writeDebugLog = true;
            }
            else
            {
                writeDebugLog = false;
            }

            InitAndResetLists();

            fillPreviousList();

            if (Cancelled)
                return;

            // A hash culture stored in the profile wins. Otherwise the analyser's current culture
            // name is written into the profile, so later runs read it back through
            // GetHashCodeCulture. An empty name counts as unset.
            string tmp_hash_culture = this.AnalyseProfile.GetHashCodeCulture();
            if (!string.IsNullOrEmpty(tmp_hash_culture))
            {
                this.hashCodeCulture = new CultureInfo(tmp_hash_culture);
            }
            else
            {
                this.AnalyseProfile.SetHashCodeCulture(this.hashCodeCulture.Name);
            }

            runInitSqlScriptIfNeeded();

            // Cancelled is re-checked after each step that reads data, so a cancel raised during
            // one step stops the run before the next.
            if (Cancelled)
                return;

            // Chooses which sides to read. Both reads both sides. A one-way direction reads only
            // the source, unless OverrideDestinationChanges is set; the destination is then read
            // too, so its edits can be overwritten. Outlook is read before the database in every
            // case. The one-way branches without overwriting below use only the source side's raw
            // lists.
            switch (AnalyseProfile.SyncProperties.Direction)
            {
                case SyncDirection.Both:
                    fillRawOutlookLists();
                    if (Cancelled)
                        return;
                    fillRawDbLists();
                    if (Cancelled)
                        return;
                    break;
                case SyncDirection.FromOutlookToDb:
                    fillRawOutlookLists();
                    if (Cancelled)
                        return;
                    if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                    {
                        fillRawDbLists();
                        if (Cancelled)
                            return;
                    }
                    break;
                case SyncDirection.FromDbToOutlook:
                    if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                    {
                        fillRawOutlookLists();
                        if (Cancelled)
                            return;
                    }
                    fillRawDbLists();
                    if (Cancelled)
                        return;
                    break;
            }

            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseStart, 0, 1));
            ResetSyncFlag resetCmd = AnalyseProfile.GetResetCmd();
            // The normal path runs only when no reset command is pending and no deactivation
            // removal is due. Otherwise one of the two branches near the end builds deletion or
            // change lists from the previous state.
            if (resetCmd == ResetSyncFlag.None && AnalyseProfile.DynamicProfileSettings.RemoveItemsBeforeDeactivationState != SynchronizeProfile.DynamicProfile.RemoveItemsState.HasToBeRemoved)
            {

                // Ids of state entries deleted on both sides. Nothing is synced for them, and
                // their state rows are purged further down. Example: Id 7 in both deleted lists
                // yields [7]; an Id deleted on one side only is not included.
                var deletedItemsOnBothSides = rawDeletedDbItems.Join(rawDeletedOutlookItems, d => d.Id, o => o.Id, (d, o) => d.Id).ToList();

                // The four queries are deferred. Each ToList below runs them again, creates fresh
                // ChangedAnalysisItem objects and reads the raw lists as they are at that moment.
                // Database-side items are matched to Outlook ones by DbItemPrimaryKey, and
                // Outlook-side items through isSameOutlookItem. A database change to an item that
                // Outlook deleted is not a change here; it goes to new_items_for_outlook as a
                // re-insertion.
                var changed_in_db =
                    from c in rawChangedDbItems
                    let isChangedOnOtherSide = rawChangedOutlookItems.Any(x => x.DbItemPrimaryKey == c.DbItemPrimaryKey)
                    let isDeletedOnOtherSide = rawDeletedOutlookItems.Any(x => x.DbItemPrimaryKey == c.DbItemPrimaryKey)
                    where !isDeletedOnOtherSide
                    select new ChangedAnalysisItem()
                    {
                        OutlookItemEntryId = c.OutlookItemEntryId,
                        OutlookSourceKey = c.OutlookSourceKey,
                        DbItemPrimaryKey = c.DbItemPrimaryKey,
                        IsChangedOnOtherSide = isChangedOnOtherSide,
                        IsDeletedOnOtherSide = isDeletedOnOtherSide,
                        RecurrenceMasterId = c.RecurrenceMasterId,
                        Id = c.Id,
                        ConvertedEMailMessageClass = c.ConvertedEMailMessageClass
                    };

                // Same shape as changed_in_db, seen from Outlook. An Outlook change to an item the
                // database deleted is left out here and becomes a candidate for re-insertion into
                // the database through new_items_for_db.
                var changed_in_outlook =
                    from c in rawChangedOutlookItems
                    let isChangedOnOtherSide = rawChangedDbItems.Any(isSameOutlookItem(c))
                    let isDeletedOnOtherSide = rawDeletedDbItems.Any(isSameOutlookItem(c))
                    where !isDeletedOnOtherSide
                    select new ChangedAnalysisItem()
                    {
                        OutlookItemEntryId = c.OutlookItemEntryId,
                        OutlookSourceKey = c.OutlookSourceKey,
                        DbItemPrimaryKey = c.DbItemPrimaryKey,
                        IsChangedOnOtherSide = isChangedOnOtherSide,
                        IsDeletedOnOtherSide = isDeletedOnOtherSide,
                        RecurrenceMasterId = c.RecurrenceMasterId,
                        Id = c.Id,
                        ConvertedEMailMessageClass = c.ConvertedEMailMessageClass
                    };

                // The where clause already drops entries deleted on the other side, so
                // IsDeletedOnOtherSide is false in every result. isChangedOnOtherSide is what the
                // conflict filters further down test.
                var deleted_in_db =
                    from c in rawDeletedDbItems
                    let isChangedOnOtherSide = rawChangedOutlookItems.Any(x => x.DbItemPrimaryKey == c.DbItemPrimaryKey)
                    let isDeletedOnOtherSide = rawDeletedOutlookItems.Any(x => x.DbItemPrimaryKey == c.DbItemPrimaryKey)
                    where !isDeletedOnOtherSide
                    select new ChangedAnalysisItem()
                    {
                        OutlookItemEntryId = c.OutlookItemEntryId,
                        OutlookSourceKey = c.OutlookSourceKey,
                        DbItemPrimaryKey = c.DbItemPrimaryKey,
                        IsChangedOnOtherSide = isChangedOnOtherSide,
                        IsDeletedOnOtherSide = false,
                        RecurrenceMasterId = c.RecurrenceMasterId,
                        Id = c.Id,
                        ConvertedEMailMessageClass = c.ConvertedEMailMessageClass
                    };

                var deleted_in_outlook =
                    from c in rawDeletedOutlookItems
                    let isChangedOnOtherSide = rawChangedDbItems.Any(isSameOutlookItem(c))
                    let isDeletedOnOtherSide = rawDeletedDbItems.Any(isSameOutlookItem(c))
                    where !isDeletedOnOtherSide
                    select new ChangedAnalysisItem()
                    {
                        OutlookItemEntryId = c.OutlookItemEntryId,
                        OutlookSourceKey = c.OutlookSourceKey,
                        DbItemPrimaryKey = c.DbItemPrimaryKey,
                        IsChangedOnOtherSide = isChangedOnOtherSide,
                        IsDeletedOnOtherSide = false,
                        RecurrenceMasterId = c.RecurrenceMasterId,
                        Id = c.Id,
                        ConvertedEMailMessageClass = c.ConvertedEMailMessageClass
                    };



                // Changes with no competing change on the opposite side. They are used where the
                // opposite side wins a conflict.
                var changed_in_outlook_not_changed_on_other_side = changed_in_outlook.Where(c => !c.IsChangedOnOtherSide);
                var changed_in_db_not_changed_on_other_side = changed_in_db.Where(c => !c.IsChangedOnOtherSide);
                // Database changes to items that Outlook deleted become re-insertions into
                // Outlook, together with all new database items. Example: key 12, changed in the
                // database and deleted in Outlook, lands here and not in changed_in_db.
                var new_items_for_outlook = rawChangedDbItems.Where(c => rawDeletedOutlookItems.Any(x => x.DbItemPrimaryKey == c.DbItemPrimaryKey)).Union(rawNewDbItems);
                // Mirror of new_items_for_outlook: Outlook changes to items the database deleted,
                // plus all new Outlook items.
                var new_items_for_db = rawChangedOutlookItems.Where(c => rawDeletedDbItems.Any(isSameOutlookItem(c))).Union(rawNewOutlookItems);
                // For one-way sync from Outlook with overwriting: items the database deleted but
                // Outlook kept are written back to the database, along with new Outlook items.
                var new_items_for_db_checked_with_deletions_for_outlook_list = rawDeletedDbItems.Where(c => !rawDeletedOutlookItems.Any(x => x.DbItemPrimaryKey == c.DbItemPrimaryKey)).Union(rawNewOutlookItems);
                // Mirror for one-way sync from the database with overwriting: items Outlook
                // deleted but the database kept are written back to Outlook.
                var new_items_for_outlook_checked_with_deletions_for_db_list = rawDeletedOutlookItems.Where(c => !rawDeletedDbItems.Any(isSameOutlookItem(c))).Union(rawNewDbItems);

                switch (AnalyseProfile.SyncProperties.Direction)
                {
                    case SyncDirection.Both:
                        switch (AnalyseProfile.SyncProperties.ConflictResolveMethod)
                        {
                            // Outlook wins conflicts. All of Outlook's changes and deletions go to
                            // the database, and Outlook-changed items that the database deleted
                            // are re-inserted there. Database changes and deletions reach Outlook
                            // only when Outlook did not change the same item. Example: an item
                            // changed on both sides appears only in changesForDbList.
                            case SyncConflictResolveMethod.OverrideDb:
                                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineNewDbItems, 1, 20));
                                newItemsForDbList = new_items_for_db.ToList();

                                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineNewOutlookItems, 1, 6));
                                newItemsForOutlookList = rawNewDbItems.ToList();

                                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineChangeDbItems, 2, 6));
                                changesForDbList = changed_in_outlook.Cast<IAnalysisItem>().ToList();

                                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineDeleteDbItems, 3, 6));
                                // Every Outlook deletion reaches the database, even for items the
                                // database changed. Those database changes are not in
                                // changesForOutlookList either, because changed_in_db drops items
                                // deleted on the other side.
                                deletionsForDbList = deleted_in_outlook.Cast<IAnalysisItem>().ToList();

                                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineChangeOutlookItems, 4, 6));
                                changesForOutlookList = changed_in_db_not_changed_on_other_side.Cast<IAnalysisItem>().ToList();

                                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineDeleteOutlookItems, 5, 6));
                                // A database deletion of an item that Outlook changed is dropped.
                                // new_items_for_db re-inserts that item into the database instead.
                                deletionsForOutlookList = deleted_in_db.Where(c => !c.IsChangedOnOtherSide).Cast<IAnalysisItem>().ToList();

                                break;
                            // The database wins conflicts: the mirror of the OverrideDb case, with
                            // database changes and deletions applied to Outlook without a conflict
                            // filter.
                            case SyncConflictResolveMethod.OverrideOutlook:
                                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineNewOutlookItems, 1, 20));
                                newItemsForOutlookList = new_items_for_outlook.ToList();

                                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineNewDbItems, 1, 6));
                                newItemsForDbList = rawNewOutlookItems.ToList();

                                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineChangeDbItems, 2, 6));
                                changesForDbList = changed_in_outlook_not_changed_on_other_side.Cast<IAnalysisItem>().ToList();

                                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineDeleteDbItems, 3, 6));
                                // Outlook deletions of items the database changed are dropped.
                                // new_items_for_outlook re-inserts those items into Outlook
                                // instead.
                                deletionsForDbList = deleted_in_outlook.Where(c => !c.IsChangedOnOtherSide).Cast<IAnalysisItem>().ToList();

                                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineChangeOutlookItems, 4, 6));
                                changesForOutlookList = changed_in_db.Cast<IAnalysisItem>().ToList();

                                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineDeleteOutlookItems, 5, 6));
                                deletionsForOutlookList = deleted_in_db.Cast<IAnalysisItem>().ToList();
                                break;
                        }
                        break;
                    case SyncDirection.FromOutlookToDb:
                        // Outlook is the source. With overwriting, database edits to synced items
                        // are sent as changes so the Outlook version replaces them, and database
                        // deletions are undone by re-insertion. Items that exist only in the
                        // database are deleted unless KeepNewItemsOnDestination is set.
                        if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                        {
                            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineNewDbItems, 1, 20));
                            newItemsForDbList = new_items_for_db_checked_with_deletions_for_outlook_list.ToList();

                            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineChangeDbItems, 1, 3));
                            changesForDbList = changed_in_outlook.Union(changed_in_db_not_changed_on_other_side).Cast<IAnalysisItem>().ToList();

                            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineDeleteDbItems, 2, 3));
                            if (AnalyseProfile.SyncProperties.KeepNewItemsOnDestination)
                            {
                                deletionsForDbList = deleted_in_outlook.Cast<IAnalysisItem>().ToList();
                            }
                            else
                            {
                                // Example: with KeepNewItemsOnDestination off, a row created in
                                // the database since the last run is queued for deletion there.
                                deletionsForDbList = deleted_in_outlook.Cast<IAnalysisItem>().Union(rawNewDbItems).ToList();
                            }
                        }
                        else
                        {

                            // Without overwriting, the raw Outlook lists are taken unchanged; the
                            // database lists were not read for this direction.
                            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineNewDbItems, 1, 20));
                            newItemsForDbList = rawNewOutlookItems.ToList();

                            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineChangeDbItems, 1, 3));
                            changesForDbList = rawChangedOutlookItems.Cast<IAnalysisItem>().ToList();

                            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineDeleteOutlookItems, 2, 3));
                            deletionsForDbList = rawDeletedOutlookItems.Cast<IAnalysisItem>().ToList();
                        }
                        break;
                    case SyncDirection.FromDbToOutlook:
                        // Mirror of the Outlook-to-database case, with Outlook as the destination:
                        // Outlook edits are overwritten, Outlook deletions are undone, and
                        // Outlook-only items are deleted unless KeepNewItemsOnDestination is set.
                        if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                        {
                            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineNewOutlookItems, 1, 20));
                            newItemsForOutlookList = new_items_for_outlook_checked_with_deletions_for_db_list.ToList();

                            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineChangeOutlookItems, 1, 3));
                            changesForOutlookList = changed_in_db.Union(changed_in_outlook_not_changed_on_other_side).Cast<IAnalysisItem>().ToList();

                            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineDeleteOutlookItems, 2, 3));
                            if (AnalyseProfile.SyncProperties.KeepNewItemsOnDestination)
                            {
                                deletionsForOutlookList = deleted_in_db.Cast<IAnalysisItem>().ToList();
                            }
                            else
                            {
                                deletionsForOutlookList = deleted_in_db.Cast<IAnalysisItem>().Union(rawNewOutlookItems).ToList();
                            }
                        }
                        else
                        {
                            // Without overwriting, the raw database lists pass to Outlook
                            // unchanged.
                            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineNewOutlookItems, 1, 20));
                            newItemsForOutlookList = rawNewDbItems.ToList();

                            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineChangeOutlookItems, 1, 3));
                            changesForOutlookList = rawChangedDbItems.Cast<IAnalysisItem>().ToList();

                            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineDeleteOutlookItems, 2, 3));
                            deletionsForOutlookList = rawDeletedDbItems.Cast<IAnalysisItem>().ToList();
                        }
                        break;
                }

                // State rows to purge at the end. They stay empty unless the occurrence analysis
                // below runs.
                List<ModifiedOccurrenceItem> toRemoveModifiedOccurrencesFromState = new List<ModifiedOccurrenceItem>();
                List<DeletedOccurrenceItem> toRemoveDeletedOccurrencesFromState = new List<DeletedOccurrenceItem>();

                // The occurrence analysis runs only when at least one recurrence mapping is
                // assigned. Otherwise this method computes none of the occurrence work lists.
                if (this.devExpressRecurrenceAssigned || this.cxriRecurrenceAssigned || this.rRuleRecurrenceAssigned)
                {
                    List<ModifiedOccurrenceItem> toRemoveDuplicatedModifiedOccurrences = new List<ModifiedOccurrenceItem>();
                    List<DeletedOccurrenceItem> toRemoveDuplicatedDeletedOccurrences = new List<DeletedOccurrenceItem>();

                    // State entries that share a master and a recurrence index are duplicates. In
                    // each group the first entry whose DbItemPrimaryKey still exists in the
                    // database list is kept, or else the first entry. Example: three entries for
                    // index 5 of one master, and only the second is still in the database, so the
                    // first and third are removed.
                    var doubleDeletedOccurrenceGroups = this.previousDeletedOccurrenceItemList
                    .GroupBy(x => new { x.MasterId, x.RecurrenceIndex })
                        .Where(x => x.Count() > 1);

                    var doubleModifiedOccurrenceGroups = this.previousModifiedOccurrenceItemList
                    .GroupBy(x => new { x.MasterId, x.RecurrenceIndex })
                        .Where(x => x.Count() > 1);

                    foreach (var tmp_double_item_group in doubleDeletedOccurrenceGroups)
                    {
                        DeletedOccurrenceItem keepOccurence = tmp_double_item_group.FirstOrDefault(x => this.deletedOccurenceDbItemFullList.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey));
                        if (keepOccurence != null)
                        {
                            toRemoveDuplicatedDeletedOccurrences.AddRange(tmp_double_item_group.Where(x => x != keepOccurence));
                        }
                        else
                        {
                            toRemoveDuplicatedDeletedOccurrences.AddRange(tmp_double_item_group.Skip(1));
                        }
                    }

                    foreach (var tmp_double_item_group in doubleModifiedOccurrenceGroups)
                    {
                        ModifiedOccurrenceItem keepOccurence = tmp_double_item_group.FirstOrDefault(x => this.modifiedOccurenceDbItemFullList.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey));
                        if (keepOccurence != null)
                        {
                            toRemoveDuplicatedModifiedOccurrences.AddRange(tmp_double_item_group.Where(x => x != keepOccurence));
                        }
                        else
                        {
                            toRemoveDuplicatedModifiedOccurrences.AddRange(tmp_double_item_group.Skip(1));
                        }
                    }

                    // Duplicates leave the in-memory state lists before any comparison below, so
                    // each master and index pair is compared only once.
                    this.previousDeletedOccurrenceItemList.RemoveAll(x => toRemoveDuplicatedDeletedOccurrences.Contains(x));
                    this.previousModifiedOccurrenceItemList.RemoveAll(x => toRemoveDuplicatedModifiedOccurrences.Contains(x));

                    // Rebinds a state entry to the database row that now holds its master and
                    // index when the keys differ. The key-based comparisons below then treat a row
                    // re-created under a new key as the same occurrence. Example: state key 40 and
                    // database key 55 for the same slot; the entry's key becomes 55 and the row is
                    // not reported as new.
                    foreach (var tmp_occ_item in this.previousDeletedOccurrenceItemList)
                    {

                        var tmp_db_item = this.deletedOccurenceDbItemFullList.FirstOrDefault(x => x.RecurrenceMasterId == tmp_occ_item.MasterId && x.RecurrenceIndex == tmp_occ_item.RecurrenceIndex);
                        if (tmp_db_item != null)
                        {
                            if (tmp_db_item.DbItemPrimaryKey != tmp_occ_item.DbItemPrimaryKey)
                            {
                                tmp_occ_item.DbItemPrimaryKey = tmp_db_item.DbItemPrimaryKey;
                            }
                        }
                    }

                    foreach (var tmp_occ_item in this.previousModifiedOccurrenceItemList)
                    {

                        var tmp_db_item = this.modifiedOccurenceDbItemFullList.FirstOrDefault(x => x.RecurrenceMasterId == tmp_occ_item.MasterId && x.RecurrenceIndex == tmp_occ_item.RecurrenceIndex);
                        if (tmp_db_item != null)
                        {
                            if (tmp_db_item.DbItemPrimaryKey != tmp_occ_item.DbItemPrimaryKey)
                            {
                                tmp_occ_item.DbItemPrimaryKey = tmp_db_item.DbItemPrimaryKey;
                            }
                        }
                    }

                    // Database side: new modified occurrences are rows whose key has no state
                    // entry. Changed ones are state entries whose stored database hash differs
                    // from the row's current hash.
                    var newModifiedOccurrencesInDb = this.modifiedOccurenceDbItemFullList.Where(x => !this.previousModifiedOccurrenceItemList.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey)).ToArray();
                    var changedModifiedOccurrencesInDb = this.previousModifiedOccurrenceItemList.Where(x => this.modifiedOccurenceDbItemFullList.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey && x.DbItemHashCode != y.HashCode)).ToArray();
                    var newDeletedOccurrencesInDb = this.deletedOccurenceDbItemFullList.Where(x => !this.previousDeletedOccurrenceItemList.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey)).ToArray();
                    // The Outlook side matches modified occurrences by OutlookSourceKey. A changed
                    // one is projected with the current Outlook hash; First cannot fail there,
                    // because the Where already required a match.
                    var newModifiedOccurrencesInEws = this.modifiedOccurenceIcsItemFullList.Where(x => !this.previousModifiedOccurrenceItemList.Any(y => y.OutlookSourceKey == x.OutlookSourceKey)).ToArray();
                    var changedModifiedOccurrencesInEws = this.previousModifiedOccurrenceItemList
                        .Where(x => this.modifiedOccurenceIcsItemFullList.Any(y => y.OutlookSourceKey == x.OutlookSourceKey && y.OutlookItemHashCode != x.OutlookItemHashCode))
                        .Select(x => new AnalyseModifiedOccurrence()
                        {
                            DbItemPrimaryKey = x.DbItemPrimaryKey,
                            Id = x.Id,
                            OutlookItemHashCode = this.modifiedOccurenceIcsItemFullList.First(y => y.OutlookSourceKey == x.OutlookSourceKey).OutlookItemHashCode,
                            OutlookSourceKey = x.OutlookSourceKey,
                            RecurrenceIndex = x.RecurrenceIndex,
                            MasterId = x.MasterId
                        })
                        .ToArray();
                    // Outlook-side deleted occurrences are matched by master and recurrence index,
                    // not by key.
                    var newDeletedOccurrencesInEws = this.deletedOccurenceIcsItemFullList
                        .Where(x => !this.previousDeletedOccurrenceItemList.Any(y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex)).ToArray();


                    // Occurrences that the state holds but the database no longer has at the same
                    // master and index.
                    var removedModifiedOccurrencesInDb = this.previousModifiedOccurrenceItemList
                        .Where(x => !this.modifiedOccurenceDbItemFullList.Any(y => y.RecurrenceIndex == x.RecurrenceIndex && y.RecurrenceMasterId == x.MasterId)).ToArray();

                    var removedDeletedOccurrencesInDb = this.previousDeletedOccurrenceItemList
                        .Where(x => !this.deletedOccurenceDbItemFullList.Any(y => y.RecurrenceIndex == x.RecurrenceIndex && y.RecurrenceMasterId == x.MasterId)).ToArray();

                    // && binds tighter than ||. An entry counts as removed in Outlook when its
                    // master is in changedIcsItemsList and the occurrence is no longer modified or
                    // deleted there, or, regardless of that, when its master was deleted in
                    // Outlook. Entries whose masters are not in changedIcsItemsList are not
                    // checked for vanished occurrences.
                    var removedModifiedOccurrencesInEws = this.previousModifiedOccurrenceItemList
                        .Where(x => this.changedIcsItemsList.Any(y => y.RecurrenceMasterId == x.MasterId)
                        && !this.modifiedOccurenceIcsItemFullList.Any(y => y.OutlookSourceKey == x.OutlookSourceKey)
                        && !this.deletedOccurenceIcsItemFullList.Any(y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex)
                        || this.rawDeletedOutlookItems.Any(y => y.RecurrenceMasterId == x.MasterId)).ToArray();

                    var removedDeletedOccurrencesInEws = this.previousDeletedOccurrenceItemList
                        .Where(x => this.changedIcsItemsList.Any(y => y.RecurrenceMasterId == x.MasterId)
                        && !this.deletedOccurenceIcsItemFullList.Any(y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex)
                        || this.rawDeletedOutlookItems.Any(y => y.RecurrenceMasterId == x.MasterId)).ToArray();

                    // A state entry is purged only when its slot is gone on both sides. An entry
                    // gone on one side only stays, and feeds the reset lists below.
                    toRemoveModifiedOccurrencesFromState = this.previousModifiedOccurrenceItemList.Where(x => removedModifiedOccurrencesInDb.Any(y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex) && removedModifiedOccurrencesInEws.Any(y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex)).ToList();
                    toRemoveDeletedOccurrencesFromState = this.previousDeletedOccurrenceItemList.Where(x => removedDeletedOccurrencesInDb.Any(y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex) && removedDeletedOccurrencesInEws.Any(y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex)).ToList();

                    toRemoveModifiedOccurrencesFromState.RemoveAll(x => toRemoveDuplicatedModifiedOccurrences.Contains(x));
                    toRemoveDeletedOccurrencesFromState.RemoveAll(x => toRemoveDuplicatedDeletedOccurrences.Contains(x));


                    List<Guid> mustOrHasResetedInOutlook = new List<Guid>();
                    var resetModifiedOccurrencesForEws = new SpecializeAnalysisItem[] { };
                    var resetDeletedOccurrencesForEws = new SpecializeAnalysisItem[] { };
                    // Masters whose Outlook recurrence must be rebuilt. This applies when a
                    // modified occurrence vanished from the database without becoming a deleted
                    // one there, or when a deleted occurrence vanished from the database. Example:
                    // a modified occurrence at index 3 that the database turned into a deleted
                    // occurrence at index 3 is excluded, and shows up as a new deleted occurrence
                    // instead.
                    List<Guid> mustResetInOutlook =
                        removedModifiedOccurrencesInDb.Where(x => !this.deletedOccurenceDbItemFullList.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex)).Cast<IOccurrenceItem>()
                        .Union(removedDeletedOccurrencesInDb.Cast<IOccurrenceItem>()).Select(x => x.MasterId).Distinct().ToList();

                    // When the database wins, an occurrence that Outlook deleted but the database
                    // newly modified or changed forces a reset of its master in Outlook.
                    if (this.AnalyseProfile.SyncProperties.Direction == SyncDirection.Both
                        && this.AnalyseProfile.SyncProperties.ConflictResolveMethod == SyncConflictResolveMethod.OverrideOutlook)
                    {
                        foreach (var newDeletedOccurrenceInEws in newDeletedOccurrencesInEws)
                        {
                            if (newModifiedOccurrencesInDb.Any(x => x.RecurrenceMasterId == newDeletedOccurrenceInEws.MasterId && x.RecurrenceIndex == newDeletedOccurrenceInEws.RecurrenceIndex)
                                || changedModifiedOccurrencesInDb.Any(x => x.MasterId == newDeletedOccurrenceInEws.MasterId && x.RecurrenceIndex == newDeletedOccurrenceInEws.RecurrenceIndex))
                            {
                                mustResetInOutlook.Add(newDeletedOccurrenceInEws.MasterId);
                            }
                        }
                    }

                    // For database-to-Outlook sync, any occurrence newly modified or deleted in
                    // Outlook resets its master, so the database's occurrences are sent again for
                    // it.
                    if (this.AnalyseProfile.SyncProperties.Direction == SyncDirection.FromDbToOutlook)
                    {
                        mustResetInOutlook.AddRange(newModifiedOccurrencesInEws.Select(x => x.MasterId).ToArray());
                        mustResetInOutlook.AddRange(newDeletedOccurrencesInEws.Select(x => x.MasterId).ToArray());
                    }


                    // Every database occurrence of a master being reset is sent again. These
                    // arrays hold the same objects as the database full lists, so setting Id to 0
                    // also changes those list entries.
                    resetModifiedOccurrencesForEws = this.modifiedOccurenceDbItemFullList.Where(y => mustResetInOutlook.Any(z => z == y.RecurrenceMasterId)).ToArray();
                    resetDeletedOccurrencesForEws = this.deletedOccurenceDbItemFullList.Where(y => mustResetInOutlook.Any(z => z == y.RecurrenceMasterId)).ToArray();

                    foreach (var tmp_mo in resetModifiedOccurrencesForEws)
                    {
                        tmp_mo.Id = 0;
                    }
                    foreach (var tmp_dlt in resetDeletedOccurrencesForEws)
                    {
                        tmp_dlt.Id = 0;
                    }

                    // Masters that Outlook is deleting anyway are not reset. Distinct removes
                    // repeats added by the steps above.
                    this.toResetRecurrencesForOutlook = mustResetInOutlook
                        .Where(x => !this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x)).Distinct().ToList();

                    // Reset masters plus masters deleted in Outlook. Per-occurrence Outlook
                    // updates for these masters are filtered out below, and the reset occurrences
                    // are appended instead.
                    mustOrHasResetedInOutlook = mustResetInOutlook.ToList();
                    mustOrHasResetedInOutlook.AddRange(this.rawDeletedOutlookItems.Where(x => x.RecurrenceMasterId.HasValue).Select(x => x.RecurrenceMasterId.Value));
                    // A reset master that is neither queued as an Outlook change nor deleted in
                    // Outlook gets its previous state entry queued as a change. Without a state
                    // entry nothing is queued.
                    foreach (var resetItemId in this.toResetRecurrencesForOutlook)
                    {
                        if (!(this.changesForOutlookList.Any(x => x.RecurrenceMasterId == resetItemId)
                            || this.rawDeletedOutlookItems.Any(x => x.RecurrenceMasterId == resetItemId)))
                        {
                            var tmp_outlookItem = this.previousOutlookItemList.Where(x => x.RecurrenceMasterId == resetItemId).FirstOrDefault();
                            if (tmp_outlookItem != null)
                            {
                                this.changesForOutlookList.Add(tmp_outlookItem);
                            }
                        }
                    }

                    switch (this.AnalyseProfile.SyncProperties.Direction)
                    {
                        case SyncDirection.Both:
                            switch (this.AnalyseProfile.SyncProperties.ConflictResolveMethod)
                            {
                                // Outlook wins: Outlook's new and changed occurrences are split
                                // into inserts and updates, by whether the database already has
                                // that slot. Both skip masters the database deleted, unless the
                                // master is being re-inserted through newItemsForDbList.
                                case SyncConflictResolveMethod.OverrideDb:
                                    newModifiedOccurrencesForDb = newModifiedOccurrencesInEws.Union(changedModifiedOccurrencesInEws).Where(x => !this.modifiedOccurenceDbItemFullList.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !this.rawDeletedDbItems.Any(y => y.RecurrenceMasterId == x.MasterId) || this.newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId)).ToList();
                                    changedModifiedOccurrencesForDb = changedModifiedOccurrencesInEws.Union(newModifiedOccurrencesInEws).Where(x => this.modifiedOccurenceDbItemFullList.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !this.rawDeletedDbItems.Any(y => y.RecurrenceMasterId == x.MasterId) || this.newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId)).ToList();
                                    newDeletedOccurrencesForDb = newDeletedOccurrencesInEws.Where(x => !this.deletedOccurenceDbItemFullList.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !this.rawDeletedDbItems.Any(y => y.RecurrenceMasterId == x.MasterId) || this.newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId)).ToList();
                                    // Database slots to reset: occurrences Outlook removed, every
                                    // occurrence of a master being deleted from the database, and
                                    // slots whose kind flips. A slot flips when a database
                                    // modified occurrence is now deleted in Outlook, or a database
                                    // deleted occurrence is now modified there. This reads
                                    // newDeletedOccurrencesForDb and newModifiedOccurrencesForDb,
                                    // so those must be assigned first.
                                    toResetOccurrencesForDb = removedModifiedOccurrencesInEws.Cast<IOccurrenceItem>().Union(removedDeletedOccurrencesInEws.Cast<IOccurrenceItem>()).Union(this.modifiedOccurenceDbItemFullList.Where(x => this.deletionsForDbList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId)).Select(x => new ModifiedOccurrenceItem() { DbItemPrimaryKey = x.DbItemPrimaryKey })).Union(this.deletedOccurenceDbItemFullList.Where(x => this.deletionsForDbList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId)).Select(x => new ModifiedOccurrenceItem() { DbItemPrimaryKey = x.DbItemPrimaryKey })).Union(this.modifiedOccurenceDbItemFullList.Where(x => this.newDeletedOccurrencesForDb.Any(y => y.MasterId == x.RecurrenceMasterId && y.RecurrenceIndex == x.RecurrenceIndex)).Select(x => new DeletedOccurrenceItem() { MasterId = x.RecurrenceMasterId.Value, RecurrenceIndex = x.RecurrenceIndex, Id = x.Id, DbItemPrimaryKey = x.DbItemPrimaryKey })).Union(this.deletedOccurenceDbItemFullList.Where(x => this.newModifiedOccurrencesForDb.Any(y => y.MasterId == x.RecurrenceMasterId && y.RecurrenceIndex == x.RecurrenceIndex)).Select(x => new DeletedOccurrenceItem() { MasterId = x.RecurrenceMasterId.Value, RecurrenceIndex = x.RecurrenceIndex, Id = x.Id, DbItemPrimaryKey = x.DbItemPrimaryKey })).ToList();
                                    // A database occurrence reaches Outlook only when its master
                                    // is not being deleted or reset there. It must also not be a
                                    // slot Outlook is sending to the database or one being reset
                                    // in the database. The reset occurrences are then appended.
                                    // This depends on the database-bound lists and
                                    // toResetOccurrencesForDb computed just before it.
                                    modifiedOccurrencesForEws = newModifiedOccurrencesInDb.Union(changedModifiedOccurrencesInDb.Select(x => new SpecializeAnalysisItem() { Id = x.Id, RecurrenceIndex = x.RecurrenceIndex, RecurrenceMasterId = x.MasterId, DbItemPrimaryKey = x.DbItemPrimaryKey, OutlookSourceKey = x.OutlookSourceKey, HashCode = x.DbItemHashCode }))
                                        .Where(x => !this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId) && !this.rawDeletedOutlookItems.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                        .Where(x => !this.newDeletedOccurrencesForDb.Any(y => y.MasterId == x.RecurrenceMasterId && y.RecurrenceIndex == x.RecurrenceIndex) && !this.newModifiedOccurrencesForDb.Union(this.changedModifiedOccurrencesForDb).Any(y => y.MasterId == x.RecurrenceMasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !this.toResetOccurrencesForDb.Any(y => y.MasterId == x.RecurrenceMasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !mustOrHasResetedInOutlook.Any(y => y == x.RecurrenceMasterId)).Union(resetModifiedOccurrencesForEws).ToList();
                                    // The same filters apply to database deletions, and slots that
                                    // Outlook already shows as deleted are skipped.
                                    newDeletedOccurrencesForEws = newDeletedOccurrencesInDb
                                        .Where(x => !this.deletedOccurenceIcsItemFullList.Any(y => y.MasterId == x.RecurrenceMasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId) && !this.rawDeletedOutlookItems.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                        .Where(x => !this.newDeletedOccurrencesForDb.Any(y => y.MasterId == x.RecurrenceMasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !this.toResetOccurrencesForDb.Any(y => y.MasterId == x.RecurrenceMasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !mustOrHasResetedInOutlook.Any(y => y == x.RecurrenceMasterId)).Union(resetDeletedOccurrencesForEws).ToList();
                                    break;
                                // The database wins, so the order is reversed. The Outlook-bound
                                // lists are built first, and the database-bound lists then leave
                                // out every slot those lists cover.
                                case SyncConflictResolveMethod.OverrideOutlook:
                                    modifiedOccurrencesForEws = newModifiedOccurrencesInDb.Union(changedModifiedOccurrencesInDb.Select(x => new SpecializeAnalysisItem() { Id = x.Id, RecurrenceIndex = x.RecurrenceIndex, RecurrenceMasterId = x.MasterId, DbItemPrimaryKey = x.DbItemPrimaryKey, OutlookSourceKey = x.OutlookSourceKey, HashCode = x.DbItemHashCode }))
                                        .Where(x => (!mustOrHasResetedInOutlook.Any(y => y == x.RecurrenceMasterId) && !this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId))).Union(resetModifiedOccurrencesForEws).ToList();
                                    newDeletedOccurrencesForEws = newDeletedOccurrencesInDb.Where(x => !mustOrHasResetedInOutlook.Any(y => y == x.RecurrenceMasterId) && !this.deletedOccurenceIcsItemFullList.Any(y => y.MasterId == x.RecurrenceMasterId && y.RecurrenceIndex == x.RecurrenceIndex) && !this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId)).Union(resetDeletedOccurrencesForEws).ToList();

                                    // Outlook's modified occurrences go to the database as inserts
                                    // only for slots the database neither has nor newly modified.
                                    // The slot must also not be sent to Outlook, and its master
                                    // must not be in deletionsForOutlookList.
                                    newModifiedOccurrencesForDb = newModifiedOccurrencesInEws.Union(changedModifiedOccurrencesInEws).Where(x => !this.modifiedOccurenceDbItemFullList.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !newModifiedOccurrencesInDb.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !this.modifiedOccurrencesForEws.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex) && !this.newDeletedOccurrencesForEws.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.MasterId)).ToList();
                                    changedModifiedOccurrencesForDb = changedModifiedOccurrencesInEws.Union(newModifiedOccurrencesInEws).Where(x => this.modifiedOccurenceDbItemFullList.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !this.modifiedOccurrencesForEws.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex) && !this.newDeletedOccurrencesForEws.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.MasterId)).ToList();
                                    newDeletedOccurrencesForDb = newDeletedOccurrencesInEws.Where(x => !this.deletedOccurenceDbItemFullList.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !this.modifiedOccurrencesForEws.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex) && !this.newDeletedOccurrencesForEws.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(x => !this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.MasterId)).ToList();
                                    // Database rows of deleted occurrences that are already in
                                    // removedDeletedOccurrencesInEws are not added a second time
                                    // as key-only items. The final filter drops slots being
                                    // written to Outlook.
                                    toResetOccurrencesForDb = removedModifiedOccurrencesInEws.Cast<IOccurrenceItem>().Union(removedDeletedOccurrencesInEws).Union(this.modifiedOccurenceDbItemFullList.Where(x => this.deletionsForDbList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId)).Select(x => new ModifiedOccurrenceItem() { DbItemPrimaryKey = x.DbItemPrimaryKey })).Union(this.deletedOccurenceDbItemFullList.Where(x => this.deletionsForDbList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId) && !removedDeletedOccurrencesInEws.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey)).Select(x => new ModifiedOccurrenceItem() { DbItemPrimaryKey = x.DbItemPrimaryKey }))
                                        .Where(x => !this.modifiedOccurrencesForEws.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex) && !this.newDeletedOccurrencesForEws.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex)).ToList();
                                    break;
                            }
                            break;
                        // Outlook is the source and overwrites the database, so slots the database
                        // dropped or edited are restored. A modified occurrence removed from the
                        // database, and not turned into a deleted one, is re-added. A database
                        // edit to a modified occurrence is sent again. A deleted occurrence
                        // removed from the database is re-added with a fixed Start date.
                        case SyncDirection.FromOutlookToDb:
                            if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                            {
                                newModifiedOccurrencesForDb = newModifiedOccurrencesInEws.Union(changedModifiedOccurrencesInEws).Where(x => !this.modifiedOccurenceDbItemFullList.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex)).Union(removedModifiedOccurrencesInDb.Where(x => !this.deletedOccurenceDbItemFullList.Any(y => x.MasterId == y.RecurrenceMasterId && x.RecurrenceIndex == y.RecurrenceIndex)).Select(x => new AnalyseModifiedOccurrence() { Id = x.Id, RecurrenceIndex = x.RecurrenceIndex, MasterId = x.MasterId, DbItemPrimaryKey = x.DbItemPrimaryKey, OutlookItemHashCode = x.OutlookItemHashCode, OutlookSourceKey = x.OutlookSourceKey })).Where(x => !this.rawDeletedDbItems.Any(y => y.RecurrenceMasterId == x.MasterId) || this.newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId)).ToList();
                                changedModifiedOccurrencesForDb = changedModifiedOccurrencesInEws.Union(newModifiedOccurrencesInEws).Where(x => this.modifiedOccurenceDbItemFullList.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex)).Union(changedModifiedOccurrencesInDb.Select(x => new AnalyseModifiedOccurrence() { Id = x.Id, RecurrenceIndex = x.RecurrenceIndex, MasterId = x.MasterId, DbItemPrimaryKey = x.DbItemPrimaryKey, OutlookItemHashCode = x.OutlookItemHashCode, OutlookSourceKey = x.OutlookSourceKey }))
                                    .Where(x => !this.rawDeletedDbItems.Any(y => y.RecurrenceMasterId == x.MasterId) || this.newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId)).ToList();
                                newDeletedOccurrencesForDb = newDeletedOccurrencesInEws.Where(x => !this.deletedOccurenceDbItemFullList.Any(y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex)).Union(removedDeletedOccurrencesInDb.Select(x => new AnalyseDeletedOccurrence() { MasterId = x.MasterId, RecurrenceIndex = x.RecurrenceIndex, Start = new DateTime(2000, 1, 1) }))
                                    .Where(x => !this.rawDeletedDbItems.Any(y => y.RecurrenceMasterId == x.MasterId) || this.newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId)).ToList();
                                toResetOccurrencesForDb = removedModifiedOccurrencesInEws.Cast<IOccurrenceItem>().Union(removedDeletedOccurrencesInEws).Union(this.modifiedOccurenceDbItemFullList.Where(x => this.deletionsForDbList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId)).Select(x => new ModifiedOccurrenceItem() { DbItemPrimaryKey = x.DbItemPrimaryKey })).Union(this.deletedOccurenceDbItemFullList.Where(x => this.deletionsForDbList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId)).Select(x => new ModifiedOccurrenceItem() { DbItemPrimaryKey = x.DbItemPrimaryKey })).Union(this.modifiedOccurenceDbItemFullList.Where(x => this.newDeletedOccurrencesForDb.Any(y => y.MasterId == x.RecurrenceMasterId && y.RecurrenceIndex == x.RecurrenceIndex)).Select(x => new DeletedOccurrenceItem() { MasterId = x.RecurrenceMasterId.Value, RecurrenceIndex = x.RecurrenceIndex, Id = x.Id, DbItemPrimaryKey = x.DbItemPrimaryKey })).Union(this.deletedOccurenceDbItemFullList.Where(x => this.newModifiedOccurrencesForDb.Any(y => y.MasterId == x.RecurrenceMasterId && y.RecurrenceIndex == x.RecurrenceIndex)).Select(x => new DeletedOccurrenceItem() { MasterId = x.RecurrenceMasterId.Value, RecurrenceIndex = x.RecurrenceIndex, Id = x.Id, DbItemPrimaryKey = x.DbItemPrimaryKey })).ToList();
                            }
                            else
                            {
                                // Without overwriting, Outlook's occurrence changes pass through
                                // unfiltered, and nothing is restored in the database.
                                newModifiedOccurrencesForDb = newModifiedOccurrencesInEws.ToList();
                                changedModifiedOccurrencesForDb = changedModifiedOccurrencesInEws.ToList();
                                newDeletedOccurrencesForDb = newDeletedOccurrencesInEws.ToList();
                                toResetOccurrencesForDb = removedModifiedOccurrencesInEws.Cast<IOccurrenceItem>().Union(removedDeletedOccurrencesInEws).ToList();
                            }

                            break;
                        case SyncDirection.FromDbToOutlook:
                            // The database overwrites Outlook, so Outlook edits to modified
                            // occurrences are answered by sending the database version again,
                            // built from the state entry's keys.
                            if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                            {
                                modifiedOccurrencesForEws = newModifiedOccurrencesInDb.Union(changedModifiedOccurrencesInDb.Select(x => new SpecializeAnalysisItem() { Id = x.Id, RecurrenceIndex = x.RecurrenceIndex, RecurrenceMasterId = x.MasterId, DbItemPrimaryKey = x.DbItemPrimaryKey, OutlookSourceKey = x.OutlookSourceKey })).Union(changedModifiedOccurrencesInEws.Select(x => new SpecializeAnalysisItem() { Id = x.Id, RecurrenceIndex = x.RecurrenceIndex, RecurrenceMasterId = x.MasterId, DbItemPrimaryKey = x.DbItemPrimaryKey, OutlookSourceKey = x.OutlookSourceKey }))
                                    .Where(x => (!mustOrHasResetedInOutlook.Any(y => y == x.RecurrenceMasterId) && !this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId))).Union(resetModifiedOccurrencesForEws).ToList();
                                newDeletedOccurrencesForEws = newDeletedOccurrencesInDb.Where(x => !mustOrHasResetedInOutlook.Any(y => y == x.RecurrenceMasterId) && !this.deletedOccurenceIcsItemFullList.Any(y => y.MasterId == x.RecurrenceMasterId && y.RecurrenceIndex == x.RecurrenceIndex) && !this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId)).Union(resetDeletedOccurrencesForEws).ToList();
                            }
                            else
                            {
                                // Without overwriting, Outlook-side occurrence changes are
                                // ignored. Only database changes for masters that are not being
                                // reset or deleted go out, plus the reset occurrences.
                                modifiedOccurrencesForEws = newModifiedOccurrencesInDb.Union(changedModifiedOccurrencesInDb.Select(x => new SpecializeAnalysisItem() { Id = x.Id, RecurrenceIndex = x.RecurrenceIndex, RecurrenceMasterId = x.MasterId, DbItemPrimaryKey = x.DbItemPrimaryKey, OutlookSourceKey = x.OutlookSourceKey }))
                                    .Where(x => !mustOrHasResetedInOutlook.Any(y => y == x.RecurrenceMasterId) && !this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId)).Union(resetModifiedOccurrencesForEws).ToList();
                                newDeletedOccurrencesForEws = newDeletedOccurrencesInDb.Where(x => !mustOrHasResetedInOutlook.Any(y => y == x.RecurrenceMasterId) && !this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId)).Union(resetDeletedOccurrencesForEws).ToList();
                            }

                            break;

                    }

                }

                // State cleanup runs only when something qualifies: items deleted on both sides,
                // or occurrence slots gone on both sides.
                OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseCleanStateFile, 19, 20));
                if (deletedItemsOnBothSides.Count > 0 || toRemoveModifiedOccurrencesFromState.Count > 0 || toRemoveDeletedOccurrencesFromState.Count > 0)
                {
                    using (SyncStateDataContext syncDataContext = new SyncStateDataContext(AnalyseProfile.GetSyncStateConnectionProperties()))
                    {
                        // Stored attachments are deleted for each matched state item, even when
                        // DisableCleanDeletedStateItems keeps the state row itself.
                        var states_to_delete = syncDataContext.SyncItems.Where(x => deletedItemsOnBothSides.Contains(x.Id));
                        foreach (var tmp_item in states_to_delete)
                        {
                            SyncWorker.DeleteAttachmentsFromWebStore(tmp_item.OutlookSourceKey, AnalyseProfile);
                        }
                        if (!AnalyseProfile.DisableCleanDeletedStateItems)
                        {
                            syncDataContext.SyncItems.RemoveRange(states_to_delete);
                        }
                        // Occurrence state rows are loaded with ToArray and matched by Id in
                        // memory against the purge lists. All removals are saved in one
                        // SaveChanges call.
                        var states_to_delete_1 = syncDataContext.ModifiedOccurrenceItems.ToArray().Where(x => toRemoveModifiedOccurrencesFromState.Any(y => y.Id == x.Id));

                        syncDataContext.ModifiedOccurrenceItems.RemoveRange(states_to_delete_1);

                        var states_to_delete_2 = syncDataContext.DeletedOccurrenceItems.ToArray().Where(x => toRemoveDeletedOccurrencesFromState.Any(y => y.Id == x.Id));

                        syncDataContext.DeletedOccurrenceItems.RemoveRange(states_to_delete_2);

                        syncDataContext.SaveChanges();
                    }
                }


                // In this mode only changes survive: inserts and deletions on both sides are
                // dropped, while the occurrence lists are kept.
                if (AnalyseProfile.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization)
                {
                    newItemsForDbList.Clear();
                    newItemsForOutlookList.Clear();
                    deletionsForDbList.Clear();
                    deletionsForOutlookList.Clear();
                }

                if (noUpdateCategoryItemList.Count > 0)
                {
                    changesForDbList.RemoveAll(x => noUpdateCategoryItemList.Any(y => y == x.OutlookSourceKey));
                }

                // With the EWS connector, an Outlook item with a converted message class is
                // deleted only if that class is listed in ToDeleteConvertedMessageClasses
                // (compared case-insensitively), and it is never changed. Example: a class that is
                // set but not listed means neither its deletion nor its change applies; with no
                // class, both apply.
                if (this.AnalyseProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews)
                {

                    List<IAnalysisItem> ignoreDeletionsForOutlookList = new List<IAnalysisItem>();
                    foreach (var item in deletionsForOutlookList)
                    {
                        if (!String.IsNullOrEmpty(item.ConvertedEMailMessageClass)
                            && !this.AnalyseProfile.SyncProperties.ToDeleteConvertedMessageClasses.Any(x => String.Compare(item.ConvertedEMailMessageClass, x.MessageClass, true) == 0))
                        {
                            ignoreDeletionsForOutlookList.Add(item);
                        }
                    }
                    deletionsForOutlookList.RemoveAll(x => ignoreDeletionsForOutlookList.Contains(x));

                    List<IAnalysisItem> ignoreChangesForOutlookList = new List<IAnalysisItem>();
                    foreach (var item in changesForOutlookList)
                    {
                        if (!String.IsNullOrEmpty(item.ConvertedEMailMessageClass))
                        {
                            ignoreChangesForOutlookList.Add(item);
                        }
                    }
                    changesForOutlookList.RemoveAll(x => ignoreChangesForOutlookList.Contains(x));
                }

                // Each suppression option first removes the occurrence work of the masters it
                // covers, then clears its list. The filters read the list, so they must run before
                // Clear. The options apply in sequence, so items added by an earlier option can be
                // cleared by a later one.
                if (AnalyseProfile.SyncProperties.SuppressInsertToOutlookResolved)
                {
                    modifiedOccurrencesForEws.RemoveAll(x => this.newItemsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId));
                    newDeletedOccurrencesForEws.RemoveAll(x => this.newItemsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId));
                    toResetRecurrencesForOutlook.RemoveAll(x => this.newItemsForOutlookList.Any(y => y.RecurrenceMasterId == x));
                    newItemsForOutlookList.Clear();
                }
                if (AnalyseProfile.SyncProperties.SuppressUpdateToOutlookResolved)
                {
                    modifiedOccurrencesForEws.RemoveAll(x => this.changesForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId));
                    newDeletedOccurrencesForEws.RemoveAll(x => this.changesForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId));
                    toResetRecurrencesForOutlook.RemoveAll(x => this.changesForOutlookList.Any(y => y.RecurrenceMasterId == x));
                    changesForOutlookList.Clear();
                }
                // With reinsertion, items that would have been deleted from Outlook are queued as
                // database inserts instead. They are added before the SuppressInsertToDbResolved
                // step, which clears them too if that option is set.
                if (AnalyseProfile.SyncProperties.SuppressDeleteToOutlookResolved)
                {
                    if (AnalyseProfile.SyncProperties.ReinsertionDeletesFromDbResolved)
                    {
                        newItemsForDbList.AddRange(deletionsForOutlookList);
                    }

                    // Outlook changes to items whose deletion is suppressed are dropped too; they
                    // are matched by source key.
                    changesForOutlookList.RemoveAll(x => this.deletionsForOutlookList.Any(y => y.OutlookSourceKey == x.OutlookSourceKey));
                    modifiedOccurrencesForEws.RemoveAll(x => this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId));
                    newDeletedOccurrencesForEws.RemoveAll(x => this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId));
                    toResetRecurrencesForOutlook.RemoveAll(x => this.deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x));
                    deletionsForOutlookList.Clear();
                }
                if (AnalyseProfile.SyncProperties.SuppressInsertToDbResolved)
                {
                    newModifiedOccurrencesForDb.RemoveAll(x => this.newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    changedModifiedOccurrencesForDb.RemoveAll(x => this.newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    newDeletedOccurrencesForDb.RemoveAll(x => this.newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    toResetOccurrencesForDb.RemoveAll(x => this.newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    newItemsForDbList.Clear();
                }
                if (AnalyseProfile.SyncProperties.SuppressUpdateToDbResolved)
                {
                    newModifiedOccurrencesForDb.RemoveAll(x => this.changesForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    changedModifiedOccurrencesForDb.RemoveAll(x => this.changesForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    newDeletedOccurrencesForDb.RemoveAll(x => this.changesForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    toResetOccurrencesForDb.RemoveAll(x => this.changesForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    changesForDbList.Clear();
                }
                // With reinsertion, database deletions become Outlook inserts. They are added
                // after the Outlook insert suppression has already run, so they survive it.
                // Otherwise they are kept in suppressedDeletionsForDbList, replacing its previous
                // content.
                if (AnalyseProfile.SyncProperties.SuppressDeleteToDbResolved)
                {
                    if (AnalyseProfile.SyncProperties.ReinsertionDeletesFromOutlookResolved)
                    {
                        newItemsForOutlookList.AddRange(deletionsForDbList);
                    }
                    else
                    {
                        suppressedDeletionsForDbList.Clear();
                        suppressedDeletionsForDbList.AddRange(deletionsForDbList);
                    }
                    changesForDbList.RemoveAll(x => this.deletionsForDbList.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey));
                    newModifiedOccurrencesForDb.RemoveAll(x => this.deletionsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    changedModifiedOccurrencesForDb.RemoveAll(x => this.deletionsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    newDeletedOccurrencesForDb.RemoveAll(x => this.deletionsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    toResetOccurrencesForDb.RemoveAll(x => this.deletionsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));

                    deletionsForDbList.Clear();

                }
            }
            else if (AnalyseProfile.DynamicProfileSettings.RemoveItemsBeforeDeactivationState == SynchronizeProfile.DynamicProfile.RemoveItemsState.HasToBeRemoved)
            {
                switch (AnalyseProfile.SyncProperties.Direction)
                {
                    case SyncDirection.FromOutlookToDb:
                        deletionsForDbList = previousDbItemList.Where(x => !rawDeletedDbItems.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey)).Cast<IAnalysisItem>().ToList();
                        break;
                    case SyncDirection.FromDbToOutlook:
                        deletionsForOutlookList = previousOutlookItemList.Where(x => !rawDeletedOutlookItems.Any(isSameOutlookItem(x))).Cast<IAnalysisItem>().ToList();
                        break;
                }

            }
            else
            {
                // Reset commands. The first three delete previously synced items from one or both
                // sides, skipping items already deleted there. WritePkToOutlook queues every
                // previous Outlook item as a change.
                switch (resetCmd)
                {
                    case ResetSyncFlag.OutlookItems:
                        deletionsForOutlookList = previousOutlookItemList.Where(x => !rawDeletedOutlookItems.Any(isSameOutlookItem(x))).Cast<IAnalysisItem>().ToList();
                        break;
                    case ResetSyncFlag.DbItems:
                        deletionsForDbList = previousDbItemList.Where(x => !rawDeletedDbItems.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey)).Cast<IAnalysisItem>().ToList();
                        break;
                    case ResetSyncFlag.BothSides:
                        deletionsForOutlookList = previousOutlookItemList.Where(x => !rawDeletedOutlookItems.Any(isSameOutlookItem(x))).Cast<IAnalysisItem>().ToList();
                        deletionsForDbList = previousDbItemList.Where(x => !rawDeletedDbItems.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey)).Cast<IAnalysisItem>().ToList();
                        break;
                    case ResetSyncFlag.WritePkToOutlook:
                        changesForOutlookList = previousOutlookItemList.Cast<IAnalysisItem>().ToList();
                        break;
                    // SetOnlyHashes queues only differing items: items new or changed in Outlook,
                    // database changes, and occurrence entries whose stored database or Outlook
                    // hash differs. A modified occurrence with no Outlook counterpart gets
                    // OutlookItemHashCode 0.
                    case ResetSyncFlag.SetOnlyHashes:
                        changesForOutlookList = previousOutlookItemList.Where(x => rawNewOutlookItems.Any(isSameOutlookItem(x)) || rawChangedOutlookItems.Any(isSameOutlookItem(x))).Cast<IAnalysisItem>().ToList();
                        changesForDbList = rawChangedDbItems.Cast<IAnalysisItem>().ToList();
                        changedModifiedOccurrencesForDb = previousModifiedOccurrenceItemList.Where(x => this.modifiedOccurenceDbItemFullList.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey && x.DbItemHashCode != y.HashCode)).Select(x => new AnalyseModifiedOccurrence() { DbItemPrimaryKey = x.DbItemPrimaryKey, Id = x.Id, OutlookItemHashCode = this.modifiedOccurenceIcsItemFullList.FirstOrDefault(y => y.OutlookSourceKey == x.OutlookSourceKey)?.OutlookItemHashCode ?? 0, OutlookSourceKey = x.OutlookSourceKey, RecurrenceIndex = x.RecurrenceIndex, MasterId = x.MasterId }).ToList();
                        modifiedOccurrencesForEws = previousModifiedOccurrenceItemList.Where(x => this.modifiedOccurenceIcsItemFullList.Any(y => y.OutlookSourceKey == x.OutlookSourceKey && y.OutlookItemHashCode != x.OutlookItemHashCode)).Select(x => new SpecializeAnalysisItem() { DbItemPrimaryKey = x.DbItemPrimaryKey, Id = x.Id, HashCode = x.OutlookItemHashCode, RecurrenceIndex = x.RecurrenceIndex, OutlookSourceKey = x.OutlookSourceKey, RecurrenceMasterId = x.MasterId }).ToList();
                        break;
                }
            }

            // The counts are taken from the final lists, after every suppression step above.
            Result.AddOutlook = newItemsForOutlookList.Count;
            Result.ChangeOutlook = changesForOutlookList.Count;
            Result.DeleteOutlook = deletionsForOutlookList.Count;
            Result.DbItemsCount = DbItemCount;
            Result.AddDb = newItemsForDbList.Count;
            Result.ChangeDb = changesForDbList.Count;
            Result.DeleteDb = deletionsForDbList.Count;

            string recurrenceToken = String.Empty;
            // For EWS appointment folders that turn recurrences into one-time appointments, the
            // Outlook count gets a suffix from the Recurrences resource. Example: OutlookItemCount
            // 120 becomes "120 (+ " followed by the resource text and ")".
            if (this.AnalyseProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews && this.AnalyseProfile.EwsFolder.RecurrencesMethod == EwsRecurrencesMethod.AsOneTimeAppointment && this.AnalyseProfile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
            {
                recurrenceToken = String.Format(" (+ {0})", Properties.Resources.Recurrences);
            }

            Result.OutlookItemsCount = String.Format("{0}{1}", OutlookItemCount, recurrenceToken);

            Result.Direction = this.AnalyseProfile.SyncProperties.Direction;
            Result.DbAddModifiedOccurrencesCount = newModifiedOccurrencesForDb.Count;
            Result.DbChangedModifiedOccurrencesCount = changedModifiedOccurrencesForDb.Count;
            Result.DbDeletedOccurrencesCount = newDeletedOccurrencesForDb.Count;
            Result.DbResetedOccurrencesCount = toResetOccurrencesForDb.Count;
            Result.OutlookModifiedOccurrencesCount = modifiedOccurrencesForEws.Count;
            Result.OutlookDeletedOccurrencesCount = newDeletedOccurrencesForEws.Count;
            Result.OutlookResetRecurrenceCount = toResetRecurrencesForOutlook.Count;
            AnalyseTime = DateTime.Now;

            // The log level is read again instead of using writeDebugLog, so the setting at the
            // end of the run decides.
            if (Common.AppSettings.Default.LogLevel > 2)
            {
                WriteDebugLog();
            }

            // A cancel that arrives here leaves Result filled, but skips the final progress
            // message and isDone.
            if (Cancelled)
                return;

            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseDetermineItemsDone, 1, 1));

            isDone = true;
        }
    }
}
