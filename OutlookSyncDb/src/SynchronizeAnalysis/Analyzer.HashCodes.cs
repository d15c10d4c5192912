/*
 * Computes the hash codes the analyzer uses to spot changes, along with a few setup and helper
 * steps around them. A database row's hash XORs one hash per assigned standard and user field
 * relation, and only relations whose hash behaviour is Standard or OnlyDb contribute. Attachments
 * are hashed separately through a data adapter. That adapter shares one primary-key parameter, and
 * the parameter is rebound before each fill. XOR does not depend on order, so the order in which
 * attachment rows or XML elements come back has no effect on the result. When writeDebugLog is
 * set, the running hashes are collected in debugItems, and WriteDebugLog later serializes them
 * next to the profile file.
 */
using TelteZa;
 using TelteZa.Shared;
using TelteZa.SharedDb;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using OutlookSyncDb.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Linq;
using System.Xml.XPath;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public partial class Analyzer
    {
        /// <summary>
        /// Acts only when the connection method is SQL and the resolved init script is not blank.
        /// It runs the whole script once as a single non-query command on its own connection,
        /// created from the resolved provider's factory. Any exception from opening or executing
        /// reaches the caller.
        /// </summary>
        private void runInitSqlScriptIfNeeded()
        {
            if (AnalyseProfile.DbConnectionMethod == DbConnectionMethod.SQL)
            {
                if (!string.IsNullOrWhiteSpace(AnalyseProfile.DbConnection.InitSqlScriptResolved))
                {
                    // The using blocks dispose both the connection and the command even if Open or
                    // ExecuteNonQuery throws, so a failing script leaves no open connection
                    // behind.
                    using (DbConnection initSqlConnection = DbProviderFactories.GetFactory(AnalyseProfile.DbConnection.DbProviderResolved).CreateConnection())
                    {
                        initSqlConnection.ConnectionString = AnalyseProfile.DbConnection.ConnectionStringDecryptedResolved;
                        using (DbCommand initSqlCommand = initSqlConnection.CreateCommand())
                        {
                            // The configured timeout is set only for providers that support it;
                            // all other providers keep their default.
                            if (Provider.SupportsCommandTimeout(AnalyseProfile.DbConnection.DbProviderResolved))
                            {
                                initSqlCommand.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                            }
                            initSqlCommand.CommandText = (AnalyseProfile.DbConnection.InitSqlScriptResolved);
                            // Progress is reported as step 0 of 1 before the connection is opened,
                            // so it already shows while a slow connect or script is running.
                            OnProgressChanged(new StateChangedEventArgs(Resources.DoInitSql, 0, 1));
                            initSqlConnection.Open();
                            initSqlCommand.ExecuteNonQuery();
                            initSqlConnection.Close();
                        }
                    }
                }
            }

            if (Cancelled)
            {
                return;
            }
        }

        /// <summary>
        /// Tests the web-service fetch by filling a throwaway DataTable. Any exception turns into
        /// false and the fetched data is discarded, so this returns only success or failure.
        /// </summary>
        public bool CheckWebGetItemRequest()
        {
            try
            {
                DataTable returnTable = new DataTable();
                fillDataTableWithWebService(returnTable, false);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces every working list with a new empty instance and clears SourceDataTable, so no
        /// results from an earlier analysis carry over. Because the lists are replaced rather than
        /// cleared, any reference held elsewhere to an old list keeps its old contents.
        /// </summary>
        public void InitAndResetLists()
        {
            previousDbItemList = new List<SpecializeAnalysisItem>();
            previousOutlookItemList = new List<SpecializeIcsAnalysisItem>();

            newItemsForOutlookList = new List<IAnalysisItem>();
            newItemsForDbList = new List<IAnalysisItem>();
            deletionsForOutlookList = new List<IAnalysisItem>();
            changesForOutlookList = new List<IAnalysisItem>();
            deletionsForDbList = new List<IAnalysisItem>();
            changesForDbList = new List<IAnalysisItem>();
            rawDeletedOutlookItems = new List<IAnalysisItem>();
            rawChangedOutlookItems = new List<IAnalysisItem>();
            rawNewOutlookItems = new List<IAnalysisItem>();
            rawNewDbItems = new List<IAnalysisItem>();
            rawDeletedDbItems = new List<IAnalysisItem>();
            rawChangedDbItems = new List<IAnalysisItem>();
            previousModifiedOccurrenceItemList = new List<ModifiedOccurrenceItem>();
            previousDeletedOccurrenceItemList = new List<DeletedOccurrenceItem>();
            modifiedOccurenceIcsItemFullList = new List<AnalyseModifiedOccurrence>();
            deletedOccurenceIcsItemFullList = new List<AnalyseDeletedOccurrence>();
            modifiedOccurenceDbItemFullList = new List<SpecializeAnalysisItem>();
            deletedOccurenceDbItemFullList = new List<SpecializeAnalysisItem>();
            changedIcsItemsList = new List<SpecializeAnalysisItem>();
            noUpdateCategoryItemList = new List<string>();
            newModifiedOccurrencesForDb = new List<AnalyseModifiedOccurrence>();
            changedModifiedOccurrencesForDb = new List<AnalyseModifiedOccurrence>();
            newDeletedOccurrencesForDb = new List<AnalyseDeletedOccurrence>();
            toResetOccurrencesForDb = new List<IOccurrenceItem>();
            toResetRecurrencesForOutlook = new List<Guid>();
            modifiedOccurrencesForEws = new List<SpecializeAnalysisItem>();
            newDeletedOccurrencesForEws = new List<SpecializeAnalysisItem>();
            SourceDataTable = null;
        }

        /// <summary>
        /// Always creates the key parameter and an adapter. A select command is attached only when
        /// attachment sync is enabled, so with SyncType.None the adapter has no SelectCommand. The
        /// parameter object is added to the command by reference, so setting its Value before each
        /// Fill chooses which item's attachments are read; GetHashCodeForAttachments does exactly
        /// that.
        /// </summary>
        public void GetAttachmentsDataAdapter(
            out DbParameter pkParameter,
            out DbDataAdapter attachmentDa,
            SelectCmdType selectCmdType,
            DbProviderFactory provider,
            DbConnection conn)
        {
            pkParameter = provider.CreateParameter();
            // The parameter name depends on the resolved provider.
            pkParameter.ParameterName = SqlCmdTextBuilder.GetPkParameterName(AnalyseProfile.DbConnection.DbProviderResolved);
            attachmentDa = provider.CreateDataAdapter();
            if (AnalyseProfile.AttachmentSettings.SyncType != SyncType.None)
            {
                DbCommand attachmentSelectCommand = conn.CreateCommand();
                if (Provider.SupportsCommandTimeout(AnalyseProfile.DbConnection.DbProviderResolved))
                {
                    attachmentSelectCommand.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                }
                attachmentSelectCommand.CommandText = AnalyseProfile.AttachmentSettings.GetSelectCmd(selectCmdType);
                attachmentSelectCommand.Parameters.Add(pkParameter);
                attachmentDa.SelectCommand = attachmentSelectCommand;
            }
        }

        /// <summary>
        /// Returns 0 without touching the adapter when attachment sync is off. Otherwise it binds
        /// pkValue, loads that item's attachment rows and XORs one contribution per row and per
        /// configured field, so an item with no attachments also hashes to 0.
        /// </summary>
        public int GetHashCodeForAttachments(DbDataAdapter attachmentDa, DbParameter pkParameterForAttachmentDa, object pkValue)
        {
            int hashCode = 0;
            if (AnalyseProfile.AttachmentSettings.SyncType != SyncType.None)
            {
                DataTable attachmentTable = new DataTable();
                pkParameterForAttachmentDa.Value = pkValue;
                attachmentDa.Fill(attachmentTable);

                foreach (DataRow attachmentRow in attachmentTable.Rows)
                {
                    // The name always contributes. Under XOR, two attachment rows with identical
                    // name, size and time values cancel each other out.
                    hashCode ^= attachmentRow[AnalyseProfile.AttachmentSettings.NameField].GetHashCode();

                    if (AnalyseProfile.AttachmentSettings.SizeFieldIsSet)
                    {
                        hashCode ^= attachmentRow[AnalyseProfile.AttachmentSettings.SizeField].GetHashCode();
                    }

                    if (AnalyseProfile.AttachmentSettings.LastModifiedTimeFieldIsSet)
                    {
                        // The time is cut to whole minutes before hashing, so times of 10:15:07
                        // and 10:15:59 both hash the text for 10:15 and count as unchanged.
                        hashCode ^= Convert.ToDateTime(attachmentRow[AnalyseProfile.AttachmentSettings.LastModifiedTimeField]).ToString("dd.MM.yy HH:mm").GetHashCode();
                    }

                    if (AnalyseProfile.AttachmentSettings.TimestampFieldIsSet)
                    {
                        // The column's runtime type decides the handling: a byte array goes
                        // through computeHash, a DateTime is cut to minutes, and any other value,
                        // such as DBNull, contributes nothing.
                        var type = attachmentRow[AnalyseProfile.AttachmentSettings.TimestampField];
                        if (type is byte[])
                        {
                            hashCode ^= computeHash((byte[])attachmentRow[AnalyseProfile.AttachmentSettings.TimestampField]);
                        }
                        if (type is DateTime)
                        {
                            hashCode ^= Convert.ToDateTime(attachmentRow[AnalyseProfile.AttachmentSettings.TimestampField]).ToString("dd.MM.yy HH:mm").GetHashCode();
                        }
                    }

                    // Attachment content is read only as a fallback, when neither a last-modified
                    // field nor a timestamp field is configured.
                    if (!(AnalyseProfile.AttachmentSettings.LastModifiedTimeFieldIsSet || AnalyseProfile.AttachmentSettings.TimestampFieldIsSet))
                    {
                        switch (AnalyseProfile.AttachmentSettings.SyncType)
                        {
                            case SyncType.BinaryBlob:
                                // A null value or any non-byte value in the data field contributes
                                // nothing.
                                byte[] attachmentData = attachmentRow[AnalyseProfile.AttachmentSettings.DataField] as byte[];
                                if (attachmentData != null)
                                {
                                    hashCode ^= computeHash(attachmentData);
                                }
                                break;
                            case SyncType.Base64Coded:
                                // The stored Base64 text is hashed as it is, without decoding it.
                                hashCode ^= attachmentRow[AnalyseProfile.AttachmentSettings.DataField].ToString().GetHashCode();
                                break;
                            case SyncType.FileSystem:
                                // The path comes from the data field if one is set; otherwise it
                                // is built by GetFileName. Only the file's last write time, cut to
                                // minutes, is hashed. A missing file or any exception, such as a
                                // bad path, contributes nothing and does not stop the loop.
                                try
                                {
                                    string filePath;
                                    if (AnalyseProfile.AttachmentSettings.DataFieldIsSet)
                                    {
                                        filePath = Convert.ToString(attachmentRow[AnalyseProfile.AttachmentSettings.DataField]);
                                    }
                                    else
                                    {
                                        filePath = AnalyseProfile.AttachmentSettings.GetFileName(attachmentRow, null);
                                    }
    
                                    if (File.Exists(filePath))
                                    {
                                        hashCode = hashCode ^ File.GetLastWriteTime(filePath).ToString("dd.MM.yy HH:mm").GetHashCode();
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                break;
                        }
                    }
                }
            }
            return hashCode;
        }

        public void CancelAnalyse()
        {
            Cancelled = true;
        }

        /// <summary>
        /// Walks the assigned standard relations first and then the user relations, XORing each
        /// relation's contribution into one sum. A relation with no database field, or with a null
        /// or DBNull value, contributes GetHashCodeForAnalyzer(null).
        /// </summary>
        public int GetDataRowHashCode(DataRow dr)
        {
            List<DebugHashCodeInfo> hashCodeInfos = new List<DebugHashCodeInfo>();
            int hashSum = 0;

            foreach (StdFieldRelation sfr in AnalyseProfile.StdFieldRelations.AssignedFullList)
            {
                // Relations with any other hash behaviour are not hashed, but they still get a
                // debug entry below.
                if (sfr.HashBehaviour != HashBehaviour.Standard &&
                    sfr.HashBehaviour != HashBehaviour.OnlyDb)
                {
                    // continue with next;
                }
                else if (!sfr.HasDbField())
                {
                    hashSum = hashSum ^ sfr.GetHashCodeForAnalyzer(null);
                }
                else
                {
                    if (dr[sfr.DbField.Name] != null && dr[sfr.DbField.Name] != DBNull.Value)
                    {
                        if (!sfr.DataBaseFieldIsBinary())
                        {
                            // Attendee and category XML is hashed element by element. Each //email
                            // or //category value is lowercased first, so values that differ only
                            // in letter case hash the same.
                            if (sfr.OutlookField.DataType == OutlookFieldType.AttendeesXML ||
                                sfr.OutlookField.DataType == OutlookFieldType.CategoriesXML)
                            {
                                string xmlFieldValue = dr[sfr.DbField.Name].ToString();
                                if (!string.IsNullOrEmpty(xmlFieldValue))
                                {
                                    // If parsing fails, the exception is swallowed and this
                                    // relation contributes nothing at all. That differs from an
                                    // empty value, which contributes the null hash.
                                    try
                                    {
                                        XDocument xmlDoc = XDocument.Parse(xmlFieldValue);
                                        string path;
                                        switch (sfr.OutlookField.DataType)
                                        {
                                            case OutlookFieldType.AttendeesXML:
                                                path = "//email";
                                                break;
                                            case OutlookFieldType.CategoriesXML:
                                                path = "//category";
                                                break;
                                            default:
                                                path = "..";
                                                break;
                                        }

                                        bool xmlValueAdded = false;
                                        foreach (XElement attendeeElement in xmlDoc.XPathSelectElements(path))
                                        {
                                            hashSum = hashSum ^ sfr.GetHashCodeForAnalyzer(attendeeElement.Value?.ToLower());
                                            xmlValueAdded = true;
                                        }
                                        // A document with no matching element is hashed like an
                                        // empty value.
                                        if (!xmlValueAdded)
                                        {
                                            hashSum = hashSum ^ sfr.GetHashCodeForAnalyzer(null);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                else
                                {
                                    hashSum = hashSum ^ sfr.GetHashCodeForAnalyzer(null);
                                }
                            }
                            else
                            {
                                // Formatting through hashCodeCulture instead of the current
                                // culture keeps the text of numbers and dates, and so the hash,
                                // independent of the machine's culture settings.
                                hashSum = hashSum ^ sfr.GetHashCodeForAnalyzer(string.Format(hashCodeCulture, "{0}", dr[sfr.DbField.Name]));
                            }
                        }
                        else
                        {
                            // A binary column is reduced to its computeHash integer, and the
                            // decimal text of that integer is what the relation hashes.
                            hashSum = hashSum ^ sfr.GetHashCodeForAnalyzer(computeHash((byte[])dr[sfr.DbField.Name]).ToString());
                        }
                    }
                    else
                    {
                        hashSum = hashSum ^ sfr.GetHashCodeForAnalyzer(null);
                    }
                }

                // Each debug entry records the running sum after this relation has been processed,
                // not this field's own contribution.
                if (writeDebugLog)
                {
                    string specialValue = "(none)";
                    if (sfr.OutlookField != null)
                    {
                        specialValue = sfr.OutlookField.FieldName;
                    }
                    else if (sfr.Transformer != null)
                    {
                        specialValue = "Only Transformer: " + sfr.Transformer.ToString();
                    }
                    string valueValue;
                    if (sfr.DbField == null)
                    {
                        valueValue = "(none)";
                    }
                    else if (dr[sfr.DbField.Name] == null)
                    {
                        valueValue = "NULL";
                    }
                    else
                    {
                        valueValue = dr[sfr.DbField.Name].ToString();
                    }
                    hashCodeInfos.Add(new DebugHashCodeInfo { Field = specialValue, HashCode = hashSum, Value = valueValue });
                }
            }

            // User relations follow the same skip rule. Their value is passed as plain ToString
            // text, with no XML, binary or culture handling.
            foreach (UserFieldRelation ufr in AnalyseProfile.UserFieldRelations.AssignedList)
            {
                if (ufr.HashBehaviour != HashBehaviour.Standard &&
                    ufr.HashBehaviour != HashBehaviour.OnlyDb)
                {
                    // continue with next;
                }
                else if (!ufr.HasDbField())
                {
                    hashSum = hashSum ^ ufr.GetHashCodeForAnalyser(null);
                }
                else
                {
                    hashSum = hashSum ^ ufr.GetHashCodeForAnalyser(dr[ufr.DbField.Name].ToString());
                }

                if (writeDebugLog)
                {
                    string valueValue;
                    if (ufr.DbField == null)
                    {
                        valueValue = "(none)";
                    }
                    else if (dr[ufr.DbField.Name] == null)
                    {
                        valueValue = "NULL";
                    }
                    else
                    {
                        valueValue = dr[ufr.DbField.Name].ToString();
                    }
                    hashCodeInfos.Add(new DebugHashCodeInfo { Field = ufr.OutlookField.Name, HashCode = hashSum, Value = valueValue });
                }
            }

            // An item is logged only when the LogDbItem setting is blank, meaning every row is
            // logged, or when it equals this row's primary key text.
            if (writeDebugLog)
            {
                string id = dr[AnalyseProfile.PkProperties.PrimaryKeyField.Name].ToString();
                if (string.IsNullOrWhiteSpace(AppSettings.Default.LogDbItem) ||
                    id == AppSettings.Default.LogDbItem)
                {
                    debugItems.Add(new DebugItem { HashCodeInfos = hashCodeInfos, LogDate = DateTime.Now, Id = id, ItemHash = hashSum, Kind = "Database" });
                }
            }
            return hashSum;
        }

        /// <summary>
        /// By default the hash is computed with useHashCodeDictionary set to true.
        /// </summary>
        public int GetMailHashCode(IOutlookItem item, bool useHashCodeDictionary = true)
        {
            return getMailHashCodeInternal(item, useHashCodeDictionary);
        }

        /// <summary>
        /// NUL characters are stripped in place, so debugItems stays changed after saving.
        /// ChangeExtension swaps the profile's extension for .debuglog. debugItems is not emptied
        /// here, so a second call writes the earlier entries again.
        /// </summary>
        public void WriteDebugLog()
        {
            foreach (var item in debugItems)
            {
                foreach (var hi in item.HashCodeInfos)
                {
                    hi.Value = hi.Value?.Replace("\0", string.Empty);
                }
            }
            Serializer.Save(debugItems, Path.ChangeExtension(AnalyseProfile.ProfileFilePath, ".debuglog"));
        }
    }
}
