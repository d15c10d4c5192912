/*
 * Synchronize drives one run for the profile. It checks the exclusive lock, the enabled flag and
 * the license, logs in through OutlookConnector (with a timeout watchdog for RDO logons) and opens
 * the data side chosen by DbConnectionMethod. It then runs the to-database and to-Outlook steps by
 * direction, followed by category and contact-group sync. The fields assigned here (dbProvider,
 * dbConn, cmdTextBuilder, the schema helpers and workers, syncStateDataContext) are the shared
 * state the step methods read, so they must be set before any step runs. Cancelled is checked
 * between phases and ends the run early, skipping the saving of sync state, ICS parameters and
 * reset flags.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Data;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.Data;
using OutlookSyncDb.DbWebService;
using System.Linq;
using System.Diagnostics;
using OutlookSyncDb.Common;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using System.Diagnostics.CodeAnalysis;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.Licensing;
using OutlookSyncDb.Shared;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Ldap;
using TelteZa.SharedDb;

namespace OutlookSyncDb.SynchronizeWorker
{
    internal partial class SyncWorker
    {
        /// <summary>
        /// Any failed check before login throws, and nothing has been opened by then. isDone is set
        /// only on the last line, so an exception or cancellation leaves it as it was.
        /// </summary>
        public void Synchronize()
        {           
            hasWarnings = false;
            // The reset command is read once here and acted on at the end, after the steps have
            // used it.
            resetSyncFlag = profile.GetResetCmd();
            if (SingleModeFileLock.Create().OtherProcessOwnsLock())
            {
                // if the exlusive process is running
                throw new Exception(Resources.ExclusiveModeLocked);
            }
            if (!profile.Enabled)
            {
                throw new Exception(string.Format(Resources.ProfileX0IsDeactivated, profile.ProfileName));
            }
            // Check License
            LicenseState state = LicenseInfo.UniqueInstance.GetState(out string licenseStateMessage);
            // Only Valid and Evaluation states may proceed; the message from GetState goes into
            // the exception text.
            if (state != LicenseState.Valid && state != LicenseState.Evaluation)
            {
                throw new LicenseInValidException(string.Format(Resources.LicenseNotValid, licenseStateMessage));
            }
            if (!LicenseInfo.UniqueInstance.HasLicensedFeature(Features.PublicFolder))
            {
                // Public folders, whether an Exchange mailbox logon to a public-folder store or
                // EWS with a public folder, need the PublicFolder feature.
                if (profile.OutlookConnection.Logon == LogonMethod.ExchangeMailboxLogon && profile.RdoFolder.StoreKind == StoreKind.skPublicFolders ||
                    profile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon && profile.OutlookConnection.EwsIsPublicFolder)
                {
                    throw new LicenseInValidException(Resources.LicenseErrorNoPublicFolder);
                }
            }
            // Other mailboxes are reached through EWS impersonation or delegate access, or through
            // a shared folder on the default Outlook logon; either needs the ForeignMailbox
            // feature.
            bool uses_impersonation = profile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon && (profile.OutlookConnection.EwsUseImpersonation || profile.OutlookConnection.EwsUseDelegateAccess);
            bool uses_sharedfolder = (profile.OutlookConnection.Logon == LogonMethod.OutlookDefaultLogon) && (profile.RdoFolder.FolderMethod == FolderResolveMethod.UseSharedFolder);
            if (!LicenseInfo.UniqueInstance.HasLicensedFeature(Features.ForeignMailbox) && (uses_impersonation || uses_sharedfolder))
            {
                throw new LicenseInValidException(Resources.LicenseErrorNoImpersonation);
            }
            if (LicenseInfo.UniqueInstance.HasNotEnoughLicenses)
            {
                throw new LicenseInValidException(Resources.LicenseErrorToManyMailoboxes);
            }
            OnProgressChanged(new StateChangedEventArgs(Resources.SyncStartHint, 0, 1));
            
            if (profile.OutlookConnection.Logon == LogonMethod.OutlookDefaultLogon || profile.OutlookConnection.Logon == LogonMethod.OutlookProfileLogon || profile.OutlookConnection.Logon == LogonMethod.ExchangeMailboxLogon)
            {
                // RDO connections are build up asynchonously. If it takes too long we abort the connection        
                rdoConnectionThread = Thread.CurrentThread;
                // connectionEstablished is cleared before the watchdog starts so that it sees the
                // login as pending; as a background thread it does not keep the process alive.
                Thread timeoutChecker = new Thread(this.timeoutCheck);
                timeoutChecker.IsBackground = true;
                connectionEstablished = false;
                RdoConnector.CleanReferences();
                timeoutChecker.Start();                
            }

            // by creating the OutlookConnector we log in
            try
            {
                outlookConnector = new OutlookConnector(profile);
            }
            finally
            {
                // also when the log-in fails, so that the timeout check does not abort this thread later
                connectionEstablished = true;
            }
            if (profile.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization)
            {
                // Micro requires, that no other instance of Outlook is open, because that can lead to wrong synchronization results.
                int sessionId = Process.GetCurrentProcess().SessionId;
                foreach (Process process in Process.GetProcesses())
                {
                    // The name comparison ignores case, and only processes in this process's own
                    // session block the run.
                    if (string.Compare(process.ProcessName, "OUTLOOK", true) == 0)
                    {
                        if (process.SessionId == sessionId)
                        {
                            throw new Exception(Resources.OutlookHasStartedThisIsNotPermittedAtMicro);
                        }
                    }
                }
            }
            
            if (Profile.SyncProperties.Direction == SyncDirection.OnlyCategoriesSync ||
                Profile.SyncProperties.Direction == SyncDirection.OnlyContactGroupsSync)   
            {
                // Category-only and contact-group-only runs need no data connection; the fields
                // are nulled so no object from an earlier call is used.
                dbProvider = null;
                dbConn = null;
                cmdTextBuilder = null;
            }
            else
            {
                switch (Profile.DbConnectionMethod)
                {
                    case DbConnectionMethod.SQL:
                        // The factory is resolved from the profile's provider name, and the
                        // connection opened here is closed after category and contact-group sync.
                        dbProvider = DbProviderFactories.GetFactory(profile.DbConnection.DbProviderResolved);
                        dbConn = dbProvider.CreateConnection();
                        dbConn.ConnectionString = profile.DbConnection.ConnectionStringDecryptedResolved;
                        dbConn.Open();

                            DbDataAdapter adapter = dbProvider.CreateDataAdapter();
                        DataTable dataTable = new DataTable();
                        DbCommand cmd = dbConn.CreateCommand();
                        // we'll always set the command timeout because it could happen that we would otherwise get
                        // a timeout when executing the whole sync job
                        if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
                        {
                            cmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                        }
                        if (profile.Table.UseUserdefinedSqlCommand)
                        {
                            cmd.CommandText = profile.Table.UserdefinedSelectCommandResolved;
                        }
                        else
                        {
                            cmd.CommandText = SqlCmdTextBuilder.GetSelectCmdMainTable(profile);
                        }
                        adapter.SelectCommand = cmd;
                        adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        if (profile.DbConnection.AlternativeDbSchemaComputing)
                        {
                            // it is a workaround. The result is not always quite right, but the primary key and column types 
                            // are correct (other way than adapter.FillSchema)
                            // there are situations (especially from MySQL), that FillSchema do not return correct
                            // column types
                            adapter.Fill(0, 1, dataTable);
                        }
                        else
                        {
                            // FillSchema with SchemaType.Source reads column definitions and the
                            // key without loading rows.
                            adapter.FillSchema(dataTable, SchemaType.Source);
                        }
                        // we determine the primary key data type now to pass it to the sync state context
                        // if the primary key of the db table has the (Text,Unicode=No) attribute we 
                        // need to convert every access operation to a sync state table to business item ids
                        // on the fly
                        pkDataType = dataTable.Columns[profile.PkProperties.PrimaryKeyField.Name].DataType;
                        // The command builder takes its column information from the schema table
                        // filled above.
                        cmdTextBuilder = new SqlCmdTextBuilder(profile, dataTable);
                        dbWebServiceSchemaHelper = null;
                        dbSharePointSchemaHelper = null;
                        dbSharePointWorker = null;
                        dbLdapWorker = null;
                        break;
                    case DbConnectionMethod.WebService:
                        // The web-service method only needs the schema helper; requests are built
                        // per item later.
                        dbWebServiceSchemaHelper = new DbWebServiceSchemaHelper(profile);
                        dbProvider = null;
                        dbConn = null;
                        cmdTextBuilder = null;
                        dbSharePointSchemaHelper = null;
                        dbSharePointWorker = null;
                        dbLdapWorker = null;
                        break;
                    case DbConnectionMethod.SharePoint:
                        dbProvider = null;
                        dbConn = null;
                        cmdTextBuilder = null;
                        dbWebServiceSchemaHelper = null;
                        dbSharePointSchemaHelper = new DbSharePointSchemaHelper(profile);
                        dbSharePointWorker = new DbSharePoint.DbSharePointWorker(profile);
                        // The SharePoint client context is set up now, so connection problems
                        // surface before any sync state is opened.
                        dbSharePointWorker.InitClientContext();
                        break;
                    case DbConnectionMethod.Ldap:
                        dbProvider = null;
                        dbConn = null;
                        cmdTextBuilder = null;
                        dbSharePointSchemaHelper = null;
                        dbSharePointWorker = null;
                        dbLdapWorker = new OutlookSyncDb.Ldap.DbLdapWorker(profile);
                        break;
                }
            }
            // Returns before the sync state context is created.
            if (Cancelled)
            {
                return;
            }
            // This context stays in the field for the step methods; a separate context is opened
            // below for the suppression list.
            syncStateDataContext = new SyncStateDataContext(profile.GetSyncStateConnectionProperties());
            profile.CreateStateIfNeeded(syncStateDataContext);
            
            switch (profile.SyncProperties.Direction)
            {
                // In both directions, the to-database steps run before the to-Outlook steps.
                case SyncDirection.Both:
                    runToDbSteps();
                    if (Cancelled)
                    {
                        return;
                    }

                    runToOutlookSteps();
                    if (Cancelled)
                    {
                        return;
                    }
                    break;
                case SyncDirection.FromOutlookToDb:
                    runToDbSteps();
                    if (Cancelled)
                    {
                        return;
                    }
                    break;
                case SyncDirection.FromDbToOutlook:
                    runToOutlookSteps();
                    if (Cancelled)
                    {
                        return;
                    }
                    break;
                case SyncDirection.OnlyCategoriesSync:
                case SyncDirection.OnlyContactGroupsSync:
                    break;
                default:
                    break;
            }
            if (Cancelled)
            {
                return;
            }

            // Both run while dbConn is still open; a false result becomes a warning at the end.
            var isCategorySyncDone = runCategorySync();
            var isContactGroupSyncDone = runContactGroupSync();

            if (dbConn != null)
            {                    
                dbConn.Close();
            }

            // The after-script runs only after dbConn has been closed.
            runAfterSqlScriptIfNeeded();

            // The analyser's debug log is written only at log level 3 or above.
            if (AppSettings.Default.LogLevel > 2)
            {
                analyser.WriteDebugLog();
            }

            // Sperrenlisten-Verwaltung für Microsoft-CRM-ähnliche Datenbanken
            // nach den new Items müssen die Items aus der gesamten Löschen-Liste der Sperrenliste hinzugefügt werden,
            // damit wenn der nächste Synchronisationslauf nach dem aktualisierungslauf stattfindet, die Items nicht gelöscht werden 
            using (SyncStateDataContext syncStateDataContext = new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
            {
                profile.CreateStateIfNeeded(syncStateDataContext); // erzeugen falls nicht vorhanden
                
                // bereitet die Sperrenliste in den Sync-Objektzustand vor
                foreach (IAnalysisItem item in analyser.SuppressedDeletionsForDbList)
                {
                    var syncItem = syncStateDataContext.SyncItems.FirstOrDefault(x => x.OutlookSourceKey == item.OutlookSourceKey);
                    if (syncItem != null)
                    {
                        syncItem.Type = syncItem.Type | SyncItemType.SuppressDeletionForDb;
                    }
                }
                // Nun den durch den Synchronisationslauf geänderten Objektzustand in die Datenbank schreiben
                // diese Methode ist 'teuer'
                syncStateDataContext.SaveChanges();
            }
            // Flag SuppressDbDeletionFixApplied setzen nun auch wenn Daten aus Outlook in die DB transferiert werden.
            // Dies ist wichtig, wenn einige Daten verloren gehen, weil z.B. zu wenige neue Plätze in der DB angelegt werden dürfen oder wegen sonstiger Probleme
            if (analyser.SuppressedDeletionsForDbList.Count > 0 || !profile.SyncProperties.SuppressInsertToDb)
            {
                profile.SuppressDbDeletionFixApplied = true;
            }

            // && binds tighter than ||, so parameters are saved when there is sync data and no
            // warning, or when SyncData is null or empty. With a warning and SyncData "abc",
            // nothing is saved.
            if (analyser.HasSyncData && !hasWarnings || string.IsNullOrEmpty(analyser.SyncData))
            {
                // EWS connectors and ICS runs also store the newly found Outlook items; otherwise
                // null is passed.
                if (profile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews || profile.SyncProperties.UseICS)
                {
                    profile.SaveIcsParameter(analyser.SyncData, newIcsOutlookItems);
                }
                else
                {
                    profile.SaveIcsParameter(analyser.SyncData, null);
                }
            }

            // Item-level resets delete the sync state; WritePkToOutlook and SetOnlyHashes only
            // clear the flag back to None.
            if (resetSyncFlag == ResetSyncFlag.OutlookItems ||
                resetSyncFlag == ResetSyncFlag.DbItems ||
                resetSyncFlag == ResetSyncFlag.BothSides)
            {
                profile.DeleteSyncState(true);
            }
            if (resetSyncFlag == ResetSyncFlag.WritePkToOutlook || resetSyncFlag == ResetSyncFlag.SetOnlyHashes)
            {
                profile.SetResetCmd(ResetSyncFlag.None, false);
            }
            // A pending removal is marked as done and the profile file is saved.
            if (profile.DynamicProfileSettings.RemoveItemsBeforeDeactivationState == SynchronizeProfile.DynamicProfile.RemoveItemsState.HasToBeRemoved)
            {
                profile.DynamicProfileSettings.RemoveItemsBeforeDeactivationState = SynchronizeProfile.DynamicProfile.RemoveItemsState.Removed;
                profile.SaveToFile(false, false);
            }

            // Logoff comes after all state is saved.
            outlookConnector.LogoffSession();


            // Set after the ICS decision above, so a failed category or contact-group sync does
            // not stop the ICS parameters from being saved.
            if (!isCategorySyncDone || !isContactGroupSyncDone)
            {
                hasWarnings = true; 
            }
            isDone = true;
        }

        #region subclasses for contact group sync

        /// <summary>
        /// Holds one distribution list for contact-group sync: its display name, entry id, simple
        /// members and the Redemption list item.
        /// </summary>
        private class ContactGroupProperties
        {
            public string DisplayName { get; set; }
            public string EntryId { get; set; }
            public List<MemberProperties> SimpleMemberList { get; set; }
            public Redemption.RDODistListItem DistList { get; set; }
        }

        /// <summary>
        /// A single member of a distribution list, with its address and display name.
        /// </summary>
        private class MemberProperties
        {

            public string Address { get; set; }
            public string Name { get; set; }

        }
        #endregion

        /// <summary>
        /// Labels passed to logErrorWarning that name the step that raised a warning;
        /// doPostInsertRequest uses PostInsertWebService.
        /// </summary>
        private enum LogWarningType
        {
            None,
            InsertToDb1,
            InsertToDb2,
            UpdateDb1,
            UpdateDb2,
            InsertOccurrenceToDb1,
            InsertOccurrenceToDb2,
            InsertOccurrenceToDb3,
            UpdateOccurrenceToDb1,
            UpdateOccurrenceToDb2,
            UpdateOccurrenceToDb3,
            DeleteOccurrenceToDb1,
            DeleteOccurrenceToDb2,
            DeleteDbItem1,
            DeleteDbItem2,
            DeleteOccurencesToDb1,
            DeleteOccurencesToDb2,
            DeleteOutlookItems1,
            ChangeOutlookItems1,
            ChangeOutlookItems2,
            SaveNewItemsToOutlook1,
            SaveNewItemsToOutlook2,
            SaveNewOrChangedOccurrencesToOutlook1,
            SaveNewOrChangedOccurrencesToOutlook2,
            DeleteOccurrencesToOutlook1,
            DeleteOccurrencesToOutlook2,
            PostInsertWebService,
            ResetOccurrencesToOutlook
        }
    }
}
