/*
 * Applies the analyser's results to the database and to Outlook. It deletes database rows for
 * removed items and occurrences, inserts or updates rows for changed occurrences of recurring
 * series, writes rows for deleted occurrences, and deletes Outlook items together with their
 * web-store attachments. Every method works the same way: it reads one analyser list, handles each
 * entry in its own try/catch so one failure is logged and the loop goes on, raises a progress
 * event, records the outcome in the sync-state store and stops early when Cancelled is set. The
 * methods share the profile, the open dbConn, cmdTextBuilder, outlookConnector and
 * syncStateDataContext.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net;
using TelteZa.SharedDb;
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.SynchronizeWorker
{
    partial class SyncWorker
    {
        #region private Methods

        /// <summary>
        /// Removes from the database the rows for the analyser's DeletionsForDbList. It uses the
        /// connection method in the profile: a reused SQL command, the web service, SharePoint or
        /// LDAP.
        /// </summary>
        void deleteDbItems()
        {
            // With nothing to delete, the method returns before any command is created.
            int deleteCount = this.analyser.DeletionsForDbList.Count;
            if (deleteCount == 0)
                return;

            // This stays null unless the connection method is SQL, which is why the finally block
            // disposes it with a null-conditional call.
            DbCommand cmd = null;

            //Wenn Sqlverbindung, dann kann Kommando bereits einmal initialisiert werden
            if (this.profile.DbConnectionMethod == DbConnectionMethod.SQL)
            {
                // The command is built once and reused for every item. Only its parameter values
                // change from one row to the next.
                cmd = createDeleteCommand();
            }

            try
            {
            for (int i = 0; i < deleteCount; i++)
            {
                IAnalysisItem deleteItem = this.analyser.DeletionsForDbList[i];

                // An Id of 0 means the analysis item has no sync-state record, so there is nothing
                // to mark as deleted afterwards.
                bool syncItemFoundForSourceKey = deleteItem.Id != 0;

                string dbItemKey = deleteItem.DbItemPrimaryKey;
                try
                {
                    // The stored key text is turned back into the key value used by the data
                    // source before it is bound to a parameter or passed on.
                    object dbItemPkValue = getPrimaryKeyValue(dbItemKey);

                    switch (this.profile.DbConnectionMethod)
                    {
                        case DbConnectionMethod.SQL:
                            // A user-defined delete command can name the key more than once, and
                            // createDeleteCommand then adds one parameter for each place. All of
                            // them get the same key value.
                            foreach (DbParameter param in cmd.Parameters)
                            {
                                param.Value = dbItemPkValue;
                            }

                            // If removing the web-store files fails, this call rethrows. The SQL
                            // delete below is then skipped for this item and the error is logged
                            // as DeleteDbItem2.
                            DeleteAttachmentsFromWebStore(deleteItem.OutlookSourceKey, this.profile);

                            cmd.ExecuteNonQuery();
                            // With the Jalnorel recurrence option on, the deleted key is passed as
                            // a string so its recurrence master can be reset. This happens only on
                            // the SQL path.
                            if (profile.EwsFolder.JalnorelRecurrencesUpdate)
                            {
                                this.jalnorelRecMasterReset(Convert.ToString(dbItemPkValue));
                            }

                            break;

                        case DbConnectionMethod.WebService:
                            this.deleteItemToDbWithWebService(dbItemPkValue);
                            break;

                        case DbConnectionMethod.SharePoint:
                            this.dbSharePointWorker.Delete(dbItemPkValue);
                            break;

                        case DbConnectionMethod.Ldap:
                            this.dbLdapWorker.Delete(Convert.ToString(dbItemPkValue));
                            break;
                    }

                    // Attachment clean-up has its own try/catch. A failure here is logged as
                    // DeleteDbItem1 and still lets the sync-state record be marked deleted below.
                    try
                    {
                        if (this.profile.AttachmentSettings.IsActivated)
                            this.deleteAttachments(dbItemPkValue);
                    }
                    catch (Exception e)
                    {
                        ErrorItem errorItem = new ErrorItem { DbItemPrimaryKey = deleteItem.DbItemPrimaryKey };
                        logErrorWarning(e, i + 1, deleteCount, errorItem, LogWarningType.DeleteDbItem1);
                    }

                    // The sync state is updated only after the data-source delete has succeeded.
                    // If it threw, the outer catch skips this update.
                    if (syncItemFoundForSourceKey)
                        this.updateSyncStateDelete(deleteItem.Id);
                }
                catch (Exception ex)
                {
                    ErrorItem errorItem = new ErrorItem { DbItemPrimaryKey = deleteItem.DbItemPrimaryKey };
                    logErrorWarning(ex, i + 1, deleteCount, errorItem, LogWarningType.DeleteDbItem2);
                }

                // Progress is reported for every item, including ones that failed, so the counter
                // always reaches i + 1 of deleteCount.
                OnProgressChanged(new StateChangedEventArgs(String.Format(Resources.SyncStateDeleteDbItems, i + 1, deleteCount), i + 1, deleteCount));

                // Cancellation is checked only after the current item has been fully processed and
                // reported.
                if (this.Cancelled)
                    break;
            }
            }
            finally
            {
                cmd?.Dispose();
            }
        }

        /// <summary>
        /// Inserts a database row for each new modified occurrence. It then stores the occurrence's
        /// row hash, mail hash, source key and recurrence index in the sync state.
        /// </summary>
        void saveNewOccurrencesToDb()
        {
            // Grouping by master means each recurring series is looked up and fetched from Outlook
            // once. Progress counts groups, not occurrences: five occurrences under two masters
            // give a count of 2.
            var analyseModifiedOccurrences = this.analyser.NewModifiedOccurrencesForDb.GroupBy(x => x.MasterId).ToArray();

            int processOccurrenceIndex = 0;
            int processOccurrenceCount = analyseModifiedOccurrences.Count();

            foreach (var newModifiedOccurrences in analyseModifiedOccurrences)
            {
                IOutlookItem outlookItem = null;
                // The master's sync-state record is looked up within the current profile only, by
                // the recurrence master id that is the group key.
                SyncItem master = this.syncStateDataContext.SyncItems.Where(x =>
                                                                            x.RecurrenceMasterId == newModifiedOccurrences.Key &&
                                                                            x.ProfileId == this.profile.Uid).FirstOrDefault();


                // Without a synced master the occurrences cannot be fetched, so the whole group is
                // skipped with a suppressed warning. The counter is still advanced here so
                // progress stays consistent.
                if (master == null)
                {
                    processOccurrenceIndex++;
                    OnProgressChanged(new StateChangedEventArgs(
                            String.Format(Resources.SkipOccurrenceAddNoMaster, newModifiedOccurrences.Key),
                            processOccurrenceIndex,
                            processOccurrenceCount,
                            MessageType.WarningSuppress));
                    continue;
                }

                try
                {
                    processOccurrenceIndex++;
                    // For an RDO-based connector, CleanReferences is called with the running group
                    // counter before the next master is fetched.
                    if (this.outlookConnector.IsRdoConnector)
                    {
                        Rdo.RdoConnector.CleanReferences(processOccurrenceIndex);
                    }

                    // If fetching the master fails, the outer catch logs InsertOccurrenceToDb3 and
                    // none of the group's occurrences are written.
                    outlookItem = this.outlookConnector.GetOutlookItem(master);
                    IOutlookItem occurrenceItem = null;
                    foreach (AnalyseModifiedOccurrence newModifiedOccurrence in newModifiedOccurrences)
                    {
                        try
                        {
                            // The occurrence is taken from the master by its recurrence index. A
                            // failure here is caught per occurrence, so the rest of the group
                            // still gets processed.
                            occurrenceItem = outlookItem.GetOccurrenceItem(newModifiedOccurrence.RecurrenceIndex);
                            DataRow newRow;
                            if (this.profile.Table.UseUserdefinedSqlCommand)
                            {
                                newRow = this.cmdTextBuilder.NewRow();
                                insertItemToDbWithUserdefinedCommand(
                                        occurrenceItem,
                                        ref newRow,
                                        newModifiedOccurrence.RecurrenceIndex);
                            }
                            else
                            {
                                if (this.profile.PkProperties.PkIsAutoValue)
                                {
                                    newRow = this.newDataRowWithAutoPk();
                                    updateDb(occurrenceItem, true, ref newRow);
                                }
                                else
                                {
                                    newRow = this.cmdTextBuilder.NewRow();
                                    insertItemToDb(occurrenceItem, ref newRow);
                                }
                            }

                            // The stored hash starts from the row's column values. Attachments are
                            // folded in below.
                            int hashSum = this.analyser.GetDataRowHashCode(newRow);

                            try
                            {
                                // Attachments are written only outside hash-only mode, when
                                // attachments are enabled and the behaviour is Always. Unlike the
                                // row insert, this step is gated by SetOnlyHashes.
                                if (this.resetSyncFlag != ResetSyncFlag.SetOnlyHashes
                                    && this.profile.AttachmentSettings.IsActivated
                                    && this.profile.AttachmentSettings.SyncBehaviour == SynchronizeProfile.Attachments.AttachmentSyncBehaviour.Always)
                                {
                                    Dictionary<string, string> dictTmp;
                                    this.insertAttachmentsInDb(
                                            this.dbConn,
                                            occurrenceItem,
                                            newRow[this.profile.PkProperties.PrimaryKeyField.Name],
                                            out dictTmp);
                                }

                                // XOR combines the row hash with the attachment hash taken from
                                // the database for this key. If the attachment insert above
                                // throws, this line is skipped and only the row hash is stored.
                                hashSum = hashSum ^ getHashCodeForAttachments(newRow[this.profile.PkProperties.PrimaryKeyField.Name]);
                            }
                            catch (Exception e)
                            {
                                ErrorItem errorItem = new ErrorItem
                                {
                                    OutlookSourceKey = master.OutlookSourceKey,
                                    RecurrenceIndex = newModifiedOccurrence.RecurrenceIndex,
                                    RecurrenceMasterId = newModifiedOccurrence.MasterId
                                };
                                logErrorWarning(e, processOccurrenceIndex, processOccurrenceCount, errorItem, LogWarningType.InsertOccurrenceToDb1);
                            }

                            // The sync state keeps the key as text and a mail hash computed
                            // freshly from the occurrence, so the next analysis can tell whether
                            // either side has changed.
                            this.updateSyncStateNewOrChangedOccurrence(
                                    newModifiedOccurrence.Id,
                                    Convert.ToString(newRow[this.profile.PkProperties.PrimaryKeyField.Name]),
                                    hashSum,
                                    this.analyser.GetMailHashCode(occurrenceItem, true),
                                    occurrenceItem.SourceKey,
                                    newModifiedOccurrence.MasterId,
                                    newModifiedOccurrence.RecurrenceIndex);

                            OnProgressChanged(
                                    new StateChangedEventArgs(
                                            String.Format(Resources.NewOccurrenceHintXy, processOccurrenceIndex, processOccurrenceCount),
                                            processOccurrenceIndex,
                                            processOccurrenceCount));
                        }
                        catch (Exception e)
                        {
                            ErrorItem errorItem = new ErrorItem
                            {
                                OutlookSourceKey = master.OutlookSourceKey,
                                RecurrenceIndex = newModifiedOccurrence.RecurrenceIndex,
                                RecurrenceMasterId = newModifiedOccurrence.MasterId
                            };
                            logErrorWarning(e, processOccurrenceIndex, processOccurrenceCount, errorItem, LogWarningType.InsertOccurrenceToDb2);
                        }
                    }
                }
                catch (Exception e)
                {
                    ErrorItem errorItem = new ErrorItem { OutlookSourceKey = master.OutlookSourceKey, RecurrenceMasterId = master.RecurrenceMasterId };
                    logErrorWarning(e, processOccurrenceIndex, processOccurrenceCount, errorItem, LogWarningType.InsertOccurrenceToDb3);
                }

                // Cancellation is checked once per master group, so an interrupted run never
                // leaves a group half-done from this check.
                if (this.Cancelled)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Updates the database rows of modified occurrences that changed since the last run,
        /// grouped by master like the insert path. It stores the new hashes in the sync state.
        /// </summary>
        void saveChangedOccurrencesToDb()
        {
            var analyseModifiedOccurrences = this.analyser.ChangedModifiedOccurrencesForDb.GroupBy(x => x.MasterId).ToArray();

            int processOccurrenceIndex = 0;
            int processOccurrenceCount = analyseModifiedOccurrences.Count();

            foreach (var changedModifiedOccurrences in analyseModifiedOccurrences)
            {
                IOutlookItem outlookItem = null;
                SyncItem master = this.syncStateDataContext.SyncItems.Where(
                        x => x.RecurrenceMasterId == changedModifiedOccurrences.Key &&
                             x.ProfileId == this.profile.Uid).FirstOrDefault();

                try
                {
                    processOccurrenceIndex++;
                    // A group whose master has no sync record is skipped with a Success-type
                    // message. The continue inside try still runs the cancellation check below.
                    if (master == null)
                    {
                        OnProgressChanged(new StateChangedEventArgs(
                                String.Format(Resources.SkipOccurrenceModifiedNoMaster,
                                              changedModifiedOccurrences.Key),
                                processOccurrenceIndex + 1,
                                processOccurrenceCount,
                                MessageType.Success));
                        continue;
                    }

                    if (this.outlookConnector.IsRdoConnector)
                    {
                        Rdo.RdoConnector.CleanReferences(processOccurrenceIndex);
                    }

                    outlookItem = this.outlookConnector.GetOutlookItem(master);
                    IOutlookItem occurrenceItem = null;
                    foreach (AnalyseModifiedOccurrence changedModifiedOccurrence in changedModifiedOccurrences)
                    {
                        try
                        {
                            occurrenceItem = outlookItem.GetOccurrenceItem(changedModifiedOccurrence.RecurrenceIndex);
                            DataRow row;
                            // When the analyser has no source table, a blank row carrying only the
                            // primary key is used as the update target. Otherwise the existing row
                            // is looked up in that table.
                            if (this.analyser.SourceDataTable == null)
                            {
                                row = this.cmdTextBuilder.NewRow();
                                row[this.profile.PkProperties.PrimaryKeyField.Name] = changedModifiedOccurrence.DbItemPrimaryKey;
                            }
                            else
                            {
                                // The row is found by filtering the analyser's source table on the
                                // stored key.
                                var dv = new DataView(this.analyser.SourceDataTable) { RowFilter = pkFilter(changedModifiedOccurrence.DbItemPrimaryKey) };
                                // Exactly one match is required. Zero or several matches log a
                                // primary-key warning and skip the occurrence without touching its
                                // sync state.
                                if (dv.Count == 1)
                                {
                                    row = dv[0].Row;
                                }
                                else
                                {
                                    logPkWarning(
                                            String.Format(
                                                    Resources.SyncErrorChangeDbItems,
                                                    changedModifiedOccurrence.DbItemPrimaryKey,
                                                    String.Format(
                                                            Resources.SyncErrorPrimaryKeyError,
                                                            dv.Count,
                                                            changedModifiedOccurrence.DbItemPrimaryKey)),
                                            processOccurrenceIndex + 1,
                                            processOccurrenceCount,
                                            MessageType.Warning);
                                    continue;
                                }
                            }

                            // In hash-only mode no database write happens. The hash below is then
                            // computed from the row as it already is.
                            if (this.resetSyncFlag != ResetSyncFlag.SetOnlyHashes)
                            {
                                if (this.profile.Table.UseUserdefinedSqlCommand)
                                {
                                    this.updateDbWithUserdefinedCommand(occurrenceItem, ref row);
                                }
                                else
                                {
                                    this.updateDb(occurrenceItem, false, ref row);
                                }
                            }

                            int hashSum = this.analyser.GetDataRowHashCode(row);

                            try
                            {
                                if (this.resetSyncFlag != ResetSyncFlag.SetOnlyHashes && this.profile.AttachmentSettings.IsActivated
                                    && this.profile.AttachmentSettings.SyncBehaviour == SynchronizeProfile.Attachments.AttachmentSyncBehaviour.Always)
                                {
                                    Dictionary<string, string> dictTmp;
                                    this.insertAttachmentsInDb(
                                            this.dbConn,
                                            occurrenceItem,
                                            row[this.profile.PkProperties.PrimaryKeyField.Name],
                                            out dictTmp);
                                }

                                // As on the insert path, the attachment hash is XORed into the row
                                // hash, and it is left out if the attachment step fails.
                                hashSum = hashSum ^ getHashCodeForAttachments(row[this.profile.PkProperties.PrimaryKeyField.Name]);
                            }
                            catch (Exception e)
                            {
                                var errorItem = new ErrorItem
                                {
                                    OutlookSourceKey = master.OutlookSourceKey,
                                    RecurrenceMasterId = master.RecurrenceMasterId,
                                    RecurrenceIndex = changedModifiedOccurrence.RecurrenceIndex
                                };
                                logErrorWarning(e, processOccurrenceIndex, processOccurrenceCount, errorItem, LogWarningType.UpdateOccurrenceToDb1);
                            }

                            // The Outlook hash comes from the analysis item rather than being
                            // recomputed from occurrenceItem, unlike the insert path.
                            this.updateSyncStateNewOrChangedOccurrence(
                                    changedModifiedOccurrence.Id,
                                    Convert.ToString(row[this.profile.PkProperties.PrimaryKeyField.Name]),
                                    hashSum,
                                    changedModifiedOccurrence.OutlookItemHashCode,
                                    occurrenceItem.SourceKey,
                                    changedModifiedOccurrence.MasterId,
                                    changedModifiedOccurrence.RecurrenceIndex);


                            OnProgressChanged(
                                    new StateChangedEventArgs(
                                            string.Format(Resources.UpdateOccurrenceXy, processOccurrenceIndex, processOccurrenceCount),
                                            processOccurrenceIndex,
                                            processOccurrenceCount));
                        }
                        catch (Exception e)
                        {
                            var errorItem = new ErrorItem
                            {
                                OutlookSourceKey = master.OutlookSourceKey,
                                RecurrenceMasterId = master.RecurrenceMasterId
                            };
                            logErrorWarning(e, processOccurrenceIndex, processOccurrenceCount, errorItem, LogWarningType.UpdateOccurrenceToDb2);
                        }
                    }
                }
                catch (Exception e)
                {
                    ErrorItem errorItem = new ErrorItem { OutlookSourceKey = master.OutlookSourceKey, RecurrenceMasterId = master.RecurrenceMasterId };
                    logErrorWarning(e, processOccurrenceIndex, processOccurrenceCount, errorItem, LogWarningType.UpdateOccurrenceToDb3);
                }

                if (this.Cancelled)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Writes a database row for each occurrence that was newly deleted from a series. It
        /// records the row's key against the master and the recurrence index in the sync state.
        /// </summary>
        void saveNewDeletedOccurrencesToDb()
        {
            var analyseDeletedOccurrences = this.analyser.NewDeletedOccurrencesForDb.GroupBy(x => x.MasterId).ToArray();

            int processOccurrenceIndex = 0;
            int processOccurrenceCount = analyseDeletedOccurrences.Count();

            foreach (var newDeletedOccurrences in analyseDeletedOccurrences)
            {
                IOutlookItem outlookItem = null;
                SyncItem master = this.syncStateDataContext.SyncItems.Where(
                        x => x.RecurrenceMasterId == newDeletedOccurrences.Key &&
                             x.ProfileId == this.profile.Uid).FirstOrDefault();

                try
                {
                    processOccurrenceIndex++;
                    if (master == null)
                    {
                        OnProgressChanged(new StateChangedEventArgs(
                                String.Format(Resources.SkipDeleteOccurrence,
                                              newDeletedOccurrences.Key),
                                processOccurrenceIndex,
                                processOccurrenceCount,
                                MessageType.Success));
                        continue;
                    }

                    if (this.outlookConnector.IsRdoConnector)
                    {
                        Rdo.RdoConnector.CleanReferences(processOccurrenceIndex);
                    }

                    outlookItem = this.outlookConnector.GetOutlookItem(master);
                    IOutlookItem occurrenceItem = null;
                    foreach (AnalyseDeletedOccurrence newDeletedOccurrence in newDeletedOccurrences)
                    {
                        try
                        {
                            // A deleted occurrence is rebuilt from the master using both its
                            // recurrence index and its stored Start value.
                            occurrenceItem = outlookItem.GetDeletedOccurrenceItem(newDeletedOccurrence.RecurrenceIndex, newDeletedOccurrence.Start);
                            DataRow newRow;
                            // The same three insert paths as for new modified occurrences are
                            // used, but no hash and no attachments are handled here.
                            if (this.profile.Table.UseUserdefinedSqlCommand)
                            {
                                newRow = this.cmdTextBuilder.NewRow();
                                insertItemToDbWithUserdefinedCommand(
                                        occurrenceItem,
                                        ref newRow,
                                        newDeletedOccurrence.RecurrenceIndex);
                            }
                            else
                            {
                                if (this.profile.PkProperties.PkIsAutoValue)
                                {
                                    newRow = this.newDataRowWithAutoPk();
                                    updateDb(occurrenceItem, true, ref newRow);
                                }
                                else
                                {
                                    newRow = this.cmdTextBuilder.NewRow();
                                    insertItemToDb(occurrenceItem, ref newRow);
                                }
                            }

                            // The first argument is always 0 here, and only the key text, master
                            // id and recurrence index are recorded.
                            this.updateSyncStateDeletedOccurrence(
                                    0,
                                    Convert.ToString(newRow[this.profile.PkProperties.PrimaryKeyField.Name]),
                                    newDeletedOccurrence.MasterId,
                                    newDeletedOccurrence.RecurrenceIndex);

                            OnProgressChanged(
                                    new StateChangedEventArgs(
                                            String.Format(Resources.DeleteOccurrenceXy, processOccurrenceIndex, processOccurrenceCount),
                                            processOccurrenceIndex,
                                            processOccurrenceCount));
                        }
                        catch (Exception e)
                        {
                            var errorItem = new ErrorItem
                            {
                                OutlookSourceKey = master.OutlookSourceKey,
                                RecurrenceMasterId = master.RecurrenceMasterId,
                                RecurrenceIndex = newDeletedOccurrence.RecurrenceIndex
                            };
                            logErrorWarning(e, processOccurrenceIndex, processOccurrenceCount, errorItem, LogWarningType.DeleteOccurrenceToDb1);
                        }
                    }
                }
                catch (Exception e)
                {
                    var errorItem = new ErrorItem { OutlookSourceKey = master.OutlookSourceKey, RecurrenceMasterId = master.RecurrenceMasterId };
                    logErrorWarning(e, processOccurrenceIndex, processOccurrenceCount, errorItem, LogWarningType.DeleteOccurrenceToDb2);
                }

                if (this.Cancelled)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// The delete command with its primary-key parameter, once for each place the user-defined command names the key.
        /// </summary>
        DbCommand createDeleteCommand()
        {
            // The command is created on the shared open connection, and the timeout is set only
            // for providers that support it.
            DbCommand cmd = this.dbConn.CreateCommand();
            if (Provider.SupportsCommandTimeout(this.profile.DbConnection.DbProviderResolved))
                cmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;

            // The user-defined delete text is used when the profile enables user-defined SQL, and
            // the built DeleteCmdText otherwise.
            if (this.profile.Table.UseUserdefinedSqlCommand)
            {
                cmd.CommandText = this.cmdTextBuilder.UserdefinedDeleteCommand;
            }
            else
            {
                cmd.CommandText = this.cmdTextBuilder.DeleteCmdText;
            }
            //Kommando-Parameter
            DbParameter paramPK = this.dbProvider.CreateParameter();
            // The first parameter has the plain key name. For a key count of N the loop adds N - 1
            // more named with a suffix, for example @pk, @pk1 and @pk2 when N is 3. The values
            // copied here are replaced by callers before each execution.
            paramPK.ParameterName = this.cmdTextBuilder.PkParameterName;
            cmd.Parameters.Add(paramPK);
            //Wenn in Befehlstext mehr als ein Parameter ist
            for (int paramCount = 1; paramCount < this.cmdTextBuilder.UserdefinedDeleteSqlCommandPkCount; paramCount++)
            {
                DbParameter param = this.dbProvider.CreateParameter();
                param.DbType = paramPK.DbType;
                param.Value = paramPK.Value;
                param.ParameterName = $"{paramPK.ParameterName}{paramCount}";
                cmd.Parameters.Add(param);
            }
            return cmd;
        }

        /// <summary>
        /// Deletes the database rows of occurrences that the analyser marked for removal, using a
        /// single SQL delete command for every item.
        /// </summary>
        void deleteOccurrencesToDb()
        {
            int deleteCount = this.analyser.DeletedOccurrencesForDb.Count;
            if (deleteCount == 0)
                return;

            // This path always builds the SQL command, whatever connection method the profile
            // uses, so cmd is never null in the finally block.
            DbCommand cmd = createDeleteCommand();

            try
            {
            for (int i = 0; i < deleteCount; i++)
            {
                IOccurrenceItem deleteItem = this.analyser.DeletedOccurrencesForDb[i];

                bool syncItemFoundForSourceKey = deleteItem.Id != 0;

                string dbItemKey = deleteItem.DbItemPrimaryKey;
                try
                {
                    object dbItemPkValue = getPrimaryKeyValue(dbItemKey);

                    // Every key parameter gets the same value, covering user-defined commands that
                    // name the key several times.
                    foreach (DbParameter param in cmd.Parameters)
                    {
                        param.Value = dbItemPkValue;
                    }
                    // With the Jalnorel option on, deleteRecurrenceForJalnorel handles the item,
                    // and a true result means the SQL delete is skipped.
                    bool execute = true;
                    if (profile.EwsFolder.JalnorelRecurrencesUpdate)
                    {
                        execute = !this.deleteRecurrenceForJalnorel(dbItemKey, deleteItem);
                    }

                    if (execute)
                    {
                        cmd.ExecuteNonQuery();
                    }


                    try
                    {
                        if (this.profile.AttachmentSettings.IsActivated)
                            this.deleteAttachments(dbItemPkValue);
                    }
                    catch (Exception e)
                    {
                        ErrorItem errorItem = new ErrorItem { DbItemPrimaryKey = dbItemKey };
                        logErrorWarning(e, i + 1, deleteCount, errorItem, LogWarningType.DeleteOccurencesToDb1);
                    }

                    // An occurrence with Id 0 has no sync record to update. Attachment errors
                    // above don't prevent this step.
                    if (syncItemFoundForSourceKey)
                        this.updateSyncStateDeleteOccurences(deleteItem);
                }
                catch (Exception ex)
                {
                    ErrorItem errorItem = new ErrorItem { DbItemPrimaryKey = dbItemKey };
                    logErrorWarning(ex, i + 1, deleteCount, errorItem, LogWarningType.DeleteOccurencesToDb2);
                }

                OnProgressChanged(new StateChangedEventArgs(String.Format(Resources.SyncStateDeleteDbItems, i + 1, deleteCount), i + 1, deleteCount));

                if (this.Cancelled)
                    break;
            }
            }
            finally
            {
                cmd.Dispose();
            }
        }



        #region Struktur

        /// <summary>
        /// Removes a profile's web-store attachment files for one Outlook item. It first sends an
        /// HTTP DELETE for each stored file key, then removes the matching PagedAttachments records
        /// in a separate sync-state context.
        /// </summary>
        public static void DeleteAttachmentsFromWebStore(string outlookSourceKey, Profile profile)
        {
            // It does nothing unless attachments are enabled and transfer to the web store is
            // switched on.
            if (profile.AttachmentSettings.IsActivated && profile.AttachmentSettings.WebStoreSettings.TransferFilesToWebStore)
            {
                using (var context = new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
                {
                    // The profile's attachment records are loaded with ToArray first. The
                    // source-key comparison then runs in memory with an invariant-culture string
                    // comparison.
                    var attachmentsToRemove = context.PagedAttachments.Where(x => x.ProfileId == profile.Uid).ToArray().Where(x =>
                           string.Equals(x.OutlookSourceKey, outlookSourceKey, StringComparison.InvariantCulture));

                    // Each file key is posted as a form value under the configured id parameter
                    // name. Credentials are attached only when a user name is set.
                    foreach (var fileKey in attachmentsToRemove.Select(x => x.KeyText))
                    {
                        try
                        {
                            var client = new WebClient();
                            NameValueCollection values = new NameValueCollection();
                            values.Add(profile.AttachmentSettings.WebStoreSettings.IdParameter, fileKey);
                            if (!String.IsNullOrWhiteSpace(profile.AttachmentSettings.WebStoreSettings.UserName))
                            {
                                client.Credentials = new NetworkCredential(
                                        profile.AttachmentSettings.WebStoreSettings.UserName,
                                        profile.AttachmentSettings.WebStoreSettings.Password);
                            }

                            NetHelper.SetSslCertificateValidation(profile.AttachmentSettings.WebStoreSettings.CertificateCheckMethod);
                            // UploadValues sends the form with the DELETE method to the configured
                            // delete URL, after the certificate validation mode has been set.
                            client.UploadValues(new Uri(profile.AttachmentSettings.WebStoreSettings.DeleteFileUrl), "DELETE", values);
                        }
                        catch (Exception e)
                        {
                            // The failure is logged with the file key and then rethrown. This
                            // aborts the loop, so no records are removed and the caller's own
                            // catch handles the item.
                            profile.LogWriter.WriteWithRef(
                                    string.Format(Resources.ErrorDeleteAttachmentWebservice, fileKey),
                                    e,
                                    EventIdType.AttachmentWebStoreError);
                            throw;
                        }
                    }

                    // The database records are removed only after every DELETE request has
                    // succeeded, and then saved in one call.
                    context.PagedAttachments.RemoveRange(attachmentsToRemove);
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Deletes from Outlook the items the analyser listed for removal. For each one it first
        /// clears its web-store attachments, then marks its sync state deleted.
        /// </summary>
        void deleteOutlookItems()
        {
            int deleteCount = this.analyser.DeletionsForOutlookList.Count;
            for (int i = 0; i < deleteCount; i++)
            {
                IAnalysisItem item = this.analyser.DeletionsForOutlookList[i];

                try
                {
                    // For an RDO-based connector, CleanReferences is called with the item's
                    // one-based position before the item is fetched.
                    if (this.outlookConnector.IsRdoConnector)
                    {
                        Rdo.RdoConnector.CleanReferences(i + 1);
                    }

                    // If this throws, the Outlook item is not deleted and the error is logged as
                    // DeleteOutlookItems1.
                    DeleteAttachmentsFromWebStore(item.OutlookSourceKey, this.profile);

                    try
                    {
                        // The profile's OutlookDeleteFlag is passed on to Delete.
                        this.outlookConnector.GetOutlookItem(item).Delete(profile.SyncProperties.OutlookDeleteFlag);
                    }
                    catch (Microsoft.Exchange.WebServices.Data.ServiceResponseException e)
                    {
                        // An EWS ErrorItemNotFound means the item is already gone, so it is
                        // handled as deleted. Any other service error is rethrown to the outer
                        // catch.
                        if (e.ErrorCode == Microsoft.Exchange.WebServices.Data.ServiceError.ErrorItemNotFound)
                        {
                            if (item.Id != 0)
                                this.updateSyncStateDelete(item.Id);
                        }
                        else
                        {
                            throw;
                        }
                    }

                    // After a successful delete, or after a not-found item, the sync record is
                    // marked deleted if one exists.
                    if (item.Id != 0)
                        this.updateSyncStateDelete(item.Id);

                    // For a series master, the sync-state records of its removed occurrences are
                    // updated as well, using the master id.
                    if (item.RecurrenceMasterId != null)
                        this.updateSyncStateRemovedOccurrences(item.RecurrenceMasterId.Value);
                }
                catch (Exception e)
                {
                    ErrorItem errorItem = new ErrorItem { OutlookSourceKey = item.OutlookSourceKey };
                    logErrorWarning(e, i + 1, deleteCount, errorItem, LogWarningType.DeleteOutlookItems1);
                }

                OnProgressChanged(new StateChangedEventArgs(String.Format(Resources.SyncStateDeleteOutlookItems, i + 1, deleteCount), i + 1, deleteCount));

                if (this.Cancelled)
                    break;
            }
        }
        #endregion

        #endregion
    }
}
