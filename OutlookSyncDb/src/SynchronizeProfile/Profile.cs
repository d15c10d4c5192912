/*
 * The profile's own state: everything that is saved in its .SyncProfile file (XmlSerializer through
 * TelteZa.Shared.Serializer) and the paths, names and keys derived from it. The other partial files
 * of Profile hold the behaviour (load, update, save, state, validation, dynamic profiles).
 *
 * Files: a profile named N lives in ProfileFolder as N.SyncProfile; its SQLite sync state beside it as
 * N.State.db (or __Common.State.db for all profiles with UseCommonSyncStateDb), the legacy SQL Server
 * Compact state as N.State.sdf. ProfileFolder is AppSettings.Default.ProfilesPath with its |...|
 * prefix expanded (GetFolderPathFromFolderString).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using OutlookSyncDb.Common;
using OutlookSyncDb.LiveSync;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using OutlookSyncDb.SynchronizeProfile.Ldap;
using OutlookSyncDb.SynchronizeProfile.SharePoint;
using TelteZa.Shared;

namespace OutlookSyncDb.SynchronizeProfile
{
    public partial class Profile : IWorkItem
    {
        #region constants

        /// <summary>
        /// The profile format version this program writes; older files are migrated on load.
        /// </summary>
        public const int CurrentVersion = 98;

        public const string SyncProfileExtension = ".SyncProfile";
        public const string SyncStateExtension = ".State.db";
        public const string SyncStateCeExtension = ".State.sdf";
        public const string MgtDynDbExtension = ".DynProfile.db";

        /// <summary>
        /// The profile folder used when the settings are shared by all users.
        /// </summary>
        public static string SharedProfileFolder => $"|CommonApplicationData|{Constants.AppName}";

        /// <summary>
        /// Key of the encrypted sync-state connection strings in the application settings.
        /// </summary>
        public static string SyncStateConnStringPw => "<connection-string-key>";

        // keys of the SyncParameters rows of a profile in its sync state
        private const string icsDataKey = "IcsData";
        private const string lastFilterSettingsKey = "LastFilterSettings";
        private const string lastSyncDateKey = "LastSyncDate";
        private const string lastSyncDurationKey = "LastSyncDuration";
        private const string lastSyncResultKey = "LastSyncResult";
        private const string lastSyncProcessId = "LastSyncProcessId";
        private const string resetCmdKey = "ResetCmd";
        private const string hashCodeCultureKey = "HashCodeCulture";
        private const string dbVersionKey = "DbVersion";

        /// <summary>
        /// The maker's password that unlocks every protected profile; it is not known here, so it is a random value
        /// that nobody can type.
        /// </summary>
        private static readonly string universalPassword = Guid.NewGuid().ToString("N");

        #endregion

        private Log.LogWriter logWriter;

        public Profile()
        {
            Uid = Guid.NewGuid();
            Version = CurrentVersion;
            Enabled = true;
            OutlookConnection = new OutlookSessionProperties();
            RdoFolder = new RdoFolderProperties();
            EwsFolder = new EwsFolderProperties();
            DbConnectionMethod = DbConnectionMethod.SQL;
            DbConnection = new DbConnectionProperties();
            Table = new TableProperties();
            PkProperties = new PrimaryKeyProperties();
            StdFieldRelations = new StdFieldRelationList();
            UserFieldRelations = new UserFieldRelationList();
            UserdefinedSqlCommands = new SqlCommands();
            SyncProperties = new SynchronizeProperties();
            AttachmentSettings = new AttachmentSyncSettings();
            DbWebService = new DbWebServiceProperties();
            DbSharePoint = new DbSharePointProperties();
            DbLdap = new LdapConnectionProperties();
            DynamicProfileSettings = new DynamicSettings();
            ContactLinkSettings = new ContactLinkSettings();
            BodyFieldSettings = new BodyFieldSettings();
            TextSubstitutions = new TextSubstitutions();
            EncryptedTextSubstitutions = new List<EncryptedTextSubstitution>();
            WizardProperties = new WizardProperties();
            TempText = "#TEMP#";
            // Set here, as XmlSerializer runs this constructor too: the other parts write through the field.
            logWriter = new Log.LogWriter(this);
            setInternalReferences();
        }

        #region saved settings

        public string ProfileName { get; set; }

        public Guid Uid { get; set; }

        public int Version { get; set; }

        public bool Enabled { get; set; }

        public string ProfileGroup { get; set; }

        /// <summary>
        /// The template the profile was created from ("None" or empty for none).
        /// </summary>
        public string ProfileTemplate { get; set; }

        /// <summary>
        /// Kept for the wizard, which binds its description, hint link, template version and lock fields to these names.
        /// </summary>
        public string Description { get; set; }

        public string HintUrl { get; set; }

        public string TemplateVersion { get; set; }

        public string LockIdentifier { get; set; }

        /// <summary>
        /// Keep synchronizing on EWS change notifications.
        /// </summary>
        public bool LiveSync { get; set; }

        public OutlookSessionProperties OutlookConnection { get; set; }

        public RdoFolderProperties RdoFolder { get; set; }

        public EwsFolderProperties EwsFolder { get; set; }

        public DbConnectionMethod DbConnectionMethod { get; set; }

        public DbConnectionProperties DbConnection { get; set; }

        public TableProperties Table { get; set; }

        public PrimaryKeyProperties PkProperties { get; set; }

        public StdFieldRelationList StdFieldRelations { get; set; }

        public UserFieldRelationList UserFieldRelations { get; set; }

        public SqlCommands UserdefinedSqlCommands { get; set; }

        public SynchronizeProperties SyncProperties { get; set; }

        public AttachmentSyncSettings AttachmentSettings { get; set; }

        public DbWebServiceProperties DbWebService { get; set; }

        public DbSharePointProperties DbSharePoint { get; set; }

        public LdapConnectionProperties DbLdap { get; set; }

        public DynamicSettings DynamicProfileSettings { get; set; }

        public ContactLinkSettings ContactLinkSettings { get; set; }

        public BodyFieldSettings BodyFieldSettings { get; set; }

        public OemFields OemFields { get; set; }

        public TextSubstitutions TextSubstitutions { get; set; }

        public List<EncryptedTextSubstitution> EncryptedTextSubstitutions { get; set; }

        public WizardProperties WizardProperties { get; set; }

        public Licensing.StoreInfo StoreInfo { get; set; }

        /// <summary>
        /// Keep the sync state in the SQL Server database of the application settings instead of a SQLite file.
        /// </summary>
        public bool UseMdfSyncStateConnection { get; set; }

        /// <summary>
        /// Keep the sync state in the state database shared by all profiles.
        /// </summary>
        public bool UseCommonSyncStateDb { get; set; }

        /// <summary>
        /// Write the profile's Uid into the EWS items it creates.
        /// </summary>
        public bool SaveProfileUidInEwsItem { get; set; }

        /// <summary>
        /// Use a computed dummy entry id for EWS items instead of reading PR_ENTRYID.
        /// </summary>
        public bool UseDummyEntryId { get; set; }

        /// <summary>
        /// Keep state rows of items deleted on both sides.
        /// </summary>
        public bool DisableCleanDeletedStateItems { get; set; }

        /// <summary>
        /// The value written into the temporary key field to find a new row of a table with an
        /// auto-increment primary key.
        /// </summary>
        public string TempText { get; set; }

        /// <summary>
        /// Hash of the settings whose change needs a new unlock (commands, connections, password).
        /// </summary>
        public int HashCode { get; set; }

        public string PasswordEncrypted { get; set; }

        /// <summary>
        /// The password that protects the profile against editing; saved only in encrypted form.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get { return Serializer.Decrypt(PasswordEncrypted, DynamicSettings.ConnectionCryptoKey); }
            set { PasswordEncrypted = Serializer.Encrypt(value, DynamicSettings.ConnectionCryptoKey); }
        }

        #endregion

        #region derived state

        [XmlIgnore]
        public Log.LogWriter LogWriter
        {
            get { return logWriter; }
        }

        /// <summary>
        /// When the profile was read from its file.
        /// </summary>
        [XmlIgnore]
        public DateTime LastReadTime { get; set; }

        [XmlIgnore]
        public bool IsDisabled => !Enabled || (DynamicProfileSettings != null && DynamicProfileSettings.IsDeactivated);

        [XmlIgnore]
        public bool IsEwsAppointmentSync => OutlookConnection.OutlookConnectorType == ConnectorType.Ews && EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem;

        /// <summary>
        /// The plain and the encrypted text substitutions of the profile.
        /// </summary>
        [XmlIgnore]
        public List<TextSubstitution> AllTextSubstitutions =>
            (TextSubstitutions ?? new TextSubstitutions()).Concat(EncryptedTextSubstitutions ?? new List<EncryptedTextSubstitution>()).ToList();

        /// <summary>
        /// The folder of all profile files (AppSettings.ProfilesPath, created if missing).
        /// </summary>
        public static string ProfileFolder => GetFolderPathFromFolderString(AppSettings.Default.ProfilesPath);

        [XmlIgnore]
        public string ProfilePath => ProfileFolder;

        [XmlIgnore]
        public string ProfileFilePath => Path.Combine(ProfilePath, ProfileName + SyncProfileExtension);

        [XmlIgnore]
        public string SqlStateSqliteFilePath => Path.Combine(ProfilePath, ProfileName + SyncStateExtension);

        [XmlIgnore]
        public string SqlStateCeFilePath => Path.Combine(ProfilePath, ProfileName + SyncStateCeExtension);

        /// <summary>
        /// The managed control table of this dynamic profile (a child uses its parent's).
        /// </summary>
        [XmlIgnore]
        public string MgtDynDbPath
        {
            get
            {
                Guid owner = DynamicProfileSettings.Type == DynamicProfileType.Child && DynamicProfileSettings.ParentUid.HasValue
                    ? DynamicProfileSettings.ParentUid.Value : Uid;
                return Path.Combine(ProfilePath, $"__{owner}{MgtDynDbExtension}");
            }
        }

        /// <summary>
        /// The managed control table shared by all dynamic profiles.
        /// </summary>
        [XmlIgnore]
        public string MgtSharedDynDbPath => Path.Combine(ProfilePath, $"__Shared{MgtDynDbExtension}");

        [XmlIgnore]
        public string UpdateLockMutexName => $@"Global\ProfileUpdate-{ProfileName + SyncProfileExtension}";

        [XmlIgnore]
        public string LiveSyncLockMutexName => $@"Global\OutlookSyncDb-LiveSync-{Uid}";

        #endregion

        #region methods

        /// <summary>
        /// Name of the mutex that one synchronization of this profile holds.
        /// </summary>
        public string GetSyncLockMutexName()
        {
            return $@"Global\OutlookSyncDb-Sync-{Uid}";
        }

        public SyncStateConnectionProperties GetSyncStateConnectionProperties()
        {
            return GetSyncStateConnectionProperties(UseMdfSyncStateConnection, UseCommonSyncStateDb);
        }

        /// <summary>
        /// Whether the profile has been synchronized (its sync state holds items or an ICS state).
        /// </summary>
        public bool GetIsAlreadySynchronized()
        {
            if (!StateDbExists())
            {
                return false;
            }
            try
            {
                using (var db = new SyncStateDataContext(GetSyncStateConnectionProperties()))
                {
                    return db.SyncItems.Any(x => x.ProfileId == Uid)
                        || db.SyncParameters.Any(x => x.ProfileId == Uid && x.Id == icsDataKey && x.ValueText != null && x.ValueText != "");
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Whether the sync state holds items that failed in an earlier synchronization.
        /// </summary>
        public bool GetHasErrorItems()
        {
            if (!StateDbExists())
            {
                return false;
            }
            using (var db = new SyncStateDataContext(GetSyncStateConnectionProperties()))
            {
                return db.SyncErrorItems.Any(x => x.ProfileId == Uid);
            }
        }

        /// <summary>
        /// When the profile file was last written.
        /// </summary>
        public DateTime GetLastWriteTime()
        {
            return File.GetLastWriteTime(ProfileFilePath);
        }

        public List<OutlookFieldProperties> GetAssignedOutlookFieldProperties()
        {
            return StdFieldRelations.AssignedFullList.Select(x => (OutlookFieldProperties)x.OutlookField).ToList();
        }

        public List<UserFieldProperties> GetAssignedUserFieldProperties()
        {
            return UserFieldRelations.AssignedList.Select(x => x.OutlookField).ToList();
        }

        /// <summary>
        /// Creates or refreshes the child profiles of this parent from its control table (one table, or
        /// one per data source of a multi data source).
        /// </summary>
        private void generateDynamicProfiles(List<Profile> profileList, bool throwErrors)
        {
            try
            {
                if (DynamicProfileSettings.ControlTableType == DynamicControlTableType.MultiDataSource)
                {
                    foreach (MultiDataSourceItem item in DynamicProfileSettings.MultiDataSourceItems)
                    {
                        DataTable table = DynamicProfileSettings.GetDynamicValuesDataTable(item.DatabaseProvider, item.ConnectionString);
                        generateDynamicProfilesOneConnection(table, item.KeyValue, profileList, throwErrors);
                    }
                }
                else
                {
                    generateDynamicProfilesOneConnection(DynamicProfileSettings.GetDynamicValuesDataTable(), null, profileList, throwErrors);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteWithRef(Properties.Resources.ErrorConnectionDynProfileControlData, ex, Log.EventIdType.DynamicProfileGenError);
                if (throwErrors)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Moves a file; a change of the case of its name alone goes through a temporary name.
        /// </summary>
        private static void MoveFileWithCaseChange(string sourcePath, string targetPath)
        {
            if (string.Equals(sourcePath, targetPath, StringComparison.Ordinal) || !File.Exists(sourcePath))
            {
                return;
            }
            if (string.Equals(sourcePath, targetPath, StringComparison.OrdinalIgnoreCase))
            {
                string tempPath = sourcePath + "." + Guid.NewGuid().ToString("N");
                File.Move(sourcePath, tempPath);
                sourcePath = tempPath;
            }
            File.Move(sourcePath, targetPath);
        }

        /// <summary>
        /// Whether a table, constraint or column is missing in the legacy (SQL Server Compact) sync state.
        /// </summary>
        private static bool dbLegacyObjectNotExists(Profile profile, DbObjectType objectType, string name, string tableName = null)
        {
            using (var connection = new SqlCeConnection($"Data Source={profile.SqlStateCeFilePath}"))
            {
                connection.Open();
                var cmd = new SqlCeCommand { Connection = connection };
                switch (objectType)
                {
                    case DbObjectType.Table:
                        cmd.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @name";
                        break;
                    case DbObjectType.Constraint:
                        cmd.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE CONSTRAINT_NAME = @name";
                        break;
                    default:
                        cmd.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE COLUMN_NAME = @name AND TABLE_NAME = @table";
                        cmd.Parameters.Add(new SqlCeParameter("@table", tableName ?? string.Empty));
                        break;
                }
                cmd.Parameters.Add(new SqlCeParameter("@name", name));
                return Convert.ToInt32(cmd.ExecuteScalar()) == 0;
            }
        }

        /// <summary>
        /// Seconds since 1970-01-01 (UTC) of a UTC time, as text.
        /// </summary>
        private static string convertToUnixTime(DateTime utcTime)
        {
            return ((long)(utcTime - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
