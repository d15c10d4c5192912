/*
 * Holds the settings of a dynamic sync profile and turns them into a control table of values.
 * Depending on ControlTableType, the rows come from a configured or linked database, a managed
 * SQLite file, an AD group, a web service or LDAP. GetDynamicValuesDataTable fetches that table,
 * and Columns and RefreshColumns cache its column names. ResolveValues picks the row for this
 * profile (the first row for a parent, the KeyField/KeyValue match otherwise) into a dictionary
 * that GetResolvedValue uses to replace #column# placeholders. ResetResolveState clears both cache
 * flags, while setting SelectCommand or ConnectionString clears only the column flag. A static
 * routine moves managed SQL Compact control data of saved profiles to SQLite.
 */
using TelteZa.Shared;
using TelteZa.SharedDb;
using OutlookSyncDb.Common;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Localization;
using OutlookSyncDb.Log;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile.DynamicProfile;
using OutlookSyncDb.SynchronizeProfile.Ldap;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class DynamicSettings
    {
        /// <summary>
        /// Name of a pseudo-column appended to DisplayColumnNames when GenerateSubFolderProfiles is
        /// set, so its placeholder is #@ OutlookFolder# and GetResolvedValue fills it with the
        /// folder display name instead of a table value.
        /// </summary>
        private const string outlookFolderColumnName = "@ OutlookFolder";

        /// <summary>
        /// Key handed to Serializer.Encrypt and Serializer.Decrypt for ConnectionStringEncrypted,
        /// both in the ConnectionString property and in the migration routine, so the two must stay
        /// in step.
        /// </summary>
        public const string ConnectionCryptoKey = "<connection-crypto-key>";

        /// <summary>
        /// Cached column names of the control table; set by RefreshColumns and ResolveValues, and
        /// null after a failed refresh.
        /// </summary>
        private string[] columns;
        /// <summary>
        /// Values of the selected control row keyed by column name, filled by ResolveValues and
        /// read by GetResolvedValue.
        /// </summary>
        private Dictionary<string, string> currentSettingsDictionary;
        private string databaseConnectionDisplayText;

        /// <summary>
        /// Cache flags: columns are valid while hasColumnsResolved is true, and the value
        /// dictionary is valid while hasValuesResolved is true; only ResetResolveState clears the
        /// values flag.
        /// </summary>
        private bool hasColumnsResolved;
        private bool hasValuesResolved;

        /// <summary>
        /// Sets defaults so a new instance is a Single profile with empty lists, the standard
        /// managed field list and " ~ " as folder separator.
        /// </summary>
        public DynamicSettings()
        {
            Type = DynamicProfileType.Single;
            MultiDataSourceItems = new List<MultiDataSourceItem>();
            AdPropertyNames = new List<string>();
            LdapConnection = new LdapConnectionProperties();
            MgtDynDataFields = getMgtDynDataFields();
            OutlookFolderSeparator = " ~ ";
            AdGroupMemberTextReplacements = new List<AdGroupMemberShipTextReplacement>();
        }

        [LocalizedDescription("DynamicProfileSettings_AdGroupMemberTextReplacements")]
        public List<AdGroupMemberShipTextReplacement> AdGroupMemberTextReplacements { get; set; }

        [LocalizedDescription("DynamicProfileSettings_AdGroupName")]
        public string AdGroupName { get; set; }

        [Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        [LocalizedDescription("DynamicProfileSettings_AdPropertyNames")]
        public List<string> AdPropertyNames { get; set; }

        [LocalizedDescription("DynamicProfileSettings_AdUseOnlyConfiguredProperties")]
        public bool AdUseOnlyConfiguredProperties { get; set; }

        /// <summary>
        /// remove items configuration.
        /// </summary>
        public DynamicProfile.RemoveItemsState RemoveItemsBeforeDeactivationState { get; set; }

        public string[] Columns
        {
            get
            {
                // Locks on the instance, as ResolveValues does, so a lazy refresh and a value
                // resolve never write the columns field at the same time.
                lock (this)
                {
                    try
                    {
                        // not supported for profiles without datasource
                        if (Type == DynamicProfileType.Single)
                        {
                            return null;
                        }

                        if (!hasColumnsResolved)
                        {
                            // A failed refresh leaves the flag false, so the next read queries the
                            // source again instead of caching the failure.
                            hasColumnsResolved = RefreshColumns();
                        }
                        return columns;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
        }

        public string LinkedDbConnectionKey { get; set; }

        /// <summary>
        /// Excluded from XML serialization so only the encrypted form is written to the profile
        /// file.
        /// </summary>
        [XmlIgnore]
        public string ConnectionString
        {
            get
            {
                // Picks the connection by control table type; only the default branch reads the
                // encrypted stored value, so the setter has no effect on what the other types
                // return.
                if (ControlTableType == DynamicControlTableType.MultiDataSource)
                {
                    MultiDataSourceItem item;
                    // A child selects the data source whose KeyValue matches
                    // MultiDataSourceItemKey; any other type uses the first item in the list.
                    if (Type == DynamicProfileType.Child)
                    {
                        item = MultiDataSourceItems
                            .FirstOrDefault(x => x.KeyValue == MultiDataSourceItemKey);
                    }
                    else
                    {
                        item = MultiDataSourceItems.FirstOrDefault();
                    }

                    if (item != null)
                    {
                        return item.ConnectionString;
                    }
                    // Thrown both when a child's key matches no item and when the list is empty.
                    throw new Exception(Resources.KeyUnavailable);
                }
                if (ControlTableType == DynamicControlTableType.ManagedSqlite)
                {
                    return MgtDynDataConnectionString;
                }
                if (ControlTableType == DynamicControlTableType.ManagedSharedSqlite)
                {
                    return MgtSharedDynDataConnectionString;
                }
                if (ControlTableType == DynamicControlTableType.LinkedDbConnection)
                {
                    // Looks the key up in the application-wide data source list; an unknown key
                    // yields null rather than an exception.
                    MultiDataSourceItem linkedDbConnection = AppSettings.Default.DynDataSources.FirstOrDefault(x => x.KeyValue == LinkedDbConnectionKey);
                    return linkedDbConnection?.ConnectionString;
                }
                return Serializer.Decrypt(ConnectionStringEncrypted, ConnectionCryptoKey);
            }
            set
            {
                ConnectionStringEncrypted = Serializer.Encrypt(value, ConnectionCryptoKey);
                // A new connection may expose different columns, so the column cache is
                // invalidated; cached values are kept until ResetResolveState.
                hasColumnsResolved = false;
            }
        }

        public string ConnectionStringEncrypted { get; set; }

        [LocalizedDescription("DynamicProfileSettings_ContactLinkKeyField")]
        public string ContactLinkKeyField { get; set; } // e.g. ref_cod

        [LocalizedDescription("DynamicProfileSettings_ContactLinkValue")]
        public string ContactLinkValue { get; set; } // e.g. DEBITOR_DEBITOR

        [LocalizedDescription("DynamicProfileSettings_ControlTableType")]
        public DynamicControlTableType ControlTableType { get; set; }

        [XmlIgnore]
        [LocalizedDescription("DynamicProfileSettings_DatabaseConnectionDisplaytext")]
        public string DatabaseConnectionDisplaytext
        {
            get
            {
                try
                {
                    // An explicitly assigned text wins; otherwise the text is built as
                    // "<connection string with password hidden> (<resolved provider>)".
                    if (string.IsNullOrEmpty(databaseConnectionDisplayText))
                    {
                        if (!string.IsNullOrEmpty(ConnectionStringHelper.HidePassword(ConnectionString)))
                        {
                            return $"{ConnectionStringHelper.HidePassword(ConnectionString)} ({DatabaseProviderResolved})";
                        }
                        return string.Empty;
                    }
                    return databaseConnectionDisplayText;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set { databaseConnectionDisplayText = value; }
        }

        public string DatabaseProvider { get; set; }

        public string DatabaseProviderResolved
        {
            // Follows the same source selection as ConnectionString, but managed SQLite types fall
            // through to the stored DatabaseProvider, which the migration sets to
            // System.Data.SQLite.
            get
            {
                if (ControlTableType == DynamicControlTableType.LinkedDbConnection)
                {
                    return AppSettings.Default.DynDataSources.FirstOrDefault(x => x.KeyValue == LinkedDbConnectionKey)?.DatabaseProvider;
                }
                if (ControlTableType == DynamicControlTableType.MultiDataSource)
                {
                    if (Type == DynamicProfileType.Child)
                    {
                        MultiDataSourceItem selectedItem = MultiDataSourceItems.FirstOrDefault(x => x.KeyValue == MultiDataSourceItemKey);

                        if (selectedItem != null)
                        {
                            return selectedItem.DatabaseProvider;
                        }
                        // A child whose key matches no item gets ArgumentOutOfRangeException,
                        // while an empty list for other types gets NullReferenceException; callers
                        // may see either.
                        throw new ArgumentOutOfRangeException(nameof(MultiDataSourceItemKey), Resources.KeyUnavailableNoConnectionString);
                    }
                    MultiDataSourceItem item = MultiDataSourceItems.FirstOrDefault();
                    if (item != null)
                    {
                        return item.DatabaseProvider;
                    }
                    else
                    {
                        throw new NullReferenceException(Resources.NoConnectionConfigured);
                    }
                }
                return DatabaseProvider;
            }
        }

        [LocalizedDescription("DynamicProfileSettings_RemoveItemsBeforeDeactivation")]
        public bool RemoveItemsBeforeDeactivation { get; set; }

        public string[] DisplayColumnNames
        {
            get
            {
                // Builds the names offered as placeholders; returns null whenever Columns is null,
                // including for Single profiles.
                List<string> columnNames = new List<string>();

                if (Columns == null) { return null; }

                // For managed SQLite tables, hidden fields and the Id column are dropped and the
                // rest are shown under their display names, sorted alphabetically; other sources
                // keep the query's column order and raw names.
                if (ControlTableType == DynamicControlTableType.ManagedSqlite ||
                    ControlTableType == DynamicControlTableType.ManagedSharedSqlite)
                {
                    columnNames.AddRange(Columns
                       .Where(x => getIsVisible(x) && x != "Id").Select(x => getDisplayName(x)).OrderBy(x => x)
                       );
                }
                else
                {
                    columnNames.AddRange(Columns);
                }

                if (GenerateSubFolderProfiles)
                {
                    // Added after the sort, so the folder pseudo-column always comes last.
                    columnNames.Add(outlookFolderColumnName);
                }

                return columnNames.ToArray();
            }
        }

        [LocalizedDescription("DynamicProfileSettings_GenerateSubFolderProfiles")]
        public bool GenerateSubFolderProfiles { get; set; }

        [XmlIgnore]
        public bool HasWrongFolderClass { get; set; }

        [LocalizedDescription("DynamicProfileSettings_IsDeactivated")]
        public bool IsDeactivated { get; set; }

        [LocalizedDescription("DynamicProfileSettings_KeyField")]
        public string KeyField { get; set; } // e.g. CONTACT_NO

        [LocalizedDescription("DynamicProfileSettings_KeyValue")]
        public string KeyValue { get; set; } // e.g. 1602

        /// <summary>
        /// Builds a SQLite connection string whose data source is the profile's managed database
        /// path, so the Profile property must be set before this is read.
        /// </summary>
        public string MgtDynDataConnectionString
        {
            get
            {
                SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder
                {
                    DataSource = Profile.MgtDynDbPath
                };

                return sb.ConnectionString;
            }
        }

        /// <summary>
        /// Display metadata for the managed table columns, looked up by OriginalName in
        /// getDisplayName and getIsVisible.
        /// </summary>
        public MgtDynDataField[] MgtDynDataFields { get; set; }

        public string MgtSharedDynDataConnectionString
        {
            get
            {
                SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder
                {
                    DataSource = Profile.MgtSharedDynDbPath
                };

                return sb.ConnectionString;
            }
        }

        public string MultiDataSourceItemKey { get; set; }

        [LocalizedDescription("DynamicProfileSettings_MultiDataSourceItems")]
        public List<MultiDataSourceItem> MultiDataSourceItems { get; set; }


        [LocalizedDescription("DynamicProfileSettings_OutlookFolderDisplayName")]
        public string OutlookFolderDisplayName { get; set; }

        [LocalizedDescription("DynamicProfileSettings_OutlookFolderSeparator")]
        public string OutlookFolderSeparator { get; set; }

        [LocalizedDescription("DynamicProfileSettings_OutlookFolderId")]
        public string OutlookFolderId { get; set; }

        [LocalizedDescription("DynamicProfileSettings_OutlookParentFolderId")]
        public string OutlookParentFolderId { get; set; }

        [LocalizedDescription("DynamicProfileSettings_ParentUid")]
        public Guid? ParentUid { get; set; }

        [XmlIgnore]
        public Profile Profile { get; set; }

        /// <summary>
        /// Backing field for SelectCommand, kept so the setter can invalidate the column cache.
        /// </summary>
        string _SelectCommand;

        [LocalizedDescription("DynamicProfileSettings_SelectCommand")]
        public string SelectCommand
        {
            get
            {
                return _SelectCommand;
            }
            set
            {
                _SelectCommand = value;
                // A changed query may return other columns, so Columns must query again on the
                // next read.
                hasColumnsResolved = false;
            }
        }

        [LocalizedDescription("DynamicProfileSettings_SubFolderFilterPattern")]
        public string SubFolderFilterPattern { get; set; }

        [LocalizedDescription("DynamicProfileSettings_Type")]
        public DynamicProfileType Type { get; set; }

        public LdapConnectionProperties LdapConnection { get; set; }

        /// <summary>
        /// Maps a managed column to its configured display name, falling back to the original name
        /// when no field entry exists, e.g. Property3 without an entry stays Property3.
        /// </summary>
        private string getDisplayName(string originalName)
        {
            MgtDynDataField field = MgtDynDataFields.FirstOrDefault(y => y.OriginalName == originalName);
            if (field != null)
            {
                return field.DisplayName;
            }

            return originalName;
        }

        /// <summary>
        /// Gets a prefilled DataTable for this profile.
        /// </summary>
        /// <returns>A DataTable with prefilled values for this profile.</returns>
        public DataTable GetDynamicValuesDataTable()
        {
            // Dispatches on the control table type; the database-backed branches end in the
            // three-argument overload with SelectCommand, while the AD, web service and LDAP
            // branches build the table themselves.
            switch (ControlTableType)
            {
                case DynamicControlTableType.MultiDataSource:
                    if (Type == DynamicProfileType.Child)
                    {
                        MultiDataSourceItem item = MultiDataSourceItems
                            .FirstOrDefault(x => x.KeyValue == MultiDataSourceItemKey);
                        if (item != null)
                        {
                            return GetDynamicValuesDataTable(item.DatabaseProvider, item.ConnectionString);
                        }
                        // Same key lookup as ConnectionString, but a child with an unknown key
                        // gets ArgumentOutOfRangeException here instead of a plain Exception.
                        throw new ArgumentOutOfRangeException(nameof(MultiDataSourceItemKey), Resources.KeyUnavailableNoConnectionString);
                    }
                    else
                    {
                        MultiDataSourceItem item = MultiDataSourceItems.FirstOrDefault();
                        if (item != null)
                        {
                            return GetDynamicValuesDataTable(item.DatabaseProvider, item.ConnectionString);
                        }
                        throw new NullReferenceException(Resources.NoConnectionConfigured);
                    }
                case DynamicControlTableType.AdGroupSearchResult:
                    // The configured AD property names are passed only when
                    // AdUseOnlyConfiguredProperties is set; otherwise null is passed in their
                    // place.
                    return AdHelper.GetGroupMembers(AdGroupName, AdUseOnlyConfiguredProperties ? AdPropertyNames : null, AdGroupMemberTextReplacements);
                case DynamicControlTableType.Webservice:
                    // Reads through the web service using the owning Profile, so Profile must be
                    // set for this branch.
                    DbWebServiceDataReader dataReader = new DbWebServiceDataReader(Profile, WebRequestType.DynDataGetItemsRequest);
                    DataTable dataTable = new DataTable();
                    dataReader.FillDataTableWithWebService(dataTable, true, out _);
                    return dataTable;
                case DynamicControlTableType.Ldap:
                    OutlookSyncDb.Ldap.DbLdapReader controlTableReader = new OutlookSyncDb.Ldap.DbLdapReader(LdapConnection);
                    DataTable dataTableLdap = new DataTable();
                    controlTableReader.FillDataTable(dataTableLdap, false);
                    return dataTableLdap;
                case DynamicControlTableType.LinkedDbConnection:
                    MultiDataSourceItem linkedDbConnection = AppSettings.Default.DynDataSources.FirstOrDefault(x => x.KeyValue == LinkedDbConnectionKey);
                    // An unknown linked key passes null provider and connection values on to the
                    // factory lookup.
                    return GetDynamicValuesDataTable(linkedDbConnection?.DatabaseProvider, linkedDbConnection?.ConnectionString);
                default:
                    // Every remaining type, including the managed SQLite ones, uses the stored
                    // provider and the ConnectionString getter.
                    return GetDynamicValuesDataTable(DatabaseProvider, ConnectionString);
            }
        }

        public DataTable GetDynamicValuesDataTable(string databaseProvider, string connectionString)
        {
            // Uses the profile's own SelectCommand as the query.
            return GetDynamicValuesDataTable(databaseProvider, connectionString, this.SelectCommand);
        }

        public DataTable GetDynamicValuesDataTable(string databaseProvider, string connectionString, string selectCommand)
        {
            // Resolves the ADO.NET provider factory by its invariant name, such as
            // System.Data.SQLite.
            DbProviderFactory providerFactory = DbProviderFactories.GetFactory(databaseProvider);

            using (DbConnection dbConnection = providerFactory.CreateConnection())
            {
                dbConnection.ConnectionString = connectionString;

                var dbDataAdapter = providerFactory.CreateDataAdapter();
                DataTable dataTable = new DataTable();

                var cmd = dbConnection.CreateCommand();
                cmd.CommandText = selectCommand;
                dbDataAdapter.SelectCommand = cmd;

                // The connection is not opened here; DbDataAdapter.Fill opens a closed connection
                // and closes it again when done, and the using block disposes it afterwards.
                dbDataAdapter.Fill(dataTable);
                return dataTable;
            }
        }

        /// <summary>
        /// Columns without a field entry count as visible, so only explicitly hidden managed fields
        /// are filtered out of DisplayColumnNames.
        /// </summary>
        private bool getIsVisible(string originalName)
        {
            MgtDynDataField field = MgtDynDataFields.FirstOrDefault(y => y.OriginalName == originalName);
            if (field != null)
            {
                return field.Visible;
            }

            return true;
        }

        /// <summary>
        /// Builds 13 default entries, one each for KeyProperty, Password1 and Password2 and then
        /// Property1 through Property10, matching the ControlItem columns that the migration
        /// copies.
        /// </summary>
        private static MgtDynDataField[] getMgtDynDataFields()
        {
            List<MgtDynDataField> returnValue = new List<MgtDynDataField>
            {
                new MgtDynDataField(nameof(ControlItem.KeyProperty)),
                new MgtDynDataField(nameof(ControlItem.Password1)),
                new MgtDynDataField(nameof(ControlItem.Password2))
            };

            for (int i = 1; i <= 10; i++)
            {
                string name = $"Property{i}";
                returnValue.Add(new MgtDynDataField(name));
            }

            return returnValue.ToArray();
        }

        /// <summary>
        /// A child uses its ParentUid in the file name, so it points at the same SQL Compact file
        /// as its parent; e.g. a parent and its children all map to
        /// "&lt;ParentUid&gt;.DynProfile.sdf" in the profile folder.
        /// </summary>
        private static string getOldMgtDynDbPath(Profile profile)
        {
            if (profile.DynamicProfileSettings.Type == DynamicProfileType.Child)
            {
                return Path.Combine(profile.ProfilePath, $"{profile.DynamicProfileSettings.ParentUid}.DynProfile.sdf");
            }
            else
            {
                return Path.Combine(profile.ProfilePath, $"{profile.Uid}.DynProfile.sdf");
            }
        }

        /// <summary>
        /// Gets the placeholder list.
        /// </summary>
        /// <returns>A list with all available placeholders for use for this profile</returns>
        public List<string> GetPlaceHolderList()
        {
            // Reading Columns may run the control query; DisplayColumnNames then reuses the cached
            // result, and a name such as City becomes #City#.
            if (Columns != null)
            {
                return DisplayColumnNames.Select(x => GetPlaceHolderText(x)).ToList();
            }

            return new List<string>();
        }

        /// <summary>
        /// Wraps a column name in hash signs, e.g. Property1 becomes #Property1#; GetResolvedValue
        /// searches for exactly this form.
        /// </summary>
        public static string GetPlaceHolderText(string name)
        {
            return string.Format("#{0}#", name);
        }

        public string GetResolvedValue(string value)
        {
            // Null passes through, and Single profiles return the text unchanged without touching
            // any data source.
            if (value == null) { return null; }
            if (Type == DynamicProfileType.Single) { return value; }
            if (!hasValuesResolved)
            {
                // The first call runs the control query and caches the row; later calls reuse it
                // until ResetResolveState, and a failing query or row lookup throws to the caller.
                resolveValues();
            }

            string returnValue = value;
            if (columns != null)
            {
                foreach (string column in columns)
                {
                    // When the row is marked for removal the dictionary holds only KeyField, so
                    // only that placeholder is replaced and others stay in the text.
                    if (currentSettingsDictionary.ContainsKey(column))
                    {
                        returnValue = returnValue.Replace(GetPlaceHolderText(column), Convert.ToString(currentSettingsDictionary[column]));
                        if (ControlTableType == DynamicControlTableType.ManagedSqlite ||
                            ControlTableType == DynamicControlTableType.ManagedSharedSqlite)
                        {
                            // Managed tables also accept the display name, e.g. with Property1
                            // shown as City and holding Berlin, both #Property1# and #City# become
                            // Berlin.
                            returnValue = returnValue.Replace(GetPlaceHolderText(getDisplayName(column)),
                                Convert.ToString(currentSettingsDictionary[column]));
                        }
                    }
                }
            }
            if (GenerateSubFolderProfiles)
            {
                // The folder name is read through the owning Profile's settings, so Profile must
                // be set when GenerateSubFolderProfiles is on.
                returnValue = returnValue.Replace(GetPlaceHolderText(outlookFolderColumnName),
                Profile.DynamicProfileSettings.OutlookFolderDisplayName);
            }
            return returnValue;
        }

        /// <summary>
        /// Refreshes the columns.
        /// </summary>
        /// <returns>
        /// A value indicating whether the refresh was successful or not
        /// </returns>
        public bool RefreshColumns()
        {
            try
            {
                // Runs the full control query only to read its column names; any failure leaves
                // the columns null and returns false.
                List<string> newColumnList = GetDynamicValuesDataTable().Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToList();
                columns = newColumnList.ToArray();
                return true;
            }
            catch (Exception)
            {
                columns = null;
                return false;
            }
        }

        /// <summary>
        /// Resets the resolve state.
        /// </summary>
        public void ResetResolveState()
        {
            // Clears both flags so the next Columns read or GetResolvedValue call queries the
            // source again.
            hasColumnsResolved = false;
            hasValuesResolved = false;
        }

        private void resolveValues()
        {
            ResolveValues(GetDynamicValuesDataTable());
        }

        public void ResolveValues(DataTable dataTable)
        {
            // Takes the same lock as the Columns getter and sets the columns from this table,
            // marking them resolved so Columns does not query again.
            lock (this)
            {
                columns = dataTable.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToArray();
                hasColumnsResolved = true;
                if (Type == DynamicProfileType.Parent)
                {
                    // A parent takes the first row and fails when the table is empty; every other
                    // type selects its own row by key.
                    if (dataTable.Rows.Count >= 1)
                    {
                        currentSettingsDictionary = columns.Select(x => new { Value = dataTable.Rows[0][x].ToString(), Key = x }).ToDictionary(x => x.Key, y => y.Value);
                    }
                    else
                    {
                        throw new Exception(Resources.NoControlData);
                    }
                }
                else
                {
                    // An item due for removal no longer needs its control row, so only the key
                    // itself is kept for resolving.
                    if (RemoveItemsBeforeDeactivationState == DynamicProfile.RemoveItemsState.HasToBeRemoved)
                    {
                        currentSettingsDictionary = new Dictionary<string, string>();
                        currentSettingsDictionary.Add(KeyField, KeyValue);
                    }
                    else
                    {
                        DataView dv = new DataView(dataTable);
                        // The filter is [KeyField] = 'KeyValue' with single quotes doubled and ]
                        // escaped with a backslash, e.g. key field NAME and value O'Neil give
                        // [NAME] = 'O''Neil'.
                        dv.RowFilter = string.Format("[{1}] = '{0}'", KeyValue?.Replace("'", "''"), KeyField?.Replace("]", "\\]"));
                        // Exactly one match is required; duplicates and a missing key both throw,
                        // leaving the values unresolved so the next call tries again.
                        if (dv.Count == 1)
                        {
                            currentSettingsDictionary = columns.Select(x => new { Value = dv[0][x].ToString(), Key = x }).ToDictionary(x => x.Key, y => y.Value);
                        }
                        else if (dv.Count > 1)
                        {
                            throw new Exception(string.Format(Resources.MuchKeys, KeyValue));
                        }
                        else
                        {
                            throw new Exception(string.Format(Resources.NoKey, KeyValue));
                        }
                    }
                }
                hasValuesResolved = true;
            }
        }

        public static void UpdateMgtDynDataFilesIfNeeded()
        {
            try
            {
                // Walks every .SyncProfile file in the profile folder; each profile is handled in
                // its own try block, so one failure is logged and the rest still migrate.
                foreach (string profilePath in Directory.GetFiles(Profile.ProfileFolder, string.Format("*{0}", ".SyncProfile")))
                {
                    try
                    {
                    Profile profile = Profile.LoadProfileFromPath(profilePath, false, false);

                    bool deleteDatabase = false;

                    // Only profiles still on a managed SQL Compact table are touched; since the
                    // end of this block switches the type to ManagedSqlite and saves, a profile is
                    // migrated at most once.
                    if (profile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSqlCompact)
                    {
                        string activeConnectionString = Serializer.Decrypt(profile.DynamicProfileSettings.ConnectionStringEncrypted, ConnectionCryptoKey);

                        // Pulls the file path out of the quoted data source value of the stored
                        // connection string; without a quoted path the move step is skipped.
                        Match pathMatch = Regex.Match(activeConnectionString, @"(?<=data source="").+(?="")", RegexOptions.IgnoreCase);

                        // These steps run only for profiles saved with a Version below 83.
                        if (profile.Version < 83)
                        {
                            // A connection string without the expected password suffix marks the
                            // file to be rewritten further down.
                            if (!activeConnectionString.EndsWith("; Password=<legacy-db-password>"))
                            {
                                deleteDatabase = true;
                            }

                            // The comparison ignores case, so a file already at the expected path
                            // is not moved.
                            if (pathMatch.Success && string.Compare(pathMatch.Value, getOldMgtDynDbPath(profile), true) != 0)
                            {
                                try
                                {
                                    if (File.Exists(pathMatch.Value))
                                    {
                                        File.Move(pathMatch.Value, getOldMgtDynDbPath(profile));
                                    }
                                }
                                catch (Exception exception)
                                {
                                    // A failed move is logged on the profile and does not stop the
                                    // rest of this profile's migration.
                                    profile.LogWriter.WriteWithRef(Resources.ErrorConvertStateDatabase, exception, EventIdType.ErrorMigrateMgrDynDb);
                                }
                            }

                            if (deleteDatabase)
                            {
                                // Opens the file at the expected path with an empty password;
                                // Compact with an empty data source rewrites it in place using the
                                // password in its argument.
                                using (SqlCeEngine engine = new SqlCeEngine($"data source=\"{getOldMgtDynDbPath(profile)}\"; Password="))
                                {
                                    engine.Compact("data source=; Password=<legacy-db-password>");
                                }
                            }
                        }

                        // Only the parent copies the rows, because children point at the parent's
                        // file and would copy the same data again.
                        if (profile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                        {
                            using (LegacyDynDataDbContext oldDbContext = new LegacyDynDataDbContext($"data source=\"{getOldMgtDynDbPath(profile)}\"; Password=<legacy-db-password>"))
                            {
                                using (DynDataDbContext newDbContext = new DynDataDbContext(profile.DynamicProfileSettings.MgtDynDataConnectionString))
                                {
                                    // EnsureCreated returns true only when it creates the SQLite
                                    // database, so rows are copied into a fresh database and never
                                    // added twice to an existing one.
                                    if (newDbContext.Database.EnsureCreated())
                                    {
                                        newDbContext.ControlItem.AddRange(oldDbContext.ControlItem.Select(x => new ControlItem
                                        {
                                            KeyProperty = x.KeyProperty,
                                            Password1 = x.Password1,
                                            Password2 = x.Password2,
                                            Property1 = x.Property1,
                                            Property10 = x.Property10,
                                            Property2 = x.Property2,
                                            Property3 = x.Property3,
                                            Property4 = x.Property4,
                                            Property5 = x.Property5,
                                            Property6 = x.Property6,
                                            Property7 = x.Property7,
                                            Property8 = x.Property8,
                                            Property9 = x.Property9
                                        }));
                                        newDbContext.SaveChanges();
                                    }
                                }
                            }

                            // The legacy file is deleted even when nothing was copied because the
                            // SQLite database already existed.
                            File.Delete(getOldMgtDynDbPath(profile));
                        }

                        // Points the profile at its SQLite file with the matching type and
                        // provider, then saves so later runs skip it.
                        profile.DynamicProfileSettings.ConnectionStringEncrypted = Serializer.Encrypt(profile.DynamicProfileSettings.MgtDynDataConnectionString, ConnectionCryptoKey);
                        profile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.ManagedSqlite;
                        profile.DynamicProfileSettings.DatabaseProvider = "System.Data.SQLite";

                        profile.SaveToFile(false, false);
                    }
                    }
                    catch (Exception exception)
                    {
                        LogWriter.Write(Resources.ErrorConvertManagedStateDatabase, exception, EventIdType.ErrorMigrateMgrDynDb);
                    }
                }
            }
            catch (Exception exception)
            {
                // Catches failures outside the per-profile loop, such as a missing profile folder,
                // so this routine never throws to its caller.
                LogWriter.Write(Resources.ErrorConvertManagedStateDatabase, exception, EventIdType.ErrorMigrateMgrDynDb);
            }
        }
    }
}
