/*
 * Translates between contacts of a linked contact profile and a link id stored in the database. An
 * Outlook entry id is looked up in the linked profile's sync-state rows to find the database
 * primary key, and a SQL query then reads the column mapped to the Outlook field RefId. The
 * reverse path turns a link id into that primary key and returns the matching state row. Both
 * paths walk the linked profiles in order, return the first hit and otherwise log a warning. The
 * file also holds small settings classes for message classes, keyed data sources and copy options.
 */
using System;
using System.Linq;
using TelteZa.Shared;
using TelteZa.SharedDb;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraGrid;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.SynchronizeAnalysis;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Profile must be set before either lookup, since the linked profiles and the log writer are
    /// reached through it; ContactProfileUid names the contact profile to link to and is
    /// serialized, while Profile is not.
    /// </summary>
    public class ContactLinkSettings
    {
        public Guid ContactProfileUid { get; set; }
        [XmlIgnore]
        public Profile Profile { get; set; }
        /// <summary>
        /// Rebuilt on every read from the full profile list. When the linked profile is a dynamic
        /// parent and this profile a dynamic child, only the enabled children of that parent whose
        /// ContactLinkValue equals this profile's, ignoring case, are used; otherwise it is the
        /// single linked profile. Null when no profile has the Uid, and an empty array when no
        /// child matches.
        /// </summary>
        private Profile[] linkedContactProfiles
        {
            get
            {
                Profile _linkedprofile = Profile.GetProfileList(false, false, false).Where(r => r.Uid == ContactProfileUid).FirstOrDefault();
                if (_linkedprofile == null) return null;
                if(_linkedprofile.DynamicProfileSettings.Type == DynamicProfileType.Parent && Profile.DynamicProfileSettings.Type == DynamicProfileType.Child)
                {
                    return _linkedprofile.GetCurrentChildProfiles().Where(x => !x.IsDisabled && string.Compare(x.DynamicProfileSettings.ContactLinkValue, Profile.DynamicProfileSettings.ContactLinkValue, true) == 0).ToArray();
                }
                else 
                { 
                    return new Profile[] { _linkedprofile }; 
                }
            }
        }
        /// <summary>
        /// Returns the link id from the first linked profile whose state rows hold the entry id,
        /// compared ignoring case, and whose primary key resolves to a link id; otherwise null,
        /// with a warning logged above log level 1. resultmessage gathers one line for each profile
        /// that gave no result.
        /// </summary>
        public string GetLinkIdFromEntryId(string entryId)
        {
            if (linkedContactProfiles == null || linkedContactProfiles.Length < 1)
            {
                if (AppSettings.Default.LogLevel > 1) Profile.LogWriter.WriteWithRef(Properties.Resources.NoLinkedContactProfile, Log.EventIdType.ContactLinkWarning);
                return null;
            }
            string resultmessage = string.Empty;
            foreach (Profile linkedContactProfile in linkedContactProfiles)
            {
                if (linkedContactProfile.StateDbExists())
                {
                    using (var db = new SyncStateDataContext(linkedContactProfile.GetSyncStateConnectionProperties()))
                    {
                        var items = db.SyncItems.Where(x => x.ProfileId == linkedContactProfile.Uid);
                        // The count is taken both over all rows of the profile and over the
                        // matching rows, so the note tells an empty state apart from a missing
                        // entry id.
                        if (items.Count() <= 0) resultmessage += "\r\n" + string.Format(Properties.Resources.NoItemsForLinkedContactProfile, linkedContactProfile.ProfileName);
                        var entries = items.Where(x => string.Compare(x.OutlookItemEntryId, entryId, true) == 0);
                        if (entries.Count() <= 0) resultmessage += "\r\n" + string.Format(Properties.Resources.EntryIdNotFoundInStateFile, entryId, linkedContactProfile.ProfileName);
                        SyncItem entry = entries.FirstOrDefault();
                        // A missing state row moves on to the next linked profile instead of
                        // ending the search.
                        if (entry == null) continue;
                        string LinkId = getAssignedValue(entry.DbItemPrimaryKey, linkedContactProfile, SearchKind.FromPkToLinkId);
                        if (LinkId != null) return LinkId;
                        resultmessage += "\r\n" + string.Format(Properties.Resources.NoLinkIdFound, entry.DbItemPrimaryKey, linkedContactProfile.ProfileName);
                    }
                }
                else
                {
                    resultmessage += "\r\n" + string.Format(Properties.Resources.NoContactProfileStateFile, linkedContactProfile.ProfileName);
                }
            }
            if (AppSettings.Default.LogLevel > 1) Profile.LogWriter.WriteWithRef(string.Format(Properties.Resources.NoItemForEntryIdX, entryId), Log.EventIdType.ContactLinkWarning);
            return null;
        }
        /// <summary>
        /// The reverse of GetLinkIdFromEntryId: the link id is turned into the primary key of each
        /// linked profile in turn, and the first state row of that profile with that key is
        /// returned as a ContactLinkAnalysisItem carrying the profile it came from. Null with a
        /// warning when no profile has one.
        /// </summary>
        public ContactLinkAnalysisItem GetAnalysisItemFromLinkId(string linkId)
        {
            if (linkedContactProfiles == null || linkedContactProfiles.Length < 1)
            {
                if (AppSettings.Default.LogLevel > 1) Profile.LogWriter.WriteWithRef(Properties.Resources.NoLinkedContactProfile, Log.EventIdType.ContactLinkWarning);
                return null;
            }
            foreach (Profile linkedContactProfile in linkedContactProfiles)
            {
                if (linkedContactProfile.StateDbExists())
                {
                    using (var db = new SyncStateDataContext(linkedContactProfile.GetSyncStateConnectionProperties()))
                    {
                        var item = db.SyncItems.Where(x => x.ProfileId == linkedContactProfile.Uid && x.DbItemPrimaryKey == getAssignedValue(linkId, linkedContactProfile, SearchKind.FromLinkIdToPk));
                        if (item.Count() >= 1) return item.Select(x => new ContactLinkAnalysisItem 
                        {
                            LinkedContactProfile = linkedContactProfile,
                            OutlookSourceKey = x.OutlookSourceKey,
                            OutlookItemEntryId = x.OutlookItemEntryId,
                            DbItemPrimaryKey = x.DbItemPrimaryKey,
                            Id = x.Id
                        }).FirstOrDefault();
                    }
                }
            }
            if (AppSettings.Default.LogLevel > 1) Profile.LogWriter.WriteWithRef(string.Format(Properties.Resources.NoContactLinkLinkIdX, linkId), Log.EventIdType.ContactLinkWarning);
            return null;
        }
        /// <summary>
        /// Reads one value from the linked profile's table through the relation of the Outlook
        /// field RefId. FromLinkIdToPk searches the RefId column and returns the primary key, and
        /// FromPkToLinkId does the opposite. When RefId is mapped to the primary key column itself,
        /// the search value is returned unchanged without a query. Null when there is no RefId
        /// relation or the query yields null or DBNull.
        /// </summary>
        private string getAssignedValue(string searchValue, Profile linkedProfile, SearchKind kind)
        {
            StdFieldRelation rel = linkedProfile.StdFieldRelations.AssignedDbList.Where(x => x.OutlookField.FieldName == "RefId").FirstOrDefault();
            if (rel != null)
            {
                if (linkedProfile.PkProperties.PrimaryKeyField.Name == rel.DbField.Name) return searchValue;
                // This is only logged; the query still runs.
                if (linkedProfile.Table.TableOrView == null || string.IsNullOrEmpty(linkedProfile.Table.TableOrView.Name)) Profile.LogWriter.WriteWithRef(Properties.Resources.RefIdNotPkAndNoTableWarning, Log.EventIdType.ContactLinkWarning);
                string searchFieldName, resultFieldName;
                string filterText = string.Empty;
                if (kind == SearchKind.FromLinkIdToPk)
                {
                    searchFieldName = rel.DbField.Name; resultFieldName = linkedProfile.PkProperties.PrimaryKeyField.Name;
                    // The table filter is added only when searching by link id, so the key found
                    // is limited to rows matching the profile's resolved filter; the primary-key
                    // search has no filter.
                    if (!string.IsNullOrWhiteSpace(linkedProfile.Table.FilterTextResolved)) filterText = string.Format(" AND {0}", linkedProfile.Table.FilterTextResolved);
                }
                else
                {
                    searchFieldName = linkedProfile.PkProperties.PrimaryKeyField.Name; resultFieldName = rel.DbField.Name;
                }
                // Field names are wrapped in the connection's quote prefix and suffix, and the
                // search value is passed as parameter para1. For example, with quotes [ and ] and
                // fields Id and CustNo, a link-id search reads SELECT [Id] FROM <table> WHERE
                // [CustNo] = <placeholder for para1>, followed by any AND filter.
                string cmdText = string.Format("SELECT {0}{2}{1} FROM {3} WHERE {0}{4}{1} = {5}{6}",
                    linkedProfile.DbConnection.ActualQuotePrefix, linkedProfile.DbConnection.ActualQuoteSuffix, resultFieldName, SqlCmdTextBuilder.GetTableName(linkedProfile), searchFieldName, SqlCmdTextBuilder.GetPositionsParameterName("para1", linkedProfile.DbConnection.DbProviderResolved), filterText);
                DbProviderFactory factory = DbProviderFactories.GetFactory(linkedProfile.DbConnection.DbProviderResolved);
                using (DbConnection cn = factory.CreateConnection())
                {
                    cn.ConnectionString = linkedProfile.DbConnection.ConnectionStringDecryptedResolved;
                    cn.Open();
                    DbDataAdapter da = factory.CreateDataAdapter();
                    DbCommand cmd = cn.CreateCommand();
                    DbParameter para1 = factory.CreateParameter();
                    // CommandTimeout is set only for providers that report support for it.
                    if (Provider.SupportsCommandTimeout(linkedProfile.DbConnection.DbProviderResolved)) cmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                    cmd.CommandText = cmdText;
                    para1.ParameterName = "para1";
                    para1.Value = searchValue;
                    cmd.Parameters.Add(para1);
                    // ExecuteScalar takes the first column of the first row, so if several rows
                    // match, only one value is used.
                    object result = cmd.ExecuteScalar();
                    if (result != null && result != DBNull.Value) { return result.ToString(); }
                    else { if (AppSettings.Default.LogLevel > 1) Profile.LogWriter.WriteWithRef(string.Format(Properties.Resources.SearchResultIsNull, searchValue, cmdText), Log.EventIdType.ContactLinkWarning); }
                }
            }
            else
            {
                if (AppSettings.Default.LogLevel > 1) Profile.LogWriter.WriteWithRef(Properties.Resources.NoRefIdLinked, Log.EventIdType.ContactLinkWarning);
            }
            return null;
        }
    }
    /// <summary>
    /// Wraps a message class so it displays in brackets; for example, IPM.Note becomes [IPM.Note].
    /// </summary>
    public class ConvertedMessageClass
    {
        [DisplayName("Nachrichtenklasse")]
        public string MessageClass { get; set; }
        public override string ToString()
        {
            return string.Format("[{0}]", MessageClass);
        }
    }
    /// <summary>
    /// A data source chosen by KeyValue. Only the encrypted connection string is serialized, and
    /// ConnectionString decrypts or encrypts it on each access using the class's key.
    /// </summary>
    public class MultiDataSourceItem
    {
        private string connectionCryptoKey = "<connection-crypto-key>";
        public string ConnectionStringEncrypted { get; set; }
        public string KeyValue { get; set; }
        public string DatabaseProvider { get; set; }
        private string databaseConnectionDisplayText;
        [XmlIgnore]
        public string ConnectionString
        {
            get
            {
                return Serializer.Decrypt(ConnectionStringEncrypted, connectionCryptoKey);
            }
            set
            {
                ConnectionStringEncrypted = Serializer.Encrypt(value, connectionCryptoKey);
            }
        }
        /// <summary>
        /// Uses the explicitly set text when there is one. Otherwise it shows the connection string
        /// with the password hidden, followed by the provider in parentheses, or an empty string
        /// when the hidden string is empty.
        /// </summary>
        [XmlIgnore]
        public string DatabaseConnectionDisplaytext
        {
            get
            {
                if (string.IsNullOrEmpty(databaseConnectionDisplayText))
                {
                    if (!string.IsNullOrEmpty(ConnectionStringHelper.HidePassword(ConnectionString)))
                    {
                        return string.Format("{0} ({1})", ConnectionStringHelper.HidePassword(ConnectionString), DatabaseProvider);
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return databaseConnectionDisplayText;
                }
            }
            set
            {
                databaseConnectionDisplayText = value;
            }
        }
    }
    /// <summary>
    /// Which parts of a profile's settings to copy; IsAnyOptionSelected is true as soon as at least
    /// one flag is set.
    /// </summary>
    class CopySettings
    {
        public bool GroupName { get; set; }
        public bool OutlookFilter { get; set; }
        public bool TableFilterOrSelectCommand { get; set; }
        public bool StandardFieldsRelations { get; set; }
        public bool UserDefinedFieldsRelations { get; set; }
        public bool SyncOptions { get; set; }
        public bool UserDefinedSqlCommands { get; set; }
        public bool IsAnyOptionSelected { get { return GroupName || OutlookFilter || TableFilterOrSelectCommand || StandardFieldsRelations || UserDefinedFieldsRelations || SyncOptions || UserDefinedSqlCommands; } }
    }
}
