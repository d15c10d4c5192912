/*
 * Writes Outlook item data to the data side, either through configured web-service requests
 * (post-insert, update, delete) or through SQL on the open dbConn, using a generated INSERT or the
 * profile's own insert and update text. The web-service methods all follow one pattern. An
 * optional wait comes first. Then query string, headers and authorization are put on a WebClient,
 * and the request settings choose between a GET download, a raw-body upload and a form-values
 * upload. ThrowErrorResponseExceptionIfNeeded then judges the reply. The SQL methods fill the ref
 * DataRow alongside the command parameters, so the caller sees the values written, including any
 * key fetched after the insert. When EwsFolder.JalnorelRecurrencesUpdate is set, the Jalnorel
 * helpers keep the ts_regel, ts_kalkulation, ts_ausnahme and ts_verknuepfung rows in step with
 * recurring appointments, built from getDbCommand and addCommandParameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using TelteZa.SharedDb;
using DevExpress.XtraLayout;
using FirebirdSql.Data.FirebirdClient;
using MySql.Data.MySqlClient;
using OutlookSyncDb.Data;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.SynchronizeWorker
{
	internal partial class SyncWorker
	{
		/// <summary>
		/// Sends the optional follow-up request after an insert, but only when a URL is configured
		/// and the criteria XPath selects a non-empty element in the insert response. Any exception
		/// from the request or from the response check is caught and logged as a
		/// PostInsertWebService warning, so a failed follow-up does not stop the sync.
		/// </summary>
		private void doPostInsertRequest(IOutlookItem outlookItem, byte[] data, XElement xInsertResponseData)
		{
			if (!string.IsNullOrWhiteSpace(profile.DbWebService.PostInsertItemRequest.Url))
			{
				// The wait applies only when positive; with 0 the request goes out at once.
				if (profile.DbWebService.WaitTimeAfterRequestInMillisecondsResolved > 0) System.Threading.Thread.Sleep(profile.DbWebService.WaitTimeAfterRequestInMillisecondsResolved);

				try
				{
					using (var client = new WebClient())
					{
						// The XPath is evaluated with the profile's namespace manager so that
						// prefixed names in the criteria resolve against the insert response.
						var triggerValue = xInsertResponseData.XPathSelectElement
						(
							profile.DbWebService.PostInsertItemRequest.ExecuteCriteriaXPath,
							profile.DbWebService.CommonProperties.GetNameSpaceManager()
						);
						if (triggerValue != null && !string.IsNullOrEmpty(triggerValue.Value))
						{
							// The item data is merged with the insert response, and the merged
							// bytes feed the query string and body builders so they can use values
							// from both.
							byte[] mergedData = DbWebServiceReaderHelper.MergeResponseWithData(data, xInsertResponseData, profile.DbWebService.CommonProperties.DataFormat);

							client.QueryString = profile.DbWebService.GetQueryStringForPostInsert(analyser.DbWebServiceInitResponseElement, xInsertResponseData, mergedData);
							client.Headers = profile.DbWebService.GetHeadersForPostInsert(analyser.DbWebServiceInitResponseElement, xInsertResponseData);
							profile.DbWebService.CommonProperties.AddAuthorizationIfNeeded(client, false);

							byte[] responseData;
							// There are three request shapes. GET via DownloadData sends no body.
							// UploadData sends the built body as UTF-8 bytes with the configured
							// HTTP method. UploadValues sends name/value pairs as a form body.
							if (profile.DbWebService.PostInsertItemRequest.UseGetMethod)
							{
								responseData = client.DownloadData(profile.DbWebService.GetUrlForPostInsert(analyser.DbWebServiceInitResponseElement, xInsertResponseData));
							}
							else if (!profile.DbWebService.PostInsertItemRequest.UseBodyValues)
							{
								responseData = client.UploadData
								(
									profile.DbWebService.GetUrlForPostInsert(analyser.DbWebServiceInitResponseElement, xInsertResponseData),
									profile.DbWebService.PostInsertItemRequest.HttpMethod,
									profile.DbWebService.GetBodyForPostInsert(analyser.DbWebServiceInitResponseElement, xInsertResponseData, mergedData).GetClearUTF8Data()
								);
							}
							else
							{
								responseData = client.UploadValues
								(
									profile.DbWebService.GetUrlForPostInsert(analyser.DbWebServiceInitResponseElement, xInsertResponseData),
									profile.DbWebService.PostInsertItemRequest.HttpMethod,
									profile.DbWebService.GetBodyValuesForPostInsert(analyser.DbWebServiceInitResponseElement, xInsertResponseData, mergedData)
								);
							}

							// Throws when the reply signals an error; here that exception lands in
							// the catch below and becomes a warning.
							profile.DbWebService.ThrowErrorResponseExceptionIfNeeded(responseData, false);
						}
					}
				}
				catch (Exception exception)
				{
					// The error item carries only the Outlook source key, which ties the warning
					// to the item whose follow-up failed.
					var errorItem = new Log.ErrorItem
					{
						OutlookSourceKey = outlookItem.SourceKey
					};
					this.logErrorWarning(exception, 1, 1, errorItem, LogWarningType.PostInsertWebService);
				}
			}
		}

		/// <summary>
		/// Sends one update request for the record keyed by pkValueString. Unlike
		/// doPostInsertRequest, nothing is caught here, so request failures and error replies reach
		/// the caller. dbDr is only written through its indexer.
		/// </summary>
		private void updateItemToDbWithWebService(IOutlookItem outlookItem, ref DataRow dbDr, string pkValueString)
		{
			if (profile.DbWebService.WaitTimeAfterRequestInMillisecondsResolved > 0) System.Threading.Thread.Sleep(profile.DbWebService.WaitTimeAfterRequestInMillisecondsResolved);

			// When configured, the key is converted to the schema's PkDataFormat and written into
			// the row before serialization, so the XML built next carries the key among the data.
			if (profile.DbWebService.UpdateItemRequest.SentPkValueWithData) dbDr[profile.PkProperties.PrimaryKeyField.Name] = DbWebServiceReaderHelper.GetValue(pkValueString, dbWebServiceSchemaHelper.PkDataFormat);
			byte[] xmlData = DbWebServiceReaderHelper.GetXmlData(outlookItem, dbDr, profile, false, false);

			using (var client = new WebClient())
			{
				// Query string and body get both the XML and the key; URL and headers get only the
				// key or the init response.
				client.QueryString = profile.DbWebService.GetQueryStringForUpdate(analyser.DbWebServiceInitResponseElement, xmlData, pkValueString);
				client.Headers = profile.DbWebService.GetHeadersForUpdate(analyser.DbWebServiceInitResponseElement);
				profile.DbWebService.CommonProperties.AddAuthorizationIfNeeded(client, false);

				byte[] responseData;
				if (profile.DbWebService.UpdateItemRequest.UseGetMethod)
				{
					responseData = client.DownloadData
					(
						profile.DbWebService.GetUrlForUpdate(analyser.DbWebServiceInitResponseElement, pkValueString)
					);
				}
				else if (!profile.DbWebService.UpdateItemRequest.UseBodyValues)
				{
					responseData = client.UploadData
					(
						profile.DbWebService.GetUrlForUpdate(analyser.DbWebServiceInitResponseElement, pkValueString),
						profile.DbWebService.UpdateItemRequest.HttpMethod,
						profile.DbWebService.GetBodyForUpdate(analyser.DbWebServiceInitResponseElement, xmlData, pkValueString).GetClearUTF8Data()
					);
				}
				else
				{
					responseData = client.UploadValues
					(
						profile.DbWebService.GetUrlForUpdate(analyser.DbWebServiceInitResponseElement, pkValueString),
						profile.DbWebService.UpdateItemRequest.HttpMethod,
						profile.DbWebService.GetBodyValuesForUpdate(analyser.DbWebServiceInitResponseElement, xmlData, pkValueString)
					);
				}

				profile.DbWebService.ThrowErrorResponseExceptionIfNeeded(responseData, false);
			}
		}

		/// <summary>
		/// Deletes by key alone. The key object is turned into text once with PkDataFormat, and
		/// that same string is used for query string, URL and body. Failures reach the caller.
		/// </summary>
		private void deleteItemToDbWithWebService(object pkValue)
		{
			if (profile.DbWebService.WaitTimeAfterRequestInMillisecondsResolved > 0) System.Threading.Thread.Sleep(profile.DbWebService.WaitTimeAfterRequestInMillisecondsResolved);

			using (var client = new WebClient())
			{
				string pkString = DbWebServiceReaderHelper.GetString(pkValue, dbWebServiceSchemaHelper.PkDataFormat);
				client.QueryString = profile.DbWebService.GetQueryStringForDelete(analyser.DbWebServiceInitResponseElement, pkString);
				client.Headers = profile.DbWebService.GetHeadersForDelete(analyser.DbWebServiceInitResponseElement);
				profile.DbWebService.CommonProperties.AddAuthorizationIfNeeded(client, false);

				byte[] responseData;
				if (profile.DbWebService.DeleteItemRequest.UseGetMethod)
				{
					responseData = client.DownloadData
					(
						profile.DbWebService.GetUrlForDelete(analyser.DbWebServiceInitResponseElement, pkString)
					);
				}
				else if (!profile.DbWebService.DeleteItemRequest.UseBodyValues)
				{
					responseData = client.UploadData
					(
						profile.DbWebService.GetUrlForDelete(analyser.DbWebServiceInitResponseElement, pkString),
						profile.DbWebService.DeleteItemRequest.HttpMethod,
						profile.DbWebService.GetBodyForDelete(analyser.DbWebServiceInitResponseElement, pkString).GetClearUTF8Data()
					);
				}
				else
				{
					responseData = client.UploadValues
					(
						profile.DbWebService.GetUrlForDelete(analyser.DbWebServiceInitResponseElement, pkString),
						profile.DbWebService.DeleteItemRequest.HttpMethod,
						profile.DbWebService.GetBodyValuesForDelete(analyser.DbWebServiceInitResponseElement, pkString)
					);
				}

				profile.DbWebService.ThrowErrorResponseExceptionIfNeeded(responseData, false);
			}
		}

		/// <summary>
		/// Builds and runs a generated INSERT covering only the fields the converter could set;
		/// fields whose TrySetDbValue returns false are left out of both the column list and the
		/// value list. Column names are wrapped in the connection's quote prefix and suffix, and
		/// every value is bound as a parameter.
		/// </summary>
		private void insertItemToDb(IOutlookItem outlookItem, ref DataRow dbDr)
		{
			var dbFieldStr = new StringBuilder();
			var dbValueStr = new StringBuilder();
			var cmdParam = new List<DbParameter>();

			List<StdFieldRelation> stdList = profile.StdFieldRelations.AssignedDbList;
			foreach (StdFieldRelation fr in stdList)
			{
				if (this.dataConverter.TrySetDbValue(outlookItem, fr, true, ref dbDr))
				{
					dbFieldStr.Append($"{profile.DbConnection.ActualQuotePrefix}{fr.DbField.Name}{profile.DbConnection.ActualQuoteSuffix},");
					// Two names per field: GetPositionsParameterName gives the placeholder written
					// into the SQL text, GetParameterName the name of the DbParameter object; the
					// builder decides both, so they are set separately.
					dbValueStr.Append($"{cmdTextBuilder.GetPositionsParameterName(fr.DbField.Name)},");
					cmdParam.Add(this.dbProvider.CreateParameter());
					cmdParam[cmdParam.Count - 1].ParameterName = cmdTextBuilder.GetParameterName(fr.DbField.Name);
					// Binary columns get DbType.Binary set explicitly so the provider binds the
					// value as binary.
					if (fr.DataBaseFieldIsBinary())
					{
						cmdParam[cmdParam.Count - 1].DbType = DbType.Binary;
					}
					// The value is read back from the row after TrySetDbValue wrote it, so row and
					// command hold the same converted value.
					cmdParam[cmdParam.Count - 1].Value = dbDr[fr.DbField.Name];
				}
			}

			// User-defined fields follow the same steps, but the Outlook value is read first and
			// no binary typing is applied.
			foreach (UserFieldRelation cfr in profile.UserFieldRelations.AssignedList)
			{
				object outlookUserPropertyValue = outlookItem.GetUserPropertyValue(cfr.OutlookField);
				if (this.dataConverter.TrySetDbValue(outlookUserPropertyValue, cfr, true, ref dbDr))
				{
					dbFieldStr.Append($"{profile.DbConnection.ActualQuotePrefix}{cfr.DbField.Name}{profile.DbConnection.ActualQuoteSuffix},");
					dbValueStr.Append($"{cmdTextBuilder.GetPositionsParameterName(cfr.DbField.Name)},");
					cmdParam.Add(this.dbProvider.CreateParameter());
					cmdParam[cmdParam.Count - 1].ParameterName = cmdTextBuilder.GetParameterName(cfr.DbField.Name);
					cmdParam[cmdParam.Count - 1].Value = dbDr[cfr.DbField.Name];
				}
			}
			// Drops the trailing comma from each list. If no field converted, both builders are
			// empty and Remove with start -1 throws ArgumentOutOfRangeException, so at least one
			// mapped field must succeed.
			dbFieldStr.Remove(dbFieldStr.Length - 1, 1);
			dbValueStr.Remove(dbValueStr.Length - 1, 1);

			var cmdInsert = this.dbConn.CreateCommand();
			if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved)) cmdInsert.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
			cmdInsert.Parameters.AddRange(cmdParam.ToArray());
			// Example: with fields A and B, quote characters [ and ], and placeholders @A and @B,
			// the text is INSERT INTO T ([A],[B]) VALUES (@A,@B).
			cmdInsert.CommandText = $"INSERT INTO {cmdTextBuilder.TableName} ({dbFieldStr}) VALUES ({dbValueStr}) ";
			cmdInsert.ExecuteNonQuery();
		}

		/// <summary>
		/// Runs the profile's own insert text. Each value from TryGetValueForDb goes into a
		/// parameter after getValueConverted, while the row keeps the unconverted value. The
		/// markers --GET_KEY_VALUE--, --RETURN_KEY_VALUE-- or --RETURN--, and --Delay-- in the text
		/// choose how the new key is obtained and whether to pause. index is read with .Value only
		/// on the Jalnorel recurrence path, so it must be supplied there.
		/// </summary>
		private void insertItemToDbWithUserdefinedCommand(IOutlookItem outlookItem, ref DataRow dbDr, int? index = null)
		{
			var dbParams = new Dictionary<string, DbParameter>();

			List<StdFieldRelation> stdList = profile.StdFieldRelations.AssignedDbList;
			foreach (StdFieldRelation fr in stdList)
			{
				object dbValue;
				if (this.dataConverter.TryGetValueForDb(dbDr, outlookItem, fr, true, out dbValue))
				{
					// Standard and user-defined fields share one dictionary, so a DB field name
					// mapped in both lists makes Add throw ArgumentException.
					dbParams.Add(fr.DbField.Name, this.dbProvider.CreateParameter());
					dbParams[fr.DbField.Name].ParameterName = cmdTextBuilder.GetParameterName(fr.DbField.Name);
					if (fr.DataBaseFieldIsBinary())
					{
						dbParams[fr.DbField.Name].DbType = DbType.Binary;
					}
					dbParams[fr.DbField.Name].Value = getValueConverted(dbValue);
					dbDr[fr.DbField.Name] = dbValue;
				}
			}

			foreach (UserFieldRelation cfr in profile.UserFieldRelations.AssignedList)
			{
				object outlookUserPropertyValue = outlookItem.GetUserPropertyValue(cfr.OutlookField);
				object dbValue;
				if (this.dataConverter.TryGetValueForDb(dbDr, outlookUserPropertyValue, cfr, true, out dbValue))
				{
					dbParams.Add(cfr.DbField.Name, this.dbProvider.CreateParameter());
					dbParams[cfr.DbField.Name].ParameterName = cmdTextBuilder.GetParameterName(cfr.DbField.Name);
					dbParams[cfr.DbField.Name].Value = getValueConverted(dbValue);
					dbDr[cfr.DbField.Name] = dbValue;
				}
			}

			// Empty parts are dropped: "INSERT...--GET_KEY_VALUE--SELECT..." gives two parts,
			// while a marker at the very start or end leaves one part and counts as no key query.
			var keyQueryStrings = cmdTextBuilder.UserdefinedInsertCommand.Split(new string[] { "--GET_KEY_VALUE--" }, StringSplitOptions.RemoveEmptyEntries);

			// Key pre-fetch: with an auto-value key and exactly two parts, the second part runs
			// first as a scalar query. Its result becomes the row's key and also the "PK"
			// parameter, so the insert itself can supply the key.
			if (profile.PkProperties.PkIsAutoValue && keyQueryStrings.Length == 2)
			{
				var getKeyCmd = this.dbConn.CreateCommand();
				if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved)) getKeyCmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
				getKeyCmd.CommandText = keyQueryStrings[1];
				dbDr[profile.PkProperties.PrimaryKeyField.Name] = getKeyCmd.ExecuteScalar();
				dbParams.Add("PK", this.dbProvider.CreateParameter());
				dbParams["PK"].ParameterName = cmdTextBuilder.PkParameterName;
				dbParams["PK"].Value = dbDr[profile.PkProperties.PrimaryKeyField.Name];
			}

			var cmdInsert = this.dbConn.CreateCommand();
			if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved)) cmdInsert.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;

			// Each entry pairs a position (Key) with a field name (Value); every referenced field
			// must be in dbParams, or the lookup throws KeyNotFoundException, as for a field whose
			// conversion failed. One DbParameter object cannot be added twice, so a repeat gets a
			// copy whose name has the position appended: field Subject reused at position 3
			// becomes ParameterName + "3".
			foreach (KeyValuePair<int, string> key in cmdTextBuilder.UserdefinedInsertParameterList)
			{
				if (!cmdInsert.Parameters.Contains(dbParams[key.Value]))
				{
					cmdInsert.Parameters.Add(dbParams[key.Value]);
				}
				else
				{
					DbParameter dbParamBase = dbParams[key.Value];
					DbParameter dbParamNew = this.dbProvider.CreateParameter();
					dbParamNew.DbType = dbParamBase.DbType;
					dbParamNew.Value = dbParamBase.Value;
					dbParamNew.ParameterName = $"{dbParamBase.ParameterName}{key.Key}";
					cmdInsert.Parameters.Add(dbParamNew);
				}
			}

			if (profile.PkProperties.PkIsAutoValue)
			{
				// Return-key form: the text before --RETURN_KEY_VALUE-- or --RETURN-- runs as the
				// insert, and the text after it runs as a separate scalar query whose result
				// becomes the row's key.
				var insertCommandStrings = cmdTextBuilder.UserdefinedInsertCommand.Split(new string[] { "--RETURN_KEY_VALUE--", "--RETURN--" }, StringSplitOptions.RemoveEmptyEntries);
				if (insertCommandStrings.Length == 2)
				{
					cmdInsert.CommandText = insertCommandStrings[0];
					cmdInsert.ExecuteNonQuery();
					var retKeyCmd = this.dbConn.CreateCommand();
					if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved)) retKeyCmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
					retKeyCmd.CommandText = insertCommandStrings[1];
					dbDr[profile.PkProperties.PrimaryKeyField.Name] = retKeyCmd.ExecuteScalar();
				}
				else if (keyQueryStrings.Length == 2)
				{
					// Pre-fetched-key form: only the part before --GET_KEY_VALUE-- runs, rewritten
					// by GetCommandTextWithPkParameter; the key was set above.
					cmdInsert.CommandText = cmdTextBuilder.GetCommandTextWithPkParameter(keyQueryStrings[0]);
					cmdInsert.ExecuteNonQuery();
				}
				else
				{
					// No marker pair: the whole text runs, and on the plain paths below its first
					// scalar value becomes the row's key.
					cmdInsert.CommandText = cmdTextBuilder.UserdefinedInsertCommand;
					if (profile.EwsFolder.JalnorelRecurrencesUpdate)
					{
						// First throws if no standard relation has the Outlook field
						// RecurrenceType. Above 1, no insert command runs at all; the key becomes
						// the string from insertRecurrenceForJalnorel, built from RMasterId and
						// index. At 1, the record is inserted, then the rule and its
						// ts_kalkulation rows are written for the new key.
						var recType = Convert.ToInt32(outlookItem.GetPropertyValue(profile.StdFieldRelations.First(x => x.OutlookField.FieldName == "RecurrenceType").OutlookField));
						if (recType > 1)
						{
							var masterId = Convert.ToInt32(outlookItem.GetPropertyValue(new OutlookFieldProperties { FieldName = "RMasterId", ItemType = (int)OutlookItemType.olAppointmentItem, DataType = OutlookFieldType.Integer }));
							dbDr[profile.PkProperties.PrimaryKeyField.Name] = insertRecurrenceForJalnorel(outlookItem, masterId, recType, index.Value);
						}
						else if (recType == 1)
						{
							dbDr[profile.PkProperties.PrimaryKeyField.Name] = cmdInsert.ExecuteScalar();
							jalnorelRecMasterUpdate(outlookItem, Convert.ToString(dbDr[profile.PkProperties.PrimaryKeyField.Name]));
						}
						else
						{
							dbDr[profile.PkProperties.PrimaryKeyField.Name] = cmdInsert.ExecuteScalar();
						}
					}
					else
					{
						dbDr[profile.PkProperties.PrimaryKeyField.Name] = cmdInsert.ExecuteScalar();
					}
				}
			}
			else
			{
				// Without an auto-value key, the whole text, markers included, runs as a non-query
				// and the row keeps the key it already had.
				cmdInsert.CommandText = cmdTextBuilder.UserdefinedInsertCommand;
				cmdInsert.ExecuteNonQuery();
			}
			// "--Delay--" anywhere in the text adds a fixed one-second pause after the insert.
			if (cmdTextBuilder.UserdefinedInsertCommand.Contains("--Delay--"))
				System.Threading.Thread.Sleep(1000);
		}

		/// <summary>
		/// Builds parameters like the user-defined insert, but the primary-key field is skipped in
		/// both loops and bound only as "PK" from the row's current key, so the update targets the
		/// record the row already refers to. User-defined relations without a DB field are skipped.
		/// Parameters are attached in UserdefinedUpdateParameterList order, with the same copy rule
		/// for a field used twice.
		/// </summary>
		private void updateDbWithUserdefinedCommand(IOutlookItem outlookItem, ref DataRow dbDr)
		{
			var dbParams = new Dictionary<string, DbParameter>();

			List<StdFieldRelation> stdList = profile.StdFieldRelations.AssignedDbList;
			foreach (StdFieldRelation fr in stdList)
			{
				if (!fr.DbField.Equals(profile.PkProperties.PrimaryKeyField))
				{
					object dbValue;
					if (this.dataConverter.TryGetValueForDb(dbDr, outlookItem, fr, true, out dbValue))
					{
						dbParams.Add(fr.DbField.Name, this.dbProvider.CreateParameter());
						dbParams[fr.DbField.Name].ParameterName = cmdTextBuilder.GetParameterName(fr.DbField.Name);
						if (fr.DataBaseFieldIsBinary())
						{
							dbParams[fr.DbField.Name].DbType = DbType.Binary;
						}
						dbParams[fr.DbField.Name].Value = getValueConverted(dbValue);
						dbDr[fr.DbField.Name] = dbValue;
					}
				}
			}

			foreach (UserFieldRelation cfr in profile.UserFieldRelations.AssignedList)
			{
				if (cfr.HasDbField() && !cfr.DbField.Equals(profile.PkProperties.PrimaryKeyField))
				{
					object outlookUserPropertyValue = outlookItem.GetUserPropertyValue(cfr.OutlookField);
					object dbValue;
					if (this.dataConverter.TryGetValueForDb(dbDr, outlookUserPropertyValue, cfr, true, out dbValue))
					{
						dbParams.Add(cfr.DbField.Name, this.dbProvider.CreateParameter());
						dbParams[cfr.DbField.Name].ParameterName = cmdTextBuilder.GetParameterName(cfr.DbField.Name);
						dbParams[cfr.DbField.Name].Value = getValueConverted(dbValue);
						dbDr[cfr.DbField.Name] = dbValue;
					}
				}
			}

			dbParams.Add("PK", this.dbProvider.CreateParameter());
			dbParams["PK"].ParameterName = cmdTextBuilder.PkParameterName;
			dbParams["PK"].Value = dbDr[profile.PkProperties.PrimaryKeyField.Name];

			var cmdUpdate = this.dbConn.CreateCommand();
			if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved)) cmdUpdate.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;

			foreach (KeyValuePair<int, string> key in cmdTextBuilder.UserdefinedUpdateParameterList)
			{
				if (!cmdUpdate.Parameters.Contains(dbParams[key.Value]))
				{
					cmdUpdate.Parameters.Add(dbParams[key.Value]);
				}
				else
				{
					DbParameter dbParamBase = dbParams[key.Value];
					DbParameter dbParamNew = this.dbProvider.CreateParameter();
					dbParamNew.DbType = dbParamBase.DbType;
					dbParamNew.Value = dbParamBase.Value;
					dbParamNew.ParameterName = $"{dbParamBase.ParameterName}{key.Key}";
					cmdUpdate.Parameters.Add(dbParamNew);
				}
			}

			cmdUpdate.CommandText = cmdTextBuilder.UserdefinedUpdateCommand;

			// On the Jalnorel path the update runs first, then the recurrence tables are adjusted
			// for the row's key as text.
			if (profile.EwsFolder.JalnorelRecurrencesUpdate)
			{
				var recType = Convert.ToInt32(outlookItem.GetPropertyValue(profile.StdFieldRelations.First(x => x.OutlookField.FieldName == "RecurrenceType").OutlookField));
				cmdUpdate.ExecuteNonQuery();
				updateRecurrenceTablesForJalnorel(outlookItem, Convert.ToString(dbDr[profile.PkProperties.PrimaryKeyField.Name]), recType);
			}
			else
			{
				cmdUpdate.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Keys ending in "AN" or "AB" count as virtual; the recurrence helpers leave such records
		/// alone.
		/// </summary>
		private bool isVirtualDataRecord(string masterId)
		{
			return masterId.EndsWith("AN") || masterId.EndsWith("AB");
		}

		/// <summary>
		/// Acts only on non-virtual keys. Type 1 rewrites the rule and its ts_kalkulation rows.
		/// Type 0 with a key without "-" removes the rule and its dependent rows, so keys of the
		/// form masterId-ausnahmeId built by insertRecurrenceForJalnorel never trigger the reset.
		/// Other types change nothing.
		/// </summary>
		private void updateRecurrenceTablesForJalnorel(IOutlookItem outlookItem, string pkStringValue, int rType)
		{
			if (!isVirtualDataRecord(pkStringValue))
			{
				if (rType == 1)
				{
					jalnorelRecMasterUpdate(outlookItem, pkStringValue);
				}

				if (rType == 0 && !pkStringValue.Contains("-"))
				{
					jalnorelRecMasterReset(pkStringValue);
				}
			}
		}

		/// <summary>
		/// Records a changed occurrence of master record masterId (link type 7). It reuses or
		/// creates the ts_ausnahme row matched through the ts_kalkulation entry with ausfuehrungID
		/// index - 1, so index 3 matches ausfuehrungID 2. Type 3 creates a record via
		/// createLeistungException, links it and returns its id. Otherwise any previously linked
		/// leistungen row with tepID &gt; 1 and the link are deleted, and "masterId-ausnahmeId" is
		/// returned, such as "42-7" for master 42 and exception row 7.
		/// </summary>
		private string insertRecurrenceForJalnorel(IOutlookItem outlookItem, int masterId, int rType, int index)
		{
			var cmdGetRule = getDbCommand();
			cmdGetRule.CommandText = $"SELECT id FROM ts_regel WHERE linkTypID = 7 AND linkID = {masterId}";
			var ruleId = cmdGetRule.ExecuteScalar();

			var ausnahmeId = this.getAusnahmeId(masterId, index);

			if (ausnahmeId == null)
			{
				var cmdInsertAusnahme = this.getDbCommand();
				// The new ts_ausnahme row takes its timestamp from the occurrence's ts_kalkulation
				// entry and maID from the master's Leistungen row; SELECT LAST_INSERT_ID() returns
				// the new id as the scalar.
				cmdInsertAusnahme.CommandText = $"INSERT INTO ts_ausnahme (regelID, timestamp, maID) VALUES ((SELECT id FROM ts_regel WHERE linkTypID = 7 AND linkID = {masterId}), (SELECT timestamp FROM ts_kalkulation WHERE ausfuehrungID = {index - 1} AND regelID = (SELECT id FROM ts_regel WHERE linkTypID = 7 AND linkID = {masterId})), (SELECT mitarbeiterID from Leistungen WHERE id = {masterId})); SELECT LAST_INSERT_ID();";
				ausnahmeId = cmdInsertAusnahme.ExecuteScalar();
			}

			var newBegin = Convert.ToDateTime(outlookItem.GetPropertyValue(profile.StdFieldRelations.First(x => x.OutlookField.FieldName == "Start").OutlookField));
			// The start is converted to UTC before the Unix timestamp is taken.
			var newBeginTs = UnixTimeHelper.DateTimeToUnixTimeStamp(newBegin.ToUniversalTime());
			var newDuration = Convert.ToInt32(outlookItem.GetPropertyValue(profile.StdFieldRelations.First(x => x.OutlookField.FieldName == "Duration").OutlookField));

			if (rType == 3)
			{
				var cmdMovedLeistung = this.getDbCommand();
				cmdMovedLeistung.CommandText = $"SELECT createLeistungException({masterId},{newBeginTs},{newDuration});";
				var leistungExceptionId = cmdMovedLeistung.ExecuteScalar();

				var cmdNewVerknuepfung = this.getDbCommand();
				cmdNewVerknuepfung.CommandText = $"INSERT INTO ts_verknuepfung (linkTypID, linkID, ausnahmeID, regelID) VALUES (7,{leistungExceptionId},{ausnahmeId},{ruleId})";
				cmdNewVerknuepfung.ExecuteNonQuery();
				return $"{leistungExceptionId}";
			}

			var cmdGetLinkedValue = this.getDbCommand();
			cmdGetLinkedValue.CommandText = $"SELECT linkID from ts_verknuepfung WHERE ausnahmeID = {ausnahmeId}";
			var value = cmdGetLinkedValue.ExecuteScalar();

			// ExecuteScalar gives null when no link exists, and then no leistungen row is deleted.
			if (value != null)
			{
				var cmdDeleteLeistung = this.getDbCommand();
				cmdDeleteLeistung.CommandText = $"DELETE FROM leistungen WHERE ID = {value} AND tepID > 1";
				cmdDeleteLeistung.ExecuteNonQuery();
			}

			var cmdDeleteVerknuepfung = this.getDbCommand();
			cmdDeleteVerknuepfung.CommandText = $"DELETE from ts_verknuepfung WHERE ausnahmeID = {ausnahmeId}";
			cmdDeleteVerknuepfung.ExecuteNonQuery();
			return $"{masterId}-{ausnahmeId}";
		}

		/// <summary>
		/// Finds the exception row whose timestamp equals that of the occurrence's ts_kalkulation
		/// entry (ausfuehrungID index - 1); ExecuteScalar returns null when no row matches.
		/// </summary>
		private object getAusnahmeId(int masterId, int index)
		{
			var cmdAusnahmeId = getDbCommand();
			cmdAusnahmeId.CommandText = $"SELECT id FROM ts_ausnahme WHERE timestamp = (SELECT timestamp FROM ts_kalkulation WHERE ausfuehrungID = {index - 1} AND regelID = (SELECT id FROM ts_regel WHERE linkTypID = 7 AND linkID = {masterId}))";
			return cmdAusnahmeId.ExecuteScalar();
		}

		/// <summary>
		/// Resolves the master id from the occurrence's MasterId. Returns true only when that id is
		/// non-empty and not virtual and pkStringValue contains "-"; then only the ts_ausnahme row
		/// is deleted and its ts_verknuepfung rows stay. Otherwise both are deleted when an
		/// exception row exists, and false is returned.
		/// </summary>
		private bool deleteRecurrenceForJalnorel(string pkStringValue, IOccurrenceItem occurrenceItem)
		{
			var masterId = RRuleConvert.JalnorelMasterIdFromGuid(occurrenceItem.MasterId);
			var index = occurrenceItem.RecurrenceIndex;

			if (!string.IsNullOrEmpty(masterId) && !isVirtualDataRecord(masterId))
			{
				var ausnahmeId = this.getAusnahmeId(Convert.ToInt32(masterId), index);

				var cmdDeleteAusnahme = getDbCommand();
				cmdDeleteAusnahme.CommandText = $"DELETE FROM ts_ausnahme WHERE id = {ausnahmeId}";
				if (ausnahmeId != null) cmdDeleteAusnahme.ExecuteNonQuery();

				if (pkStringValue.Contains("-"))
				{
					return true;
				}

				var cmdDeleteVerknuepfung = getDbCommand();
				cmdDeleteVerknuepfung.CommandText = $"DELETE FROM ts_verknuepfung WHERE ausnahmeID = {ausnahmeId}";
				if (ausnahmeId != null) cmdDeleteVerknuepfung.ExecuteNonQuery();
			}

			return false;
		}

		/// <summary>
		/// Removes a master's rule and everything that references it: ts_kalkulation,
		/// ts_verknuepfung and ts_ausnahme rows first, then the ts_regel row, so no row is left
		/// pointing at a missing rule id. Without a rule nothing happens.
		/// </summary>
		private void jalnorelRecMasterReset(string pkStringValue)
		{
			var getRuleCmd = getDbCommand();
			getRuleCmd.CommandText = "SELECT id FROM ts_regel WHERE linkTypID = 7 AND linkID = " + addCommandParameter(getRuleCmd, "linkID", pkStringValue);
			var ruleId = getRuleCmd.ExecuteScalar();

			if (ruleId != null)
			{
				var cmdTsKalkulation = getDbCommand();
				cmdTsKalkulation.CommandText = $"DELETE FROM ts_kalkulation WHERE regelID = {ruleId}";
				cmdTsKalkulation.ExecuteNonQuery();

				var cmdTsVerknuepfung = getDbCommand();
				cmdTsVerknuepfung.CommandText = $"DELETE FROM ts_verknuepfung WHERE regelID = {ruleId}";
				cmdTsVerknuepfung.ExecuteNonQuery();

				var cmdTsAusnahme = getDbCommand();
				cmdTsAusnahme.CommandText = $"DELETE FROM ts_ausnahme WHERE regelID = {ruleId}";
				cmdTsAusnahme.ExecuteNonQuery();

				var cmdTsRegel = getDbCommand();
				cmdTsRegel.CommandText = $"DELETE FROM ts_regel WHERE id = {ruleId}";
				cmdTsRegel.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Stores the item's RRule on the master's rule, updating the existing ts_regel row or
		/// inserting one with the start as a UTC Unix timestamp and taking its new id. Then all
		/// ts_kalkulation rows are replaced from ROccurrencesTs. The cast throws if that property
		/// is not a long[]; a null array throws in addKalkulationItems.
		/// </summary>
		private void jalnorelRecMasterUpdate(IOutlookItem outlookItem, string pkStringValue)
		{
			var cmdGetRule = getDbCommand();
			cmdGetRule.CommandText = "SELECT id FROM ts_regel WHERE linkTypID = 7 AND linkID = " + addCommandParameter(cmdGetRule, "linkID", pkStringValue);
			var ruleId = cmdGetRule.ExecuteScalar();
			var rrule = outlookItem.GetPropertyValue(profile.StdFieldRelations.First(x => x.OutlookField.FieldName == "RRule").OutlookField);

			// Save new rrule
			if (ruleId != null)
			{
				var cmdUpdateRule = getDbCommand();
				cmdUpdateRule.CommandText = $"UPDATE ts_regel SET rrule = {addCommandParameter(cmdUpdateRule, "rrule", Convert.ToString(rrule))} WHERE id = {ruleId}";
				cmdUpdateRule.ExecuteNonQuery();
			}
			else
			{
				var cmdInsertRule = getDbCommand();
				var startTs = UnixTimeHelper.DateTimeToUnixTimeStamp(Convert.ToDateTime(outlookItem.GetPropertyValue(profile.StdFieldRelations.First(x => x.OutlookField.FieldName == "Start").OutlookField)).ToUniversalTime());

				cmdInsertRule.CommandText = $"INSERT INTO ts_regel (linkTypID, linkID, rrule, anfang) VALUES (7,{addCommandParameter(cmdInsertRule, "linkID", pkStringValue)},{addCommandParameter(cmdInsertRule, "rrule", Convert.ToString(rrule))},{startTs}); SELECT LAST_INSERT_ID();";
				ruleId = cmdInsertRule.ExecuteScalar();
			}

			var timespans = (long[])outlookItem.GetPropertyValue(new OutlookFieldProperties { FieldName = "ROccurrencesTs", ItemType = (int)OutlookItemType.olAppointmentItem, DataType = OutlookFieldType.Var });
			addKalkulationItems(ruleId, timespans);
		}

		/// <summary>
		/// Adds a parameter named by GetParameterName, with null stored as DBNull.Value, and
		/// returns the placeholder text to put into the SQL, so the value is bound rather than
		/// written into the text.
		/// </summary>
		private string addCommandParameter(DbCommand cmd, string name, object value)
		{
			var param = cmd.CreateParameter();
			param.ParameterName = cmdTextBuilder.GetParameterName(name);
			param.Value = value ?? DBNull.Value;
			cmd.Parameters.Add(param);
			return cmdTextBuilder.GetPositionsParameterName(name);
		}

		/// <summary>
		/// Replaces the rule's ts_kalkulation rows with one row per timestamp, numbered from 0:
		/// {1000, 2000} gives (rule, 0, 1000) and (rule, 1, 2000). An empty array leaves the rule
		/// with no rows. getAusnahmeId relies on this numbering through index - 1.
		/// </summary>
		private void addKalkulationItems(object regelId, long[] timestamps)
		{
			var cmdDeleteKalkulation = getDbCommand();
			cmdDeleteKalkulation.CommandText = $"DELETE FROM ts_kalkulation WHERE regelID = {regelId}";
			cmdDeleteKalkulation.ExecuteNonQuery();

			for (int i = 0; i < timestamps.Length; i++)
			{
				var cmdNewKalkulation = getDbCommand();
				cmdNewKalkulation.CommandText = $"INSERT INTO ts_kalkulation (regelID, ausfuehrungID, timestamp) VALUES ({regelId}, {i}, {timestamps[i]})";
				cmdNewKalkulation.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Every helper command goes through here, so all of them share the same connection and the
		/// configured timeout where the provider supports one.
		/// </summary>
		private DbCommand getDbCommand()
		{
			var cmd = this.dbConn.CreateCommand();
			if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved)) cmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
			return cmd;
		}
	}
}
