/*
 * Reads the Outlook side of a synchronization analysis and sorts items into new, changed and
 * deleted lists by comparing them with previousOutlookItemList, the state saved from the last
 * session. fillRawOutlookListWithRdo chooses between a full scan of the RDO folder and an Exchange
 * ICS read, and falls back to the full scan when ICS raises an unspecified COM error. Both readers
 * set rawNewOutlookItems, rawChangedOutlookItems, rawDeletedOutlookItems and
 * outlookItemsHashcodeDictionary, and getMailHashCodeInternal later reads that dictionary instead
 * of rehashing. The EWS helpers load recurrence data, walk a series occurrence by occurrence to
 * record exceptions and deletions, and read IsRead and end dates.
 */
using OutlookSyncDb.Ews;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeProfile;
using Redemption;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Microsoft.Exchange.WebServices.Data;
using ExchangeAppointment = Microsoft.Exchange.WebServices.Data.Appointment;
using System.Runtime.ExceptionServices;
using System.Security;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public partial class Analyzer
    {
        /// <summary>
        /// Full scan: hashes every item in the folder, or in its restricted set, and then derives
        /// the three raw lists by comparing the whole current list with the whole previous list.
        /// </summary>
        private void fillRawOutlookListsWithRdoFullscan(Redemption.RDOFolder2 folder)
        {
            // RDO rep
            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseReadOutlookElements, 0, 1));
            RDOItems rdoOutlookItemsCollection;

            // An empty filter text reads all items; otherwise the items are restricted with the
            // profile's filter, so OutlookItemCount below counts only the restricted set.
            if (String.IsNullOrEmpty(AnalyseProfile.RdoFolder.FilterText))
                rdoOutlookItemsCollection = folder.Items;
            else
                rdoOutlookItemsCollection = folder.Items.Restrict(AnalyseProfile.RdoFolder.GetFilterText());

            OutlookItemCount = rdoOutlookItemsCollection.Count;
            List<SpecializeAnalysisItem> currentOutlookItemList = new List<SpecializeAnalysisItem>();

            Int32 counter = 0;
            // In a folder whose default item type is contact, distribution lists are skipped;
            // skipped items are not counted, so counter can end below OutlookItemCount.
            Boolean isOnlyContactFolder = folder.DefaultItemType == Redemption.rdoDefaultItemType.olContactItem;
            foreach (RDOMail item in rdoOutlookItemsCollection)
            {
                //Notification (New mail, meetings) not allowed here
                if (!isOnlyContactFolder || (item as RDODistListItem) == null)
                {
                    // Current items get Id 0, unlike previous items, which carry the Id of their
                    // stored SyncItem. The hash is computed with useHashCodeDictionary false, so
                    // it always reflects the current field values.
                    OutlookItem entryItem = new OutlookItem(item, AnalyseProfile, rdoConnector);
                    currentOutlookItemList.Add(new SpecializeAnalysisItem()
                    {
                        OutlookSourceKey = entryItem.SourceKey,
                        OutlookItemEntryId = entryItem.EntryID,
                        HashCode = this.getMailHashCodeInternal(entryItem, false),
                        Id = 0
                    });
                    counter++;
                    RdoConnector.CleanReferences(counter);

                    //Send notification
                    this.fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Resources.AnalyseReadOutlookElementX, counter, OutlookItemCount), counter, OutlookItemCount));
                    // Cancelling returns before the raw lists and the hash dictionary are
                    // assigned, so they keep whatever values they had before this call.
                    if (Cancelled)
                        return;
                }
            }
            // Two items are the same when their source keys are equal and non-empty, or when their
            // entry IDs are equal. A current item with no such partner is new, and a previous item
            // with no partner is deleted.
            rawNewOutlookItems = currentOutlookItemList.Where(c => !previousOutlookItemList.Any(isSameOutlookItem(c))).Cast<IAnalysisItem>().ToList();
            rawDeletedOutlookItems = previousOutlookItemList.Where(p => !currentOutlookItemList.Any(isSameOutlookItem(p))).Cast<IAnalysisItem>().ToList();
            // Changes are joined on entry ID only. A pair counts when the hashes differ and the
            // stored hash is not ItemIsNotChangedHashCode, and the previous item is returned so
            // that its stored Id and DbItemPrimaryKey travel with it. Example: stored 17 and
            // current 42 is changed; stored -1 and current 42 is ignored.
            rawChangedOutlookItems =
                currentOutlookItemList.Join
                    (previousOutlookItemList, c => c.OutlookItemEntryId, p => p.OutlookItemEntryId,
                        (c, p) => new { c, p })
                        .Where(a => a.c.HashCode != a.p.HashCode)
                        .Where(a => a.p.HashCode != ItemIsNotChangedHashCode)
                        .Select(a => a.p).Cast<IAnalysisItem>().ToList();
            // ToDictionary throws ArgumentException if two current items share an entry ID.
            outlookItemsHashcodeDictionary = currentOutlookItemList.ToDictionary(x => x.OutlookItemEntryId, y => y.HashCode);
        }

        /// <summary>
        /// Case-insensitive whole-string match in which each * in search stands for any run of
        /// characters. Two nulls match, exactly one null does not, and surrounding whitespace is
        /// trimmed first.
        /// </summary>
        private static Boolean isWildcardMatching(String text, String search)
        {
            if (search == null && text == null)
                return true;

            if (search == null)
                return false;

            if (text == null)
                return false;

            search = search.Trim();
            text = text.Trim();
            // The asterisks are swapped for a token before Regex.Escape, which would otherwise
            // turn them into a literal \*, and the token is then replaced by .*. The anchors force
            // a full match. Example: search "inv*" gives ^inv.*$ and matches "Invoice 12", while
            // "a.b" stays literal and does not match "axb".
            var pattern = $"^{Regex.Escape(search.Replace(@"*", @"--WILDCARD-TOKEN--")).Replace(@"--WILDCARD-TOKEN--", ".*")}$";
            return Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// ICS read: asks the Exchange synchronizer for the changes since the stored sync state and
        /// classifies each reported message against the previous session. Only items whose change
        /// key moved are hashed.
        /// </summary>
        private void fillRawOutlookListWithRdoIcs(Redemption.RDOFolder2 folder)
        {
            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseReadIcsData, 0, 1));
            List<IAnalysisItem> rawNewOutlookItemList = new List<IAnalysisItem>();
            List<IAnalysisItem> rawDeletedOutlookItemList = new List<IAnalysisItem>();
            List<IAnalysisItem> rawChangedOutlookItemList = new List<IAnalysisItem>();
            // Reset here so that hashes cached by an earlier run are not reused. Each EntryID gets
            // at most one entry, the first one added.
            outlookItemsHashcodeDictionary = new Dictionary<String, Int32>();

            // RDO rep
            RDOSyncMessagesCollection SyncMessagesCollection;
            String icsParameter;
            RDOItems rdoOutlookItemsCollection;

            // Synchronization without filter
            if (String.IsNullOrEmpty(AnalyseProfile.RdoFolder.FilterText))
            {
                // Only the count is used from either collection; the ICS read below is filtered
                // separately through GetFilterText.
                rdoOutlookItemsCollection = folder.Items;
                OutlookItemCount = rdoOutlookItemsCollection.Count;
            }
            else
            {
                var restrictedRdoOutlookItemsCollection = folder.Items.Restrict(AnalyseProfile.RdoFolder.GetFilterText());
                OutlookItemCount = restrictedRdoOutlookItemsCollection.Count;
            }
            // With IgnoreIcs set, the stored ICS parameter is replaced by an empty string, which
            // also selects the deletion derivation at the end of this method.
            if (IgnoreIcs)
                icsParameter = string.Empty;
            else
                icsParameter = AnalyseProfile.GetIcsParameter();
            SyncMessagesCollection = folder.ExchangeSynchonizer.SyncItems(icsParameter, AnalyseProfile.RdoFolder.GetFilterText());
            // The new sync state is exposed through SyncData, and HasSyncData tells callers that
            // this run produced one.
            SyncData = SyncMessagesCollection.SyncData;
            this.HasSyncData = true;

            List<AnalysisItem> newIcsItemsList = new List<AnalysisItem>();
            Boolean isOnlyContactFolder = folder.DefaultItemType == Redemption.rdoDefaultItemType.olContactItem;
            if (SyncMessagesCollection.Count != 0)
            {
                Int32 counter = 0;
                Int32 counterMax = SyncMessagesCollection.Count;
                foreach (RDOSyncMessageItem item in SyncMessagesCollection)
                {
                    //Skip distribution lists in contact folders unless they were deleted
                    if (!(item.Kind != rdoSyncItemKind.sikDeleted & isOnlyContactFolder) || !(item.Item is Redemption.RDODistListItem))
                    {
                        // Read-status changes are handled like creations only when the profile
                        // maps the UnRead field. Otherwise they match neither branch and are just
                        // counted.
                        if ((item.Kind == rdoSyncItemKind.sikCreated) || (item.Kind == rdoSyncItemKind.sikReadStatusChanged & AnalyseProfile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "UnRead")))
                        {
                            // A message reported as new can still match a stored item by source
                            // key or entry ID. It is recorded in newIcsItemsList either way, and
                            // the deletion step relies on that list.
                            if (item.IsNewMessage)
                            {
                                SpecializeIcsAnalysisItem previousItem = this.previousOutlookItemList.Find(
                                    x => (x.OutlookSourceKey == item.SourceKey && !String.IsNullOrEmpty(x.OutlookSourceKey) && !String.IsNullOrEmpty(item.SourceKey)) ||
                                         x.OutlookItemEntryId == item.EntryID);
                                newIcsItemsList.Add(new AnalysisItem()
                                {
                                    OutlookSourceKey = item.SourceKey,
                                    OutlookItemEntryId = item.EntryID
                                });

                                // An item with no stored match becomes new with Id 0, and its hash
                                // is cached for later.
                                if (previousItem == null)
                                {
                                    rawNewOutlookItemList.Add(new SpecializeIcsAnalysisItem() { Id = 0, OutlookItemEntryId = item.EntryID, OutlookSourceKey = item.SourceKey });
                                    if (!this.outlookItemsHashcodeDictionary.ContainsKey(item.EntryID))
                                    {
                                        this.outlookItemsHashcodeDictionary.Add(item.EntryID, getMailHashCodeFromRdoMail(item.Item));
                                    }
                                }
                                else
                                {
                                    // An unchanged change key means there is nothing to do. When
                                    // the stored hash is ItemIsNotChangedHashCode the item is
                                    // never listed as changed and only its current hash is cached.
                                    // Otherwise it is changed only if the recomputed hash differs:
                                    // stored 17 and current 17 leaves it out even though the
                                    // change key moved.
                                    if (previousItem.ChangeKey != item.ChangeKey)
                                    {
                                        if (previousItem.HashCode != ItemIsNotChangedHashCode)
                                        {
                                            Int32 hashCode = getMailHashCodeFromRdoMail(item.Item);
                                            if (previousItem.HashCode != hashCode)
                                            {
                                                rawChangedOutlookItemList.Add(previousItem);
                                                if (!this.outlookItemsHashcodeDictionary.ContainsKey(item.EntryID))
                                                {
                                                    this.outlookItemsHashcodeDictionary.Add(item.EntryID, hashCode);
                                                }
                                            }
                                        }
                                        else if (!this.outlookItemsHashcodeDictionary.ContainsKey(item.EntryID))
                                        {
                                            this.outlookItemsHashcodeDictionary.Add(item.EntryID, getMailHashCodeFromRdoMail(item.Item));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Reported as modified rather than new: the same change-key and
                                // hash test applies, but an item without a stored match is ignored
                                // instead of being treated as new.
                                SpecializeIcsAnalysisItem previousItem = this.previousOutlookItemList.Find(
                                    x => (x.OutlookSourceKey == item.SourceKey && !String.IsNullOrEmpty(x.OutlookSourceKey) && !String.IsNullOrEmpty(item.SourceKey)) ||
                                         x.OutlookItemEntryId == item.EntryID);
                                if (previousItem != null && previousItem.ChangeKey != item.ChangeKey)
                                {
                                    if (previousItem.HashCode != ItemIsNotChangedHashCode)
                                    {
                                        Int32 hashCode = getMailHashCodeFromRdoMail(item.Item);
                                        if (previousItem.HashCode != hashCode)
                                        {
                                            rawChangedOutlookItemList.Add(previousItem);
                                            if (!this.outlookItemsHashcodeDictionary.ContainsKey(item.EntryID))
                                            {
                                                this.outlookItemsHashcodeDictionary.Add(item.EntryID, hashCode);
                                            }
                                        }
                                    }
                                    else if (!this.outlookItemsHashcodeDictionary.ContainsKey(item.EntryID))
                                    {
                                        this.outlookItemsHashcodeDictionary.Add(item.EntryID, getMailHashCodeFromRdoMail(item.Item));
                                    }
                                }
                            }
                        }
                        else if (item.Kind == rdoSyncItemKind.sikDeleted)
                        {
                            // A deletion is listed only when the deleted message matches a stored
                            // item; unknown deletions are ignored.
                            SpecializeIcsAnalysisItem previousItem = this.previousOutlookItemList.Find(
                            x => (x.OutlookSourceKey == item.SourceKey && !String.IsNullOrEmpty(x.OutlookSourceKey) && !String.IsNullOrEmpty(item.SourceKey)) ||
                                    x.OutlookItemEntryId == item.EntryID);
                            if (previousItem != null)
                                rawDeletedOutlookItemList.Add(previousItem);
                        }

                        // Only processed items advance the counter, so progress can stop short of
                        // counterMax when items are skipped.
                        counter++;
                        RdoConnector.CleanReferences(counter);

                        //Send notification
                        this.fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Resources.AnalyseXfromY, counter, counterMax), counter, counterMax));
                        if (Cancelled)
                            return;
                    }
                }
            }

            this.rawNewOutlookItems = rawNewOutlookItemList;
            this.rawChangedOutlookItems = rawChangedOutlookItemList;

            // Without an ICS parameter, every stored item that was not reported as new counts as
            // deleted. The sikDeleted entries gathered above are discarded in favour of this list.
            if (String.IsNullOrEmpty(icsParameter))
                rawDeletedOutlookItems = previousOutlookItemList.Where(p => !newIcsItemsList.Cast<IAnalysisItem>().Any(isSameOutlookItem(p))).Cast<IAnalysisItem>().ToList();
            else
            {
                // With a stored parameter, source keys from GetIcsInsertsFromLastSync that are not
                // reported as new now are looked up by source key. Matches are appended to the
                // deletions already collected from sikDeleted reports, and keys with no stored
                // item are dropped.
                var deletes = AnalyseProfile.GetIcsInsertsFromLastSync().Where(x => !newIcsItemsList.Any(y => String.Compare(y.OutlookSourceKey, x) == 0)).ToArray();
                for (Int32 i = 0; i < deletes.Length; i++)
                {
                    String delId = deletes[i];
                    var deletedItem = previousOutlookItemList.FirstOrDefault(x => x.OutlookSourceKey == delId);
                    if (deletedItem != null)
                        rawDeletedOutlookItemList.Add(deletedItem);
                }
                rawDeletedOutlookItems = rawDeletedOutlookItemList;
            }
        }

        /// <summary>
        /// Walks a recurring series by 1-based occurrence index. Each exception goes to
        /// modifiedOccurenceIcsItemFullList and each deleted occurrence to
        /// deletedOccurenceIcsItemFullList, both tagged with the series' RecurrenceMasterId. The
        /// counts come from tryLoadRecurringProperties, and a null appointment, which that method
        /// leaves for non-masters, returns at once with analysisItem unchanged.
        /// </summary>
        private void resolveOccurrencesIfNeeded(EwsConnector connector, ExchangeAppointment appointmentItem, Int32 modifiedOccurrencesCount, Int32 deletedOccurrencesCount, ref SpecializeIcsAnalysisItem analysisItem)
        {
            if (appointmentItem == null)
                return;

            Int32 counterModified = 0;
            Int32 counterDeleted = 0;

            // A series without a master ID gets a fresh Guid. HasNewMasterId is judged from the
            // stored IsRecurringMaster flag, which is why that flag is read before the next line
            // overwrites it.
            if (!analysisItem.RecurrenceMasterId.HasValue)
            {
                analysisItem.RecurrenceMasterId = Guid.NewGuid();
                if (analysisItem.IsRecurringMaster)
                    analysisItem.HasNewMasterId = true;
            }
            analysisItem.IsRecurringMaster = appointmentItem.AppointmentType == AppointmentType.RecurringMaster;

            if (modifiedOccurrencesCount > 0 || deletedOccurrencesCount > 0)
            {
                Int32 counter = 0;
                Int32 exeptionCount = 0;
                Boolean exitWhile = false;
                DeletedOccurrenceInfoCollection deletedOccurrencesTemp = appointmentItem.DeletedOccurrences;
                Guid masterId = analysisItem.RecurrenceMasterId.Value;
                // The loop ends when Exchange reports an index beyond the series, on a second
                // unexpected service error, on any other exception, or once the expected modified
                // and deleted counts have both been reached. Example: with counts 1 and 1, where
                // index 1 is regular, 2 is an exception and 3 is deleted, the loop stops after
                // index 3.
                while (!exitWhile)
                {
                    try
                    {
                        counter++;
                        ExchangeAppointment appointCheck;
                        try
                        {
                            // On ServerBusyException the bind is retried once after the server's
                            // back-off; a second failure is handled by the outer catches.
                            appointCheck = ExchangeAppointment.BindToOccurrence(connector.Service, appointmentItem.Id, counter, new PropertySet(AppointmentSchema.AppointmentType));
                        }
                        catch (ServerBusyException ex)
                        {
                            System.Threading.Thread.Sleep(ex.BackOffMilliseconds);
                            appointCheck = ExchangeAppointment.BindToOccurrence(connector.Service, appointmentItem.Id, counter, new PropertySet(AppointmentSchema.AppointmentType));
                        }

                        if (appointCheck.AppointmentType == AppointmentType.Exception)
                        {
                            // Each exception is stored with its index and its EWS unique ID as the
                            // source key, plus a hash of the occurrence item built from the master
                            // ID and that index.
                            Int32 occItemHash = this.GetMailHashCode(new OutlookItem(appointCheck, AnalyseProfile, connector, masterId, counter), true);
                            counterModified++;

                            AnalyseModifiedOccurrence analyseModifiedOccurence = new AnalyseModifiedOccurrence()
                            {
                                MasterId = masterId,
                                OutlookSourceKey = appointCheck.Id.UniqueId,
                                OutlookItemHashCode = occItemHash,
                                RecurrenceIndex = counter,
                            };
                            modifiedOccurenceIcsItemFullList.Add(analyseModifiedOccurence);
                        }

                    }
                    catch (ServiceResponseException exSr)
                    {
                        if (exSr.ErrorCode == ServiceError.ErrorCalendarOccurrenceIsDeletedFromRecurrence)
                        {
                            counterDeleted++;
                            // Deleted indexes are paired in order with DeletedOccurrences: the
                            // n-th deleted index found takes the original start of the n-th entry.
                            AnalyseDeletedOccurrence analyseDeletedOccurrence = new AnalyseDeletedOccurrence()
                            {
                                MasterId = masterId,
                                RecurrenceIndex = counter,
                                Start = deletedOccurrencesTemp[counterDeleted - 1].OriginalStart,
                            };
                            deletedOccurenceIcsItemFullList.Add(analyseDeletedOccurrence);
                        }
                        else if (exSr.ErrorCode == ServiceError.ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange || exSr.ErrorCode == ServiceError.ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRangeOld)
                        {
                            //we are successfull
                            exitWhile = true;
                        }
                        else
                        {
                            // exeptionCount is not reset between indexes, so two unexpected
                            // service errors anywhere in the walk stop it.
                            exeptionCount++;
                        }
                        if (exeptionCount > 1)
                            exitWhile = true;

                    }
                    catch (Exception)
                    {
                        //Some other error
                        exitWhile = true;
                    }
                    if (counterDeleted >= deletedOccurrencesCount && counterModified >= modifiedOccurrencesCount)
                        exitWhile = true;
                }
            }
        }

        /// <summary>
        /// Returns IsRead only when the profile maps UnRead and the item is an email or a post. It
        /// rebinds the item with just IsRead, and null means the flag was not read.
        /// </summary>
        private Boolean? getCurrentIsRead(Item item)
        {
            Boolean? result = null;
            ExchangeService service = item.Service;
            if (unreadIsAssigned)
            {
                if (item as EmailMessage != null || item as PostItem != null)
                {
                    Item fullMessage = Item.Bind(service, item.Id, new PropertySet(EmailMessageSchema.IsRead));
                    if (fullMessage as EmailMessage != null)
                        result = Convert.ToBoolean(((EmailMessage)fullMessage).IsRead);
                    else if (fullMessage as PostItem != null)
                        result = Convert.ToBoolean(((PostItem)fullMessage).IsRead);
                }
            }
            return result;
        }

        /// <summary>
        /// Gives the date an appointment ends: the end of the last occurrence for a series master,
        /// otherwise the appointment's End. On any failure it logs a warning with the item ID, sets
        /// readingErrorOccurs and returns null.
        /// </summary>
        private DateTime? getMaxDate(ExchangeService service, ItemId appointmentId, out Boolean readingErrorOccurs)
        {
            DateTime? result = null;
            readingErrorOccurs = false;
            try
            {
                var item = Microsoft.Exchange.WebServices.Data.Appointment.Bind(service, appointmentId, new PropertySet(AppointmentSchema.End, AppointmentSchema.AppointmentType, AppointmentSchema.LastOccurrence));
                if (item.AppointmentType == AppointmentType.RecurringMaster)
                {
                    if (item.LastOccurrence != null)
                        result = item.LastOccurrence.End;
                    else
                        return new DateTime(9999, 12, 31); //return magic date for never ending.
                }
                else
                {
                    result = item.End;
                }
            }
            catch (Exception ex)
            {
                readingErrorOccurs = true;
                AnalyseProfile.LogWriter.WriteWithRef(String.Format(Resources.ErrorDateFilter, ex.Message, appointmentId.UniqueId), EventIdType.AnalyseFilterWarning);
            }
            return result;
        }

        /// <summary>
        /// Returns false for non-appointments and when loading fails, after logging the failure. It
        /// returns true otherwise, including for appointments that are not series masters or when
        /// ignoreRecurrence is set; in those cases appointmentItem stays null and both counts stay
        /// 0.
        /// </summary>
        private Boolean tryLoadRecurringProperties(Item item, Boolean ignoreRecurrence, out ExchangeAppointment appointmentItem, out Int32 modifiedOccurrencesCount, out Int32 deletedOccurrencesCount)
        {
            modifiedOccurrencesCount = 0;
            deletedOccurrencesCount = 0;
            appointmentItem = null;

            if (item is ExchangeAppointment)
            {
                try
                {
                    if (!ignoreRecurrence && ((ExchangeAppointment)item).AppointmentType == AppointmentType.RecurringMaster)
                    {
                        try
                        {
                            appointmentItem = ExchangeAppointment.Bind(item.Service, item.Id,
                                new PropertySet(AppointmentSchema.DeletedOccurrences, AppointmentSchema.ModifiedOccurrences, AppointmentSchema.AppointmentType));
                        }
                        catch (ServerBusyException ex)
                        {
                            // A single retry after the server back-off; a second
                            // ServerBusyException reaches the outer catch and is logged.
                            System.Threading.Thread.Sleep(ex.BackOffMilliseconds);
                            appointmentItem = ExchangeAppointment.Bind(item.Service, item.Id,
                                new PropertySet(AppointmentSchema.DeletedOccurrences, AppointmentSchema.ModifiedOccurrences, AppointmentSchema.AppointmentType));
                        }
                        // A missing collection counts as zero occurrences of that kind.
                        if (appointmentItem.ModifiedOccurrences != null)
                            modifiedOccurrencesCount = appointmentItem.ModifiedOccurrences.Count;
                        if (appointmentItem.DeletedOccurrences != null)
                            deletedOccurrencesCount = appointmentItem.DeletedOccurrences.Count;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    AnalyseProfile.LogWriter.WriteWithRef(String.Format(Resources.ErrorReadingRecurrences, ex.Message, item.Id.UniqueId), EventIdType.AnalyseFilterWarning);
                    return false;
                }

            }
            else
                return false;
        }
    }
}
