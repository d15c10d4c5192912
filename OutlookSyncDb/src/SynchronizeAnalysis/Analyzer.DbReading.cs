/*
 * Reads the database side of a sync analysis and splits its rows into new, deleted and changed
 * items against the previous run. fillRawDbLists loads every row into a DataTable through the web
 * service, a SQL provider, SharePoint or LDAP reader. It hashes each row, with the row's
 * attachments folded in when a SQL attachment adapter exists, and sorts rows into plain items and
 * modified or deleted occurrences, using whichever recurrence mapping is assigned. It then
 * compares them by primary key with previousDbItemList. getFilteredRecurrences serves the EWS
 * reader: it walks a calendar range in fixed day windows and keeps the recurring appointments that
 * pass the profile filters. fillRawOutlookLists picks the EWS or RDO reader by logon method.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using TelteZa.SharedDb;
using TelteZa.TelFix;
using DevExpress.Utils;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Xml;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.DbSharePoint;
using OutlookSyncDb.Data;
using OutlookSyncDb.Ldap;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;
using Appointment = Microsoft.Exchange.WebServices.Data.Appointment;
using Folder = Microsoft.Exchange.WebServices.Data.Folder;
using Item = Microsoft.Exchange.WebServices.Data.Item;
using Task = Microsoft.Exchange.WebServices.Data.Task;

#endregion

namespace OutlookSyncDb.SynchronizeAnalysis;

public partial class Analyzer
{
    /// <summary>
    /// Returns recurring calendar entries between from and to that pass the sensitivity, category,
    /// other-owner and free/busy filters. A CalendarView expands series into individual
    /// occurrences, so the list holds occurrences and exceptions rather than masters. The range is
    /// queried one window at a time, and each window reports progress once.
    /// </summary>
    private List<Appointment> getFilteredRecurrences(ExchangeService service, FolderId folderId, string[] categories, DateTime from, DateTime to)
    {
        // Window length in days comes from settings; zero or a negative value falls back to
        // maxItemsForAgeFilterView.
        var dayChuckCount = AppSettings.Default.RecurrenceFindDayChuckCount;

        if (dayChuckCount <= 0)
            dayChuckCount = maxItemsForAgeFilterView;

        var fromVar = from;
        // The first window is capped at to. For example, from Jan 1 to Mar 15 with 30-day windows
        // gives Jan 1 to Jan 31 first.
        var toVar = to > fromVar.AddDays(dayChuckCount) ? fromVar.AddDays(dayChuckCount) : to;

        var propSet = new PropertySet(BasePropertySet.IdOnly, new PropertyDefinitionBase[]
        { AppointmentSchema.IsRecurring });

        var appointments = new List<Appointment>();

        var categoriesFilter = categories is { Length: > 0 };
        bool moreAvailable;
        // Expected number of windows, used only as the progress total. For example, 73.5 days / 30
        // rounds up to 3. The minimum of 1 covers an empty or negative range, which still makes
        // one query.
        var readingRunner = Math.Max(1, (int)Math.Ceiling(to.Subtract(from).TotalDays / dayChuckCount));
        var readingProgress = 0;

        // The property set loads only what the filters below read. The EWS managed API throws when
        // an unloaded property is accessed, so each filter must be matched by its property here.
        if (categoriesFilter)
            propSet.Add(ItemSchema.Categories);
        if (AnalyseProfile.EwsFolder.SensitivityFilterResolved != SensitivityFilterType.All)
            propSet.Add(ItemSchema.Sensitivity);

        var otherOwnerFilter = false;
        if (AnalyseProfile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem
                && AnalyseProfile.EwsFolder.FilterOtherOwnerMeetings)
        {
            otherOwnerFilter = true;
            propSet.Add(AppointmentSchema.IsMeeting);
            propSet.Add(AppointmentSchema.MyResponseType);
            propSet.Add(AppointmentSchema.Organizer);
        }

        if (AnalyseProfile.EwsFolder.FreeBusyStatusFilter.Active)
        {
            propSet.Add(AppointmentSchema.LegacyFreeBusyStatus);
        }
        do
        {
            var calendarView = new CalendarView(fromVar, toVar)
            {
                PropertySet = propSet
            };

            FindItemsResults<Appointment> results;

            // On ServerBusyException the call waits the server's back-off and retries once; a
            // second failure propagates to the caller.
            try
            {
                results = service.FindAppointments(folderId, calendarView);
            }
            catch (ServerBusyException exception)
            {
                System.Threading.Thread.Sleep(exception.BackOffMilliseconds);
                results = service.FindAppointments(folderId, calendarView);
            }

            OnProgressChanged(new StateChangedEventArgs(Resources.ReadingRecurrences, ++readingProgress, readingRunner));

            var recurrences = new List<Appointment>();
            foreach (var item in results)
            {
                // An item whose IsRecurring cannot be read is treated as non-recurring and
                // dropped.
                try
                {
                    if (item.IsRecurring)
                        recurrences.Add(item);
                }
                catch (Exception)
                {
                }
            }

            foreach (var item in recurrences)
            {
                var sensitivityFilter = true;
                if (AnalyseProfile.EwsFolder.SensitivityFilterResolved == SensitivityFilterType.OnlyPrivate)
                {

                    sensitivityFilter = item.Sensitivity == Sensitivity.Private;
                }
                else if (AnalyseProfile.EwsFolder.SensitivityFilterResolved == SensitivityFilterType.OnlyNormal)
                {
                    sensitivityFilter = item.Sensitivity == Sensitivity.Normal;
                }

                // With no categories configured this passes. IncludeSomeone needs at least one
                // item category to match a configured pattern, and ExcludeSomeone needs none to
                // match. Any other filter type with categories set rejects the item.
                var categoriesFilterResult = !categoriesFilter
                                             || (AnalyseProfile.EwsFolder.CategoryFilterType == EwsCategoryFilterType.IncludeSomeone
                                                 && item.Categories.Any(x => categories.Any(y => isWildcardMatching(x, y))))
                                             || (AnalyseProfile.EwsFolder.CategoryFilterType == EwsCategoryFilterType.ExcludeSomeone
                                                 && !item.Categories.Any(x => categories.Any(y => isWildcardMatching(x, y))));

                var otherOwnerFilterResult = true;
                // A meeting the user did not organize is rejected by default. It is admitted only
                // when an owner pattern is set, the organizer has SMTP routing, and the
                // organizer's address does not match the pattern.
                if (otherOwnerFilter && item.IsMeeting && item.MyResponseType != MeetingResponseType.Organizer)
                {
                    otherOwnerFilterResult = false;

                    if (!string.IsNullOrEmpty(AnalyseProfile.EwsFolder.OrganizationMeetingsOwnerRegexPatternResolved))
                    {
                        if (item.Organizer?.RoutingType == "SMTP")
                            otherOwnerFilterResult = !Regex.IsMatch(item.Organizer.Address, AnalyseProfile.EwsFolder.OrganizationMeetingsOwnerRegexPatternResolved);
                    }
                }

                var freeBusyStatusFilterResult = true;
                if (AnalyseProfile.EwsFolder.FreeBusyStatusFilter.Active)
                {
                    // Statuses not listed, such as NoData, are admitted.
                    freeBusyStatusFilterResult = item.LegacyFreeBusyStatus switch
                    {
                        LegacyFreeBusyStatus.Free => AnalyseProfile.EwsFolder.FreeBusyStatusFilter.Free,
                        LegacyFreeBusyStatus.Tentative => AnalyseProfile.EwsFolder.FreeBusyStatusFilter.Tentative,
                        LegacyFreeBusyStatus.Busy => AnalyseProfile.EwsFolder.FreeBusyStatusFilter.Busy,
                        LegacyFreeBusyStatus.OOF => AnalyseProfile.EwsFolder.FreeBusyStatusFilter.OOF,
                        LegacyFreeBusyStatus.WorkingElsewhere => AnalyseProfile.EwsFolder.FreeBusyStatusFilter.WorkingElsewhere,
                        _ => true
                    };
                }

                if (sensitivityFilter && categoriesFilterResult && otherOwnerFilterResult && freeBusyStatusFilterResult)
                    appointments.Add(item);
            }

            // The next window starts where the last one ended. The loop stops after the window
            // whose end reached to.
            if (to > toVar)
            {
                fromVar = toVar;
                toVar = fromVar.AddDays(dayChuckCount) < to ? fromVar.AddDays(dayChuckCount) : to;
                moreAvailable = true;
            }
            else
            {
                moreAvailable = false;
            }
        } while (moreAvailable);

        return appointments;
    }

    private void fillRawOutlookLists()
    {
        // EWS logons use the ICS-based reader; every other logon method goes to the RDO reader.
        if (AnalyseProfile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon)
        {
            fillRawOutlookListsWithEws();
            return;
        }

        fillRawOutlookListWithRdo();
    }

    private void fillDataTableWithWebService(DataTable dt)
    {
        // Convenience overload that always asks for all items.
        fillDataTableWithWebService(dt, true);
    }

    private void fillDataTableWithWebService(DataTable dt, bool allItems)
    {
        // A GetItemsRequest fills dt. The reader's progress is relayed through
        // DataReader_ProgressChanged, and the initial response element lands in the
        // initResponseElement field.
        var reqType = OutlookSyncDb.DbWebService.WebRequestType.GetItemsRequest;

        var dataReader = new OutlookSyncDb.DbWebService.DbWebServiceDataReader(AnalyseProfile, reqType);
        dataReader.ProgressChanged += DataReader_ProgressChanged;

        dataReader.FillDataTableWithWebService(dt, false, out initResponseElement, null, 0);
    }

    /// <summary>
    /// Forwards the web-service reader's progress to this analyzer's own progress event.
    /// </summary>
    private void DataReader_ProgressChanged(object sender, StateChangedEventArgs e)
    {
        OnProgressChanged(e);
    }

    /// <summary>
    /// Builds the current database item lists and derives rawNewDbItems, rawDeletedDbItems and
    /// rawChangedDbItems from them. It also fills the modified and deleted occurrence lists and
    /// sets SourceDataTable and DbItemCount.
    /// </summary>
    private void fillRawDbLists()
    {
        var currentDbItemList = new List<SpecializeAnalysisItem>();
        var dt = new DataTable();

        OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseReadDbElements, 0, 1));

        // These are declared outside the try so the finally block can dispose them. Only the SQL
        // branch assigns the connection and attachment adapter.
        DbProviderFactory factory;
        DbConnection sqlConnection = null;
        DbDataAdapter dataAdapter = null;
        DbParameter dataAdapterParameter = null;
        try
        {
        // A connection method not listed here leaves dt without rows, so every previous item ends
        // up in rawDeletedDbItems.
        switch (AnalyseProfile.DbConnectionMethod)
        {
            case DbConnectionMethod.WebService:
                fillDataTableWithWebService(dt);
                break;
            case DbConnectionMethod.SQL:
                factory = DbProviderFactories.GetFactory(AnalyseProfile.DbConnection.DbProviderResolved);
                sqlConnection = factory.CreateConnection();
                sqlConnection.ConnectionString = AnalyseProfile.DbConnection.ConnectionStringDecryptedResolved;
                sqlConnection.Open();
                // Prepares a parameterised attachment query used below to fold attachment content
                // into each row's hash.
                GetAttachmentsDataAdapter(out dataAdapterParameter, out dataAdapter, SynchronizeProfile.Attachments.SelectCmdType.ForHash, factory,
                                          sqlConnection);

                var cmd = sqlConnection.CreateCommand();
                // The timeout is set only for providers that accept CommandTimeout.
                if (Provider.SupportsCommandTimeout(AnalyseProfile.DbConnection.DbProviderResolved))
                    cmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;

                cmd.CommandText = AnalyseProfile.GetSelectCmdText();

                var dataAdapter2 = factory.CreateDataAdapter();
                dataAdapter2.SelectCommand = cmd;

                dataAdapter2.Fill(dt);
                break;
            case DbConnectionMethod.SharePoint:
                var spReader = new OutlookSyncDb.DbSharePoint.DbSharePointReader(AnalyseProfile.DbSharePoint);
                spReader.FillDataTable(dt, AnalyseProfile.GetAllUsedFields().Select(x => x.Name).ToArray());
                break;
            case DbConnectionMethod.Ldap:
                var ldapReader = new OutlookSyncDb.Ldap.DbLdapReader(AnalyseProfile.DbLdap);
                ldapReader.FillDataTable(dt, false);
                break;
        }

        // The raw table is kept for later steps of the analysis.
        SourceDataTable = dt;

        var runner = 0;
        var rows = dt.Rows.Count;

        modifiedOccurenceDbItemFullList = new List<SpecializeAnalysisItem>();
        deletedOccurenceDbItemFullList = new List<SpecializeAnalysisItem>();
        var masterList = new List<(Guid? MasterId, string RRule, DateTime Start)>();
        // Name of the database column mapped to Outlook's Start field, or null when none is
        // mapped. The RRule master check below reads it.
        var startColumnName = AnalyseProfile.StdFieldRelations
            .Where(x => x.OutlookField.FieldName == "Start").FirstOrDefault()?.DbField?.Name;
        foreach (DataRow currentRow in dt.Rows)
        {
            var hashCode = GetDataRowHashCode(currentRow);

            // The adapter and parameter can only be non-null in the SQL branch, so other sources
            // hash the row alone. The attachment hash is XOR-ed into the row hash so attachment
            // edits also change it.
            if (dataAdapter != null && dataAdapterParameter != null)
            {
                hashCode ^= GetHashCodeForAttachments(dataAdapter, dataAdapterParameter,
                                                      currentRow[AnalyseProfile.PkProperties.PrimaryKeyField.Name]);
            }

            // Row kind: 0 plain item, 1 series master, 3 modified occurrence, 4 deleted
            // occurrence. Rows ending with any other value are placed in no list.
            var changeType = 0;

            var specializeAnalysisItem = new SpecializeAnalysisItem
            {
                DbItemPrimaryKey = currentRow[AnalyseProfile.PkProperties.PrimaryKeyField.Name].ToString(),
                HashCode = hashCode
            };
            // Cxri mapping: four mapped columns are read. First() throws if any of the four
            // relations is missing. Null or DBNull values become false, 0 or null.
            if (cxriRecurrenceAssigned)
            {
                var isRecurrence = AnalyseProfile.StdFieldRelations.Where(x => x.OutlookField.FieldName == "CxriIsRecurrence")
                                                 .First().DbField.Name;
                var isRecurrenceObj = currentRow[isRecurrence];
                var isRecurrenceBool = isRecurrenceObj != null && isRecurrenceObj != DBNull.Value
                    ? Convert.ToBoolean(isRecurrenceObj)
                    : false;

                var recurrenceIndex = AnalyseProfile.StdFieldRelations.Where(x => x.OutlookField.FieldName == "CxriRecurrence")
                                                 .First().DbField.Name;
                var recurrenceIndexObj = currentRow[recurrenceIndex];
                var recurrenceIndexInt = recurrenceIndexObj != null && recurrenceIndexObj != DBNull.Value
                    ? Convert.ToInt32(recurrenceIndexObj)
                    : 0;

                var flag = AnalyseProfile.StdFieldRelations.Where(x => x.OutlookField.FieldName == "CxriFlag")
                                                 .First().DbField.Name;
                var flagObj = currentRow[flag];
                var flagString = flagObj != null && flagObj != DBNull.Value
                    ? Convert.ToString(flagObj)
                    : null;

                var unr = AnalyseProfile.StdFieldRelations.Where(x => x.OutlookField.FieldName == "CxriUnr")
                                                 .First().DbField.Name;
                var unrObj = currentRow[unr];
                var unrInt = unrObj != null && unrObj != DBNull.Value
                    ? Convert.ToInt32(unrObj)
                    : 0;

                // The recurrence flag takes precedence over the k / - flag.
                if (isRecurrenceBool)
                {
                    //Master
                    changeType = 1;
                }
                else if (flagString == "k")
                {
                    //Modified Occurrence
                    changeType = 3;
                }
                else if (flagString == "-")
                {
                    //Deleted Occurrence
                    changeType = 4;
                }

                // The unr number becomes the first Guid group with the rest zero. For example, unr
                // 5 gives 00000005-0000-0000-0000-000000000000, so occurrences share their
                // master's id.
                specializeAnalysisItem.RecurrenceMasterId = new Guid(unrInt, 0, 0, new byte[8]);

                if (changeType == 3 || changeType == 4)
                {
                    // The stored index is zero-based and is shifted to one-based. For example, 0
                    // becomes 1.
                    specializeAnalysisItem.RecurrenceIndex = recurrenceIndexInt + 1;
                }
            }

            // DevExpress mapping: the kind comes straight from the RecurrenceType column, and the
            // master id from the recurrence XML's Id.
            if (devExpressRecurrenceAssigned)
            {
                var recurrence = AnalyseProfile.StdFieldRelations.Where(x => x.OutlookField.FieldName == "DevExpressXmlRecurrenceInfo")
                                               .First().DbField.Name;

                var recurrenceString = currentRow[recurrence].ToString();

                var recurrenceType = AnalyseProfile.StdFieldRelations.Where(x => x.OutlookField.FieldName == "RecurrenceType")
                                                   .First().DbField.Name;
                var recurrenceTypeObj = currentRow[recurrenceType];

                if (recurrenceTypeObj != null && recurrenceTypeObj != DBNull.Value)
                {
                    changeType = Convert.ToInt32(recurrenceTypeObj);
                }

                var recurrenceInfo = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(recurrenceString);

                specializeAnalysisItem.RecurrenceMasterId = (Guid?)recurrenceInfo?.Id;

                if (changeType == 3 || changeType == 4)
                {
                    // The occurrence index is read from the Index="n" attribute and shifted to
                    // one-based. For example, Index="2" gives 3; without the attribute the index
                    // is 1.
                    var match = Regex.Match(recurrenceString, "(?<=Index=\")\\d+(?=\")");

                    if (!string.IsNullOrEmpty(match.Value))
                    {
                        specializeAnalysisItem.RecurrenceIndex = Convert.ToInt32(match.Value) + 1;
                    }
                    else
                    {
                        specializeAnalysisItem.RecurrenceIndex = 1;
                    }
                }
            }

            // RRule mapping reads the fixed columns rMasterID, rIndex and rRule. The index is used
            // as stored, without shifting.
            if (rRuleRecurrenceAssigned && AnalyseProfile.EwsFolder.JalnorelRecurrencesUpdate)
            {
                var pk = Convert.ToString(currentRow[AnalyseProfile.PkProperties.PrimaryKeyField.Name]);
                var masterId = Convert.ToString(currentRow["rMasterID"]);
                var index = currentRow["rIndex"] == DBNull.Value ? 0 : Convert.ToInt32(currentRow["rIndex"]);
                var recurrenceType = currentRow[AnalyseProfile.StdFieldRelations.First(x => x.OutlookField.FieldName == "RecurrenceType").DbField.Name];
                if (recurrenceType != DBNull.Value)
                {
                    changeType = Convert.ToInt32(recurrenceType);
                }

                // Rows without a master id hash their own primary key, so a master and its
                // occurrences end up with the same Guid.
                var guid = !string.IsNullOrEmpty(masterId) ? RRuleConvert.GuidFromJalnorelId(masterId) : RRuleConvert.GuidFromJalnorelId(pk);

                specializeAnalysisItem.RecurrenceMasterId = guid;
                specializeAnalysisItem.RecurrenceIndex = index;

                // Masters are remembered with their rule and start for the fully-deleted-series
                // check after the loop.
                if (changeType == 1)
                {
                    masterList.Add((guid, Convert.ToString(currentRow["rRule"]), Convert.ToDateTime(currentRow[startColumnName])));
                }
            }

            if (changeType == 0 || changeType == 1)
            {
                currentDbItemList.Add(specializeAnalysisItem);
            }
            else if (changeType == 3)
            {
                modifiedOccurenceDbItemFullList.Add(specializeAnalysisItem);
            }
            else if (changeType == 4)
            {
                deletedOccurenceDbItemFullList.Add(specializeAnalysisItem);
            }

            runner++;
            fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Resources.AnalyseReadDbElementX, runner, rows),
                                                                runner, rows));

            // On cancel the method returns before the raw lists are assigned; the finally block
            // still disposes the connection.
            if (Cancelled)
            {
                sqlConnection?.Close();
                return;
            }
        }

        if (sqlConnection != null)
        {
            sqlConnection.Close();
        }

        // A series is dropped entirely when its distinct deleted indexes are as many as the
        // occurrences its rule produces. For example, a rule giving 3 dates with deleted indexes
        // 1, 2, 2 and 3 counts 3, so the master and those deleted rows are removed.
        if (AnalyseProfile.EwsFolder.JalnorelRecurrencesUpdate)
            foreach (var masterRecurrenceItem in masterList)
            {
                var deletedCount = deletedOccurenceDbItemFullList.Where(x => x.RecurrenceMasterId == masterRecurrenceItem.MasterId)
                                                                 .Select(x => x.RecurrenceIndex).Distinct().Count();
                var apptCount = RRuleConvert.GetAppointments(masterRecurrenceItem.Start, masterRecurrenceItem.RRule).Count;
                if (deletedCount == apptCount)
                {
                    deletedOccurenceDbItemFullList.RemoveAll(x => x.RecurrenceMasterId == masterRecurrenceItem.MasterId);
                    currentDbItemList.RemoveAll(x => x.RecurrenceMasterId == masterRecurrenceItem.MasterId);
                }
            }

        // Counted after fully deleted series are removed.
        DbItemCount = currentDbItemList.Count;

        // Occurrence rows take the stored Id of the previous entry with the same primary key,
        // which keeps them tied to their sync record. Unmatched rows keep the default Id.
        foreach (var item in modifiedOccurenceDbItemFullList)
        {
            var previousOccurrenceItem = previousModifiedOccurrenceItemList.Where(x => x.DbItemPrimaryKey == item.DbItemPrimaryKey).FirstOrDefault();
            if (previousOccurrenceItem != null)
            {
                item.Id = previousOccurrenceItem.Id;
            }
        }

        foreach (var item in deletedOccurenceDbItemFullList)
        {
            var previousOccurrenceItem = previousDeletedOccurrenceItemList.Where(x => x.DbItemPrimaryKey == item.DbItemPrimaryKey).FirstOrDefault();
            if (previousOccurrenceItem != null)
            {
                item.Id = previousOccurrenceItem.Id;
            }
        }

        // Previous entries are updated in place with the current master id, so later steps see the
        // current series link.
        foreach (var item in currentDbItemList)
        {
            var previousItem = previousDbItemList.Where(x => x.DbItemPrimaryKey == item.DbItemPrimaryKey).FirstOrDefault();
            if (previousItem != null && item.RecurrenceMasterId != null)
            {
                previousItem.RecurrenceMasterId = item.RecurrenceMasterId;
            }
        }

        // New means a primary key not seen before; deleted means a previous key now absent.
        rawNewDbItems = currentDbItemList.Where(c => !previousDbItemList.Any(x => x.DbItemPrimaryKey == c.DbItemPrimaryKey))
                                         .Cast<IAnalysisItem>()
                                         .ToList();

        rawDeletedDbItems = previousDbItemList.Where(p => !currentDbItemList.Any(x => x.DbItemPrimaryKey == p.DbItemPrimaryKey))
                                              .Cast<IAnalysisItem>().ToList();

        // Changed pairs have the same key and different hashes. A previous hash equal to
        // ItemIsNotChangedHashCode never counts as changed. The previous instance is the one
        // reported.
        rawChangedDbItems = previousDbItemList.Join(currentDbItemList, p => p.DbItemPrimaryKey, c => c.DbItemPrimaryKey,
                                                    (p, c) => new {p, c})
                                              .Where(a => a.p.HashCode != a.c.HashCode && a.p.HashCode != ItemIsNotChangedHashCode)
                                              .Select(a => a.p).Cast<IAnalysisItem>().ToList();
        }
        finally
        {
            // Runs on success, exception and cancel alike.
            sqlConnection?.Dispose();
            dataAdapter?.Dispose();
        }
    }
}
