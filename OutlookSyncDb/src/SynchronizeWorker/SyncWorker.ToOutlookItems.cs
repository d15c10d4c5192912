using TelteZa.SharedDb;
using TelteZa.TelFix;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace OutlookSyncDb.SynchronizeWorker {
  internal partial class SyncWorker {
    /// <summary>
    /// Changes existing Outlook items which are linked with DB items.
    /// </summary>
    private void changeOutlookItems() {
      int itemCount = analyser.ChangesForOutlookList.Count;
      for (int i = 0; i < itemCount; i++) {
        IAnalysisItem changeToOutlook = analyser.ChangesForOutlookList[i];

        try {
          if (outlookConnector.IsRdoConnector) {
            Rdo.RdoConnector.CleanReferences(i + 1);
          }
          IOutlookItem outlookItem = outlookConnector.GetOutlookItem(changeToOutlook);

          DataView dataView = new DataView(analyser.SourceDataTable);

          dataView.RowFilter = pkFilter(changeToOutlook.DbItemPrimaryKey);

          // Erstelle eine direkte Referenz zu DataView für die anschließenden Code-Abschnitt, da es sich
          // um eine speziell konstruierte Instanz für diese Prozedur handelt. Schließt man mit using die DataView,
          // wird deren Dispose ausgelöst, und absolut vernichtet.
          using (DataView currentDataView = dataView) {
            if (currentDataView.Count == 1) {  // Es können mehrere DataView.Count vorhanden sein, zB wenn der Wert von CustomSql zwei identische Primary-Values ermittelt hat
              DataRow dataRow = currentDataView[0].Row;

              // Für Change ToOutlook
              List<StdFieldRelation> stdFieldRelations;
              if (resetSyncFlag == ResetSyncFlag.WritePkToOutlook) {
                stdFieldRelations = profile.StdFieldRelations.AssignedFullList.Where(x => x.DbField.Name == profile.PkProperties.PrimaryKeyField.Name).ToList();
              }
              else {
                stdFieldRelations = profile.StdFieldRelations.AssignedFullList;
              }
              foreach (StdFieldRelation stdFieldRelation in stdFieldRelations) {
                object dbFieldValue = null;
                IOneWayTransformerParameter oneWayParameter = stdFieldRelation.Transformer?.Parameter as IOneWayTransformerParameter;
                if (stdFieldRelation.HasDbField()) {
                  dbFieldValue = dataRow[stdFieldRelation.DbField.Name];
                }
                // Bei einer One-Way-Transformation in die falsche Richtung und wenn der gelesene Rohdatenwert nicht ausgegeben werden soll, dann den Outlook-Wert nicht übertragen.
                if (oneWayParameter == null ||
                    oneWayParameter.OneWayDirection != TransformUniDirection.ToDb ||
                    oneWayParameter.ReturnRawInReverse) {
                  if (stdFieldRelation.ToOutlookBehaviour == TransmissionBehaviour.Always) {
                    outlookItem.SetPropertyValue(stdFieldRelation.OutlookField, dataConverter.ConvertToOutlookValue(dbFieldValue, stdFieldRelation));
                  }
                }
              }
              // Für Change ToOutlook
              List<UserFieldRelation> userFieldRelations;
              if (resetSyncFlag == ResetSyncFlag.WritePkToOutlook) {
                userFieldRelations = profile.UserFieldRelations.AssignedList.Where(x => x.DbField.Name == profile.PkProperties.PrimaryKeyField.Name).ToList();
              }
              else {
                userFieldRelations = profile.UserFieldRelations.AssignedList;
              }
              foreach (UserFieldRelation userFieldRelation in userFieldRelations) {
                object dbFieldValue = null;
                IOneWayTransformerParameter oneWayParameter = userFieldRelation.Transformer?.Parameter as IOneWayTransformerParameter;
                if (userFieldRelation.HasDbField()) {
                  dbFieldValue = dataRow[userFieldRelation.DbField.Name];
                }
                // Bei einer One-Way-Transformation in die falsche Richtung und wenn der gelesene Rohdatenwert nicht ausgegeben werden soll, dann den Outlook-Wert nicht übertragen.
                if (oneWayParameter == null ||
                    oneWayParameter.OneWayDirection != TransformUniDirection.ToDb ||
                    oneWayParameter.ReturnRawInReverse) {
                  if (userFieldRelation.ToOutlookBehaviour == TransmissionBehaviour.Always) {
                    outlookItem.SetUserPropertyValue(userFieldRelation.OutlookField, dataConverter.ConvertToOutlookValue(dbFieldValue, userFieldRelation), profile.SyncProperties.UserPropertyAddMethod);
                  }
                }
              }

              // In EwsItems den Sync-Profile-Namen schreiben; ToOutlook
              if (profile.SaveProfileUidInEwsItem) {
                outlookItem.SetUserPropertyValue(new UserFieldProperties { Name = "SyncProfileUid", Type = UserPropertyType.olText }, string.Format("{0}", profile.Uid), UserPropertyAddMethod.SetOnlyNamedMapiProperty);
              }

              // Change ToOutlook - Nur Attachments beim normalen Sync transportieren. 
              if (resetSyncFlag != ResetSyncFlag.WritePkToOutlook &&
                  resetSyncFlag != ResetSyncFlag.SetOnlyHashes &&
                  profile.AttachmentSettings.IsActivated &&
                  profile.AttachmentSettings.SyncBehaviour == SynchronizeProfile.Attachments.AttachmentSyncBehaviour.Always) {
                try {
                  analyser.GetAttachmentsDataAdapter(out DbParameter primaryKeyParameter, out DbDataAdapter attachmentsDataAdapter, SynchronizeProfile.Attachments.SelectCmdType.SelectedFields, dbProvider, dbConn);
                  DataTable attachmentsDt = new DataTable();

                  primaryKeyParameter.Value = dataRow[profile.PkProperties.PrimaryKeyField.Name];
                  attachmentsDataAdapter.Fill(attachmentsDt);

                  outlookItem.SetAttachments(attachmentsDt);
                }
                catch (Exception ex) {
                  Log.ErrorItem errorItem = new Log.ErrorItem { OutlookSourceKey = changeToOutlook.OutlookSourceKey };
                  logErrorWarning(ex, i + 1, itemCount, errorItem, LogWarningType.ChangeOutlookItems1);
                }
              }
              int dataRowHash = analyser.GetDataRowHashCode(dataRow);
              dataRowHash ^= getHashCodeForAttachments(dataRow[profile.PkProperties.PrimaryKeyField.Name]);
              int mailHash = analyser.GetMailHashCode(outlookItem, false);

              // Statusanzeige des Mails als gelesen oder ungelesen beim Senden ins Outlook; wird zusätzlich im Sync-State gespeichert
              bool? outlookItemIsRead = outlookItem.IsRead;

              if (resetSyncFlag != ResetSyncFlag.SetOnlyHashes) {
                outlookItem.Save();
              }

              updateSyncStateChange(changeToOutlook.Id, dataRowHash, mailHash, outlookItem.ChangeKey, changeToOutlook.RecurrenceMasterId, outlookItemIsRead, true);

              OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.SyncStateChangeOutlookItems, i + 1, itemCount), i + 1, itemCount));
            }
            else {
              logPkWarning(string.Format(Resources.SyncErrorChangeOutlookItems, changeToOutlook.OutlookItemEntryId, string.Format(Resources.SyncErrorPrimaryKeyError, currentDataView.Count, changeToOutlook.DbItemPrimaryKey)), i + 1, itemCount, MessageType.Warning);
            }
          }
        }
        catch (ServiceResponseException exc) {
          if (exc.ErrorCode == ServiceError.ErrorItemNotFound) {
            updateSyncStateDelete(changeToOutlook.Id);
          }
          Log.ErrorItem errorItem = new Log.ErrorItem { OutlookSourceKey = changeToOutlook.OutlookSourceKey };
          logErrorWarning(exc, i + 1, itemCount, errorItem, LogWarningType.ChangeOutlookItems2);
        }
        catch (Exception exc) {
          Log.ErrorItem errorItem = new Log.ErrorItem { OutlookSourceKey = changeToOutlook.OutlookSourceKey };
          logErrorWarning(exc, i + 1, itemCount, errorItem, LogWarningType.ChangeOutlookItems2);
        }
        if (Cancelled) {
          return;
        }
      }
    }

    /// <summary>
    /// Schreibt neue DB Datensätze in das Outlook.
    /// </summary>
    private void saveNewItemsToOutlook() {
      newIcsOutlookItems = new List<string>();
      int itemCount = analyser.NewItemsForOutlookList.Count;
      for (int i = 0; i < itemCount; i++) {
        IAnalysisItem newForOutlook = analyser.NewItemsForOutlookList[i];

        try {
          if (outlookConnector.IsRdoConnector) {
            Rdo.RdoConnector.CleanReferences(i + 1);
          }
          DataView dataView = new DataView(analyser.SourceDataTable);

          dataView.RowFilter = pkFilter(newForOutlook.DbItemPrimaryKey);

          // Erstelle eine direkte Referenz zu DataView für die anschließenden Code-Abschnitt, da es sich
          // um eine speziell konstruierte Instanz für diese Prozedur handelt. Schließt man mit using die DataView,
          // wird deren Dispose ausgelöst, und absolut vernichtet.
          using (DataView currentDataView = dataView) {
            if (currentDataView.Count == 1) {  // Es können mehrere DataView.Count vorhanden sein, zB wenn der Wert von CustomSql zwei identische Primary-Values ermittelt hat
              DataRow dataRow = currentDataView[0].Row;

              // Erst mit selektierter Klasse eine neues Outlook-Item erzeugen.
              string messageClass = null;
              StdFieldRelation messageClassStdFieldRelation = profile.StdFieldRelations.AssignedFullList.Find(x => x.OutlookField.FieldName == "MessageClass");
              if (messageClassStdFieldRelation != null) {
                object dbFieldValue = null;
                if (messageClassStdFieldRelation.HasDbField()) {
                  dbFieldValue = dataRow[messageClassStdFieldRelation.DbField.Name];
                }
                messageClass = Convert.ToString(dataConverter.ConvertToOutlookValue(dbFieldValue, messageClassStdFieldRelation));
              }
              IOutlookItem outlookItem = outlookConnector.AddOutlookItem(messageClass);

              foreach (StdFieldRelation stdFieldRelation in profile.StdFieldRelations.AssignedFullList) {
                object dbFieldValue = null;
                IOneWayTransformerParameter oneWayParameter = stdFieldRelation.Transformer?.Parameter as IOneWayTransformerParameter;
                if (stdFieldRelation.HasDbField()) {
                  dbFieldValue = dataRow[stdFieldRelation.DbField.Name];
                }
                // Bei einer One-Way-Transformation in die falsche Richtung und wenn der gelesene Rohdatenwert nicht ausgegeben werden soll, dann den Outlook-Wert nicht übertragen.
                if (oneWayParameter == null ||
                    oneWayParameter.OneWayDirection != TransformUniDirection.ToDb ||
                    oneWayParameter.ReturnRawInReverse) {
                  if (stdFieldRelation.ToOutlookBehaviour == TransmissionBehaviour.Always ||
                      stdFieldRelation.ToOutlookBehaviour == TransmissionBehaviour.OnlyNew) {
                    outlookItem.SetPropertyValue(stdFieldRelation.OutlookField, dataConverter.ConvertToOutlookValue(dbFieldValue, stdFieldRelation));
                  }
                }
              }

              foreach (UserFieldRelation userFieldRelation in profile.UserFieldRelations.AssignedList) {
                object dbFieldValue = null;
                IOneWayTransformerParameter oneWayParameter = userFieldRelation.Transformer?.Parameter as IOneWayTransformerParameter;
                if (userFieldRelation.HasDbField()) {
                  dbFieldValue = dataRow[userFieldRelation.DbField.Name];
                }
                // Bei einer One-Way-Transformation in die falsche Richtung und wenn der gelesene Rohdatenwert nicht ausgegeben werden soll, dann den Outlook-Wert nicht übertragen.
                if (oneWayParameter == null ||
                    oneWayParameter.OneWayDirection != TransformUniDirection.ToDb ||
                    oneWayParameter.ReturnRawInReverse) {
                  if (userFieldRelation.ToOutlookBehaviour == TransmissionBehaviour.Always ||
                      userFieldRelation.ToOutlookBehaviour == TransmissionBehaviour.OnlyNew) {
                    outlookItem.SetUserPropertyValue(userFieldRelation.OutlookField, dataConverter.ConvertToOutlookValue(dbFieldValue, userFieldRelation), profile.SyncProperties.UserPropertyAddMethod);
                  }
                }
              }

              // In EwsItems den Sync-Profile-Namen schreiben; ToOutlook
              if (profile.SaveProfileUidInEwsItem) {
                outlookItem.SetUserPropertyValue(new UserFieldProperties { Name = "SyncProfileUid", Type = UserPropertyType.olText }, string.Format("{0}", profile.Uid), UserPropertyAddMethod.SetOnlyNamedMapiProperty);
              }

              // Ermittle den Hash für den Signieren beim Senden und Abgleich beim Empfang
              int dataRowHash = analyser.GetDataRowHashCode(dataRow);


              // Attachments beim neuen Item setzen
              if (profile.AttachmentSettings.IsActivated) {
                analyser.GetAttachmentsDataAdapter(out DbParameter primaryKeyParameter, out DbDataAdapter attachmentsDataAdapter, SynchronizeProfile.Attachments.SelectCmdType.SelectedFields, dbProvider, dbConn);
                DataTable attachmentsDt = new DataTable();

                primaryKeyParameter.Value = dataRow[profile.PkProperties.PrimaryKeyField.Name];
                attachmentsDataAdapter.Fill(attachmentsDt);

                outlookItem.SetAttachments(attachmentsDt);
                dataRowHash ^= getHashCodeForAttachments(dataRow[profile.PkProperties.PrimaryKeyField.Name]);
              }

              // Statusanzeige des Mails als gelesen oder ungelesen beim Senden ins Outlook; wird zusätzlich im Sync-State gespeichert
              bool? outlookItemIsRead = outlookItem.IsRead;

              // Mal sehen, was alles in der Exception über Fehler berichtet (undokumentierte Werte, Konvertierungsfehler, def. Fehler des Exchange-Servers)
              bool saved = true;
              try {
                outlookItem.Save();
              }
              catch (Exception exc) {
                Log.ErrorItem errorItem = new Log.ErrorItem { DbItemPrimaryKey = newForOutlook.DbItemPrimaryKey };
                logErrorWarning(exc, i + 1, itemCount, errorItem, LogWarningType.SaveNewItemsToOutlook1);
                saved = false;
              }

              // Jetzt speziell bei EWS-Connector: Es können bei einem Mail bestimmte Eigenschaften (z.B. IsRead) gar nicht
              // gespeichert werden, solange es nicht gesendet wurde. Wird das Mail jetzt sofort gesendet, so setzt es beim nächsten Sync möglicher-
              // weise keine Änderungen.
              if (outlookItem.BaseItem is EwsItem ewsEmail ? ewsEmail.IsNotSaved == false : saved) {
                string compareConvertedMessageClass = outlookItem.ConvertedEMailMessageClass;

                int mailHashCode = analyser.GetMailHashCode(outlookItem, false);
                updateSyncStateNew(newForOutlook.Id, newForOutlook.DbItemPrimaryKey, dataRowHash, outlookItem.EntryID, mailHashCode, outlookItem.ChangeKey, outlookItem.SourceKey, newForOutlook.RecurrenceMasterId, compareConvertedMessageClass, outlookItemIsRead, false);

                if (profile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews && profile.SyncProperties.UseICS && !string.IsNullOrEmpty(outlookItem.SourceKey)) {
                  newIcsOutlookItems.Add(outlookItem.SourceKey);
                }
                executeGlobalAppointmentSqlCmdIfNeeded(outlookItem.SourceKey, newForOutlook.DbItemPrimaryKey);
                executeUniqueIdSqlCmdIfNeeded(outlookItem.SourceKey, newForOutlook.DbItemPrimaryKey);
              }

              OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.SyncStateNewOutlookItems, i + 1, itemCount), i + 1, itemCount));
            }
            else {
              logPkWarning(string.Format(Resources.SyncErrorNewOutlookItems, string.Format(Resources.SyncErrorPrimaryKeyError, currentDataView.Count, newForOutlook.DbItemPrimaryKey)), i + 1, itemCount, MessageType.Warning);
            }
          }
        }
        catch (Exception exc) {
          Log.ErrorItem errorItem = new Log.ErrorItem { DbItemPrimaryKey = newForOutlook.DbItemPrimaryKey };
          logErrorWarning(exc, i + 1, itemCount, errorItem, LogWarningType.SaveNewItemsToOutlook2);
        }
        if (Cancelled) {
          return;
        }
      }
    }

    /// <summary>
    /// Ausführung des Benutzerdefinierten SQL-Command (nach dem Senden des neuen Datensatzes zu Exchange/Outlook) um die eindeutige Id abzulegen.
    /// </summary>
    /// <param name="sourceKey">Outlook-Eigenschaft OutlookItemEntryId</param>
    /// <param name="primaryKey">Primärschlüssel im DB-Datensatz</param>
    private void executeUniqueIdSqlCmdIfNeeded(string sourceKey, string primaryKey) {
      try {

        if (!string.IsNullOrEmpty(profile.DbConnection.UniqueIdSqlCmdResolved)) {
          using (DbCommand dbCommand = dbConn.CreateCommand()) {
          if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved)) {
            dbCommand.CommandTimeout = AppSettings.Default.DbCommandTimeout;
          }

          // Ersetze in der Eingabe systemspezifische Zeichenketten-Werte
          dbCommand.CommandText = profile.DbConnection.UniqueIdSqlCmdResolved
                                  .Replace("@PK@", escapeSqlText(primaryKey))
                                  .Replace("@UniqueId@", escapeSqlText(sourceKey));

          dbCommand.ExecuteNonQuery();
          }
        }
      }
      catch (Exception exc) {
        profile.LogWriter.WriteWithRef(string.Format(Resources.ErrorSqlCmdUniqueId, exc.Message), EventIdType.ErrorExecuteUniqueIdSqlCmd);
      }
    }

    /// <summary>
    /// Verdoppelt Hochkommas, damit der Wert innerhalb eines SQL-Zeichenketten-Literals eingesetzt werden kann.
    /// </summary>
    private static string escapeSqlText(string value) {
      return value?.Replace("'", "''");
    }

    /// <summary>
    /// Ausführung des Benutzerdefinierten SQL-Command (nach dem Senden des neuen Datensatzes zu Exchange/Outlook) um die GlobaleAppointmentId zu speichern.
    /// </summary>
    /// <param name="sourceKey">Outlook-Eigenschaft OutlookItemEntryId</param>
    /// <param name="primaryKey">Primärschlüssel im DB-Datensatz</param>
    private void executeGlobalAppointmentSqlCmdIfNeeded(string sourceKey, string primaryKey) {
      try {
        if (profile.IsEwsAppointmentSync && !string.IsNullOrEmpty(profile.DbConnection.GlobalAppointmentIdSqlCmdResolved)) {
          ExchangeService exchangeService = EwsConnector.GetService(profile.OutlookConnection, EwsServiceType.Default);

          // ExtendedPropertyDefinition für AppointmentTime
          ExtendedPropertyDefinition appointmentTime = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Appointment, 0x8228, MapiPropertyType.SystemTime);

          // ExtendedPropertyDefinition für SkypeTeamsMeetingUrl
          ExtendedPropertyDefinition skypeTeamsMeetingUrl = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.PublicStrings, "SkypeTeamsMeetingUrl", MapiPropertyType.String);

          Appointment theAppointment = Appointment.Bind(exchangeService, new ItemId(sourceKey),
            new PropertySet(EwsItem.GlobalAppointmentIdPropertyDefinition,
            AppointmentSchema.Start,
            appointmentTime,
            AppointmentSchema.AppointmentType,
            skypeTeamsMeetingUrl));
          if (theAppointment.TryGetProperty(EwsItem.GlobalAppointmentIdPropertyDefinition, out byte[] bytes)) {
            string globalAppointmentId = EwsItem.ByteArrayToHexString(bytes);
            if (!theAppointment.TryGetProperty(appointmentTime, out DateTime startTime)) {
              startTime = theAppointment.Start.ToUniversalTime();
            }
            if (!theAppointment.TryGetProperty(skypeTeamsMeetingUrl, out string skypeUrl)) {
              skypeUrl = string.Empty;
            }
            using (DbCommand dbCommand = dbConn.CreateCommand()) {
            if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved)) {
              dbCommand.CommandTimeout = AppSettings.Default.DbCommandTimeout;
            }
            // Bei einem Serien-Appointment steht im Kalender das Start-Datum vom Serientermin. Dieses Start-Datum wird immer mitübertragen.
            // Bei Single-Appointment wird immer 00-00-00 00:00 übertragen.
            var startTimeString2 = $"{startTime:yy-MM-dd HH:mm}";
            if (theAppointment.AppointmentType == Microsoft.Exchange.WebServices.Data.AppointmentType.Single) {
              startTimeString2 = "00-00-00 00:00";
            }

            // Ersetze in der Eingabe systemspezifische Zeichenketten-Werte
            dbCommand.CommandText = profile.DbConnection.GlobalAppointmentIdSqlCmdResolved
                                    .Replace("@PK@", escapeSqlText(primaryKey))
                                    .Replace("@GlobalAppointmentId@", escapeSqlText(globalAppointmentId))
                                    .Replace("@AppointmentIdentifier@", escapeSqlText(globalAppointmentId + "__" + startTime.ToString("yy-MM-dd HH:mm") + "__" + profile.Uid))
                                    .Replace("@AppointmentIdentifier2@", escapeSqlText(globalAppointmentId + "__" + startTimeString2 + "__" + profile.Uid))
                                    .Replace("@SkypeTeamsMeetingUrl@", escapeSqlText(skypeUrl ?? ""));

            dbCommand.ExecuteNonQuery();
            }
          }
        }
      }
      catch (Exception exc) {
        profile.LogWriter.WriteWithRef(string.Format(Resources.ErrorGlobalAppointmentIdSql, exc.Message), EventIdType.ErrorExecuteGlobalAppointmentSqlCmd);
      }
    }

    /// <summary>
    /// Erstellt Outlook-Serientermine oder aktualisiert diese.
    /// </summary>
    private void saveNewOrChangedOccurrencesToOutlook() {
      // Gruppieren, weil sind immer von ein und demselben Serientermin
      IGrouping<Guid?, SpecializeAnalysisItem>[] newOccurrenceGroups = analyser.ModifiedOccurrencesForOutlook.GroupBy(x => x.RecurrenceMasterId).ToArray();
      int itemCount = 0;
      int groupCount = newOccurrenceGroups.Count();
      foreach (IGrouping<Guid?, SpecializeAnalysisItem> newOccurrences in newOccurrenceGroups) {
        // Suche den Sync-Item des Master Outlook-Termins
        SyncItem syncItemMaster = syncStateDataContext.SyncItems.Where(x => x.RecurrenceMasterId == newOccurrences.Key && x.ProfileId == profile.Uid).FirstOrDefault();
        // kann Null sein wenn die Datensatz ausgeschlossen wird (Where Clause beim Lesen der Records)
        if (syncItemMaster == null) {
          OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.SkipOccurrenceAddOrUpdateNoMaster, newOccurrences.Key), itemCount, groupCount, MessageType.Success));
        }
        else {
          try {
            itemCount++;
            if (outlookConnector.IsRdoConnector) {
              Rdo.RdoConnector.CleanReferences(itemCount);
            }
            // Hole den Master-Termin aus Outlook
            IOutlookItem outlookItemMaster = outlookConnector.GetOutlookItem(syncItemMaster);

            foreach (SpecializeAnalysisItem newOccurrence in newOccurrences) {

              try {
                // Hole das Vorkommen des Serientermins
                IOutlookItem outlookItemOccurrence = outlookItemMaster.GetOccurrenceItem(newOccurrence.RecurrenceIndex);

                DataView dataView = new DataView(analyser.SourceDataTable);

                dataView.RowFilter = pkFilter(newOccurrence.DbItemPrimaryKey);

                // Erstelle eine direkte Referenz zu DataView für die anschließenden Code-Abschnitt, da es sich
                // um eine speziell konstruierte Instanz für diese Prozedur handelt. Schließt man mit using die DataView,
                // wird deren Dispose ausgelöst, und absolut vernichtet.
                using (DataView currentDataView = dataView) {
                  if (currentDataView.Count == 1) {  // Es können mehrere DataView.Count vorhanden sein, zB wenn der Wert von CustomSql zwei identische Primary-Values ermittelt hat
                    DataRow dataRow = currentDataView[0].Row;

                    foreach (StdFieldRelation stdFieldRelation in profile.StdFieldRelations.AssignedFullList) {
                      object dbFieldValue = null;
                      IOneWayTransformerParameter oneWayParameter = stdFieldRelation.Transformer?.Parameter as IOneWayTransformerParameter;
                      if (stdFieldRelation.HasDbField()) {
                        dbFieldValue = dataRow[stdFieldRelation.DbField.Name];
                      }
                      // Bei einer One-Way-Transformation in die falsche Richtung und wenn der gelesene Rohdatenwert nicht ausgegeben werden soll, dann den Outlook-Wert nicht übertragen.
                      if (oneWayParameter == null ||
                          oneWayParameter.OneWayDirection != TransformUniDirection.ToDb ||
                          oneWayParameter.ReturnRawInReverse) {
                        // z.B. Sonderbehandlung der DevExpress proprietären weil zwingend erforderlichen Serien-Termin Eigenschaften
                        if (stdFieldRelation.OutlookField.FieldName == "DevExpressXmlRecurrenceInfo") {
                          continue;
                        }
                        if (stdFieldRelation.ToOutlookBehaviour == TransmissionBehaviour.Always ||
                            stdFieldRelation.ToOutlookBehaviour == TransmissionBehaviour.OnlyNew) {
                          outlookItemOccurrence.SetPropertyValue(stdFieldRelation.OutlookField, dataConverter.ConvertToOutlookValue(dbFieldValue, stdFieldRelation));
                        }
                      }
                    }
                    foreach (UserFieldRelation userFieldRelation in profile.UserFieldRelations.AssignedList) {
                      object dbFieldValue = null;
                      IOneWayTransformerParameter oneWayParameter = userFieldRelation.Transformer?.Parameter as IOneWayTransformerParameter;
                      if (userFieldRelation.HasDbField()) {
                        dbFieldValue = dataRow[userFieldRelation.DbField.Name];
                      }
                      // Bei einer One-Way-Transformation in die falsche Richtung und wenn der gelesene Rohdatenwert nicht ausgegeben werden soll, dann den Outlook-Wert nicht übertragen.
                      if (oneWayParameter == null ||
                          oneWayParameter.OneWayDirection != TransformUniDirection.ToDb ||
                          oneWayParameter.ReturnRawInReverse) {
                        if (userFieldRelation.ToOutlookBehaviour == TransmissionBehaviour.Always ||
                            userFieldRelation.ToOutlookBehaviour == TransmissionBehaviour.OnlyNew) {
                          outlookItemOccurrence.SetUserPropertyValue(userFieldRelation.OutlookField, dataConverter.ConvertToOutlookValue(dbFieldValue, userFieldRelation), profile.SyncProperties.UserPropertyAddMethod);
                        }
                      }
                    }

                    // In EwsItems den Sync-Profile-Namen schreiben; ToOutlook
                    if (profile.SaveProfileUidInEwsItem) {
                      outlookItemOccurrence.SetUserPropertyValue(new UserFieldProperties { Name = "SyncProfileUid", Type = UserPropertyType.olText }, string.Format("{0}", profile.Uid), UserPropertyAddMethod.SetOnlyNamedMapiProperty);
                    }
                    if (profile.AttachmentSettings.IsActivated) {
                      if (profile.AttachmentSettings.SyncBehaviour == SynchronizeProfile.Attachments.AttachmentSyncBehaviour.Always || newOccurrence.Id == 0) {
                        analyser.GetAttachmentsDataAdapter(out DbParameter primaryKeyParameter, out DbDataAdapter attachmentsDataAdapter, SynchronizeProfile.Attachments.SelectCmdType.SelectedFields, dbProvider, dbConn);
                        DataTable attachmentsDt = new DataTable();

                        primaryKeyParameter.Value = dataRow[profile.PkProperties.PrimaryKeyField.Name];
                        attachmentsDataAdapter.Fill(attachmentsDt);
                        if (resetSyncFlag != ResetSyncFlag.SetOnlyHashes) {
                          outlookItemOccurrence.SetAttachments(attachmentsDt);
                        }
                      }
                    }
                    int dataRowHash = analyser.GetDataRowHashCode(dataRow);
                    dataRowHash ^= getHashCodeForAttachments(dataRow[profile.PkProperties.PrimaryKeyField.Name]);
                    int mailHash = analyser.GetMailHashCode(outlookItemOccurrence, true);
                    try {
                      if (resetSyncFlag != ResetSyncFlag.SetOnlyHashes) {
                        outlookItemOccurrence.Save();
                      }
                    }
                    catch (ServiceResponseException ex) {
                      if (ex.ErrorCode == ServiceError.ErrorOccurrenceCrossingBoundary || ex.ErrorCode == ServiceError.ErrorOccurrenceTimeSpanTooBig) {
                        profile.LogWriter.WriteWithRef(string.Format(Resources.UpdateOccurrenceFailOverlapped, outlookItemOccurrence.SourceKey), EventIdType.RecurrencePatternWarning1);
                      }
                      else if (ex.ErrorCode == ServiceError.ErrorAttachmentSizeLimitExceeded) {
                        profile.LogWriter.WriteWithRef(string.Format(Resources.UpdateOccurrenceFailAttachmentSizeLimitExeeded, outlookItemOccurrence.SourceKey), EventIdType.RecurrencePatternWarning1);
                      }
                      else {
                        profile.LogWriter.WriteWithRef("ServiceResponseExeption=" + ex.ErrorCode, EventIdType.RecurrencePatternWarning1);
                        throw;
                      }
                    }
                    updateSyncStateNewOrChangedOccurrence(newOccurrence.Id, newOccurrence.DbItemPrimaryKey, dataRowHash, mailHash, outlookItemOccurrence.SourceKey, newOccurrence.RecurrenceMasterId.Value, newOccurrence.RecurrenceIndex);

                    if (newOccurrence.Id == 0) {
                      executeGlobalAppointmentSqlCmdIfNeeded(outlookItemOccurrence.SourceKey, newOccurrence.DbItemPrimaryKey);
                      executeUniqueIdSqlCmdIfNeeded(outlookItemOccurrence.SourceKey, newOccurrence.DbItemPrimaryKey);
                    }

                    OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.OccurrenceTransmitXy, itemCount, groupCount), itemCount, groupCount));
                  }
                  else {
                    logPkWarning(string.Format(Resources.SyncErrorChangeOccurrenceItem, outlookItemOccurrence.SourceKey, string.Format(Resources.SyncErrorPrimaryKeyError, currentDataView.Count, newOccurrence.DbItemPrimaryKey)), itemCount, groupCount, MessageType.Warning);
                  }
                }
              }
              catch (Exception exc) {
                Log.ErrorItem errorItem = new Log.ErrorItem { OutlookSourceKey = syncItemMaster.OutlookSourceKey, RecurrenceMasterId = syncItemMaster.RecurrenceMasterId, RecurrenceIndex = newOccurrence.RecurrenceIndex };
                logErrorWarning(exc, itemCount, groupCount, errorItem, LogWarningType.SaveNewOrChangedOccurrencesToOutlook1);
              }
              if (Cancelled) {
                return;
              }
            }
          }
          catch (Exception exc) {
            Log.ErrorItem errorItem = new Log.ErrorItem { OutlookSourceKey = syncItemMaster.OutlookSourceKey, RecurrenceMasterId = syncItemMaster.RecurrenceMasterId };
            logErrorWarning(exc, itemCount, groupCount, errorItem, LogWarningType.SaveNewOrChangedOccurrencesToOutlook2);
          }
        }
      }
    }
  }
}
