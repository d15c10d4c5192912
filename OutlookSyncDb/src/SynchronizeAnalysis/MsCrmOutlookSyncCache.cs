/*
 * Merges the contact links kept by a local CRM Outlook client's sync cache into this program's
 * sync state for one profile. MergeSyncState reads linked contact rows from the cache's
 * IdMappingTable. For each row it either handles a local deletion or writes a fresh SyncItem that
 * pairs the CRM id with the Outlook entry id. It works with three stores at once: the profile's
 * SQL Server source database, the cache database and the sync state context. For Exchange Web
 * Services profiles, the entry id is also converted to an EWS id.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;


namespace OutlookSyncDb.SynchronizeAnalysis
{
    public class MsCrmOutlookSyncCache
    {
        /// <summary>
        /// A fixed location under the user's roaming application data folder;
        /// OutlookClientIsAvailable only checks that this file exists.
        /// </summary>
        public static string OutlookSyncCachePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Microsoft\MSCRM\Client\OutlookSyncCache.sdf");

        public static bool OutlookClientIsAvailable => File.Exists(OutlookSyncCachePath);

        /// <summary>
        /// Asks the Exchange server to convert a MAPI entry id in the given mailbox to an EWS id,
        /// which takes one server call per conversion.
        /// </summary>
        private static string ConvertEntryIDToEwsID(ExchangeService service, string id, string mailbox)
        {
            return ((AlternateId)service.ConvertId(new AlternateId
            {
                Format = IdFormat.EntryId,
                UniqueId = id,
                Mailbox = mailbox
            }, IdFormat.EwsId)).UniqueId;
        }

        /// <summary>
        /// Returns true if any sync state row was removed or added, and throws when the cache file
        /// is missing.
        /// </summary>
        public static bool MergeSyncState(Profile profile)
        {
            var result = false;
            var isEws = profile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews;
            var olType = OutlookItemType.olContactItem;

            if (OutlookClientIsAvailable)
            {
                using (var sourceDbConnection = new SqlConnection(profile.DbConnection.ConnectionStringDecryptedResolved))
                using (var connection = new SqlCeConnection($"Data Source={OutlookSyncCachePath}"))
                {
                    sourceDbConnection.Open();

                    connection.Open();

                    var deleteCommand = new SqlCeCommand("DELETE FROM IdMappingTable WHERE CrmId = @CrmId", connection);
                    var deleteCrmIdParameter = new SqlCeParameter("@CrmId", SqlDbType.UniqueIdentifier);
                    deleteCommand.Parameters.Add(deleteCrmIdParameter);

                    // Only linked rows of the contact type are read. They are loaded fully into a
                    // DataTable before any row is deleted, so deletes below do not disturb the
                    // loop.
                    var selectCommand = new SqlCeCommand("SELECT CrmId, EntryId, IsDeletedLocally FROM IdMappingTable WHERE IsLinked = 1 AND Type = @Type", connection);
                    var typeParameter = new SqlCeParameter("Type", olType);
                    selectCommand.Parameters.Add(typeParameter);

                    var adapter = new SqlCeDataAdapter(selectCommand);
                    var idMappingTable = new DataTable();
                    adapter.Fill(idMappingTable);

                    ExchangeService service = null;
                    if (isEws)
                        service = EwsConnector.GetService(profile.OutlookConnection, EwsServiceType.Default);

                    using (var context = new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
                    {
                        profile.CreateStateIfNeeded(context);
                        
                        var subCommand = new SqlCommand("SELECT [SubscriptionId] FROM ContactBase WHERE [ContactId] = @PK", sourceDbConnection);
                        subCommand.Parameters.Add("@PK", SqlDbType.UniqueIdentifier);

                        // The sync items are read once as a snapshot. Items removed or added
                        // during the loop are not reflected here, so later cache rows are still
                        // matched against the original set.
                        var syncItems = context.SyncItems.ToArray();
                        foreach (DataRow syncCacheRow in idMappingTable.Rows)
                        {
                            // syncCacheRow["CrmId"] = DbItemPrimaryKey
                            // syncCacheRow["EntryId"] = OutlookItemEntryId

                            if (Convert.ToBoolean(syncCacheRow["IsDeletedLocally"]))
                            {
                                // first delete CRM record
                                if (!String.IsNullOrEmpty(Oem.OemHelpers.Settings.MsCrmSyncSqlCommandForDeletedOutlookItems))
                                {
                                    // The configured command receives the CRM id as @PK and runs
                                    // only when a command text is set.
                                    using (var sourceCommand =
                                        new SqlCommand(Oem.OemHelpers.Settings.MsCrmSyncSqlCommandForDeletedOutlookItems, sourceDbConnection)
                                        {
                                            Parameters = { { "@PK", SqlDbType.UniqueIdentifier } }
                                        })
                                    {
                                        sourceCommand.Parameters[0].Value = syncCacheRow["CrmId"];
                                        sourceCommand.ExecuteNonQuery();
                                    }
                                }

                                // then delete in IdMappingTable
                                if (Oem.OemHelpers.Settings.MsCrmSyncRemoveIsDeletedMappingRows)
                                {
                                    // Removing the mapping row is optional and controlled by a
                                    // setting.
                                    deleteCrmIdParameter.Value = syncCacheRow["CrmId"];
                                    deleteCommand.ExecuteNonQuery();
                                }

                                // OK, now we will also remove the sync record now, so that it will not be analysed twice in the future
                                context.SyncItems.RemoveRange(syncItems.Where(x => x.DbItemPrimaryKey == syncCacheRow["CrmId"].ToString() && x.OutlookItemEntryId == syncCacheRow["EntryId"].ToString()));

                                result = true;
                            }
                            else if (!syncItems.Any(x => x.DbItemPrimaryKey == syncCacheRow["CrmId"].ToString() && x.OutlookItemEntryId == syncCacheRow["EntryId"].ToString()))
                            {
                                // remove all sync cache items that refer to the CRM entry
                                // we will re-create it to ensure that the CRM entry will not be overridden
                                context.SyncItems.RemoveRange(syncItems.Where(x => x.DbItemPrimaryKey == syncCacheRow["CrmId"].ToString() || x.OutlookItemEntryId == syncCacheRow["EntryId"].ToString()));

                                result = true;

                                // Example: a row with CrmId K and EntryId E, with no sync item
                                // pairing both, removes every item keyed by K or by E and then
                                // adds one item for (K, E).
                                var item = new SyncItem();

                                // check whether this item was deleted
                                subCommand.Parameters[0].Value = syncCacheRow["CrmId"];
                                int dbHashCode;
                                int olHashCode;

                                // ExecuteScalar gives null when no contact row exists and DBNull
                                // when SubscriptionId is null, and both take the first branch. In
                                // either branch, exactly one side gets
                                // Analyzer.ItemIsNotChangedHashCode and the other gets 0.
                                if ((subCommand.ExecuteScalar() ?? DBNull.Value) == DBNull.Value)
                                {
                                    dbHashCode = 0;
                                    olHashCode = Analyzer.ItemIsNotChangedHashCode;
                                }
                                else
                                {
                                    dbHashCode = Analyzer.ItemIsNotChangedHashCode;
                                    olHashCode = 0;
                                }

                                item.DbItemPrimaryKey = syncCacheRow["CrmId"].ToString();
                                item.OutlookItemEntryId = syncCacheRow["EntryId"].ToString();
                                item.OutlookItemHashCode = olHashCode;
                                item.DbItemHashCode = dbHashCode;

                                // The EWS id is stored as the source key only for EWS profiles;
                                // service is null otherwise.
                                if (isEws)
                                    item.OutlookSourceKey = ConvertEntryIDToEwsID(service, syncCacheRow["EntryId"].ToString(), profile.OutlookConnection.EwsAutodiscoverEmailAddressResolved);

                                context.SyncItems.Add(item);
                                result = true;
                            }

                            // result is never reset inside the loop, so once any row has changed
                            // the state, SaveChanges runs after every later row as well.
                            if (result)
                                context.SaveChanges();
                        }
                    }
                }

                return result;
            }

            // Reached only when the cache file is absent.
            throw new Exception("OutlookSyncCache.sdf not found!");
        }
    }
}
