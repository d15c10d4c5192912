/*
 * Upgrades a Profile loaded from an older settings version and, when asked to save, brings its
 * sync state database schema up to date as well. migrateProfileToV86 compares profile.Version with
 * each threshold in ascending order, so a profile several versions behind passes every later step
 * in one call. The in-memory fixes run regardless of saveChanges, while the database steps run
 * only when saveChanges is true and the version is below 86. Before each schema change the code
 * checks for the object through INFORMATION_SCHEMA or dbLegacyObjectNotExists, so a rerun skips
 * what is already there. SetSyncParameter is a separate insert-or-update of one key/value row
 * belonging to this profile's Uid.
 */
using TelteZa.SharedDb;
using TelteZa.TelFix;
using OutlookSyncDb.LiveSync;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeAnalysis.Legacy;
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;

namespace OutlookSyncDb.SynchronizeProfile
{
    public partial class Profile : IWorkItem
    {
        /// <summary>
        /// Nothing in this method assigns profile.Version, so every threshold below is tested
        /// against the version the profile had on entry; a version-30 profile therefore runs every
        /// step in order. Only members of profile are changed here.
        /// </summary>
        private static void migrateProfileToV86(ref Profile profile, bool saveChanges)
        {
            // Every profile below version 40 is set to enabled, whatever its earlier state was.
            if (profile.Version < 40)
            {
                profile.Enabled =
                    true; //früher waren dauerhaft gestoppte Profile noch auf enabled == false gesetzt, im neuen MessageFilterList der Syncservices bleiben diese Einträge aber auf jeden Fall erhalten.
                //Somit müssten im Service die früher gestoppten Einträge explizit in der MessageFilter Liste gelöscht werden. Beim migrieren des Profilsettings ist aber gleich der richtige Zeitpunkt dafür.
            }

            if (profile.Version < 43)
            {
                // The fresh Uid has to exist before the database part below, because the ProfileId
                // backfill writes profile.Uid into every state table.
                profile.Uid = Guid.NewGuid();
            }

            if (profile.Version < 44)
            {
                // The old boolean maps onto the enum: UseWellKnownFolderNameOld true gives
                // DefaultFolder, false gives SubFolder. A null EwsFolder is left as it is.
                if (profile.EwsFolder != null)
                    profile.EwsFolder.FolderMethod = profile.EwsFolder.UseWellKnownFolderNameOld
                        ? FolderResolveMethodEws.DefaultFolder
                        : FolderResolveMethodEws.SubFolder;
            }

            // Uses the same version-44 threshold as the EWS step, but applies the same
            // boolean-to-enum mapping to the RDO folder; a null RdoFolder is skipped.
            if (profile.Version < 44)
            {
                if (profile.RdoFolder != null)
                    profile.RdoFolder.FolderMethod =
                        profile.RdoFolder.UseDefaultFolderOld ? FolderResolveMethod.DefaultFolder : FolderResolveMethod.SubFolder;
            }
            
            // An existing DynamicProfileSettings object is kept. A new one is created only when
            // none is present.
            if (profile.Version < 45 && profile.DynamicProfileSettings == null)
                profile.DynamicProfileSettings = new DynamicSettings();

            if (profile.Version < 48)
            {
                // All three user-defined commands are passed through ConvertToNewSqlSyntax.
                // UserdefinedSqlCommands is dereferenced without a null check, so it must be set
                // for any profile below version 48.
                profile.UserdefinedSqlCommands.InsertCommand = profile.ConvertToNewSqlSyntax(profile.UserdefinedSqlCommands.InsertCommand);
                profile.UserdefinedSqlCommands.UpdateCommand = profile.ConvertToNewSqlSyntax(profile.UserdefinedSqlCommands.UpdateCommand);
                profile.UserdefinedSqlCommands.DeleteCommand = profile.ConvertToNewSqlSyntax(profile.UserdefinedSqlCommands.DeleteCommand);
            }

            if (profile.Version < 51)
            {
                // The old name and schema move into a TableOrView only when a name was stored. An
                // empty old name leaves TableOrView untouched. profile.Table must not be null
                // here.
                if (!string.IsNullOrEmpty(profile.Table.NameOld))
                {
                    profile.Table.TableOrView = new TableOrView()
                    {
                        Name = profile.Table.NameOld,
                        Schema = profile.Table.SchemaOld
                    };
                    // Clearing both old fields leaves TableOrView as the only place that holds the
                    // table name after migration.
                    profile.Table.NameOld = null;
                    profile.Table.SchemaOld = null;
                }
            }

            //unfortunately this had been an uninformed decision until Profile.CurrentVersion == 66.
            //So we must check again later, if the DB really exists.
            if (saveChanges && (profile.Version < 86))
            {
                // Both branches further down assign stateDbVersion before it is read.
                int stateDbVersion;
                #region update ce-db to v0.5
                // The Compact file steps are keyed on the profile's settings version, not on a
                // version stored in the database. They are skipped entirely when the file does not
                // exist.
                if (File.Exists(profile.SqlStateCeFilePath))
                {
                    string connectionString = string.Format("Data Source={0}", profile.SqlStateCeFilePath);
                    // Each version block opens and disposes its own connection. The blocks are
                    // independent, so a version-60 profile passes through the 66, 67, 68 and 69
                    // blocks in turn.
                    if (profile.Version < 66)
                    {
                        // Despite its name, this constant creates the ModifiedOccurrenceItem
                        // table. The constants that follow are used in create-then-primary-key
                        // pairs.
                        const string deletedOccurrenceItemCreate = "CREATE TABLE [ModifiedOccurrenceItem] (" +
                                                                   @" [Id] int NOT NULL " +
                                                                   @" IDENTITY (1,1), " +
                                                                   @" [OutlookSourceKey] nvarchar(255) NULL, " +
                                                                   @" [OutlookItemHashCode] int not NULL, " +
                                                                   @" [DbItemPrimaryKey] nvarchar(255) NULL, " +
                                                                   @" [DbItemHashCode] int NOT NULL, " +
                                                                   @" [MasterId] uniqueidentifier NOT NULL, " +
                                                                   @" [RecurrenceIndex] int NOT NULL)";

                        const string deletedOccurrenceItemPKAdd =
                            @"ALTER TABLE [ModifiedOccurrenceItem] ADD CONSTRAINT [PK_ModifiedOccurrenceItem] PRIMARY KEY ([Id])";

                        const string ModifiedOccurrenceItemCreate = "CREATE TABLE [DeletedOccurrenceItem] (" +
                                                                    @" [Id] int NOT NULL " +
                                                                    @" IDENTITY (1,1), " +
                                                                    @" [MasterId] uniqueidentifier NOT NULL, " +
                                                                    @" [RecurrenceIndex] int NOT NULL, " +
                                                                    @" [DbItemPrimaryKey] nvarchar(255) NULL)";

                        const string ModifiedOccurrenceItemPKAdd =
                            @"ALTER TABLE [DeletedOccurrenceItem] ADD CONSTRAINT [PK_DeletedOccurrenceItem] PRIMARY KEY ([Id])";

                        const string syncItemsUpdate =
                            @"ALTER TABLE [SyncItems] ADD [RecurrenceMasterId] uniqueidentifier NULL";

                        using (SqlCeConnection con = new SqlCeConnection(connectionString))
                        {
                            con.Open();

                            SqlCeCommand cmd = new SqlCeCommand();
                            cmd.Connection = con;

                            // The primary-key check runs only inside the branch that has just
                            // created the table, so the key is added right after creation. A table
                            // that already existed is not touched.
                            if (dbLegacyObjectNotExists(profile, Profile.DbObjectType.Table, "ModifiedOccurrenceItem"))
                            {
                                cmd.CommandText = deletedOccurrenceItemCreate;
                                cmd.ExecuteNonQuery();
                                if (dbLegacyObjectNotExists(profile, Profile.DbObjectType.Constraint,
                                    "PK_ModifiedOccurrenceItem"))
                                {
                                    cmd.CommandText = deletedOccurrenceItemPKAdd;
                                    cmd.ExecuteNonQuery();
                                }
                            }

                            if (dbLegacyObjectNotExists(profile, Profile.DbObjectType.Table, "DeletedOccurrenceItem"))
                            {
                                cmd.CommandText = ModifiedOccurrenceItemCreate;
                                cmd.ExecuteNonQuery();
                                if (dbLegacyObjectNotExists(profile, Profile.DbObjectType.Constraint,
                                    "PK_DeletedOccurrenceItem"))
                                {
                                    cmd.CommandText = ModifiedOccurrenceItemPKAdd;
                                    cmd.ExecuteNonQuery();
                                }
                            }

                            // For column checks, the table that owns the column is passed as the
                            // extra argument.
                            if (dbLegacyObjectNotExists(profile, Profile.DbObjectType.Column, "RecurrenceMasterId",
                                "SyncItems"))
                            {
                                cmd.CommandText = syncItemsUpdate;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    // Adds InsertedIcsItems with its identity key, using the same create-then-key
                    // pattern as the version-66 block.
                    if (profile.Version < 67)
                    {
                        const string insertedIcsItemsCreate = "CREATE TABLE [InsertedIcsItems] ( [Id] int NOT NULL " +
                                                              @" IDENTITY (1,1), " +
                                                              @" [OutlookSourceKey] nvarchar(255) NULL)";

                        const string insertedIcsItemsPKAdd =
                            @"ALTER TABLE [InsertedIcsItems] ADD CONSTRAINT [PK_InsertedIcsItems] PRIMARY KEY ([Id])";

                        using (SqlCeConnection con = new SqlCeConnection(connectionString))
                        {
                            con.Open();

                            SqlCeCommand cmd = new SqlCeCommand();
                            cmd.Connection = con;

                            if (dbLegacyObjectNotExists(profile, Profile.DbObjectType.Table, "InsertedIcsItems"))
                            {
                                cmd.CommandText = insertedIcsItemsCreate;
                                cmd.ExecuteNonQuery();
                                if (dbLegacyObjectNotExists(profile, Profile.DbObjectType.Constraint,
                                     "PK_InsertedIcsItems"))
                                {
                                    cmd.CommandText = insertedIcsItemsPKAdd;
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    // Adds the nullable IsRead flag to SyncItems unless the column is already
                    // present.
                    if (profile.Version < 68)
                    {
                        const string syncItemsUpdate = "ALTER TABLE [SyncItems] ADD IsRead bit NULL";

                        using (SqlCeConnection con = new SqlCeConnection(connectionString))
                        {
                            con.Open();

                            SqlCeCommand cmd = new SqlCeCommand();
                            cmd.Connection = con;

                            if (dbLegacyObjectNotExists(profile, Profile.DbObjectType.Column, "IsRead", "SyncItems"))
                            {
                                cmd.CommandText = syncItemsUpdate;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    // Adds ConvertedEMailMessageClass to SyncItems, again only when the column
                    // check reports it missing.
                    if (profile.Version < 69)
                    {
                        const string syncItemsUpdate =
                            "ALTER TABLE [SyncItems] ADD ConvertedEMailMessageClass nvarchar(200) NULL";

                        using (SqlCeConnection con = new SqlCeConnection(connectionString))
                        {
                            con.Open();

                            SqlCeCommand cmd = new SqlCeCommand();
                            cmd.Connection = con;

                            if (dbLegacyObjectNotExists(profile, Profile.DbObjectType.Column,
                                "ConvertedEMailMessageClass", "SyncItems"))
                            {
                                cmd.CommandText = syncItemsUpdate;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
                #endregion

                #region update sql-server tables to 0.5
                // From here on the version stored in the state database decides the steps, not the
                // profile's settings version.
                bool stateDbExists = profile.StateDbExists();
                if (stateDbExists)
                {
                    stateDbVersion = GetDbVersion(profile);
                }
                else
                {
                    // With no database, stateDbVersion equals CurrentVersion, so the version-gated
                    // steps below have nothing to do. The whole block is skipped anyway, because
                    // stateDbExists is false.
                    stateDbVersion = CurrentVersion; //if there is no databse, we need not update...
                }

                if (stateDbExists)
                {
                    DbProviderFactory provider;
                    // UseMdfSyncStateConnection selects the SqlClient provider. Otherwise the SQL
                    // Server Compact 3.5 provider is used. All later statements go through this
                    // one provider's command and connection.
                    if (profile.UseMdfSyncStateConnection)
                    {
                        provider = DbProviderFactories.GetFactory("System.Data.SqlClient");
                    }
                    else
                    {
                        provider = DbProviderFactories.GetFactory("System.Data.SqlServerCe.3.5");
                    }

                    DbCommand cmd = provider.CreateCommand();
                    DbConnection con = provider.CreateConnection();
                    con.ConnectionString = profile.GetSyncStateConnectionProperties().ConnectionString;
                    cmd.Connection = con;
                    con.Open();
                    // The finally block closes the connection even when a probe or schema
                    // statement throws. Apart from the per-statement catches in the ProfileId
                    // step, any exception then propagates to the caller.
                    try
                    {

                    //insert tables, if not exists
                    bool pagedAttachmentsInsert = false; //create table and primary key constraint

                    //insert columns, if not exists
                    bool linkNameInsert = false;
                    bool urlInsert = false;
                    bool endDateInsert = false;

                    // All four probes run before any change, so the flags record the schema as it
                    // was on entry. A count of 0 means the object is missing.
                    cmd.CommandText =
                        "SELECT Count(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PagedAttachments'";
                    pagedAttachmentsInsert = Convert.ToInt32(cmd.ExecuteScalar()) == 0;

                    cmd.CommandText =
                        "SELECT Count(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'SyncItems' AND COLUMN_NAME = 'EndDate'";
                    endDateInsert = Convert.ToInt32(cmd.ExecuteScalar()) == 0;

                    cmd.CommandText =
                        "SELECT Count(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'PagedAttachments' AND COLUMN_NAME = 'LinkName'";
                    // When PagedAttachments does not exist yet, the LinkName and Url probes also
                    // return 0. The table is therefore created first and then gets both columns
                    // from the ALTERs below; this order depends on the create running before them.
                    linkNameInsert = Convert.ToInt32(cmd.ExecuteScalar()) == 0;

                    cmd.CommandText =
                        "SELECT Count(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'PagedAttachments' AND COLUMN_NAME = 'Url'";
                    urlInsert = Convert.ToInt32(cmd.ExecuteScalar()) == 0;

                    if (pagedAttachmentsInsert)
                    {
                        string[] insertCmds = new string[]
                        {
                    "CREATE TABLE [PagedAttachments] (" +
                    " [Id] int NOT NULL " +
                    " IDENTITY (1,1), " +
                    " [OutlookSourceKey] nvarchar(255) NULL, " +
                    " [KeyText] nvarchar(255) NULL " +
                    ");",
                    "ALTER TABLE [PagedAttachments] ADD CONSTRAINT [PK_PagedAttachments] PRIMARY KEY ([Id]);",
                        };
                        // The CREATE and the primary-key statement run one after the other,
                        // because the constraint needs the table to exist.
                        foreach (string cmdText in insertCmds)
                        {
                            cmd.CommandText = cmdText;
                            cmd.ExecuteNonQuery();
                        }

                    }
                    if (linkNameInsert)
                    {
                        cmd.CommandText = "ALTER TABLE [PagedAttachments] ADD [LinkName] nvarchar(1024) NULL;";
                        cmd.ExecuteNonQuery();
                    }
                    if (urlInsert)
                    {
                        cmd.CommandText = "ALTER TABLE [PagedAttachments] ADD [Url] nvarchar(1024) NULL;";
                        cmd.ExecuteNonQuery();
                    }
                    if (endDateInsert)
                    {
                        cmd.CommandText = "ALTER TABLE [SyncItems] ADD [EndDate] datetime NULL;";
                        cmd.ExecuteNonQuery();
                    }
                    // Adds ProfileId in three phases: as a nullable column, then filled with
                    // profile.Uid, then made NOT NULL, with the SyncParameters key rebuilt as (Id,
                    // ProfileId). For example, a database without a version row gets 77 from
                    // GetDbVersion, so this block and the 79 and 80 blocks all run.
                    if (stateDbVersion <= 78) //Addition of ProfileId
                    {
                        string primaryKeyParameterScript;
                        // The SqlClient path creates a clustered key with explicit index options.
                        // The Compact path creates a plain nonclustered key.
                        if (profile.UseMdfSyncStateConnection)
                        {
                            primaryKeyParameterScript =
                                "ALTER TABLE [SyncParameters] ADD CONSTRAINT PK_SyncParameters PRIMARY KEY CLUSTERED (Id, ProfileId) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                        }
                        else
                        {
                            primaryKeyParameterScript =
                                "ALTER TABLE [SyncParameters] ADD CONSTRAINT PK_SyncParameters PRIMARY KEY NONCLUSTERED (Id, ProfileId)";
                        }

                        string profileIdAddScript1 =
                            $@"
                                    ALTER TABLE [SyncItems] ADD [ProfileId] uniqueidentifier NULL;
                                    ALTER TABLE [InsertedIcsItems] ADD [ProfileId] uniqueidentifier NULL;
                                    ALTER TABLE [DeletedOccurrenceItem] ADD [ProfileId] uniqueidentifier NULL;
                                    ALTER TABLE [SyncParameters] ADD [ProfileId] uniqueidentifier NULL;
                                    ALTER TABLE [ModifiedOccurrenceItem] ADD [ProfileId] uniqueidentifier NULL;
                                    ALTER TABLE [PagedAttachments] ADD [ProfileId] uniqueidentifier NULL;";
                        string profileIdAddScript2 =
                            $@"
                                    UPDATE [SyncItems] SET [ProfileId] = @uid;
                                    UPDATE [InsertedIcsItems] SET [ProfileId] = @uid;
                                    UPDATE [DeletedOccurrenceItem] SET [ProfileId] = @uid;
                                    UPDATE [SyncParameters] SET [ProfileId] = @uid;
                                    UPDATE [ModifiedOccurrenceItem] SET [ProfileId] = @uid;
                                    UPDATE [PagedAttachments] SET [ProfileId] = @uid;";
                        string profileIdAddScript3 = $@"
                                    ALTER TABLE [SyncItems] ALTER COLUMN [ProfileId] uniqueidentifier NOT NULL;
                                    ALTER TABLE [InsertedIcsItems] ALTER COLUMN [ProfileId] uniqueidentifier NOT NULL;
                                    ALTER TABLE [DeletedOccurrenceItem] ALTER COLUMN [ProfileId] uniqueidentifier NOT NULL;
                                    ALTER TABLE [SyncParameters] ALTER COLUMN [ProfileId] uniqueidentifier NOT NULL;
                                    ALTER TABLE [ModifiedOccurrenceItem] ALTER COLUMN [ProfileId] uniqueidentifier NOT NULL;
                                    ALTER TABLE [PagedAttachments] ALTER COLUMN [ProfileId] uniqueidentifier NOT NULL;
                                    ALTER TABLE [SyncParameters] DROP CONSTRAINT PK_SyncParameters;
                                    {primaryKeyParameterScript}"; //the FKs will be added on next cleanup

                        // Splitting on ';' with RemoveEmptyEntries drops the empty piece after the
                        // last semicolon, so each ALTER runs alone. Each statement has its own
                        // try, so one failure, for instance a column that already exists, does not
                        // stop the others.
                        foreach (string add1 in profileIdAddScript1.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            try
                            {
                                cmd.CommandText = add1;
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception)
                            {
                            }
                        }

                        foreach (string add2 in profileIdAddScript2.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            try
                            {

                                // Each UPDATE gets a new command carrying the @uid parameter,
                                // which keeps the shared cmd free of parameters for the statements
                                // it still runs.
                                DbCommand cmdSub = provider.CreateCommand();
                                cmdSub.Connection = con;
                                cmdSub.CommandText = add2;
                                DbParameter cpSub = cmdSub.CreateParameter();
                                cpSub.ParameterName = "@uid";
                                cpSub.DbType = DbType.Guid;
                                // For profiles below version 43, this is the Uid generated at the
                                // start of the method.
                                cpSub.Value = profile.Uid;
                                cmdSub.Parameters.Add(cpSub);
                                cmdSub.ExecuteNonQuery();
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // The ALTER COLUMN statements come first, because ProfileId must be NOT
                        // NULL before it can join the key. The old PK_SyncParameters is dropped
                        // before the new constraint of the same name is added. The last piece has
                        // no trailing semicolon and runs as the final statement.
                        foreach (string add3 in profileIdAddScript3.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            try
                            {
                                cmd.CommandText = add3;
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }


                    // SyncErrorItem is created with ProfileId NOT NULL from the start, since it is
                    // created after the ProfileId step. Its key is added only right after
                    // creation.
                    if (stateDbVersion <= 79)
                    {
                        if (dbLegacyObjectNotExists(profile, Profile.DbObjectType.Table, "SyncErrorItem"))
                        {
                            cmd.CommandText = "CREATE TABLE [SyncErrorItem](" +
                                              "	[Id] [int] IDENTITY(1,1) NOT NULL," +
                                              "	[OutlookItemEntryId] [nvarchar](1024) NULL," +
                                              "	[OutlookSourceKey] [nvarchar](255) NULL," +
                                              "	[DbItemPrimaryKey] [nvarchar](255) NULL, " +
                                              "	[RecurrenceIndex] [int] NULL, " +
                                              "	[RecurrenceMasterId] [uniqueidentifier] NULL," +
                                              "	[ProfileId] [uniqueidentifier] NOT NULL," +
                                              "	[WarningType] [int] NOT NULL" +
                                              ")";
                            cmd.ExecuteNonQuery();
                            if (dbLegacyObjectNotExists(profile, Profile.DbObjectType.Constraint, "PK_SyncErrorItem"))
                            {
                                cmd.CommandText =
                                    @"ALTER TABLE [SyncErrorItem] ADD CONSTRAINT [PK_SyncErrorItem] PRIMARY KEY ([Id])";
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    // The IcsData probe lets a table that already existed, as well as one just
                    // created in the 79 block, receive the ntext column exactly once.
                    if (stateDbVersion <= 80)
                    {
                        cmd.CommandText =
                            "SELECT Count(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'SyncErrorItem' AND COLUMN_NAME = 'IcsData'";
                        if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                        {
                            cmd.CommandText =
                                @"ALTER TABLE [SyncErrorItem] ADD [IcsData] ntext NULL";
                            cmd.ExecuteNonQuery();
                        }
                    }

                    }
                    finally
                    {
                        con.Close();
                    }
                }
                #endregion
            }
            
            //Textsubstitutionen in die Profile schreiben
            if (profile.Version <= 85)
            {
                // This runs whether or not saveChanges is set. Substitutions move from the table
                // settings to the profile only when present, and the old field is cleared so that
                // they live in one place.
                if (profile.Table.ObsoleteSqlTextSubstitutions != null)
                {
                    //bisher in table, nun ins Profile
                    profile.TextSubstitutions = profile.Table.ObsoleteSqlTextSubstitutions;
                    profile.Table.ObsoleteSqlTextSubstitutions = null;
                }
            }
        }

        /// <summary>
        /// prüft die Version des Syncstates
        /// </summary>
        /// <returns></returns>
        private static int GetDbVersion(Profile profile)
        {
            // profile.Version is the fallback result, returned unchanged when the lookup throws.
            // For example, a version-70 profile whose state database cannot be opened yields 70,
            // so the 78, 79 and 80 steps all run.
            int stateDbVersion = profile.Version;

            try
            {
                // Reads the row whose Id is dbVersionKey through the legacy data context. A
                // non-numeric ValueText makes Convert.ToInt32 throw, which is caught and logged
                // below.
                using (LegacySyncStateDataContext sdc = new LegacySyncStateDataContext(profile.GetSyncStateConnectionProperties()))
                {
                    LegacySyncStateDataContext.SyncParameter sp = sdc.SyncParameters.FirstOrDefault(x => x.Id == dbVersionKey);

                    if (sp != null)
                    {
                        stateDbVersion = Convert.ToInt32(sp.ValueText);
                    }
                    else
                    {
                        // A missing version row gives 77. That is below every threshold the caller
                        // checks (78, 79 and 80), so all of those schema steps run.
                        stateDbVersion = 77; //this is new... old 85 would have had SyncParameters, but we do not have some. so the table is fit for migration. migrate to 86.
                    }

                }
            }
            //if exception, just log this exception
            catch (Exception ex)
            {
                // The error is only logged and the method still returns a version. The caller
                // therefore goes on with the fallback value instead of stopping.
                profile.logWriter.WriteWithRef(
                    string.Format(Properties.Resources.ErrorUpdateStateDb, ex.Message), EventIdType.ErrorMigrateStateDb);
            }

            return stateDbVersion; 
        }

        #region SetSyncParameter

        /// <summary>
        /// Looks up the row by both key and this.Uid, so the same key can exist once per profile. A
        /// match has its ValueText overwritten; otherwise a new row is added. No save is called
        /// here, so the caller must persist the change through the context.
        /// </summary>
        public void SetSyncParameter(string key, string data, SyncStateDataContext syncStateDataContext)
        {
            SyncParameter setting =
                syncStateDataContext.SyncParameters.Where(x => x.Id == key && x.ProfileId == this.Uid).FirstOrDefault();

            if (setting != null)
            {
                setting.ValueText = data;
            }
            else
            {
                //if setting not exists, insert new
                SyncParameter newSetting = new SyncParameter
                {
                    Id = key,
                    ValueText = data,
                    ProfileId = this.Uid
                };

                syncStateDataContext.SyncParameters.Add(newSetting);
            }
            return;
        }

        #endregion SetSyncParameter

        /// <summary>
        /// Returns a boolean value indicating whether the state DB already exists
        /// </summary>
        /// <returns>Boolean value indicating whether the state DB already exists</returns>
        public bool StateDbExists()
        {
            // Each DbType case sets this flag. Any other DbType leaves it false.
            bool stateDbExists = false;

            try
            {
                switch (this.GetSyncStateConnectionProperties().DbType)
                {
                    case SyncStateDbType.SqlServer:
                        // Checks by name whether the server knows the database, rather than
                        // opening it. AttachDBFilename is removed and the catalog switched to
                        // master, so the probe connects to master alone. For example,
                        // InitialCatalog "SyncState" leads to querying master.dbo.sysdatabases for
                        // the name "SyncState".
                        DbProviderFactory provider = DbProviderFactories.GetFactory("System.Data.SqlClient");
                        //first check, if the database file exists. if it does not, the database should be created.
                        DbConnection connection = provider.CreateConnection();

                        DbCommand cmd = provider.CreateCommand();
                        cmd.Connection = connection;

                        SqlConnectionStringBuilder cb = new SqlConnectionStringBuilder(this.GetSyncStateConnectionProperties().ConnectionString);
                        cb.Remove("AttachDBFilename");
                        string sdfDatabase = cb.InitialCatalog;
                        cb.InitialCatalog = "master";
                        connection.ConnectionString = cb.ConnectionString;

                        cmd.CommandText = "Select Count(*) from master.dbo.sysdatabases WHERE [name] = @name";
                        DbParameter nameParameter = cmd.CreateParameter();
                        nameParameter.ParameterName = "@name";
                        // The name goes in as a parameter rather than being formatted into the
                        // query text.
                        nameParameter.Value = sdfDatabase;
                        cmd.Parameters.Add(nameParameter);

                        connection.Open();
                        try
                        {
                            stateDbExists = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                        }
                        finally
                        {
                            // The connection is closed even if the query fails. The exception then
                            // reaches the outer catch, which reports false.
                            connection.Close();
                        }

                        break;

                    case SyncStateDbType.SqlServerCompact:
                        // For Compact, the presence of the file counts as the database existing.
                        stateDbExists = File.Exists(this.SqlStateCeFilePath);
                        break;

                    case SyncStateDbType.Sqlite:
                        if (this.UseCommonSyncStateDb)
                        {
                            // A shared state file in ProfilePath is checked when
                            // UseCommonSyncStateDb is set. Otherwise the profile's own SQLite file
                            // is checked.
                            stateDbExists = File.Exists(Path.Combine(this.ProfilePath, "__Common.State.db"));
                        }
                        else
                        {
                            stateDbExists = File.Exists(this.SqlStateSqliteFilePath);
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an unreachable server or a malformed connection string, is
                // logged and reported as "does not exist". The migration caller then skips the
                // server schema steps.
                LogWriter.WriteWithRef(Properties.Resources.ErrorCheckStateDbExists, ex, EventIdType.ErrorWhileCheckStateDbExists);
                return false;
            }

            return stateDbExists;
        }
    }

}
