/*
 * Migrates loaded profiles from older versions and provides the profile's lifecycle helpers:
 * password prompting, SQL parameter syntax conversion, deletion of profiles and their sync state,
 * child-profile lookup and cloning, folder-path resolution and the settings hash. updateProfile
 * validates the version, takes an update lock, backs up the file and applies version-gated steps
 * in ascending order to both the profile and its sync-state database. It saves once at the end,
 * and only if every required step succeeded. Deletion works recursively from parent profiles to
 * child profiles and then to the sync-state rows keyed by each profile's Uid.
 */
using TelteZa.SharedDb;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelteZa.SynchronizeProfile.Forms;
using OutlookSyncDb.Common;
using OutlookSyncDb.LiveSync;
using OutlookSyncDb.Log;
using OutlookSyncDb.Oem;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeWorker;
using OutlookSyncDb.Tasks;
using System.Text.RegularExpressions;
using OutlookSyncDb.Properties;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using OutlookSyncDb.Licensing;
using Microsoft.Data.Sqlite;
using TelteZa.Shared;

namespace OutlookSyncDb.SynchronizeProfile
{
    public partial class Profile : IWorkItem
    {
        /// <summary>
        /// Upgrades a deserialized profile to CurrentVersion in place. With saveChanges false, all
        /// changes stay in memory; with true, the profile is renamed to profileName if needed and
        /// written back, unless a state-database migration failed.
        /// </summary>
        private static void updateProfile(ref Profile profile, string profileName, bool saveChanges)
        {
            var wasNameChanged = false;
            // Versions below 24 and versions newer than this build are rejected outright.
            if (profile.Version < 24)
            {
                throw new Exception(string.Format(Resources.VeryOldProfile, profile.ProfileName));
            }
            if (profile.Version > CurrentVersion)
            {
                throw new Exception(Resources.TheProfileIsCreatedWithANewerVersion);
            }
            // rename the profile
            if (saveChanges && profile.ProfileName != profileName)
            {
                profile.ProfileName = profileName;
                // LoadProfile passes the requested name, so a profile whose stored name differs
                // from it is saved even when its version is current.
                wasNameChanged = true;
            }
            // An OEM Wice profile with OEM fields version below 1 also forces the update path
            // below.
            var migrateWice = (profile.OemFields?.OemType == OemFieldsType.Wice && profile.OemFields?.Version < 1);
            // is the update neecessary?
            if (profile.Version == CurrentVersion && !migrateWice && !wasNameChanged)
            {
                return;
            }
            // lock the profile file against other SA (then saveChanges in forms is not possible)
            using (new SingleRunInstance(false, profile.UpdateLockMutexName, out var isSuccessful))
            {
                // The lock is taken without waiting; if another process holds it, loading fails
                // with ProfileIsUsed.
                if (!isSuccessful)
                {
                    throw new Exception(string.Format(Resources.ProfileIsUsed, profile.ProfileName));
                }

                // backup profile file (once per update)
                if (saveChanges && profile.Version < CurrentVersion)
                {
                    // The backup replaces the file's extension with "SyncProfile.bak" and
                    // overwrites any earlier backup. A rename-only or Wice-only update makes no
                    // backup.
                    var path = GetProfileFilePath(profileName);
                    File.Copy(path, Path.ChangeExtension(path, "SyncProfile.bak"), true);
                }

                #region v24->v86
                /* Attention: profile.Uid has to be present in these steps!
                 * new profiles do already have an uid
                 * older profiles receive a new uid here */
                migrateProfileToV86(ref profile, saveChanges);
                #endregion

                #region v86,v87->v98
                // prepare everything before we save the profile
                // migrate states between v86 and v98
                if (profile.StateDbExists() & saveChanges && GetDbVersion(profile) <= 87)
                {
                    try
                    {
                        // Creates the EF Core migrations history table on SQL Server if it is
                        // missing, so that the later Database.Migrate call sees a known history.
                        if (profile.GetSyncStateConnectionProperties().DbType == SyncStateDbType.SqlServer)
                        {
                            using (var sqlConn = new SqlConnection(profile.GetSyncStateConnectionProperties().ConnectionString))
                            {
                                sqlConn.Open();
                                var updateCmd = new SqlCommand()
                                {
                                    Connection = sqlConn,
                                    CommandText = @"IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '__EFMigrationsHistory')
BEGIN
CREATE TABLE[dbo].[__EFMigrationsHistory] ([MigrationId] NVARCHAR (150) NOT NULL, [ProductVersion] NVARCHAR(32)  NOT NULL);
ALTER TABLE [dbo].[__EFMigrationsHistory] ADD CONSTRAINT [PK___EFMigrationsHistory] PRIMARY KEY CLUSTERED ([MigrationId] ASC);
END"
                                };
                                updateCmd.ExecuteNonQuery();
                                // If the history is empty, the two initial migrations are recorded
                                // as applied and the Type column they would have added is created
                                // directly. Database.Migrate then skips them instead of trying to
                                // recreate the existing tables.
                                updateCmd.CommandText = @"IF NOT EXISTS (SELECT * FROM [dbo].[__EFMigrationsHistory])
BEGIN
INSERT INTO [dbo].[__EFMigrationsHistory] ([MigrationId], [ProductVersion]) VALUES ('20170504082017_Init', '1.1.2');
INSERT INTO [dbo].[__EFMigrationsHistory] ([MigrationId], [ProductVersion]) VALUES ('20170518110142_SyncItemType', '1.1.2');
ALTER TABLE [dbo].[SyncItems] ADD [Type] int DEFAULT 0 NOT NULL;
END";
                                updateCmd.ExecuteNonQuery();
                            }
                        }
                        else if (profile.GetSyncStateConnectionProperties().DbType == SyncStateDbType.SqlServerCompact)
                        {
                            using (var sqlConn = new SqlCeConnection(profile.GetSyncStateConnectionProperties().ConnectionString))
                            {
                                sqlConn.Open();
                                var updateCmd = new SqlCeCommand
                                {
                                    Connection = sqlConn
                                };
                                try
                                {
                                    // On SQL Server Compact only the Type column is added. A
                                    // failure (for example when the column already exists) is
                                    // ignored.
                                    updateCmd.CommandText = $"ALTER TABLE [SyncItems] ADD COLUMN [Type] int DEFAULT 0 NOT NULL;";
                                    updateCmd.ExecuteNonQuery();
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        // we have a SQLite DB now, migrate it if necessary (if mode is not MDF anymore)
                        if (!profile.UseMdfSyncStateConnection)
                        {
                            SyncStateMover.MoveSyncStateDb(profile);
                        }
                    }
                    catch (Exception e)
                    {
                        profile.LogWriter.WriteWithRef(Resources.ErrorMigrateStateDb, e, EventIdType.ErrorMigrateStateDb);
                        // if we cancel, the next SA run will again try to migrate the statedb=>required
                        saveChanges = false;
                    }
                }

                // new EWS recurrence option
                if (profile.Version <= 88)
                {
                    // The old ignore-recurrences flag maps to None; otherwise recurrences are
                    // resolved by pattern.
                    profile.EwsFolder.RecurrencesMethod =
                        profile.EwsFolder.IgnoreRecurrencesOld ? EwsRecurrencesMethod.None : EwsRecurrencesMethod.ResolveRecurrencesPattern;
                    if (saveChanges && profile.StateDbExists())
                    {
                        try
                        {
                            // The last filter settings are refreshed because the recurrence method
                            // changed. A failure is only logged as a warning and does not stop the
                            // save.
                            using (var syncStateDataContext = new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
                            {
                                profile.SaveLastFilterSettings(syncStateDataContext);
                            }
                        }
                        catch (Exception e)
                        {
                            profile.LogWriter.WriteWithRef(Resources.WarningRefreshStateDb, e, EventIdType.ErrorMigrateStateDb);
                        }
                    }
                }

                // EWS Credentials different to SA Credentials
                if (profile.Version <= 89)
                {
                    // The old boolean becomes the credentials type: explicit credentials when it
                    // was set, the current Windows user otherwise.
                    profile.OutlookConnection.EwsCredentialsType =
                        profile.OutlookConnection.EwsUseOtherCredentialsOld ? EwsCredentialsType.ExplicitCredentials : EwsCredentialsType.CurrentWindowsUser;
                }

                // own set of get-fields for WebService
                if (profile.Version <= 91)
                {
                    // The web-service field list moves into the GetItems request, and the old
                    // location is cleared.
                    profile.DbWebService.GetItemsRequest.Fields = profile.DbWebService.Fields;
                    profile.DbWebService.Fields = null;
                }

                if (profile.Version <= 92)
                {
                    // Each old top-level web-service setting is copied into CommonProperties and
                    // then reset, and the data format falls back to JSON.
                    profile.DbWebService.CommonProperties.DataFormat = profile.DbWebService.DataFormatOld;
                    profile.DbWebService.CommonProperties.ErrorXPath = profile.DbWebService.ErrorXPathOld;
                    profile.DbWebService.CommonProperties.PasswordEncrypted = profile.DbWebService.PasswordEncryptedOld;
                    profile.DbWebService.CommonProperties.User = profile.DbWebService.UserOld;
                     profile.DbWebService.CommonProperties.XmlNamespaces = profile.DbWebService.XmlNamespaces;
                    profile.DbWebService.DataFormatOld = OutlookSyncDb.SynchronizeProfile.DbWebService.ReaderWriterDataFormat.JSON;
                    profile.DbWebService.ErrorXPathOld = null;
                    profile.DbWebService.PasswordEncryptedOld = null;
                    profile.DbWebService.UserOld = null;
                    profile.DbWebService.XmlNamespaces = null ;

                }

                // convert old body field chars to new
                if (profile.Version <= 93)
                {
                    // With any XML body mapping fields present, the tags follow the old tag
                    // format; otherwise angle brackets are used. A TagFormatOld value outside the
                    // listed cases leaves the tags unchanged.
                    var hasXmlMappingFields = profile.StdFieldRelations.Where(x => x.OutlookField.IsBodyField).Count() > 0;
                    // no start/end tags present => if an XML mapping field was set, use old start/end tags, use new tags
                    for (int i = 0; i < BodyFieldSettings.FieldCount; i++)
                    {
                        if (hasXmlMappingFields)
                        {
                            switch (profile.BodyFieldSettings.TagFormatOld)
                            {
                                case BodyFieldTagFormat.Sharp:
                                    profile.BodyFieldSettings.SetTags("#", "#");
                                    break;
                                case BodyFieldTagFormat.AngleBrace:
                                    profile.BodyFieldSettings.SetTags("<", ">");
                                    break;
                                case BodyFieldTagFormat.Brace:
                                    profile.BodyFieldSettings.SetTags("{", "}");
                                    break;
                                case BodyFieldTagFormat.RoundBracket:
                                    profile.BodyFieldSettings.SetTags("(", ")");
                                    break;
                                case BodyFieldTagFormat.SquareBracket:
                                    profile.BodyFieldSettings.SetTags("[", "]");
                                    break;
                            }
                        }
                        else
                        {
                            profile.BodyFieldSettings.SetTags("<", ">");
                        }
                    }
                }

                // Cleaning up garbage in statedb
                if (profile.StateDbExists() & saveChanges && profile.GetSyncStateConnectionProperties().DbType == SyncStateDbType.Sqlite && profile.Version == 95)
                {
                    using (SqliteConnection sqlConnPrimary = new SqliteConnection(profile.GetSyncStateConnectionProperties().ConnectionString))
                    {
                        sqlConnPrimary.Open();
                        // remove garbage
                        try
                        {
                            // Deletes parameter rows whose ProfileId is stored as a blob. A
                            // failure is swallowed so that the conversion below still runs.
                            var nukeCmd = new SqliteCommand("delete from SyncParameters where typeof(ProfileId) == 'blob'", sqlConnPrimary);
                            nukeCmd.ExecuteNonQuery();
                        }
                        catch (Exception)
                        {
                        }
                        // Each table and column pair comes from this fixed list and is put into
                        // the SQL text directly; the values are passed as parameters.
                        foreach (var tableItem in new[] { (table: "DeletedOccurrenceItem", field: "ProfileId"), (table: "DeletedOccurrenceItem", field: "MasterId"), (table: "InsertedIcsItems", field: "ProfileId"), (table: "ModifiedOccurrenceItem", field: "ProfileId"), (table: "ModifiedOccurrenceItem", field: "MasterId"), (table: "PagedAttachments", field: "ProfileId"), (table: "SyncErrorItem", field: "ProfileId"), (table: "SyncErrorItem", field: "RecurrenceMasterId"), (table: "DeletedOccurrenceItem", field: "ProfileId"), (table: "DeletedOccurrenceItem", field: "MasterId"), (table: "SyncItems", field: "ProfileId"), (table: "SyncItems", field: "RecurrenceMasterId"), (table: "SyncParameters", field: "ProfileId") })
                        {
                            // Rewrites this profile's ids stored as upper-case GUID text into the
                            // blob form from Guid.ToByteArray. Text ids in another case or of
                            // other profiles are not matched.
                            var resetCmd = new SqliteCommand($"Update {tableItem.table} Set {tableItem.field}=@para where typeof({tableItem.field}) == 'text' and {tableItem.field}=@uidText", sqlConnPrimary);
                            var locPara = new SqliteParameter("@para", SqliteType.Blob);
                            locPara.Value = profile.Uid.ToByteArray();
                            resetCmd.Parameters.Add(locPara);
                            resetCmd.Parameters.Add(new SqliteParameter("@uidText", profile.Uid.ToString().ToUpper()));
                            resetCmd.ExecuteNonQuery();
                        }
                    }
                }
                #endregion

                // migrate EWS ispublic option
                if (profile.Version <= 97)
                {
                    // The public-folder flag is set only if the old flag was set and the folder
                    // method is PublicSubFolder or FolderId.
                    profile.OutlookConnection.EwsIsPublicFolder =
                        profile.EwsFolder.IsPublicFolderOld && (profile.EwsFolder.FolderMethod == FolderResolveMethodEws.PublicSubFolder || profile.EwsFolder.FolderMethod == FolderResolveMethodEws.FolderId);
                }

                if (saveChanges)
                {
                    // The version is raised only when saving, while the update lock is still held;
                    // an in-memory-only load keeps its old version number.
                    profile.Version = Profile.CurrentVersion;
                    profile.SaveToFile(false, false);
                }
            }
        }
        /// <summary>
        /// Returns Success at once when no password is set or when lastPassword already matches an
        /// accepted value. Otherwise it shows a dialog: a wrong entry gives Wrong, and cancelling
        /// gives Canceled.
        /// </summary>
        public  CheckPasswordResult CheckPassword(ref string lastPassword)
        {
            if (!string.IsNullOrEmpty(Password))
            {
                if (lastPassword == Password || lastPassword == universalPassword)
                {
                    return CheckPasswordResult.Success;
                }
                using (var pwfrm = new ProfilePasswordDialog())
                if (pwfrm.ShowDialog() == DialogResult.OK)
                {
                    if (pwfrm.Password != Password && pwfrm.Password != universalPassword)
                    {
                        return CheckPasswordResult.Wrong;
                    }
                    // The accepted entry is passed back through the ref parameter, so the caller
                    // can skip the dialog on its next check.
                    lastPassword = pwfrm.Password;
                }
                else
                {
                    return CheckPasswordResult.Canceled;
                }
            }
            return CheckPasswordResult.Success;
        }
        public string ConvertToNewSqlSyntax(string oldSqlText)
        {
            if (oldSqlText == null)
            {
                return null;
            }
            var res = oldSqlText;
            // Names are processed longest first, so "@NameLong" is wrapped before "Name" is tried.
            // The wrapped text no longer has "@" right before "NameLong", which keeps the shorter
            // name from matching inside it.
            foreach (var s in StdFieldRelations.AssignedDbList.Select(x => x.DbField.Name).Union(UserFieldRelations.AssignedList.Select(x => x.DbField.Name)).Distinct().Union(new[] { "PK" }).OrderByDescending(x => x.Length).ToList())
            {
                // replace all @... that are not in a ms sql statement, e.g. @@rowcount and not escaped...
                res = Regex.Replace(res, $@"(?<![\\])@{Regex.Escape(s)}", $"|at-token|{s}|at-token|");
            }

            // The placeholder keeps the already converted tokens from being touched by the "\@"
            // unescaping; it becomes "@" only after that step.
            return res.Replace(@"\@", "@").Replace("|at-token|", "@");
        }
        public void CreateStateIfNeeded(SyncStateDataContext syncStateDataContext)
        {
            // EF Core's Migrate creates the state database if needed and applies any pending
            // migrations.
            syncStateDataContext.Database.Migrate();
        }
        public  void DeleteChildProfiles()
        {
            // Finds every child profile whose ParentUid is this profile's Uid by reading all
            // profiles from disk, and deletes each one's files and state.
            var cProfiles = GetProfileList(false, false, false).Where(x => x.DynamicProfileSettings.Type == DynamicProfileType.Child && x.DynamicProfileSettings.ParentUid == Uid);
            foreach (var cp in cProfiles)
            {
                cp.DeleteFiles();
            }
        }
        public void DeleteDeactivatedChildProfiles(List<Profile> profiles)
        {
            // Works on the supplied list instead of reading from disk, and deletes only the
            // children marked as deactivated.
            var cProfiles = profiles.Where(x => x.DynamicProfileSettings.Type == DynamicProfileType.Child && x.DynamicProfileSettings.ParentUid == Uid && x.DynamicProfileSettings.IsDeactivated);
            foreach (var cp in cProfiles)
            {
                cp.DeleteFiles();
            }
        }
        public void DeleteErrorItems()
        {
            if (StateDbExists())
            {
                using (var syncStateDataContext = new SyncStateDataContext(this.GetSyncStateConnectionProperties()))
                {
                    syncStateDataContext.SyncErrorItems.RemoveRange(syncStateDataContext.SyncErrorItems.Where(x => x.ProfileId == Uid));
                    syncStateDataContext.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Deletes the profile file, its scheduled task and its sync state, recursing first into
        /// dependent profiles.
        /// </summary>
        public  void DeleteFiles()
        {
            if (DynamicProfileSettings.Type == DynamicProfileType.Parent)
            {
                foreach (var p in GetCurrentChildProfiles())
                {
                    p.DeleteFiles();
                }
            }
            else if (DynamicProfileSettings.Type == DynamicProfileType.Child && string.IsNullOrEmpty(DynamicProfileSettings.OutlookFolderId) && DynamicProfileSettings.GenerateSubFolderProfiles)
            {
                // A child profile with no Outlook folder id that generates subfolder profiles also
                // deletes its siblings that share its parent, key value and data-source key and
                // have a folder id set.
                foreach(var p in GetProfileList(false, false, false).Where(x => x.DynamicProfileSettings.ParentUid == DynamicProfileSettings.ParentUid && x.DynamicProfileSettings.KeyValue == DynamicProfileSettings.KeyValue && x.DynamicProfileSettings.MultiDataSourceItemKey == DynamicProfileSettings.MultiDataSourceItemKey && !string.IsNullOrEmpty(x.DynamicProfileSettings.OutlookFolderId)))
                {
                    p.DeleteFiles();
                }
            }
            
            if (File.Exists(ProfileFilePath))
            {
                File.Delete(ProfileFilePath);
                // The scheduled task is removed only when the profile file existed.
                if (ScheduledTaskHelpers.IsTaskPresent(new DisplayProfileSelection(this)))
                {
                    ScheduledTaskHelpers.DeleteScheduledTask(new DisplayProfileSelection(this));
                }
            }

            // resetStoreInfo is false here because a reset would call SaveToFile and recreate the
            // file that was just deleted.
            DeleteSyncState(false);
        }
        public  void DeleteSyncState(bool resetStoreInfo = true)
        {
            DeleteSyncState(GetSyncStateConnectionProperties(), resetStoreInfo);
        }
        /// <summary>
        /// Removes every row for this Uid from the seven state tables and commits them with one
        /// SaveChanges. This is skipped when StateDbExists reports no database.
        /// </summary>
        public  void DeleteSyncState(SyncStateConnectionProperties syncStateConnectionProperties, bool resetStoreInfo = true)
        {
            if (StateDbExists())
            {
                using (var syncStateDataContext = new SyncStateDataContext(syncStateConnectionProperties))
                {
                    syncStateDataContext.DeletedOccurrenceItems.RemoveRange(syncStateDataContext.DeletedOccurrenceItems.Where(x => x.ProfileId == Uid));
                    syncStateDataContext.InsertedIcsItems.RemoveRange(syncStateDataContext.InsertedIcsItems.Where(x => x.ProfileId == Uid));
                    syncStateDataContext.ModifiedOccurrenceItems.RemoveRange(syncStateDataContext.ModifiedOccurrenceItems.Where(x => x.ProfileId == Uid));
                    syncStateDataContext.PagedAttachments.RemoveRange(syncStateDataContext.PagedAttachments.Where(x => x.ProfileId == Uid));
                    syncStateDataContext.SyncItems.RemoveRange(syncStateDataContext.SyncItems.Where(x => x.ProfileId == Uid));
                    syncStateDataContext.SyncParameters.RemoveRange(syncStateDataContext.SyncParameters.Where(x => x.ProfileId == Uid));
                    syncStateDataContext.SyncErrorItems.RemoveRange(syncStateDataContext.SyncErrorItems.Where(x => x.ProfileId == Uid));
                    syncStateDataContext.SaveChanges();
                }
            }

            // Clearing StoreInfo saves the profile file as well.
            if (resetStoreInfo)
            {
                StoreInfo = null;
                SaveToFile(false, false);
            }           
        }       
        /// <summary>
        /// Adds the primary and temporary key fields to the assigned fields, then removes
        /// duplicates using DbFieldProperties' equality.
        /// </summary>
        public  List<DbFieldProperties> GetAllUsedFields()
        {
            var usedFields = GetAssignedDbFields();
            if (PkProperties.HasPrimaryKeyField())
            {
                usedFields.Add(PkProperties.PrimaryKeyField); 
            }
            if (PkProperties.HasTempKeyField())
            {
                usedFields.Add(PkProperties.TempKeyField);
            }

            return usedFields.Distinct().ToList();
        }
        /// <summary>
        /// Collects the database fields of assigned standard and user relations that have a
        /// non-empty name. Duplicates are kept.
        /// </summary>
        public List<DbFieldProperties> GetAssignedDbFields()
        {
            var usedFields = new List<DbFieldProperties>();
            foreach (var item in StdFieldRelations.AssignedFullList)
            {
                if (item.HasDbField())
                {
                    usedFields.Add(item.DbField);
                }
            }

            foreach (var item in UserFieldRelations.AssignedList)
            {
                if (item.HasDbField())
                {
                    usedFields.Add(item.DbField);
                }
            }

            return usedFields;
        }
        /// <summary>
        /// E.g. base "Sales" and key "42" give "Sales (42)"; with data source "A" it becomes "Sales
        /// [A] (42)"; adding folder "Inbox" gives "Sales [A] (42) @ Inbox". Invalid file-name
        /// characters are then removed.
        /// </summary>
        public static string GetChildName(string profileBaseName, string key, string dataSourceKey, string outlookFolderName)
        {
            var name = string.IsNullOrEmpty(dataSourceKey) ? string.Format("{0} ({1})", profileBaseName, key) : string.Format("{0} [{2}] ({1})", profileBaseName, key, dataSourceKey);
            if (!string.IsNullOrEmpty(outlookFolderName))
            {
                name += " @ " + outlookFolderName;
            }
            return FileHelpers.RemoveInvalidCharsFromFileName(name);
        }
        public Profile[] GetCurrentChildProfiles()
        {
            // Reads all profiles from disk. Each child profile is expected to have a ParentUid,
            // because .Value is read.
            return GetProfileList(false, false, false).Where(x => x.DynamicProfileSettings.Type == DynamicProfileType.Child && x.DynamicProfileSettings.ParentUid.Value == this.Uid).ToArray();
        }
        public  Profile[] GetCurrentChildProfiles(List<Profile> profileList)
        {
            return profileList.Where(x => x.DynamicProfileSettings.Type == DynamicProfileType.Child && x.DynamicProfileSettings.ParentUid.Value == this.Uid).ToArray();
        }
        /// <summary>
        /// Makes a deep copy through an XML round trip and rebinds its back-references. It then
        /// turns the copy into a child for dynKey and resolves its dynamic values from the data
        /// table.
        /// </summary>
        private  Profile getDynClone(string dynKey, System.Data.DataTable dataTable)
        {
            var clone = Serializer.GetFromXml<Profile>(Serializer.GetXml<Profile>(this));
            clone.setInternalReferences();
            clone.DynamicProfileSettings.KeyValue = dynKey;
            clone.DynamicProfileSettings.Type = DynamicProfileType.Child;
            clone.DynamicProfileSettings.ResolveValues(dataTable);
            return clone;
        }
        /// <summary>
        /// Expands a leading folder token into the matching special folder and creates the
        /// directory if it is missing. Each Substring length equals its token's length, e.g.
        /// "|MyDocuments|Sync" becomes Documents\Sync. Strings without a token are used as given.
        /// </summary>
        public static string GetFolderPathFromFolderString(string folderString)
        {
            string path;
            if (folderString.StartsWith("|MyDocuments|"))
            {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), folderString.Substring(13));
            }
            else if (folderString.StartsWith("|LocalApplicationData|"))
            {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), folderString.Substring(22));
            }
            else if (folderString.StartsWith("|CommonApplicationData|"))
            {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), folderString.Substring(23));
            }
            else if (folderString.StartsWith("|AppPathUserSid|"))
            {
                // The current Windows user's SID is appended as a last folder below the
                // application path, so each user gets a separate directory.
                path = Path.Combine(Path.Combine(Application.StartupPath, folderString.Substring(16)), System.Security.Principal.WindowsIdentity.GetCurrent().User.ToString());
            }
            else
            {
                path = folderString;
            }

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
        private static int getHash(Profile profile)
        {
            // XORs the hashes of the SQL commands, connection and impersonation settings and the
            // encrypted password, with null strings counting as 0. The "a" and "b" suffixes keep
            // two equal connection strings from cancelling each other to 0 under XOR, and a null
            // connection string hashes as "a" or "b" instead of 0.
            return getHashFromString(profile.UserdefinedSqlCommands.DeleteCommand) ^
            getHashFromString(profile.UserdefinedSqlCommands.UpdateCommand) ^
            getHashFromString(profile.UserdefinedSqlCommands.InsertCommand) ^
            getHashFromString(profile.Table.UserdefinedSelectCommand) ^
            profile.Table.UseUserdefinedSqlCommand.GetHashCode() ^
            getHashFromString(profile.DbConnection.ConnectionStringEncrypted + "a") ^
            profile.DbConnection.UseConnectionFromDynDb.GetHashCode() ^
            getHashFromString(profile.DynamicProfileSettings.ConnectionStringEncrypted + "b") ^
            getHashFromString(profile.OutlookConnection.EwsImpersonationId) ^
            getHashFromString(profile.OutlookConnection.EwsDelegatorsEmailAddress) ^
            getHashFromString(profile.PasswordEncrypted);
        }
        private static int getHashFromString(string text)
        {
            return text == null ? 0 : text.GetHashCode();
        }
        public List<string> GetIcsInsertsFromLastSync()
        {
            // Reads back the inserted-item keys that SaveIcsParameter stored for this profile.
            using (var syncStateDataContext = new SyncStateDataContext(GetSyncStateConnectionProperties()))
            {
                return syncStateDataContext.InsertedIcsItems.Where(x => x.ProfileId == Uid).Select(x => x.OutlookSourceKey).ToList();
            }
        }
        /// <summary>
        /// Generates the ICS USER parameter of the profile
        /// </summary>
        public string GetIcsParameter() => GetIcsParameter(false);
    }
}
