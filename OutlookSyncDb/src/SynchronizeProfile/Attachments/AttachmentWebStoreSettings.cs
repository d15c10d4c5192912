/*
 * Holds the XML-serializable settings for storing mail attachments during a profile sync, whether
 * in a database table, as file paths, or on a web store, and derives file paths and SELECT
 * statements from them. AttachmentSyncSettings is the hub: it owns an AttachmentWebStoreSettings
 * instance, calls the owning Profile for path resolution, logging, identifier quoting and
 * connection data, and uses its *FieldIsSet checks to decide which columns take part. GetFileName
 * chooses between a stored folder column, a stored path in the data column, or a newly generated
 * path from GetNewFileName. GetSelectCmd builds quoted column lists filtered by one item key and
 * ordered by the number column. Profile must be assigned before any member that reads it is used.
 */
using OutlookSyncDb.Common;
using OutlookSyncDb.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Text;
using System.Xml.Serialization;
using OutlookSyncDb.Log;
using TelteZa.SharedDb;
using OutlookSyncDb.Data;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.SynchronizeProfile.Attachments
{
    /// <summary>
    /// Web-store options; the constructor fills in default request parameter names, response field
    /// names and the two HTML templates, leaving URLs and credentials unset.
    /// </summary>
    public class AttachmentWebStoreSettings
    {
        public AttachmentWebStoreSettings()
        {
            //--- set defaults ---
            this.IdParameter = "id";
            this.FileNameParameter = "file_name";
            this.UrlField = "url";
            this.LinkNameField = "link_name";
            // The href takes format argument {1} and the link text takes {0}, so callers pass the
            // link name before the URL. The region template wraps {0} in a div placed after a
            // horizontal rule.
            this.AttachmentLinkTemplate = "<p><a href={1}>{0}</a></p>";
            this.AttachmentRegionTemplate = "<hr/><div>{0}</div>";
        }
        [LocalizedDescription("AttachmentWebStoreSettings_TransferFilesToWebStore")]
        public bool TransferFilesToWebStore { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_AttachFileUrl")]
        public string AttachFileUrl { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_DeleteFileUrl")]
        public string DeleteFileUrl { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_IdParameter")]
        public string IdParameter { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_FileNameParameter")]
        public string FileNameParameter { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_UrlField")]
        public string UrlField { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_LinkNameField")]
        public string LinkNameField { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_UserName")]
        public string UserName { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_Password")]
        public string Password { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_CertificateCheckMethod")]
        public SslCheckMethod CertificateCheckMethod { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_AttachmentRegionTemplate")]
        public string AttachmentRegionTemplate { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_AttachmentLinkTemplate")]
        public string AttachmentLinkTemplate { get; set; }
    }

    public class WebStoreAttachmentInfo
    {
        public string Url { get; set; }
        public string LinkName { get; set; }
        public string Id { get; set; }
    }

    /// <summary>
    /// Pairs a real folder path with a placeholder token. GetFileName and GetNewFileName replace
    /// the token with the folder, and GetPathWithPlaceholder replaces the folder with the token.
    /// </summary>
    public class AttachmentsPathPlaceholder
    {
        public string PlaceHolderName { get; set; }
        public string FolderPath { get; set; }
        public override string ToString()
        {
            // Folder first, e.g. FolderPath "C:\Att" and PlaceHolderName "%ATT%" give "C:\Att <->
            // %ATT%".
            return string.Format("{0} <-> {1}", FolderPath, PlaceHolderName);
        }
    }

    public class AttachmentSyncSettings
    {
        public AttachmentSyncSettings()
        {
            // Created eagerly so a new settings object always has web-store defaults.
            this.WebStoreSettings = new AttachmentWebStoreSettings();
        }
        /// <summary>
        /// Excluded from XML serialization, so after deserializing it stays null until the owner
        /// assigns it. RootAttachmentPathResolved, GetFileName's error logging, GetTableName and
        /// GetSelectCmd all dereference it. GetColumns turns the resulting failure into null.
        /// </summary>
        [XmlIgnore]
        public Profile Profile { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_ConvertSignedMimeParts")]
        public bool ConvertSignedMimeParts { get; set; }

        public AttachmentWebStoreSettings WebStoreSettings { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_SyncType")]
        public SyncType SyncType { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_SyncBehaviour")]
        public AttachmentSyncBehaviour SyncBehaviour { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_RootAttachmentPath")]
        public string RootAttachmentPath { get; set; }

        public string RootAttachmentPathResolved
        {
            get
            {
                // Resolved anew on each read, without caching.
                return Profile.GetResolvedValue(RootAttachmentPath, true, false);
            }
        }

        [LocalizedDescription("AttachmentSyncSettings_ConvertCidToFilePath")]
        public bool ConvertCidToFilePath { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_UseUncForFilePath")]
        public bool UseUncForFilePath { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_PathMethod")]
        public PathMethod PathMethod { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_NumberField")]
        public string NumberField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_ContentIdField")]
        public string ContentIdField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_ContentLocationField")]
        public string ContentLocationField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_ContentTypeField")]
        public string ContentTypeField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_NameField")]
        public string NameField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_SizeField")]
        public string SizeField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_LastModifiedTimeField")]
        public string LastModifiedTimeField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_DataField")]
        public string DataField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_ItemKeyField")]
        public string ItemKeyField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_IsInlineField")]
        public string IsInlineField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_Table")]
        public TableOrView Table { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_PathPlaceholder")]
        public AttachmentsPathPlaceholder PathPlaceholder { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_FolderPath")]
        public string FolderPath { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_TimestampField")]
        public string TimestampField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_SuppressDeleteInDb")]
        public bool SuppressDeleteInDb { get; set; }

        /// <summary>
        /// FolderPath names a column, since it indexes the row and is added to SELECT lists. It
        /// only counts as set for the FileSystem sync type, so a filled-in value is ignored for
        /// every other type.
        /// </summary>
        public bool FolderPathIsSet
        {
            get
            {
                return !string.IsNullOrWhiteSpace(FolderPath) && SyncType == SyncType.FileSystem;
            }
        }

        /// <summary>
        /// This check and the other *IsSet checks treat null, empty and whitespace-only names as
        /// unset.
        /// </summary>
        public bool NumberFieldIsSet
        {
            get
            {
                return !string.IsNullOrWhiteSpace(NumberField);
            }
        }

        public bool ContentIdFieldIsSet
        {
            get
            {
                return !string.IsNullOrWhiteSpace(ContentIdField);
            }
        }

        public bool ContentLocationFieldIsSet
        {
            get
            {
                return !string.IsNullOrWhiteSpace(ContentLocationField);
            }
        }

        public bool ContentTypeFieldIsSet
        {
            get
            {
                return !string.IsNullOrWhiteSpace(ContentTypeField);
            }
        }

        public bool NameFieldIsSet
        {
            get
            {
                return !string.IsNullOrWhiteSpace(NameField);
            }
        }

        public bool SizeFieldIsSet
        {
            get
            {
                return !string.IsNullOrWhiteSpace(SizeField);
            }
        }

        public bool LastModifiedTimeFieldIsSet
        {
            get
            {
                return !string.IsNullOrWhiteSpace(LastModifiedTimeField);
            }
        }

        public bool DataFieldIsSet
        {
            get
            {
                return !string.IsNullOrWhiteSpace(DataField);
            }
        }

        public bool ItemKeyFieldIsSet
        {
            get
            {
                return !string.IsNullOrWhiteSpace(ItemKeyField);
            }
        }

        public bool IsInlineFieldIsSet
        {
            get
            {
                return !string.IsNullOrWhiteSpace(IsInlineField);
            }
        }

        public bool TimestampFieldIsSet
        {
            get
            {
                return !string.IsNullOrWhiteSpace(TimestampField);
            }
        }

        /// <summary>
        /// Any SyncType other than None turns attachment sync on.
        /// </summary>
        public bool IsActivated
        {
            get
            {
                return SyncType != Attachments.SyncType.None;
            }
        }

        /// <summary>
        /// Chooses the path source in priority order: the folder column joined with the name column
        /// (FileSystem only), then a full path stored in the data column, then a newly generated
        /// path. Example: folder value "%ATT%\123", placeholder "%ATT%" mapped to "C:\Att", and
        /// name "a.pdf" give "C:\Att\123\a.pdf".
        /// </summary>
        public string GetFileName(DataRow attachmentDr, string senderMailAddress)
        {
            string attFilePath = null;
            if (FolderPathIsSet)
            {
                string filePath = attachmentDr[FolderPath].ToString();
                if (PathPlaceholder != null)
                {
                    // The token is replaced before combining, so the name is joined onto the real
                    // folder.
                    filePath = filePath.Replace(PathPlaceholder.PlaceHolderName, PathPlaceholder.FolderPath);
                }
                try
                {
                    attFilePath = Path.Combine(filePath, attachmentDr[NameField].ToString());
                }
                catch (Exception ex)
                {
                    // The error is logged and attFilePath stays null, so callers receive null for
                    // a name Path.Combine rejects.
                    Profile.LogWriter.WriteWithRef(string.Format(Resources.FileNameInvalid, attachmentDr[NameField]), ex, EventIdType.AttachmentReadError);
                }
            }
            else if (DataFieldIsSet)
            {
                var dataFilePath = attachmentDr[DataField].ToString();
                if (PathPlaceholder != null)
                {
                    // Here the column holds the whole path. Only the placeholder is substituted,
                    // and NameField is not appended.
                    attFilePath = dataFilePath.Replace(PathPlaceholder.PlaceHolderName, PathPlaceholder.FolderPath);
                }
                else
                {
                    attFilePath = dataFilePath;
                }
            }
            else
            {
                // No stored location exists, so a fresh path is built from the item key and
                // attachment name. A DBNull key converts to an empty string.
                attFilePath = GetNewFileName(attachmentDr[ItemKeyField], attachmentDr[NameField].ToString(), senderMailAddress);
            }
            return attFilePath;
        }

        /// <summary>
        /// Builds a target path under the resolved root according to PathMethod. Only the key and
        /// attachment name pass through RemoveInvalidCharsFromFileName. The date parts come from
        /// the current local time, so the same attachment lands in a different folder once the
        /// month or year changes. Only the FileName method checks the disk for existing files.
        /// </summary>
        public string GetNewFileName(object pkValue, string attachmentName, string senderMailAddress)
        {
            string filePath;

            string resolvedRootAttachmentPath;
            if (PathPlaceholder != null)
            {
                // The placeholder token is replaced in the root too, so a root written as
                // "%ATT%\mail" becomes "C:\Att\mail".
                resolvedRootAttachmentPath = RootAttachmentPathResolved.Replace(PathPlaceholder.PlaceHolderName, PathPlaceholder.FolderPath);
            }
            else
            {
                resolvedRootAttachmentPath = RootAttachmentPathResolved;
            }

            switch (PathMethod)
            {
                case PathMethod.MonthPrimaryKeyFileName:

                    // The "yyy" specifier pads the year to at least three digits, so a four-digit
                    // year prints in full. The result is root\<year>_<two-digit
                    // month>\<key>\<name>.
                    filePath = Path.Combine(resolvedRootAttachmentPath
                                          , DateTime.Now.ToString("yyy_MM")
                                          , Common.FileHelpers.RemoveInvalidCharsFromFileName(pkValue.ToString())
                                          , Common.FileHelpers.RemoveInvalidCharsFromFileName(attachmentName));
                    break;
                case PathMethod.FileName:
                    var newFilePath = Path.Combine(resolvedRootAttachmentPath
                                                 , Common.FileHelpers.RemoveInvalidCharsFromFileName(attachmentName));
                    // On a name clash the loop tries numbered variants until one is free: if
                    // "report.pdf" exists it tries "report (1).pdf", then "report (2).pdf", and so
                    // on. The format places the counter between the stem and the extension.
                    string tempFilePath = newFilePath;
                    int fileCount = 0;
                    while (File.Exists(tempFilePath))
                    {
                        fileCount++;
                        tempFilePath = Path.Combine(Path.GetDirectoryName(newFilePath)
                                                  , string.Format("{1} ({0}){2}"
                                                                , fileCount
                                                                , Path.GetFileNameWithoutExtension(newFilePath)
                                                                , Path.GetExtension(newFilePath)));
                    }
                    filePath = tempFilePath;
                    break;
                case PathMethod.DomainYearPrimaryKeyFileName:
                    string org = null;
                    if (!string.IsNullOrEmpty(senderMailAddress))
                    {
                        org = System.Text.RegularExpressions.Regex.Match(senderMailAddress, "(?<=@).+(?=\\..+)").Value;
                    }
                    if (string.IsNullOrEmpty(org))
                    {
                        // A missing sender or an unmatched domain falls back to this fixed folder
                        // name.
                        org = "-undefined-";
                    }
                    filePath = Path.Combine(resolvedRootAttachmentPath
                                                , org
                                                , DateTime.Now.ToString("yyy")
                                                , Common.FileHelpers.RemoveInvalidCharsFromFileName(pkValue.ToString())
                                                , Common.FileHelpers.RemoveInvalidCharsFromFileName(attachmentName));
                    break;
                // Also catches any PathMethod value not listed above, giving root\<key>\<name>.
                case PathMethod.PrimaryKeyFileName:
                default:
                    filePath = Path.Combine(resolvedRootAttachmentPath
                                          , Common.FileHelpers.RemoveInvalidCharsFromFileName(pkValue.ToString())
                                          , Common.FileHelpers.RemoveInvalidCharsFromFileName(attachmentName));
                    break;
            }
            return filePath;
        }

        /// <summary>
        /// Reverses the substitution done in GetFileName and GetNewFileName. Every occurrence of
        /// the real folder, matched case-sensitively, is replaced by the token. Without a
        /// placeholder the path is returned unchanged.
        /// </summary>
        public string GetPathWithPlaceholder(string path)
        {
            if (PathPlaceholder != null)
            {
                return path.Replace(PathPlaceholder.FolderPath, PathPlaceholder.PlaceHolderName);
            }

            return path;
        }

        /// <summary>
        /// Runs the AllTableData statement ("SELECT * FROM table") through DbStuctureAnalyser to
        /// read the column names. Any exception, such as an unknown table, an unassigned Profile or
        /// a bad connection, yields null instead, so callers must check for null.
        /// </summary>
        public string[] GetColumns()
        {
            try
            {
                return DbStuctureAnalyser.GetColumns(Profile.DbConnection.DbProviderResolved, Profile.DbConnection.ConnectionStringDecryptedResolved, GetSelectCmd(SelectCmdType.AllTableData), AppSettings.Default.DbCommandTimeout, Profile.DbConnection.AlternativeDbSchemaComputing).Select(x => x.Name).ToArray();
            }
            catch (Exception)
            {
                //attTableStructure can't be defined because it's no existing table name. So nothing to return.
                return null;
            }
        }

        /// <summary>
        /// Wraps names in the provider's quote characters. With "[" and "]", Name "Att" and Schema
        /// "dbo" give "[dbo].[Att]", and no schema gives "[Att]". A null Table gives just the quote
        /// pair.
        /// </summary>
        public string GetTableName()
        {
            string tableName;
            if (string.IsNullOrEmpty(Table?.Schema))
            {
                tableName = string.Format("{0}{2}{1}", Profile.DbConnection.ActualQuotePrefix, Profile.DbConnection.ActualQuoteSuffix, Table?.Name);
            }
            else
            {
                tableName = string.Format("{0}{3}{1}.{0}{2}{1}", Profile.DbConnection.ActualQuotePrefix, Profile.DbConnection.ActualQuoteSuffix, Table.Name, Table.Schema);
            }

            return tableName;
        }

        /// <summary>
        /// Each field is quoted and followed by a comma, and the last comma is trimmed. Every type
        /// except AllTableData gets a WHERE clause on the item key and an ORDER BY on NumberField,
        /// so both must be configured for those statements.
        /// </summary>
        public string GetSelectCmd(SelectCmdType cmdType)
        {
            List<string> selectedFields = new List<string>();

            switch (cmdType)
            {
                // Collects the columns that reveal whether an attachment changed: name, key, and
                // size and timestamps where configured. When neither a modification time nor a
                // timestamp exists, content stands in. That is the data column for Base64 or blob
                // storage, or the stored path columns for FileSystem. This branch reads the sync
                // type through Profile.AttachmentSettings.
                case SelectCmdType.ForHash:
                    selectedFields.Add(NameField);
                    selectedFields.Add(ItemKeyField);
                    if (SizeFieldIsSet)
                    {
                        selectedFields.Add(SizeField);
                    }
                    if (LastModifiedTimeFieldIsSet)
                    {
                        selectedFields.Add(LastModifiedTimeField);
                    }
                    if (TimestampFieldIsSet)
                    {
                        selectedFields.Add(TimestampField);
                    }
                    if (!LastModifiedTimeFieldIsSet && !TimestampFieldIsSet)
                    {
                        switch (Profile.AttachmentSettings.SyncType)
                        {
                            case Attachments.SyncType.Base64Coded:
                            case Attachments.SyncType.BinaryBlob:
                                selectedFields.Add(DataField);
                                break;
                            case Attachments.SyncType.FileSystem:
                                if (DataFieldIsSet)
                                {
                                    selectedFields.Add(DataField);
                                }
                                if (FolderPathIsSet)
                                {
                                    selectedFields.Add(FolderPath);
                                }
                                break;
                        }
                    }
                    break;
                // Only the ordering column is read, still limited to one item key.
                case SelectCmdType.OnlyIndexes:
                    selectedFields.Add(NumberField);
                    break;
                // Takes every configured column in a fixed order. A column named by two settings
                // appears twice.
                case SelectCmdType.SelectedFields:
                    if (NameFieldIsSet)
                    {
                        selectedFields.Add(NameField);
                    }
                    if (ItemKeyFieldIsSet)
                    {
                        selectedFields.Add(ItemKeyField);
                    }
                    if (LastModifiedTimeFieldIsSet)
                    {
                        selectedFields.Add(LastModifiedTimeField);
                    }
                    if (DataFieldIsSet)
                    {
                        selectedFields.Add(DataField);
                    }
                    if (NumberFieldIsSet)
                    {
                        selectedFields.Add(NumberField);
                    }
                    if (SizeFieldIsSet)
                    {
                        selectedFields.Add(SizeField);
                    }
                    if (ContentIdFieldIsSet)
                    {
                        selectedFields.Add(ContentIdField);
                    }
                    if (ContentLocationFieldIsSet)
                    {
                        selectedFields.Add(ContentLocationField);
                    }
                    if (ContentTypeFieldIsSet)
                    {
                        selectedFields.Add(ContentTypeField);
                    }
                    if (IsInlineFieldIsSet)
                    {
                        selectedFields.Add(IsInlineField);
                    }
                    if (FolderPathIsSet)
                    {
                        selectedFields.Add(FolderPath);
                    }
                    break;
            }

            StringBuilder selectCmd = new StringBuilder("SELECT ");
            // AllTableData adds no fields above. It selects every column with no WHERE or ORDER
            // BY, as GetColumns needs.
            if (cmdType == SelectCmdType.AllTableData)
            {
                selectCmd.Append("*");
            }
            else
            {
                foreach (var field in selectedFields)
                {
                    selectCmd.Append(string.Format("{1}{0}{2},", field, Profile.DbConnection.ActualQuotePrefix, Profile.DbConnection.ActualQuoteSuffix));
                }
                selectCmd.Remove(selectCmd.Length - 1, 1);
            }
            selectCmd.Append(string.Format(" FROM {0}", GetTableName()));
            if (cmdType != SelectCmdType.AllTableData)
            {
                // Example: "SELECT [Name],[Key] FROM [dbo].[Att] WHERE [Key] = <param> ORDER BY
                // [Nr]". The parameter name comes from SqlCmdTextBuilder for the resolved
                // provider.
                selectCmd.Append(string.Format(" WHERE {0}{2}{1} = {3}", Profile.DbConnection.ActualQuotePrefix, Profile.DbConnection.ActualQuoteSuffix, ItemKeyField, SqlCmdTextBuilder.GetPkPositionParameterName(Profile.DbConnection.DbProviderResolved)));
                selectCmd.Append(string.Format(" ORDER BY {0}{2}{1}", Profile.DbConnection.ActualQuotePrefix, Profile.DbConnection.ActualQuoteSuffix, NumberField));
            }

            return selectCmd.ToString();
        }

    }

    public class AttachmentSqlCommands
    {
        public string UpdateCommand { get; set; }

        public string DeleteCommand { get; set; }

        public string InsertCommand { get; set; }
    }
}
