/*
 * Shows one analysed item side by side, as read from Outlook and as found in the analyser's source
 * table, with one grid field per mapped field pair. The constructor first resolves the Outlook
 * item. Reset and occurrence kinds look up the recurrence master in the profile's sync state and
 * fall back to the analyser's list of new database items; the remaining kinds read the item
 * directly. It then builds a DataTable with a header column, an Outlook row and a database row,
 * fills one column per standard and user field relation, and binds the table to the vertical grid.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace OutlookSyncDb.Log
{
    public partial class ItemPairDialog : XtraForm
    {
        /// <summary>
        /// Only builds the controls; the loading constructor chains to this one before it touches
        /// them.
        /// </summary>
        public ItemPairDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All loading happens here, so the dialog is filled before it is shown; errors are
        /// reported in cells or in a message box instead of being thrown to the caller.
        /// </summary>
        public ItemPairDialog(DisplayAnalyseItem item, Analyzer analyser)
            : this()
        {
            exchangeIdTextEdit.EditValue = item.ExchangeId;
            primaryKeyTextEdit.EditValue = item.DbPrimaryKey;
            var profile = analyser.AnalyseProfile;
            try
            {             
                // outlookItem stays null when the lookup finds nothing or fails; errorValue is set
                // only when an exception is thrown.
                IOutlookItem outlookItem = null;
                string errorValue = null;
                int? recurrenceIndex = null; ;
                Guid? masterId = null; ;
                DateTime? start = null;
                // Set when the Outlook row shows the series master instead of the occurrence
                // itself; it only changes that row's header text.
                bool isRecurrenceMaster = false;

                try
                {
                    // Takes the first sync record of this profile whose RecurrenceMasterId equals
                    // the reset master id; if there is no record, there is no Outlook item.
                    if (item.ItemType == DisplayItemType.ToResetRecurrenceForOutlook)
                    {
                        using (SyncStateDataContext dc = new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
                        {
                            var dbItem = dc.SyncItems.Where(x => x.RecurrenceMasterId == item.ToResetRecurrenceForOutlookMasterId && x.ProfileId == profile.Uid).FirstOrDefault();
                            if (dbItem != null)
                            {
                                OutlookConnector connector = new OutlookConnector(profile);
                                outlookItem = connector.GetOutlookItem(dbItem);
                            }
                        }
                    }
                    else if (item.ItemType == DisplayItemType.ChangedModifiedOccurrenceForDb || item.ItemType == DisplayItemType.NewModifiedOccurrenceForDb)
                    {
                        // masterId and recurrenceIndex are also written to the extra columns at
                        // the end.
                        masterId = item.AnalyseModifiedOccurrenceItem.MasterId;
                        recurrenceIndex = item.AnalyseModifiedOccurrenceItem.RecurrenceIndex;

                        using (SyncStateDataContext dc = new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
                        {
                            // The stored sync state is checked first, and the analyser's
                            // new-for-database items only when the master is not stored yet; this
                            // second lookup matches on master id alone.
                            IAnalysisItem analyseItem = dc.SyncItems.Where(x => x.RecurrenceMasterId == masterId && x.ProfileId == profile.Uid).FirstOrDefault();
                            if (analyseItem==null)
                            {
                                analyseItem = analyser.NewItemsForDbList.Where(x => x.RecurrenceMasterId == item.AnalyseModifiedOccurrenceItem.MasterId).FirstOrDefault();
                            }

                            if (analyseItem != null)
                            {
                                OutlookConnector connector = new OutlookConnector(profile);
                                // Opens the master's Outlook item and then narrows it to the
                                // occurrence at the recurrence index, so the Outlook row shows the
                                // modified occurrence.
                                outlookItem = connector.GetOutlookItem(analyseItem).GetOccurrenceItem(item.AnalyseModifiedOccurrenceItem.RecurrenceIndex);
                            }
                        }
                    }
                    else if (
                        item.ItemType == DisplayItemType.NewDeletedOccurrenceForDb
                        || item.ItemType == DisplayItemType.DeletedOccurrenceForDb
                        || item.ItemType == DisplayItemType.DeletedOccurrenceForOutlook
                    )
                    {
                        // Each deleted kind keeps its master id and index in a different payload,
                        // and only NewDeletedOccurrenceForDb also carries a start time.
                        switch (item.ItemType)
                        {
                            case  DisplayItemType.NewDeletedOccurrenceForDb:
                                masterId = item.AnalyseDeletedOccurrence.MasterId;
                                recurrenceIndex = item.AnalyseDeletedOccurrence.RecurrenceIndex;
                                start = item.AnalyseDeletedOccurrence.Start;
                                break;
                            case DisplayItemType.DeletedOccurrenceForDb:
                                masterId = item.OccurrenceItem.MasterId;
                                recurrenceIndex = item.OccurrenceItem.RecurrenceIndex;
                                break;
                            case DisplayItemType.DeletedOccurrenceForOutlook:
                                masterId = item.AnalyseItem.RecurrenceMasterId;
                                // Throws InvalidCastException, caught below, if AnalyseItem is not
                                // a SpecializeAnalysisItem.
                                recurrenceIndex = ((SpecializeAnalysisItem)item.AnalyseItem).RecurrenceIndex;
                                break;
                        }

                        using (SyncStateDataContext dc = new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
                        {
                            IAnalysisItem analyseItem = dc.SyncItems.Where(x => x.RecurrenceMasterId == masterId && x.ProfileId == profile.Uid).FirstOrDefault();
                            if (analyseItem == null)
                            {
                                analyseItem = analyser.NewItemsForDbList.Where(x => x.RecurrenceMasterId == masterId).FirstOrDefault();
                            }

                            if (analyseItem != null)
                            {
                                OutlookConnector connector = new OutlookConnector(profile);
                                // The master item itself is read here, not an occurrence, and
                                // isRecurrenceMaster marks that for the row header.
                                outlookItem = connector.GetOutlookItem(analyseItem);
                                isRecurrenceMaster = true;
                            }
                        }
                    }
                    else
                    {
                        // All other kinds read the Outlook item of AnalyseItem directly.
                        OutlookConnector connector = new OutlookConnector(profile);
                        outlookItem = connector.GetOutlookItem(item.AnalyseItem);
                    }
                }                
                catch (Exception ex)
                {
                    // A lookup error does not stop the dialog; its message is written into each
                    // Outlook cell below.
                    errorValue = string.Format(Properties.Resources.ErrorReadingValue, ex.Message);
                }

                DataTable vGriddataTable = new DataTable();
                DataRow exchangeRow = null;
                DataRow dbRow = null;
                // The header column is named with a single space, so its caption in the grid stays
                // blank.
                string headerColumnName = " ";
                vGriddataTable.Columns.Add(headerColumnName);

                // The Outlook row is created only when ExchangeId is non-null, and its header
                // shows whether it holds the series master.
                if (item.ExchangeId != null)
                {
                    exchangeRow = vGriddataTable.Rows.Add();
                    if (isRecurrenceMaster)
                    {
                        exchangeRow[headerColumnName] = Properties.Resources.ExchangeHeaderMasterItem;
                    }
                    else
                    {
                        exchangeRow[headerColumnName] = Properties.Resources.ExchangeHeader;
                    }                    
                }

                // The database row is skipped when DbPrimaryKey is null, for example for
                // NewDeletedOccurrenceForDb.
                if (item.DbPrimaryKey != null)
                {
                    dbRow = vGriddataTable.Rows.Add();
                    dbRow[headerColumnName] = Properties.Resources.DatabaseHeader;
                }

                foreach (var rel in profile.StdFieldRelations.AssignedDbList)
                {
                    // The column name joins the Outlook field name and the database field name,
                    // e.g. "[Subject] - [Title]". Standard fields use square brackets and user
                    // fields angle brackets. Adding a name twice throws DuplicateNameException,
                    // which the outer catch reports.
                    string outlookFieldName = "[" + rel.OutlookField.GetLocFieldName() + "] - [" + rel.DbField.Name + "]";
                    vGriddataTable.Columns.Add(outlookFieldName);

                    if (item.ExchangeId != null)
                    {
                        try
                        {
                            if(outlookItem!=null)
                            {
                                // Errors are caught per cell, so one unreadable field does not
                                // blank the others.
                                exchangeRow[outlookFieldName] = outlookItem.GetPropertyValue(rel.OutlookField);                                
                            }
                            else
                            {
                                // With no Outlook item the cell gets errorValue, which is still
                                // null if the lookup threw no exception.
                                exchangeRow[outlookFieldName] = errorValue;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            exchangeRow[outlookFieldName] = string.Format(Properties.Resources.ErrorReadingValue, ex.Message);
                        }
                    }

                    //Database
                    if (item.DbPrimaryKey != null)
                    {
                        try
                        {
                            string pk = item.DbPrimaryKey;
                            // For the reset kind, DbPrimaryKey is display text, so the real key
                            // comes from the sync record; if the record or its key is missing, the
                            // display text stays the filter value.
                            if (item.ItemType == DisplayItemType.ToResetRecurrenceForOutlook)
                            {
                                using (SyncStateDataContext dc = new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
                                {
                                    var dbItem = dc.SyncItems.Where(x => x.RecurrenceMasterId == item.ToResetRecurrenceForOutlookMasterId && x.ProfileId == profile.Uid).FirstOrDefault();
                                    if (dbItem != null && dbItem.DbItemPrimaryKey != null) { pk = dbItem.DbItemPrimaryKey; }
                                }
                            }

                            DataView dbDataView = new DataView(analyser.SourceDataTable);
                            // RowFilter compares the key column with a quoted literal; single
                            // quotes are doubled, so a key 12'3 becomes '12''3'. Brackets allow
                            // spaces in the column name.
                            dbDataView.RowFilter = string.Format("[{0}] = '{1}'", profile.PkProperties.PrimaryKeyField.Name, pk.Replace("'", "''"));
                            if (dbDataView.Count > 0)
                            {
                                // Only the first matching row is shown, read from the relation's
                                // database column.
                                dbRow[outlookFieldName] = dbDataView[0][rel.DbField.Name];
                            }
                            else
                            {
                                // A missing source row shows a resource text instead of an error.
                                dbRow[outlookFieldName] = Properties.Resources.NotAvailableAnalyseRow;
                            }

                        }
                        catch (System.Exception ex)
                        {
                            dbRow[outlookFieldName] = string.Format(Properties.Resources.ErrorReadingValue, ex.Message);
                        }
                    }
                }

                foreach (var userRel in profile.UserFieldRelations.AssignedList)
                {
                    // User fields use angle brackets around the Outlook name, e.g. "<Field> -
                    // [Column]".
                    string outlookFieldName = "<" + userRel.OutlookField.Name + "> - [" + userRel.DbField.Name + "]";
                    vGriddataTable.Columns.Add(outlookFieldName);

                    if (item.ExchangeId != null)
                    {
                        try
                        {
                            if (outlookItem != null)
                            {
                                // Values come from user properties, not standard properties.
                                exchangeRow[outlookFieldName] = outlookItem.GetUserPropertyValue(userRel.OutlookField);
                            }
                            else
                            {
                                exchangeRow[outlookFieldName] = errorValue;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            exchangeRow[outlookFieldName] = string.Format(Properties.Resources.ErrorReadingValue, ex.Message);
                        }
                    }

                    //database
                    if (item.DbPrimaryKey != null)
                    {
                        try
                        {
                            // Resolves the key and filters exactly as for standard fields, but
                            // reads the user relation's database column.
                            string pk = item.DbPrimaryKey;
                            if (item.ItemType == DisplayItemType.ToResetRecurrenceForOutlook)
                            {
                                using (SyncStateDataContext dc = new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
                                {
                                    var dbItem = dc.SyncItems.Where(x => x.RecurrenceMasterId == item.ToResetRecurrenceForOutlookMasterId && x.ProfileId == profile.Uid).FirstOrDefault();
                                    if (dbItem != null && dbItem.DbItemPrimaryKey != null) { pk = dbItem.DbItemPrimaryKey; }
                                }
                            }

                            DataView dbDataView = new DataView(analyser.SourceDataTable);
                            dbDataView.RowFilter = string.Format("[{0}] = '{1}'", profile.PkProperties.PrimaryKeyField.Name, pk.Replace("'", "''"));
                            if(dbDataView.Count > 0)
                            {
                                dbRow[outlookFieldName] = dbDataView[0][userRel.DbField.Name];
                            }
                            else
                            {
                                dbRow[outlookFieldName] = Properties.Resources.NotAvailableAnalyseRow;
                            }
                            
                        }
                        catch (System.Exception ex)
                        {
                            dbRow[outlookFieldName] = string.Format(Properties.Resources.ErrorReadingValue, ex.Message);
                        }
                    }
                }

                // The lookup identifiers become extra columns, filled only in the Outlook row; the
                // braces keep their names apart from the field columns.
                if(recurrenceIndex != null)
                {
                    vGriddataTable.Columns.Add("{Recurrence Index}");
                    exchangeRow["{Recurrence Index}"] = recurrenceIndex.Value;
                }

                if (masterId != null)
                {
                    vGriddataTable.Columns.Add("{Internal ID}");
                    exchangeRow["{Internal ID}"] = masterId.Value;
                }

                // start is set only for NewDeletedOccurrenceForDb.
                if (start != null)
                {
                    vGriddataTable.Columns.Add("{Start}");
                    exchangeRow["{Start}"] = start.Value;
                }

                // The table is bound only after all columns and rows are filled.
                resultVGridControl.DataSource = vGriddataTable;
            }
            catch (System.Exception ex)
            {
                // Errors outside the per-cell catches, including while building the table, end
                // here; the grid then stays unbound and a message box shows the message.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message,
                    Properties.Resources.ErrorLoadDataHint, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
