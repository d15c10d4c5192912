/*
 * Collects what is needed to reach and work with the profile's database: the connection string,
 * provider name, identifier quoting, scripts run around synchronization and commands that fetch
 * unique identifiers. Only the encrypted connection string is serialized, and the decrypted form
 * is computed through Serializer on every access. Each Resolved property passes its raw text
 * through the owning Profile's GetResolvedValue, except that with UseConnectionFromDynDb the
 * connection string and provider come from Profile.DynamicProfileSettings instead. Profile is not
 * serialized and must be assigned after loading before any Resolved property is read.
 */
using System;
using System.Xml.Serialization;
using TelteZa.Shared;
using TelteZa.SharedDb;
using OutlookSyncDb.Data;
using OutlookSyncDb.Localization;
using System.Linq;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Defines the configuration settings for connecting to and interacting with a database.
    /// </summary>
    /// <remarks>The <see cref="DbConnectionProperties"/> class provides properties for configuring database
    /// connections, including custom SQL scripts for initialization, synchronization, and error handling. It supports
    /// features such as dynamic parameter substitution, global appointment ID handling, and alternative schema
    /// computation.</remarks>
    public class DbConnectionProperties
    {
        /// <summary>
        /// Gets or sets the profile associated with the current instance.
        /// </summary>
        [XmlIgnore]
        public Profile Profile { get; set; }

        /// <summary>
        /// Gets the resolved initialization SQL script.
        /// </summary>
        public string InitSqlScriptResolved
        { get { return Profile.GetResolvedValue(InitSqlScript, /*withOriginalCustomFieldProps:*/ true, /*disableDefaultValListBegEnd:*/ false); } }

        /// <summary>
        /// Gets the resolved after-sync SQL script.
        /// </summary>
        public string AfterSyncScriptResolved
        { get { return Profile.GetResolvedValue(AfterSyncScript, /*withOriginalCustomFieldProps:*/ true, /*disableDefaultValListBegEnd:*/ false); } }

        /// <summary>
        /// Gets the resolved after-insert-attachments SQL script.
        /// </summary>
        public string AfterInsertAttachmentsScriptResolved
        { get { return Profile.GetResolvedValue(AfterInsertAttachmentsScript, /*withOriginalCustomFieldProps:*/ true, /*disableDefaultValListBegEnd:*/ false); } }

        /// <summary>
        /// Gets the resolved error SQL script.
        /// </summary>
        public string ErrorSqlScriptResolved
        { get { return Profile.GetResolvedValue(ErrorSqlScript, /*withOriginalCustomFieldProps:*/ true, /*disableDefaultValListBegEnd:*/ false); } }

        /// <summary>
        /// Gets or sets the initialization SQL script.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_InitSqlScript")]
        public string InitSqlScript { get; set; }

        /// <summary>
        /// Gets or sets the SQL script executed after synchronization.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_AfterSyncScript")]
        public string AfterSyncScript { get; set; }

        /// <summary>
        /// Gets or sets the SQL script executed after inserting attachments.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_AfterInsertAttachmentsScript")]
        public string AfterInsertAttachmentsScript { get; set; }

        /// <summary>
        /// Gets or sets the SQL script modifying the body for image attachments.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_ModifyBodyForImgAttachmentsScript")]
        public string ModifyBodyForImgAttachmentsScript { get; set; }

        /// <summary>
        /// Gets or sets the SQL script executed on errors.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_ErrorSqlScript")]
        public string ErrorSqlScript { get; set; }

        /// <summary>
        /// Gets or sets the connection string for a database in a non-encrypted form.
        /// </summary>
        [XmlIgnore]
        [LocalizedDescription("DbConnectionProperties_ConnectionString")]
        public string ConnectionStringDecrypted
        {
            // Decrypts the stored text on every read and caches nothing, so
            // ConnectionStringEncrypted is the only copy held by this object.
            get { return Serializer.Decrypt(ConnectionStringEncrypted, connectionCryptoKey); }
            // Setting the plain text immediately replaces ConnectionStringEncrypted, which is what
            // XmlSerializer writes, since this property is marked XmlIgnore.
            set { ConnectionStringEncrypted = Serializer.Encrypt(value, connectionCryptoKey); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the connection string from the dynamic database.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_UseConnectionFromDynDb")]
        public bool UseConnectionFromDynDb { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use the alternative database schema computings.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_AlternativeDbSchemaComputing")]
        public bool AlternativeDbSchemaComputing { get; set; }

        /// <summary>
        /// Gets the resolved database connection string.
        /// </summary>
        public string ConnectionStringDecryptedResolved
        {
            get
            {
                // The dynamic connection string is returned as it is, without placeholder
                // resolution; only the profile's own stored string is decrypted and then resolved
                // through the profile.
                if (UseConnectionFromDynDb)
                    return Profile.DynamicProfileSettings.ConnectionString;
                else
                    return Profile.GetResolvedValue(ConnectionStringDecrypted, /*withOriginalCustomFieldProps:*/ true, /*disableDefaultValListBegEnd:*/ false);
            }
        }

        /// <summary>
        /// Gets or sets the encrypted connection string.
        /// </summary>
        public string ConnectionStringEncrypted { get; set; }

        /// <summary>
        /// Gets the connection string, but with password as asterisk.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_ConnectionString")]
        public string ConnectionStringPasswordHidden
        {
            // Built from the decrypted string before any placeholder resolution, so it shows
            // placeholders rather than their values, with ConnectionStringHelper.HidePassword
            // applied.
            get { return ConnectionStringHelper.HidePassword(ConnectionStringDecrypted); }
        }

        /// <summary>
        /// Gets or sets the database connection provider.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_DbProvider")]
        public string DbProvider { get; set; }

        /// <summary>
        /// Gets the database connection provider, with respect to dynamic scheme.
        /// </summary>
        public string DbProviderResolved
        {
            get
            {
                // Follows the same switch as ConnectionStringDecryptedResolved, so the connection
                // string and the provider always come from the same source.
                if (UseConnectionFromDynDb)
                    return Profile.DynamicProfileSettings.DatabaseProviderResolved;
                else
                    return DbProvider;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use user-defined values instead of fixed Microsoft(R) SQL Server TSQL quote character.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_UseUserdefinedQuoteFix")]
        public bool UseUserdefinedQuoteFix { get; set; }

        /// <summary>
        /// Gets or sets the string to be disposed before an object, table or column name.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_QuotePrefix")]
        public string QuotePrefix { get; set; }

        /// <summary>
        /// Gets or sets the string to be disposed behind an object, table or column name.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_QuoteSuffix")]
        public string QuoteSuffix { get; set; }

        /// <summary>
        /// Gets or sets the SQL-Command for retrieving the GlobalAppointmentId.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_GlobalAppointmentIdSqlCmd")]
        public string GlobalAppointmentIdSqlCmd { get; set; }

        /// <summary>
        /// Gets the GlobalAppointmentId SQL-Command.
        /// </summary>
        public string GlobalAppointmentIdSqlCmdResolved
        {
            // Resolved with the same flags as the scripts above, not with both flags true as the
            // commands in SqlCommands are.
            get { return Profile.GetResolvedValue(GlobalAppointmentIdSqlCmd, true, false); }
        }

        /// <summary>
        /// Gets or sets the SQL-Command for retrieving UID.
        /// </summary>
        [LocalizedDescription("DbConnectionProperties_UniqueIdSqlCmd")]
        public string UniqueIdSqlCmd { get; set; }

        /// <summary>
        /// Gets the UniqueId SQL-Command.
        /// </summary>
        public string UniqueIdSqlCmdResolved
        {
            get { return Profile.GetResolvedValue(UniqueIdSqlCmd, true, false); }
        }

        /// <summary>
        /// Indicates whether the value of <see cref="DbProviderResolved"/> supports named params.
        /// </summary>
        public bool SupportNamedSqlParams
        {
            get
            {
                // Compares the resolved provider invariant name exactly and case-sensitively
                // against four known names; any other provider, or null, is reported as not
                // supporting named parameters.
                switch (DbProviderResolved)
                {
                    case "System.Data.SqlClient":
                    case "System.Data.SqlServerCe.3.5":
                    case "FirebirdSql.Data.FirebirdClient":
                    case "MySql.Data.MySqlClient":
                        return true;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether there is a fully configured connection strings for a database.
        /// </summary>
        public bool IsSet
        {
            // True when decrypting the stored connection string yields non-empty text.
            get { return !String.IsNullOrEmpty(ConnectionStringDecrypted); }
        }

        /// <summary>
        /// Gets the string to be disposed before an object, table or column name.
        /// </summary>
        public string ActualQuotePrefix
        {
            get
            {
                // Without the user-defined option, the fixed SQL Server brackets are used, so a
                // table named Order becomes [Order]. With the option, QuotePrefix is returned as
                // typed, even when it is null or empty.
                if (this.UseUserdefinedQuoteFix)
                    return QuotePrefix;
                else
                    return "[";
            }
        }

        /// <summary>
        /// Gets the string to be disposed behind an object, table or column name.
        /// </summary>
        public string ActualQuoteSuffix
        {
            get
            {
                // Switches on the same flag as ActualQuotePrefix, so both ends of a quoted name
                // always come from the same source; a user-defined prefix needs a matching suffix
                // here.
                if (this.UseUserdefinedQuoteFix)
                    return QuoteSuffix;
                else
                    return "]";
            }
        }

        private string connectionCryptoKey = "<CONNECTION_CRYPTO_KEY>";
    }
}
