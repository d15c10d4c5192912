/*
 * Writes Outlook items and their attachments into the profile's target store, either a relational
 * database through ADO.NET commands or a configured web service over HTTP. A worker is built from
 * an Analyzer whose run has finished, and it takes its profile from that analyser. updateDb turns
 * an item's mapped standard and user fields into one parameterised UPDATE keyed by the primary
 * key. insertAttachmentsInDb keeps the attachment table in step with the item and fills a
 * content-id map that getNewHtmlBody then uses to rewrite inline image sources. The provider,
 * connection and command-builder fields are used without checks, so they must be assigned before
 * either database method runs.
 */
using TelteZa.SharedDb;
using HtmlAgilityPack;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.DbSharePoint;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Ldap;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;

namespace OutlookSyncDb.SynchronizeWorker
{
	internal partial class SyncWorker
	{
		/// <summary>
		/// Base names for attachment command parameters: valuePARA gets the running column count
		/// appended (valuePARA1, valuePARA2, …), while pkPARA1 and indexPARA1 name the two WHERE
		/// parameters of the attachment UPDATE and DELETE.
		/// </summary>
		private const string valueParaName = "valuePARA";
		private const string pkParaName = "pkPARA1";
		private const string indexParaName = "indexPARA1";

		private bool hasWarnings;
		private bool hasErrorItems;
		private readonly Profile profile;
		private readonly Analyzer analyser;
		private readonly DataConverter dataConverter;
		private OutlookConnector outlookConnector;
		private DbProviderFactory dbProvider;
		private DbConnection dbConn;
		private SqlCmdTextBuilder cmdTextBuilder;
		private DbWebServiceSchemaHelper dbWebServiceSchemaHelper;
		private DbSharePointSchemaHelper dbSharePointSchemaHelper;
		private DbSharePointWorker dbSharePointWorker;
		private DbLdapWorker dbLdapWorker;
		private bool isDone;
		private SyncStateDataContext syncStateDataContext;
		/// <summary>
		/// Marked volatile so that a write made on one thread is seen by reads on another without
		/// extra locking.
		/// </summary>
		private volatile bool connectionEstablished;
		private System.Threading.Thread rdoConnectionThread;
		private Type pkDataType;
		private List<string> newIcsOutlookItems;
		private ResetSyncFlag resetSyncFlag;

		public Profile Profile
		{
			get
			{
				return this.profile;
			}
		}

		public bool Cancelled { get; private set; }

		/// <summary>
		/// Warnings take precedence over saved error items, so a run with both reports
		/// SyncWarningType.Warnings.
		/// </summary>
		public SyncWarningType Warning
		{
			get
			{
				if (this.hasWarnings)
				{
					return SyncWarningType.Warnings;
				}
				if (this.hasErrorItems)
				{
					return SyncWarningType.WarningSavedIcs;
				}
				return SyncWarningType.None;
			}
		}

		public bool IsDone
		{
			get
			{
				return this.isDone;
			}
		}

		public event EventHandler<StateChangedEventArgs> ProgressChanged;

		/// <summary>
		/// Refuses a null analyser or one whose IsDone is false, then clears the analyser's done
		/// flag before taking its profile and building the DataConverter from it.
		/// </summary>
		public SyncWorker(Analyzer analyser)
		{
			if (analyser == null)
			{
				throw new ArgumentNullException();
			}
			if (!analyser.IsDone)
			{
				throw new ArgumentException("analyser is not done");
			}
			analyser.ClearIsDone();
			this.analyser = analyser;
			this.profile = analyser.AnalyseProfile;
			this.dataConverter = new DataConverter(this.profile);
		}

		/// <summary>
		/// Adds one attachment column to three builders at once: the INSERT column list, its VALUES
		/// placeholders, and the UPDATE SET list. The parameter name is valuePARA plus the insert
		/// list's count after adding, so the first call gives valuePARA1 and the second valuePARA2.
		/// Every fragment ends with a comma, which the caller trims. Passing the same field twice
		/// makes Dictionary.Add throw.
		/// </summary>
		private void addAttachmentCmdParameters(ref Dictionary<string, DbParameter> updateparaList, ref Dictionary<string, DbParameter> insertparaList, ref StringBuilder updateStringBuilder, ref StringBuilder fieldsStringBuilder, ref StringBuilder valuesStringBuilder, string dbFieldName)
		{
			insertparaList.Add(dbFieldName, this.dbProvider.CreateParameter());
			string paraName = string.Format("{1}{0}", insertparaList.Count, valueParaName);
			insertparaList[dbFieldName].ParameterName = SqlCmdTextBuilder.GetParameterName(paraName, this.profile.DbConnection.DbProviderResolved);
			valuesStringBuilder.Append(string.Format("{0},", SqlCmdTextBuilder.GetPositionsParameterName(paraName, this.profile.DbConnection.DbProviderResolved)));
			fieldsStringBuilder.Append(string.Format("{1}{0}{2},", dbFieldName, this.profile.DbConnection.ActualQuotePrefix, this.profile.DbConnection.ActualQuoteSuffix));
			// NumberField is left out of the SET list because the attachment UPDATE matches rows
			// on it in its WHERE clause.
			if (dbFieldName != this.profile.AttachmentSettings.NumberField)
			{
				// The update parameter is a separate object with the same name as the insert
				// parameter, so each command carries its own value.
				updateparaList.Add(dbFieldName, this.dbProvider.CreateParameter());
				updateparaList[dbFieldName].ParameterName = SqlCmdTextBuilder.GetParameterName(paraName, this.profile.DbConnection.DbProviderResolved);
				updateStringBuilder.Append(string.Format("{2}{1}{3} = {0},", new object[]
				{
					SqlCmdTextBuilder.GetPositionsParameterName(paraName, this.profile.DbConnection.DbProviderResolved),
					dbFieldName,
					this.profile.DbConnection.ActualQuotePrefix,
					this.profile.DbConnection.ActualQuoteSuffix
				}));
			}
		}

		/// <summary>
		/// Builds and runs "UPDATE table SET col = param, … WHERE pk = param" for one row. Only
		/// fields whose value DataConverter.TrySetDbValue accepts are included. That call writes
		/// the converted value into dbDr, and each parameter's value is then read back from the
		/// row, so the row and the command always agree.
		/// </summary>
		private void updateDb(IOutlookItem outlookItem, bool isNewItemWithAutoValue, ref DataRow dbDr)
		{
			StringBuilder updateStringBuilder = new StringBuilder(string.Format("UPDATE {0} SET ", this.cmdTextBuilder.TableName));
			List<DbParameter> updateParameters = new List<DbParameter>();
			bool TempKeyFieldWasSet = false;
			using (IEnumerator<StdFieldRelation> enumerator = this.profile.StdFieldRelations.AssignedDbList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					StdFieldRelation fieldRelation = enumerator.Current;
					// The primary key is never placed in the SET list, because it identifies the
					// row in the WHERE clause.
					if (!fieldRelation.DbField.Equals(this.profile.PkProperties.PrimaryKeyField))
					{
						if (this.dataConverter.TrySetDbValue(outlookItem, fieldRelation, isNewItemWithAutoValue, ref dbDr))
						{
							if (fieldRelation.DbField.Equals(this.profile.PkProperties.TempKeyField))
							{
								TempKeyFieldWasSet = true;
							}
							updateStringBuilder.Append(string.Format("{2}{0}{3} = {1},", new object[]
							{
								fieldRelation.DbField.Name,
								this.cmdTextBuilder.GetPositionsParameterName(fieldRelation.DbField.Name),
								this.profile.DbConnection.ActualQuotePrefix,
								this.profile.DbConnection.ActualQuoteSuffix
							}));
							updateParameters.Add(this.dbProvider.CreateParameter());
							updateParameters[updateParameters.Count - 1].ParameterName = this.cmdTextBuilder.GetParameterName(fieldRelation.DbField.Name);
							// Only standard fields that map to binary columns are typed as
							// DbType.Binary; user-field parameters keep the provider's default
							// type.
							if (fieldRelation.DataBaseFieldIsBinary())
							{
								updateParameters[updateParameters.Count - 1].DbType = DbType.Binary;
							}
							updateParameters[updateParameters.Count - 1].Value = dbDr[fieldRelation.DbField.Name];
						}
					}
				}
			}
			foreach (UserFieldRelation userFieldRelation in this.profile.UserFieldRelations.AssignedList)
			{
				if (userFieldRelation.DbField == null || !userFieldRelation.DbField.Equals(this.profile.PkProperties.PrimaryKeyField))
				{
					object outlookValue = outlookItem.GetUserPropertyValue(userFieldRelation.OutlookField);
					if (this.dataConverter.TrySetDbValue(outlookValue, userFieldRelation, isNewItemWithAutoValue, ref dbDr))
					{
						if (userFieldRelation.DbField.Equals(this.profile.PkProperties.TempKeyField))
						{
							TempKeyFieldWasSet = true;
						}
						updateStringBuilder.Append(string.Format("{2}{0}{3} = {1},", new object[]
						{
							userFieldRelation.DbField.Name,
							this.cmdTextBuilder.GetPositionsParameterName(userFieldRelation.DbField.Name),
							this.profile.DbConnection.ActualQuotePrefix,
							this.profile.DbConnection.ActualQuoteSuffix
						}));
						updateParameters.Add(this.dbProvider.CreateParameter());
						updateParameters[updateParameters.Count - 1].ParameterName = this.cmdTextBuilder.GetParameterName(userFieldRelation.DbField.Name);
						updateParameters[updateParameters.Count - 1].Value = dbDr[userFieldRelation.DbField.Name];
					}
				}
			}
			if (!TempKeyFieldWasSet & isNewItemWithAutoValue)
			{
				string tempKeyName = this.profile.PkProperties.TempKeyField.Name;
				updateStringBuilder.Append(string.Format("{2}{0}{3} = {1},", new object[]
				{
					tempKeyName,
					this.cmdTextBuilder.GetPositionsParameterName(tempKeyName),
					this.profile.DbConnection.ActualQuotePrefix,
					this.profile.DbConnection.ActualQuoteSuffix
				}));
				updateParameters.Add(this.dbProvider.CreateParameter());
				DataColumn column = dbDr.Table.Columns[tempKeyName];
				if (column.AllowDBNull && column.DefaultValue == DBNull.Value)
				{
					updateParameters[updateParameters.Count - 1].Value = DBNull.Value;
				}
				else if (!column.AllowDBNull && column.DefaultValue == DBNull.Value)
				{
					updateParameters[updateParameters.Count - 1].Value = DataConverter.GetNotNullValue(column.DataType.FullName);
				}
				else
				{
					updateParameters[updateParameters.Count - 1].Value = column.DefaultValue;
				}
				updateParameters[updateParameters.Count - 1].ParameterName = this.cmdTextBuilder.GetParameterName(tempKeyName);
			}
			// Drops the trailing comma left by the last SET fragment.
			updateStringBuilder.Remove(updateStringBuilder.Length - 1, 1);
			updateStringBuilder.Append(string.Format(" WHERE {2}{0}{3} = {1}", new object[]
			{
				this.profile.PkProperties.PrimaryKeyField.Name,
				this.cmdTextBuilder.PkPositionParameterName,
				this.profile.DbConnection.ActualQuotePrefix,
				this.profile.DbConnection.ActualQuoteSuffix
			}));
			// Parameters are appended in the same order as their placeholders appear in the text,
			// with the key added last to match the WHERE clause. Keep this order when adding
			// columns.
			updateParameters.Add(this.dbProvider.CreateParameter());
			updateParameters[updateParameters.Count - 1].Value = dbDr[this.profile.PkProperties.PrimaryKeyField.Name];
			updateParameters[updateParameters.Count - 1].ParameterName = this.cmdTextBuilder.PkParameterName;
			DbCommand updateCmd = this.dbConn.CreateCommand();
			// The timeout is set only for providers that support it.
			if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
			{
				updateCmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
			}
			updateCmd.Parameters.AddRange(updateParameters.ToArray());
			updateCmd.CommandText = updateStringBuilder.ToString();
			updateCmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Parses the HTML body and points every img whose src starts with "cid:" at the mapped
		/// value when the rest of the src is a key in the map. For example, src="cid:logo@1"
		/// becomes the stored path for key "logo@1". The document is serialised only if at least
		/// one image changed. Otherwise the method returns false and newHtmlBody stays null. A null
		/// body converts to an empty string.
		/// </summary>
		private static bool getNewHtmlBody(Dictionary<string, string> cidFilePathDictonary, object htmlBodyValue, out string newHtmlBody)
		{
			newHtmlBody = null;
			bool changedBody = false;
			HtmlAgilityPack.HtmlDocument doc = new HtmlDocument();
			string content = Convert.ToString(htmlBodyValue);
			doc.LoadHtml(content);
			HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes("//img");
			if (nodes != null)
			{
				foreach (var node in nodes)
				{
					var src = node.Attributes["src"]?.Value;
					if (src?.StartsWith("cid:") == true)
					{
						if (cidFilePathDictonary.ContainsKey(src.Substring(4)))
						{
							node.SetAttributeValue("src", cidFilePathDictonary[src.Substring(4)]);
							changedBody = true;
						}
					}
				}
			}
			if (changedBody)
			{
				newHtmlBody = doc.DocumentNode.WriteTo();
			}
			return changedBody;
		}

		/// <summary>
		/// Maps null to DBNull.Value, because an ADO.NET parameter whose Value is null is not sent
		/// as SQL NULL.
		/// </summary>
		private object getDbParaValue(object value)
		{
			if (value == null)
			{
				return DBNull.Value;
			}
			return value;
		}

		/// <summary>
		/// Builds a DataTable filter expression on the primary key, doubling single quotes: the
		/// value O'Neil gives [Key] = 'O''Neil'.
		/// </summary>
		private string pkFilter(string value)
		{
			return string.Format("[{0}] = '{1}'", this.profile.PkProperties.PrimaryKeyField.Name, value.Replace("'", "''"));
		}

		/// <summary>
		/// Synchronises the attachment rows of one item. It first deletes rows numbered at or above
		/// the current attachment count. It then walks the attachments in order, updating the row
		/// whose number equals the position where one exists and inserting one otherwise. For
		/// FileSystem sync it also saves each file and records content-id mappings, and it may run
		/// a configured after-insert script at the end.
		/// </summary>
		private void insertAttachmentsInDb(DbConnection connection, IOutlookItem outlookItem, object pkValue, out Dictionary<string, string> cidFilePathDictonary)
		{
			AttachmentSyncSettings attachmentSettings = this.profile.AttachmentSettings;
			cidFilePathDictonary = new Dictionary<string, string>();
			Dictionary<string, DbParameter> attachmentInsertParameterList = new Dictionary<string, DbParameter>();
			Dictionary<string, DbParameter> attachmentUpdateParameterList = new Dictionary<string, DbParameter>();
			StringBuilder cols = new StringBuilder();
			StringBuilder vals = new StringBuilder();
			StringBuilder updateCols = new StringBuilder();
			// The item-key column always comes first, and its value is the item's key for every
			// attachment row.
			this.addAttachmentCmdParameters(ref attachmentUpdateParameterList, ref attachmentInsertParameterList, ref updateCols, ref cols, ref vals, attachmentSettings.ItemKeyField);
			attachmentInsertParameterList[attachmentSettings.ItemKeyField].Value = pkValue;
			attachmentUpdateParameterList[attachmentSettings.ItemKeyField].Value = pkValue;
			// NumberField goes into the INSERT only; its value is set per attachment before each
			// insert.
			this.addAttachmentCmdParameters(ref attachmentUpdateParameterList, ref attachmentInsertParameterList, ref updateCols, ref cols, ref vals, attachmentSettings.NumberField);
			this.addAttachmentCmdParameters(ref attachmentUpdateParameterList, ref attachmentInsertParameterList, ref updateCols, ref cols, ref vals, attachmentSettings.NameField);
			if (attachmentSettings.DataFieldIsSet)
			{
				this.addAttachmentCmdParameters(ref attachmentUpdateParameterList, ref attachmentInsertParameterList, ref updateCols, ref cols, ref vals, attachmentSettings.DataField);
			}
			if (attachmentSettings.FolderPathIsSet)
			{
				this.addAttachmentCmdParameters(ref attachmentUpdateParameterList, ref attachmentInsertParameterList, ref updateCols, ref cols, ref vals, attachmentSettings.FolderPath);
			}
			if (attachmentSettings.LastModifiedTimeFieldIsSet)
			{
				this.addAttachmentCmdParameters(ref attachmentUpdateParameterList, ref attachmentInsertParameterList, ref updateCols, ref cols, ref vals, attachmentSettings.LastModifiedTimeField);
			}
			if (attachmentSettings.ContentIdFieldIsSet)
			{
				this.addAttachmentCmdParameters(ref attachmentUpdateParameterList, ref attachmentInsertParameterList, ref updateCols, ref cols, ref vals, attachmentSettings.ContentIdField);
			}
			if (attachmentSettings.ContentLocationFieldIsSet)
			{
				this.addAttachmentCmdParameters(ref attachmentUpdateParameterList, ref attachmentInsertParameterList, ref updateCols, ref cols, ref vals, attachmentSettings.ContentLocationField);
			}
			if (attachmentSettings.ContentTypeFieldIsSet)
			{
				this.addAttachmentCmdParameters(ref attachmentUpdateParameterList, ref attachmentInsertParameterList, ref updateCols, ref cols, ref vals, attachmentSettings.ContentTypeField);
			}
			if (attachmentSettings.SizeFieldIsSet)
			{
				this.addAttachmentCmdParameters(ref attachmentUpdateParameterList, ref attachmentInsertParameterList, ref updateCols, ref cols, ref vals, attachmentSettings.SizeField);
			}
			if (attachmentSettings.IsInlineFieldIsSet)
			{
				this.addAttachmentCmdParameters(ref attachmentUpdateParameterList, ref attachmentInsertParameterList, ref updateCols, ref cols, ref vals, attachmentSettings.IsInlineField);
			}
			// Trims the trailing commas. Item key, number and name are always added, so neither
			// list is empty.
			cols.Remove(cols.Length - 1, 1);
			vals.Remove(vals.Length - 1, 1);
			updateCols.Remove(updateCols.Length - 1, 1);
			DbCommand insertCmd = this.dbConn.CreateCommand();
			if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
			{
				insertCmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
			}
			insertCmd.Parameters.AddRange((from x in attachmentInsertParameterList
										   select x.Value).ToArray<DbParameter>());
			insertCmd.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2}) ", attachmentSettings.GetTableName(), cols, vals);
			insertCmd.Connection = connection;
			DbCommand updateCmd = this.dbConn.CreateCommand();
			if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
			{
				updateCmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
			}
			updateCmd.Parameters.AddRange((from x in attachmentUpdateParameterList
										   select x.Value).ToArray<DbParameter>());
			// Because of the ordering rule in addAttachmentCmdParameters, the SET list also
			// rewrites the item key with the same value, and the key and index parameters are
			// added after the SET parameters to match their order in the text.
			updateCmd.CommandText = string.Format("UPDATE {2} SET {7} WHERE {0}{3}{1} = {4} AND {0}{5}{1} = {6}", new object[]
			{
				this.profile.DbConnection.ActualQuotePrefix,
				this.profile.DbConnection.ActualQuoteSuffix,
				attachmentSettings.GetTableName(),
				attachmentSettings.ItemKeyField,
				SqlCmdTextBuilder.GetPositionsParameterName(pkParaName, this.profile.DbConnection.DbProviderResolved),
				attachmentSettings.NumberField,
				SqlCmdTextBuilder.GetPositionsParameterName(indexParaName, this.profile.DbConnection.DbProviderResolved),
				updateCols
			});
			DbParameter updatePkParameter = this.dbProvider.CreateParameter();
			updatePkParameter.ParameterName = SqlCmdTextBuilder.GetParameterName(pkParaName, this.profile.DbConnection.DbProviderResolved);
			updatePkParameter.Value = pkValue;
			DbParameter updateIndexParameter = this.dbProvider.CreateParameter();
			updateIndexParameter.ParameterName = SqlCmdTextBuilder.GetParameterName(indexParaName, this.profile.DbConnection.DbProviderResolved);
			updateCmd.Parameters.Add(updatePkParameter);
			updateCmd.Parameters.Add(updateIndexParameter);
			updateCmd.Connection = connection;
			// Reads the attachment numbers already stored for this item; the first column of each
			// row is converted to an int.
			DbCommand indexSelectCmd = this.dbConn.CreateCommand();
			if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
			{
				indexSelectCmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
			}
			indexSelectCmd.CommandText = this.profile.AttachmentSettings.GetSelectCmd(SelectCmdType.OnlyIndexes);
			DbParameter pkParameter = this.dbProvider.CreateParameter();
			pkParameter.ParameterName = SqlCmdTextBuilder.GetPkPositionParameterName(this.profile.DbConnection.DbProviderResolved);
			pkParameter.Value = pkValue;
			indexSelectCmd.Parameters.Add(pkParameter);
			DbDataAdapter da = this.dbProvider.CreateDataAdapter();
			da.SelectCommand = indexSelectCmd;
			indexSelectCmd.Connection = connection;
			DataTable dt = new DataTable();
			da.Fill(dt);
			da.Dispose();
			indexSelectCmd.Dispose();
			int[] existingIndexes = (from x in dt.AsEnumerable()
									 select Convert.ToInt32(x[0])).ToArray<int>();
			// Removes rows whose number is not below the attachment count. For example, stored
			// numbers 0 to 4 and three attachments delete 3 and 4, leaving 0 to 2 to be updated.
			DbCommand deleteCmd = this.dbProvider.CreateCommand();
			deleteCmd.CommandText = string.Format("DELETE FROM {2} WHERE {0}{3}{1} = {4} AND {0}{5}{1} >= {6}", new object[]
			{
				this.profile.DbConnection.ActualQuotePrefix,
				this.profile.DbConnection.ActualQuoteSuffix,
				attachmentSettings.GetTableName(),
				attachmentSettings.ItemKeyField,
				SqlCmdTextBuilder.GetPositionsParameterName(pkParaName, this.profile.DbConnection.DbProviderResolved),
				attachmentSettings.NumberField,
				SqlCmdTextBuilder.GetPositionsParameterName(indexParaName, this.profile.DbConnection.DbProviderResolved)
			});
			DbParameter deletePkParameter = this.dbProvider.CreateParameter();
			deletePkParameter.ParameterName = SqlCmdTextBuilder.GetParameterName(pkParaName, this.profile.DbConnection.DbProviderResolved);
			deletePkParameter.Value = pkValue;
			DbParameter deleteIndexParameter = this.dbProvider.CreateParameter();
			deleteIndexParameter.ParameterName = SqlCmdTextBuilder.GetParameterName(indexParaName, this.profile.DbConnection.DbProviderResolved);
			deleteCmd.Parameters.Add(deletePkParameter);
			deleteCmd.Parameters.Add(deleteIndexParameter);
			deleteCmd.Connection = connection;
			deleteIndexParameter.Value = outlookItem.Attachments.Count<IAttachment>();
			deleteCmd.ExecuteNonQuery();
			deleteCmd.Dispose();
			// Zero-based position of the attachment in enumeration order, stored in NumberField
			// and matched against existingIndexes.
			int i = 0;
			string fileNames = string.Empty;
			string filePaths = string.Empty;
			string directoryName = null;
			foreach (IAttachment attachment in outlookItem.Attachments)
			{
				attachmentInsertParameterList[attachmentSettings.NameField].Value = attachment.Name;
				attachmentUpdateParameterList[attachmentSettings.NameField].Value = attachment.Name;
				// BinaryBlob and Base64Coded write the content into DataField without checking
				// DataFieldIsSet; FileSystem writes path fields only when they are configured.
				// GetContent is called once for each parameter list.
				switch (attachmentSettings.SyncType)
				{
					case SyncType.BinaryBlob:
						attachmentInsertParameterList[attachmentSettings.DataField].DbType = DbType.Binary;
						attachmentInsertParameterList[attachmentSettings.DataField].Value = attachment.GetContent();
						attachmentUpdateParameterList[attachmentSettings.DataField].DbType = DbType.Binary;
						attachmentUpdateParameterList[attachmentSettings.DataField].Value = attachment.GetContent();
						break;
					case SyncType.Base64Coded:
						attachmentInsertParameterList[attachmentSettings.DataField].Value = Convert.ToBase64String(attachment.GetContent());
						attachmentUpdateParameterList[attachmentSettings.DataField].Value = Convert.ToBase64String(attachment.GetContent());
						break;
					case SyncType.FileSystem:
						{
							// Reads the mail's sent-on-behalf-of address as a string and passes it
							// to GetNewFileName together with the key and the attachment name.
							string sentOnBehalfOfEmailAddress = outlookItem.GetPropertyValue(new OutlookFieldProperties
							{
								DataType = OutlookFieldType.String,
								ItemType = (int)OutlookItemType.olMailItem,
								FieldName = "SentOnBehalfOfEmailAddress"
							}) as string;
							string filePath = attachmentSettings.GetNewFileName(pkValue, attachment.Name, sentOnBehalfOfEmailAddress);
							directoryName = System.IO.Path.GetDirectoryName(filePath);
							if (attachmentSettings.DataFieldIsSet)
							{
								attachmentInsertParameterList[attachmentSettings.DataField].Value = attachmentSettings.GetPathWithPlaceholder(filePath);
								attachmentUpdateParameterList[attachmentSettings.DataField].Value = attachmentSettings.GetPathWithPlaceholder(filePath);
							}
							if (attachmentSettings.FolderPathIsSet)
							{
								attachmentInsertParameterList[attachmentSettings.FolderPath].Value = attachmentSettings.GetPathWithPlaceholder(directoryName);
								attachmentUpdateParameterList[attachmentSettings.FolderPath].Value = attachmentSettings.GetPathWithPlaceholder(directoryName);
							}
							// The target folder is created when missing, before the content is
							// saved to it.
							if (!System.IO.Directory.Exists(directoryName))
							{
								System.IO.Directory.CreateDirectory(directoryName);
							}
							attachment.SaveContent(filePath);

							if (!string.IsNullOrEmpty(attachment.ContentId) && !cidFilePathDictonary.ContainsKey(attachment.ContentId))
							{
								string value;
								if (attachmentSettings.UseUncForFilePath)
								{
									value = attachmentSettings.GetPathWithPlaceholder(filePath);
								}
								else
								{
									value = new Uri(filePath).AbsoluteUri;
								}
								cidFilePathDictonary.Add(attachment.ContentId, value);
							}
							break;
						}
				}
				if (attachmentSettings.LastModifiedTimeFieldIsSet)
				{
					attachmentInsertParameterList[attachmentSettings.LastModifiedTimeField].Value = attachment.LastModifiedTime;
					attachmentUpdateParameterList[attachmentSettings.LastModifiedTimeField].Value = attachment.LastModifiedTime;
				}
				if (attachmentSettings.ContentIdFieldIsSet)
				{
					attachmentInsertParameterList[attachmentSettings.ContentIdField].Value = this.getDbParaValue(attachment.ContentId);
					attachmentUpdateParameterList[attachmentSettings.ContentIdField].Value = this.getDbParaValue(attachment.ContentId);
				}
				if (attachmentSettings.ContentLocationFieldIsSet)
				{
					attachmentInsertParameterList[attachmentSettings.ContentLocationField].Value = this.getDbParaValue(attachment.ContentLocation);
					attachmentUpdateParameterList[attachmentSettings.ContentLocationField].Value = this.getDbParaValue(attachment.ContentLocation);
				}
				if (attachmentSettings.ContentTypeFieldIsSet)
				{
					attachmentInsertParameterList[attachmentSettings.ContentTypeField].Value = this.getDbParaValue(attachment.ContentType);
					attachmentUpdateParameterList[attachmentSettings.ContentTypeField].Value = this.getDbParaValue(attachment.ContentType);
				}
				if (attachmentSettings.SizeFieldIsSet)
				{
					attachmentInsertParameterList[attachmentSettings.SizeField].Value = attachment.Size;
					attachmentUpdateParameterList[attachmentSettings.SizeField].Value = attachment.Size;
				}
				if (attachmentSettings.IsInlineFieldIsSet)
				{
					attachmentInsertParameterList[attachmentSettings.IsInlineField].Value = attachment.IsInline;
					attachmentUpdateParameterList[attachmentSettings.IsInlineField].Value = attachment.IsInline;
				}
				// An existing row at this position is updated in place; otherwise a new row is
				// inserted with this number.
				if (existingIndexes.Contains(i))
				{
					updateIndexParameter.Value = i;
					updateCmd.ExecuteNonQuery();
				}
				else
				{
					attachmentInsertParameterList[attachmentSettings.NumberField].Value = i;
					insertCmd.ExecuteNonQuery();
				}
				// File names and paths are joined with a trailing "|" after each entry, for the
				// after-insert script.
				if (attachmentSettings.SyncType == SyncType.FileSystem)
				{
					fileNames += string.Format("{0}|", attachment.Name);
					filePaths += string.Format("{0}|", System.IO.Path.Combine(directoryName, attachment.Name));
				}
				i++;
			}
			insertCmd.Dispose();
			updateCmd.Dispose();

            // Runs only when a script is configured and at least one FileSystem attachment was
            // written. It replaces @PK@, @FileNames@, @Path@ and @FilePaths@, doubling backslashes
            // and single quotes in the inserted text. @Path@ holds the folder of the last
            // attachment processed.
            if (!string.IsNullOrWhiteSpace(profile.DbConnection.AfterInsertAttachmentsScriptResolved) && !string.IsNullOrEmpty(fileNames))
            {
                // Removes the final "|" separator, so "a.pdf|b.txt|" becomes "a.pdf|b.txt".
                if (fileNames.Length > 1)
                    fileNames = fileNames.Substring(0, fileNames.Length - 1);
                if (filePaths.Length > 1)
                    filePaths = filePaths.Substring(0, filePaths.Length - 1).Replace(@"\", @"\\");

                DbCommand cmd = dbConn.CreateCommand();
                if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
                {
                    cmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                }
                cmd.CommandText = profile.DbConnection.AfterInsertAttachmentsScriptResolved
                    .Replace("@PK@", pkValue.ToString().Replace("'", "''"))
                    .Replace("@FileNames@", fileNames.Replace(@"\", @"\\").Replace("'", "''"))
                    .Replace("@Path@", directoryName.Replace(@"\", @"\\").Replace("'", "''"))
                    .Replace("@FilePaths@", filePaths.Replace("'", "''"));
                cmd.Connection = connection;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
        }

		/// <summary>
		/// Sends one item to the web service. It waits the configured delay, builds the XML post
		/// data, and uses the analyser's cached init response or requests a new one. It then sends
		/// the insert as a GET, a raw body or form values. An error response throws, and the
		/// response is parsed only when a generated key must be read or a post-insert request
		/// follows.
		/// </summary>
		private void insertItemToDbWithWebService(IOutlookItem outlookItem, ref DataRow dbDr)
		{
			if (this.profile.DbWebService.WaitTimeAfterRequestInMillisecondsResolved > 0)
			{
				System.Threading.Thread.Sleep(this.profile.DbWebService.WaitTimeAfterRequestInMillisecondsResolved);
			}
			byte[] postData = DbWebServiceReaderHelper.GetXmlData(outlookItem, dbDr, this.profile, false, true);
			XElement rootElement = null;
			using (WebClient webClient = new WebClient())
			{
				// Reuses the init response captured during analysis and requests a new one only
				// when none was kept.
				XElement initResult = this.analyser.DbWebServiceInitResponseElement;
				if (initResult == null)
				{
					initResult = DbWebServiceReaderHelper.GetInitResult(this.profile.DbWebService.InitRequest);
				}
				webClient.QueryString = this.profile.DbWebService.GetQueryStringForInsert(initResult, postData);
				webClient.Headers = this.profile.DbWebService.GetHeadersForInsert(initResult);
				this.profile.DbWebService.CommonProperties.AddAuthorizationIfNeeded(webClient, false);
				byte[] responseData;
				if (this.profile.DbWebService.InsertItemRequest.UseGetMethod)
				{
					responseData = webClient.DownloadData(this.profile.DbWebService.GetUrlForInsert(initResult));
				}
				else if (!this.profile.DbWebService.InsertItemRequest.UseBodyValues)
				{
					responseData = webClient.UploadData(this.profile.DbWebService.GetUrlForInsert(initResult), this.profile.DbWebService.InsertItemRequest.HttpMethod, this.profile.DbWebService.GetBodyForInsert(initResult, postData).GetClearUTF8Data());
				}
				else
				{
					responseData = webClient.UploadValues(this.profile.DbWebService.GetUrlForInsert(initResult), this.profile.DbWebService.InsertItemRequest.HttpMethod, this.profile.DbWebService.GetBodyValuesForInsert(initResult, postData));
				}
				this.profile.DbWebService.ThrowErrorResponseExceptionIfNeeded(responseData, false);
				if (this.profile.PkProperties.PkIsAutoValue || !string.IsNullOrWhiteSpace(this.profile.DbWebService.PostInsertItemRequest.Url))
				{
					rootElement = XElement.Load(DbWebServiceReaderHelper.GetReader(DbWebServiceReaderHelper.ClearData(responseData), this.profile.DbWebService.CommonProperties.DataFormat));
				}
				// The generated key is read with the configured XPath, converted with the schema's
				// key format, and written into dbDr. A missing element throws
				// NoPrimaryKeyReturned.
				if (this.profile.PkProperties.PkIsAutoValue)
				{
					XElement element = rootElement.XPathSelectElement(this.profile.DbWebService.InsertItemRequest.PkRequestXPath, this.profile.DbWebService.CommonProperties.GetNameSpaceManager());
					if (element == null)
					{
						throw new Exception(Resources.NoPrimaryKeyReturned);
					}
					dbDr[this.profile.PkProperties.PrimaryKeyField.Name] = DbWebServiceReaderHelper.GetValue(element.Value, this.dbWebServiceSchemaHelper.PkDataFormat);
				}
			}
			this.doPostInsertRequest(outlookItem, postData, rootElement);
			OutlookSyncDb.SynchronizeProfile.DbWebService.PostInsertRequestProperties dbWebServicePostInsertItemRequestProperties = this.profile.DbWebService.PostInsertItemRequest;
			// When MIME upload is enabled, the item's MIME content is posted as a multipart form
			// to a URL in which @PK@ is replaced by the row's key. URL, auth scheme, auth
			// parameter and file name are each resolved through Profile.GetResolvedValue.
			if (dbWebServicePostInsertItemRequestProperties.DoPostMimeContent)
			{
				object value = dbDr[this.profile.PkProperties.PrimaryKeyField.Name];
				FormUpload upload = new FormUpload(Profile.GetResolvedValue(dbWebServicePostInsertItemRequestProperties.PostMimeContentUrl.Replace("@PK@", string.Format("{0}", value)), true, false), Profile.GetResolvedValue(dbWebServicePostInsertItemRequestProperties.PostMimeContentAuthScheme, true, false), Profile.GetResolvedValue(dbWebServicePostInsertItemRequestProperties.PostMimeContentAuthParameter, true, false));
				// Blocks on Result until the upload finishes; EnsureSuccessStatusCode turns a
				// non-success HTTP status into an exception.
				upload.MultipartFormPost((byte[])outlookItem.GetPropertyValue(new OutlookFieldProperties
				{
					FieldName = "MimeContent",
					DataType = OutlookFieldType.Binary
				}), Profile.GetResolvedValue(dbWebServicePostInsertItemRequestProperties.PostMimeFileName, true, false)).Result.EnsureSuccessStatusCode();
			}
		}
	}
}
