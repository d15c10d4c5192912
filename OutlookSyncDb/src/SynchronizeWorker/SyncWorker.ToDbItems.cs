/*
 * Writes Outlook-side changes into the profile's data store: saveNewItemsToDb inserts the
 * analyser's new items and changeDbItems updates the changed ones. Both loops pick a row source
 * and write path by DbConnectionMethod (SQL, web service, SharePoint or LDAP), then hash the
 * resulting DataRow, XOR in an attachment hash, record sync state and report progress through
 * OnProgressChanged. A failure on one item is caught and passed to logErrorWarning, which may
 * persist a SyncErrorItem and sets the hasWarnings and hasErrorItems flags. The members share
 * profile, analyser, dbConn, dbProvider, cmdTextBuilder and syncStateDataContext, and each loop
 * returns after the current item once Cancelled is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OracleClient;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.Data;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Common;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.DbSharePoint;
using OutlookSyncDb.Log;
using OutlookSyncDb.Ldap;

namespace OutlookSyncDb.SynchronizeWorker
{
	internal partial class SyncWorker
	{
		#region Private Methods (21)

		/// <summary>
		/// Returns a MySqlDateTime as text in the "yyyy-MM-dd HH:mm:ss" pattern. Any other value,
		/// null included, is returned unchanged.
		/// </summary>
		static object getValueConverted(object dbValue)
		{
			if (dbValue is MySql.Data.Types.MySqlDateTime mySqlDateTimeValue)
			{
				return mySqlDateTimeValue.GetDateTime().ToString("yyyy-MM-dd HH:mm:ss");
			}

			return dbValue;
		}

		/// <summary>
		/// Gets a database-assigned key by inserting a temporary row with InsertTempCmdText and
		/// reading it back with SelectTempCmdText into a schema-shaped table. One row found is the
		/// normal case. More than one triggers the delete-and-reinsert path below, and none throws.
		/// saveNewItemsToDb then passes the returned row to updateDb with true so the item's values
		/// are written over the temporary row.
		/// </summary>
		DataRow newDataRowWithAutoPk()
		{
			DataTable dtTemp = cmdTextBuilder.NewSchemaTable();
			DbDataAdapter daTemp = dbProvider.CreateDataAdapter();

			DbCommand cmdInsert = dbProvider.CreateCommand();
			// The timeout is set only for providers that support it. The same check guards every
			// command this file creates.
			if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
			{
				cmdInsert.CommandTimeout = AppSettings.Default.DbCommandTimeout;
			}
			cmdInsert.Connection = dbConn;
			cmdInsert.CommandText = cmdTextBuilder.InsertTempCmdText;
			cmdInsert.ExecuteNonQuery();

			DbCommand cmdSelect = dbProvider.CreateCommand();
			if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
			{
				cmdSelect.CommandTimeout = AppSettings.Default.DbCommandTimeout;
			}
			cmdSelect.Connection = dbConn;
			daTemp.SelectCommand = cmdSelect;
			cmdSelect.CommandText = cmdTextBuilder.SelectTempCmdText;
			daTemp.Fill(dtTemp);
			// More than one row means earlier temporary rows were left behind. They are deleted
			// and a single temporary row is inserted again, and the result is only used if that
			// insert reports exactly one affected row.
			if (dtTemp.Rows.Count > 1)
			{
				DbCommand cmdDelete = dbProvider.CreateCommand();
				if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
				{
					cmdDelete.CommandTimeout = AppSettings.Default.DbCommandTimeout;
				}
				cmdDelete.Connection = dbConn;
				cmdDelete.CommandText = cmdTextBuilder.DeleteTempCmdText;
				cmdDelete.ExecuteNonQuery();

				if (cmdInsert.ExecuteNonQuery() == 1)
				{
					// Fill adds rows to the table it is given, so the old result is cleared first.
					// Otherwise Rows[0] would still be one of the stale temporary rows.
					dtTemp.Rows.Clear();
					daTemp.Fill(dtTemp);
				}
				else
				{
					throw new SelectNewRowException(string.Format(Properties.Resources.TempRowError, profile.TempText, profile.PkProperties.TempKeyField));
				}
			}
			else if (dtTemp.Rows.Count == 0)
			{
				throw new SelectNewRowException(string.Format(Properties.Resources.SelectTempRowError, profile.TempText, profile.PkProperties.TempKeyField));
			}

			return dtTemp.Rows[0];
		}

		/// <summary>
		/// Returns 0 when attachment sync is off. Because 0 is the identity for XOR, the callers'
		/// "hashCode ^ ..." then leaves the row hash unchanged.
		/// </summary>
		int getHashCodeForAttachments(object pkValue)
		{
			if (profile.AttachmentSettings.IsActivated)
			{
				analyser.GetAttachmentsDataAdapter(out DbParameter para, out DbDataAdapter daForAttachmentsHashCode, SynchronizeProfile.Attachments.SelectCmdType.ForHash, dbProvider, dbConn);
				return analyser.GetHashCodeForAttachments(daForAttachmentsHashCode, para, pkValue);

			}
			return 0;
		}

		/// <summary>
		/// Deletes every attachment row whose item key column equals pkValue, unless the profile
		/// suppresses deletes in the database.
		/// </summary>
		void deleteAttachments(object pkValue)
		{
			if (!profile.AttachmentSettings.SuppressDeleteInDb)
			{
				DbCommand cmdDeleteAttachments = dbProvider.CreateCommand();
				// {0}{3}{1} yields the quoted key column, so with prefix "[" and suffix "]" a key
				// field KeyCol becomes [KeyCol]. {4} is the provider-specific placeholder, built
				// from the same pkParaName as the parameter's name so the two match.
				cmdDeleteAttachments.CommandText = string.Format("DELETE FROM {2} WHERE {0}{3}{1} = {4}",
					profile.DbConnection.ActualQuotePrefix,
					profile.DbConnection.ActualQuoteSuffix,
					profile.AttachmentSettings.GetTableName(),
					profile.AttachmentSettings.ItemKeyField,
					SqlCmdTextBuilder.GetPositionsParameterName(pkParaName, profile.DbConnection.DbProviderResolved));

				DbParameter paraPk = dbProvider.CreateParameter();
				paraPk.ParameterName = SqlCmdTextBuilder.GetParameterName(pkParaName, profile.DbConnection.DbProviderResolved);
				paraPk.Value = pkValue;
				cmdDeleteAttachments.Parameters.Add(paraPk);
				cmdDeleteAttachments.Connection = dbConn;

				cmdDeleteAttachments.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Integer text becomes an int whatever pkDataType is, so "42" gives 42. Guid text becomes
		/// a Guid only when pkDataType is Guid. Anything else is returned as the original string.
		/// </summary>
		object getPrimaryKeyValue(string primaryKeyText)
		{
			if (int.TryParse(primaryKeyText, out int pkValueVInt))
			{
				return pkValueVInt;
			}
			else if (Guid.TryParse(primaryKeyText, out Guid pkValueVGuid) && pkDataType == typeof(Guid))
			{
				return pkValueVGuid;
			}
			else
			{
				return primaryKeyText;
			}
		}

		void logPkWarning(string description, int currentItem, int itemCount, MessageType type)
		{
			OnProgressChanged(new StateChangedEventArgs(description, currentItem, itemCount, type));
			// hasWarnings is assigned here, not accumulated. It ends true only when this call's
			// type is Warning.
			hasWarnings = type == MessageType.Warning;
		}


		/// <summary>
		/// Turns the exception into text with LogWriter.GetErrorDescription and delegates to the
		/// string overload.
		/// </summary>
		void logErrorWarning(Exception ex, int currentItem, int itemCount, ErrorItem errorItem, LogWarningType warningType)
		{
			logErrorWarning(LogWriter.GetErrorDescription(ex), currentItem, itemCount, errorItem, warningType);
		}

		/// <summary>
		/// Maps warningType to a resource format string, filled with {0} as exMessage and {1} as
		/// errorItem. The type then decides how the message is classified and whether it is
		/// recorded as a persistent error item.
		/// </summary>
		void logErrorWarning(string exMessage, int currentItem, int itemCount, ErrorItem errorItem, LogWarningType warningType)
		{
			string message;

			switch (warningType)
			{
				// LogWarningType.None logs nothing and changes no flags.
				case LogWarningType.None:
					return;
				case LogWarningType.InsertToDb1:
					message = Properties.Resources.WarningInsertToDb1;
					break;
				case LogWarningType.InsertToDb2:
					message = Properties.Resources.WarningInsertToDb2;
					break;
				case LogWarningType.UpdateDb1:
					message = Properties.Resources.WarningUpdateDb1;
					break;
				case LogWarningType.UpdateDb2:
					message = Properties.Resources.WarningUpdateDb2;
					break;
				case LogWarningType.InsertOccurrenceToDb1:
					message = Properties.Resources.WarningInsertOccurrendeToDb1;
					break;
				case LogWarningType.InsertOccurrenceToDb2:
					message = Properties.Resources.WarningInsertOccurenceToDb2;
					break;
				case LogWarningType.InsertOccurrenceToDb3:
					message = Properties.Resources.WarningInsertOccurrendeToDb3;
					break;
				case LogWarningType.UpdateOccurrenceToDb1:
					message = Properties.Resources.WarningUpdateOccurrenceToDb1;
					break;
				case LogWarningType.UpdateOccurrenceToDb2:
					message = Properties.Resources.WarningUpdateOccurrenceToDb2;
					break;
				case LogWarningType.UpdateOccurrenceToDb3:
					message = Properties.Resources.WarningUpdateOccurrenceToDb3;
					break;
				case LogWarningType.DeleteOccurrenceToDb1:
					message = Properties.Resources.WarningDeleteOccurrenceToDb1;
					break;
				case LogWarningType.DeleteOccurrenceToDb2:
					message = Properties.Resources.WarningDeleteOccurrenceToDb2;
					break;
				case LogWarningType.DeleteDbItem1:
					message = Properties.Resources.WarningDeleteDbItem1;
					break;
				case LogWarningType.DeleteDbItem2:
					message = Properties.Resources.WarningDeleteDbItem2;
					break;
				case LogWarningType.DeleteOccurencesToDb1:
					message = Properties.Resources.WarningDeleteOccurrence1;
					break;
				case LogWarningType.DeleteOccurencesToDb2:
					message = Properties.Resources.WarningDeleteOccurrence2;
					break;
				case LogWarningType.DeleteOutlookItems1:
					message = Properties.Resources.WarningDeleteOutlookItems1;
					break;
				case LogWarningType.ChangeOutlookItems1:
					message = Properties.Resources.WarningChangeOutlookItems1;
					break;
				case LogWarningType.ChangeOutlookItems2:
					message = Properties.Resources.WarningChangeOutlookItems2;
					break;
				case LogWarningType.SaveNewItemsToOutlook1:
					message = Properties.Resources.WarningSaveNewItemsToOutlook1;
					break;
				case LogWarningType.SaveNewItemsToOutlook2:
					message = Properties.Resources.WarningSaveNewItemsToOutlook2;
					break;
				case LogWarningType.SaveNewOrChangedOccurrencesToOutlook1:
					message = Properties.Resources.WarningSaveNewOrChangedOccurrencesToOutlook1;
					break;
				case LogWarningType.SaveNewOrChangedOccurrencesToOutlook2:
					message = Properties.Resources.WarningSaveNewOrChangedOccurrencesToOutlook2;
					break;
				case LogWarningType.DeleteOccurrencesToOutlook1:
					message = Properties.Resources.WarningDeleteOccurrencesToOutlook1;
					break;
				case LogWarningType.DeleteOccurrencesToOutlook2:
					message = Properties.Resources.WarningDeleteOccurrencesToOutlook2;
					break;
				case LogWarningType.ResetOccurrencesToOutlook:
					message = Properties.Resources.WarningResetOccurrencesToOutlook;
					break;
				case LogWarningType.PostInsertWebService:
					message = Properties.Resources.WarningPostInsertWebService;
					break;
				default:
					message = Properties.Resources.WarningDefault;
					break;
			}

			// PostInsertWebService is always reported as WarningSuppress and sets no flags. Other
			// types are classified below.
			MessageType msgType = MessageType.Success;
			if (warningType == LogWarningType.PostInsertWebService)
			{
				msgType = MessageType.WarningSuppress;
			}
			else if (!string.IsNullOrEmpty(errorItem.OutlookSourceKey) || !string.IsNullOrEmpty(errorItem.DbItemPrimaryKey))
			{
				// The profile's rows are materialized with ToArray before Any, so the five-field
				// match runs in memory. A match needs the same keys, recurrence index, master id
				// and warning type.
				bool errorItemExists = syncStateDataContext.SyncErrorItems
					.Where(x => x.ProfileId == profile.Uid).ToArray()
					.Any(x =>
						x.DbItemPrimaryKey == errorItem.DbItemPrimaryKey &&
						x.OutlookSourceKey == errorItem.OutlookSourceKey &&
						x.RecurrenceIndex == errorItem.RecurrenceIndex &&
						x.RecurrenceMasterId == errorItem.RecurrenceMasterId &&
						x.WarningType == (int)warningType);

				// A matching record means this failure was already stored. The message gets the
				// IcsStateSavedWithWarning prefix and is downgraded to WarningSuppress, while
				// hasErrorItems is still set.
				if (errorItemExists)
				{
					message = Properties.Resources.IcsStateSavedWithWarning + message;
					msgType = MessageType.WarningSuppress;
					hasErrorItems = true;
				}
				else
				{
					// The first occurrence is stored together with the profile's current ICS
					// parameter data.
					SyncErrorItem newErrorItem = new SyncErrorItem()
					{
						ProfileId = profile.Uid,
						DbItemPrimaryKey = errorItem.DbItemPrimaryKey,
						OutlookSourceKey = errorItem.OutlookSourceKey,
						RecurrenceIndex = errorItem.RecurrenceIndex,
						RecurrenceMasterId = errorItem.RecurrenceMasterId,
						WarningType = (int)warningType,
						IcsData = profile.GetIcsParameter(true)
					};

					syncStateDataContext.SyncErrorItems.Add(newErrorItem);
					// Saving at once means a repeat of the same failure, even later in this run,
					// finds the record and is suppressed.
					syncStateDataContext.SaveChanges();

					hasWarnings = true;
					msgType = MessageType.Warning;

					hasErrorItems = true;
				}
			}
			else
			{
				hasWarnings = true;
				msgType = MessageType.Warning;
			}

			// The ItemInfo carries the item identifiers along with the message so a progress
			// listener can link it to the item.
			OnProgressChanged(new StateChangedEventArgs(string.Format(message, exMessage, errorItem), currentItem, itemCount, msgType, new ItemInfo() 
			{
				Pk = errorItem.DbItemPrimaryKey,
				ExId = errorItem.OutlookSourceKey,
				Rm = errorItem.RecurrenceMasterId,
				Ri = errorItem.RecurrenceIndex
			}));
		}

		/// <summary>
		/// Inserts each entry of analyser.NewItemsForDbList. The count is read once before the
		/// loop.
		/// </summary>
		void saveNewItemsToDb()
		{
			int maxValue = analyser.NewItemsForDbList.Count;

			for (int i = 0; i < maxValue; i++)
			{
				IOutlookItem outlookItem = null;
				IAnalysisItem analysisItem = analyser.NewItemsForDbList[i];

				try
				{
					if (outlookConnector.IsRdoConnector)
					{
						// Called with the 1-based position of the current item, before that item
						// is loaded.
						RdoConnector.CleanReferences(i + 1);
					}

					outlookItem = outlookConnector.GetOutlookItem(analysisItem);

					DataRow dr = null;
					switch (profile.DbConnectionMethod)
					{
						case DbConnectionMethod.SQL:
							// A user-defined SQL command takes precedence over both primary key
							// modes.
							if (profile.Table.UseUserdefinedSqlCommand)
							{
								dr = cmdTextBuilder.NewRow();
								insertItemToDbWithUserdefinedCommand(outlookItem, ref dr);
							}
							else
							{
								// With an auto-valued key, a temporary row is inserted first so
								// the database supplies the key. updateDb then fills the rest of
								// that row.
								if (profile.PkProperties.PkIsAutoValue)
								{
									dr = newDataRowWithAutoPk();
									updateDb(outlookItem, true, ref dr);
								}
								else
								{
									dr = cmdTextBuilder.NewRow();
									insertItemToDb(outlookItem, ref dr);
								}
							}
							break;
						case DbConnectionMethod.WebService:
							dr = dbWebServiceSchemaHelper.NewRow();
							insertItemToDbWithWebService(outlookItem, ref dr);
							break;
						case DbConnectionMethod.SharePoint:
							dr = dbSharePointSchemaHelper.NewRow();
							dbSharePointWorker.Add(outlookItem, ref dr);
							break;
						case DbConnectionMethod.Ldap:
							dr = dbLdapWorker.NewRow();
							if (profile.DbLdap.UpdateInsteadOfInsert)
							{
								dbLdapWorker.UpdateInsteadOfAdd(outlookItem, ref dr);
							}
							else
							{
								dbLdapWorker.Add(outlookItem, ref dr);
							}
							break;
					}

					// The hash is taken from the row as filled by the write path chosen above.
					int hashCode = analyser.GetDataRowHashCode(dr);

					// An attachment failure is logged as InsertToDb1, but the item keeps going and
					// its sync state is still written. A failure in the outer block skips the sync
					// state.
					try
					{
						if (profile.AttachmentSettings.IsActivated)
						{
							insertAttachmentsInDb(dbConn, outlookItem, dr[profile.PkProperties.PrimaryKeyField.Name], out Dictionary<string, string> cidAttachmentRelation);

							if (profile.AttachmentSettings.ConvertCidToFilePath)
							{
								object pkValue = dr[profile.PkProperties.PrimaryKeyField.Name];
								// Body rewriting needs a field relation whose Outlook field is
								// HTMLBody. Without one the stored body is left as inserted.
								StdFieldRelation bodyfieldRelation = profile.StdFieldRelations.AssignedDbList.FirstOrDefault(x => x.OutlookField.FieldName == "HTMLBody");

								if (bodyfieldRelation != null)
								{
									string bodyText = dr[bodyfieldRelation.DbField.Name].ToString();

									// The update runs only when getNewHtmlBody reports a changed
									// body.
									if (getNewHtmlBody(cidAttachmentRelation, bodyText, out string newBodyText))
									{
										DbCommand cmdUpdateBodyText = dbConn.CreateCommand();
										if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
										{
											cmdUpdateBodyText.CommandTimeout = AppSettings.Default.DbCommandTimeout;
										}

										DbParameter paraBodyText = dbProvider.CreateParameter();
										paraBodyText.ParameterName = SqlCmdTextBuilder.GetParameterName("newBodyText", profile.DbConnection.DbProviderResolved);
										paraBodyText.Value = newBodyText;
										cmdUpdateBodyText.Parameters.Add(paraBodyText);

										// @PK@ is replaced with the key's text directly, so a key
										// 17 appears literally as 17. @Body@ becomes the provider
										// placeholder for the newBodyText parameter.
										cmdUpdateBodyText.CommandText = profile.DbConnection.ModifyBodyForImgAttachmentsScript
											.Replace("@PK@", pkValue.ToString())
											.Replace("@Body@", SqlCmdTextBuilder.GetPositionsParameterName("newBodyText", profile.DbConnection.DbProviderResolved));
										cmdUpdateBodyText.Connection = dbConn;
										cmdUpdateBodyText.ExecuteNonQuery();
									}
								}
							}
						}
						// The attachment hash is combined with XOR so a change in either the row
						// or its attachments changes the stored hash.
						hashCode = hashCode ^ getHashCodeForAttachments(dr[profile.PkProperties.PrimaryKeyField.Name]);
					}
					catch (Exception exAttachment)
					{
						ErrorItem errorItem = new ErrorItem()
						{
							OutlookSourceKey = analysisItem.OutlookSourceKey
						};

						logErrorWarning(exAttachment, i + 1, maxValue, errorItem, LogWarningType.InsertToDb1);
					}

					// Read after the insert so that an auto-valued key holds the database-assigned
					// value.
					object pkValue2 = dr[profile.PkProperties.PrimaryKeyField.Name];
					bool saveOutlookItem = false;

					// A database-generated key is written back into every Outlook standard and
					// user field mapped to the primary key column, and each write marks the item
					// for saving.
					if (profile.PkProperties.PkIsAutoValue)
					{
						foreach (StdFieldRelation fr in profile.StdFieldRelations.AssignedDbList.Where(x => x.DbField.Name == profile.PkProperties.PrimaryKeyField.Name))
						{
							outlookItem.SetPropertyValue(fr.OutlookField, pkValue2);
							saveOutlookItem = true;
						}

						foreach (UserFieldRelation fr in profile.UserFieldRelations.AssignedList.Where(x => x.HasDbField() && x.DbField?.Name == profile.PkProperties.PrimaryKeyField.Name))
						{
							outlookItem.SetUserPropertyValue(fr.OutlookField, pkValue2, profile.SyncProperties.UserPropertyAddMethod);
							saveOutlookItem = true;
						}
					}

					if (profile.SaveProfileUidInEwsItem)
					{
						// The profile Uid is written as text to a named MAPI property called
						// SyncProfileUid.
						outlookItem.SetUserPropertyValue(new UserFieldProperties() { Name = "SyncProfileUid", Type = UserPropertyType.olText }, string.Format("{0}", profile.Uid), UserPropertyAddMethod.SetOnlyNamedMapiProperty);
						saveOutlookItem = true;
					}

					// All property changes above are stored with a single Save, and no Save
					// happens when nothing was set.
					if (saveOutlookItem)
					{
						outlookItem.Save();
					}

					// An item with a provisional recurrence master id gets its final id from
					// RRuleConvert.GuidFromJalnorelId applied to the new key. Every pending
					// occurrence entry still pointing at the provisional id is re-pointed, so the
					// later occurrence steps link to the inserted master.
					if (analysisItem is SpecializeIcsAnalysisItem spAnalysisItem && spAnalysisItem.HasNewMasterId)
					{
						Guid tempMasterId = spAnalysisItem.RecurrenceMasterId.Value;
						Guid newMasterId = RRuleConvert.GuidFromJalnorelId(Convert.ToString(pkValue2));
						spAnalysisItem.RecurrenceMasterId = newMasterId;

						foreach (AnalyseModifiedOccurrence item in analyser.ChangedModifiedOccurrencesForDb.Where(x => x.MasterId == tempMasterId))
						{
							item.MasterId = newMasterId;
						}

						foreach (IOccurrenceItem item in analyser.DeletedOccurrencesForDb.Where(x => x.MasterId == tempMasterId))
						{
							item.MasterId = newMasterId;
						}

						foreach (AnalyseDeletedOccurrence item in analyser.NewDeletedOccurrencesForDb.Where(x => x.MasterId == tempMasterId))
						{
							item.MasterId = newMasterId;
						}

						foreach (AnalyseModifiedOccurrence item in analyser.NewModifiedOccurrencesForDb.Where(x => x.MasterId == tempMasterId))
						{
							item.MasterId = newMasterId;
						}
					}

					// The sync state records the Outlook item's identifiers, read-state and mail
					// hash next to the row hash. IsOccurrences is false for any analysis item that
					// is not a SpecializeIcsAnalysisItem.
					updateSyncStateNew(analysisItem.Id, Convert.ToString(pkValue2), hashCode, outlookItem.EntryID, analyser.GetMailHashCode(outlookItem, true), outlookItem.ChangeKey,
						outlookItem.SourceKey, analysisItem.RecurrenceMasterId, outlookItem.ConvertedEMailMessageClass, outlookItem.IsRead,
						analysisItem is SpecializeIcsAnalysisItem ? ((SpecializeIcsAnalysisItem)analysisItem).IsOccurrences : false);

					OnProgressChanged(new StateChangedEventArgs(string.Format(Properties.Resources.SyncStateNewDbItems, i + 1, maxValue), i + 1, maxValue));
				}
				catch (Exception ex)
				{
					ErrorItem errorItem = new ErrorItem()
					{
						OutlookSourceKey = analysisItem.OutlookSourceKey
					};

					logErrorWarning(ex, i + 1, maxValue, errorItem, LogWarningType.InsertToDb2);
				}

				// Cancellation is checked once per item, after that item's work and logging are
				// done.
				if (Cancelled)
				{
					return;
				}
			}
		}

		/// <summary>
		/// Updates each entry of analyser.ChangesForDbList. In SetOnlyHashes mode no Outlook item
		/// is loaded and nothing is written to the store; only the hashes and sync state are
		/// refreshed.
		/// </summary>
		void changeDbItems()
		{
			int maxValue = analyser.ChangesForDbList.Count;

			for (int i = 0; i < maxValue; i++)
			{
				IOutlookItem outlookItem = null;
				IAnalysisItem analysisItem = analyser.ChangesForDbList[i];

				try
				{
					if (outlookConnector.IsRdoConnector)
					{
						RdoConnector.CleanReferences(i + 1);
					}

					// In SetOnlyHashes mode outlookItem stays null, and every later use of it is
					// guarded by the same check.
					if (resetSyncFlag != ResetSyncFlag.SetOnlyHashes)
					{
						outlookItem = outlookConnector.GetOutlookItem(analysisItem);
					}

					DataRow dr = null;
					// Without a source table, an empty row of the store's schema is created with
					// only the primary key set. That row is what gets written and hashed.
					if (analyser.SourceDataTable == null)
					{
						switch (profile.DbConnectionMethod)
						{
							case DbConnectionMethod.SQL:
								dr = cmdTextBuilder.NewRow();
								break;
							case DbConnectionMethod.WebService:
								dr = dbWebServiceSchemaHelper.NewRow();
								break;
							case DbConnectionMethod.SharePoint:
								dr = dbSharePointSchemaHelper.NewRow(); 
								break;
							case DbConnectionMethod.Ldap:
								dr = dbLdapWorker.NewRow();
								break;
						}

						dr[profile.PkProperties.PrimaryKeyField.Name] = analysisItem.DbItemPrimaryKey;
					}
					else
					{
						// With a source table, the current row is found by a key filter and
						// exactly one match is required. Zero or several matches log a warning and
						// skip the item without touching its sync state.
						DataView dv = new DataView(analyser.SourceDataTable)
						{
							RowFilter = pkFilter(analysisItem.DbItemPrimaryKey)
						};

						if (dv.Count == 1)
						{
							dr = dv[0].Row;
						}
						else
						{
							logPkWarning(string.Format(Properties.Resources.SyncErrorChangeDbItems, analysisItem.DbItemPrimaryKey,
								string.Format(Properties.Resources.SyncErrorPrimaryKeyError, dv.Count, analysisItem.DbItemPrimaryKey)), i + 1, maxValue, MessageType.Warning);
							continue;
						}
					}

					if (resetSyncFlag != ResetSyncFlag.SetOnlyHashes)
					{
						switch (profile.DbConnectionMethod)
						{
							case DbConnectionMethod.SQL:
								if (profile.Table.UseUserdefinedSqlCommand)
								{
									updateDbWithUserdefinedCommand(outlookItem, ref dr);
								}
								else
								{
									updateDb(outlookItem, false, ref dr);
								}
								break;
							case DbConnectionMethod.WebService:
								updateItemToDbWithWebService(outlookItem, ref dr, analysisItem.DbItemPrimaryKey);
								break;
							case DbConnectionMethod.SharePoint:
								dbSharePointWorker.Update(outlookItem, ref dr, analysisItem.DbItemPrimaryKey);
								break;
							case DbConnectionMethod.Ldap:
								// For LDAP, an update can be done as delete-then-add when the
								// profile asks for it and is not already in
								// update-instead-of-insert mode.
								if (profile.DbLdap.AddAndRemoveForUpdate && !profile.DbLdap.UpdateInsteadOfInsert)
								{
									dbLdapWorker.Delete(analysisItem.DbItemPrimaryKey);
									dbLdapWorker.Add(outlookItem, ref dr);
								}
								else
								{
									dbLdapWorker.Update(outlookItem, ref dr, analysisItem.DbItemPrimaryKey);
								}
								break;
						}
					}

					int hashCode = analyser.GetDataRowHashCode(dr);
					try
					{
						// Attachments are re-inserted only when the sync behaviour is Always. The
						// attachment hash is still folded in regardless.
						if (resetSyncFlag != ResetSyncFlag.SetOnlyHashes && profile.AttachmentSettings.IsActivated && profile.AttachmentSettings.SyncBehaviour == OutlookSyncDb.SynchronizeProfile.Attachments.AttachmentSyncBehaviour.Always)
						{
							insertAttachmentsInDb(dbConn, outlookItem, dr[profile.PkProperties.PrimaryKeyField.Name], out Dictionary<string, string> cidAttachmentRelation);
						}

						hashCode = hashCode ^ getHashCodeForAttachments(dr[profile.PkProperties.PrimaryKeyField.Name]);
					}
					catch (Exception exAttachment)
					{
						ErrorItem errorItem = new ErrorItem()
						{
							DbItemPrimaryKey = analysisItem.DbItemPrimaryKey
						};

						logErrorWarning(exAttachment, i + 1, maxValue, errorItem, LogWarningType.UpdateDb1);
					}

					// In hash-only mode the mail hash stays 0 and the change key and read state
					// stay null. The final argument tells updateSyncStateChange whether these
					// Outlook values were supplied.
					int mailhashCode = 0;
					string mailEntryId = null;
					bool? isRead = null;
					if (resetSyncFlag != ResetSyncFlag.SetOnlyHashes)
					{
						mailhashCode = analyser.GetMailHashCode(outlookItem, true);
						// The variable is named mailEntryId but it holds the item's ChangeKey.
						mailEntryId = outlookItem.ChangeKey;
						isRead = outlookItem.IsRead;
					}

					updateSyncStateChange(analysisItem.Id, hashCode, mailhashCode, mailEntryId, analysisItem.RecurrenceMasterId, isRead, resetSyncFlag != ResetSyncFlag.SetOnlyHashes);

					OnProgressChanged(new StateChangedEventArgs(string.Format(Properties.Resources.SyncStateChangeDbItems, i + 1, maxValue), i + 1, maxValue));
				}
				catch (Microsoft.Exchange.WebServices.Data.ServiceResponseException ewsEx)
				{
					// An EWS ErrorItemNotFound removes the item's sync state entry, and the
					// failure is still logged as UpdateDb2.
					if (ewsEx.ErrorCode == Microsoft.Exchange.WebServices.Data.ServiceError.ErrorItemNotFound)
					{
						updateSyncStateDelete(analysisItem.Id);
					}

					ErrorItem errorItem = new ErrorItem()
					{
						DbItemPrimaryKey = analysisItem.DbItemPrimaryKey
					};

					logErrorWarning(ewsEx, i + 1, maxValue, errorItem, LogWarningType.UpdateDb2);
				}
				catch (Exception ex)
				{
					// Any other failure is logged as UpdateDb2 under the database key, and the
					// item's sync state is left as it was.
					ErrorItem errorItem = new ErrorItem()
					{
						DbItemPrimaryKey = analysisItem.DbItemPrimaryKey
					};

					logErrorWarning(ex, i + 1, maxValue, errorItem, LogWarningType.UpdateDb2);
				}

				if (Cancelled)
				{
					return;
				}
			}
		}
		#endregion Private Methods

	}
}
