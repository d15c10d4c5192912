/*
 * Handles wizard buttons and grid events that load lists from external sources into the profile
 * being edited, plus helpers that fill the wizard's binding sources. The SharePoint handlers build
 * a DbSharePointReader from EditProfile.DbSharePoint to load list titles, fields or a preview
 * table. The database helpers fill tablesBindingSource and tableFieldsBindingSource according to
 * the connection method, and resetTableFieldsBindings then clears field assignments that are
 * missing from the loaded field list. Most handlers set a wait cursor, show any exception in a
 * message box and reset the cursor in finally. The flags dbTableListNeedsUpdate and
 * outlookProfileListIsFilled are shared with the rest of the form so loads are not repeated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelteZa.SharedDb;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using OutlookSyncDb;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.DbSharePoint;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Oem;
using OutlookSyncDb.SynchronizeProfile.Ldap;
using OutlookSyncDb.SynchronizeProfile.DbSharePoint;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.Properties;
using System.ComponentModel.DataAnnotations;
using Redemption;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : DevExpress.XtraEditors.XtraForm
    {
        #region Events

        private void LoadSharePointListTitlesButton_Click(object sender, EventArgs e)
        {
            // The cursor in effect before the handler runs is saved so finally can put it back
            // whether the reader call succeeds or throws.
            Cursor cursor = Cursor.Current;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                var reader = new DbSharePointReader(EditProfile.DbSharePoint);

                // The combo is cleared before GetListTitles runs, so repeated clicks replace the
                // titles rather than append duplicates; if the call throws, the combo is left
                // empty.
                dbSharePointListTitleComboBox.Items.Clear();
                dbSharePointListTitleComboBox.Items.AddRange(reader.GetListTitles());

                XtraMessageBox.Show(Properties.Resources.ListsRead, Properties.Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = cursor;
            }
        }
        private void showSharePointPreviewButton_Click(object sender, EventArgs e)
        {
            Cursor cursor = Cursor.Current;
            // The table is created outside the try, so the preview dialog below still opens after
            // a failure and shows whatever was filled before the exception, possibly nothing.
            DataTable table = new DataTable();
            try
            {
                this.Cursor = Cursors.WaitCursor;

                var reader = new DbSharePointReader(EditProfile.DbSharePoint);
                var fields = reader.GetFields();
                // Every field the reader reports is requested by name, so the preview shows all
                // list columns and not only the mapped ones.
                var fieldNames = fields.Select(x => x.Name).ToArray();
                reader.FillDataTable(table, fieldNames);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = cursor;
            }

            using (PreviewDataGridDialog dlg = new PreviewDataGridDialog(table))
            {
                dlg.ShowDialog();
            }
        }
        private void LoadSharePointFieldsButton_Click(object sender, EventArgs e)
        {
            Cursor cursor = Cursor.Current;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                var reader = new DbSharePointReader(EditProfile.DbSharePoint);
                var fields = reader.GetFields();
                
                // The fields are stored in the profile before the combo is filled; the SharePoint
                // case of loadTableFieldsToTableFieldsBindingSource reads them from there.
                EditProfile.DbSharePoint.SetFields(fields);

                dbSharePointFieldsComboBox.Items.Clear();
                dbSharePointFieldsComboBox.Items.AddRange(fields.Select(x => x.Name).ToArray());

                XtraMessageBox.Show(Properties.Resources.FieldsRead, Properties.Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // The grid is refreshed after the message box so it redraws values that depend on
                // the fields just stored.
                dbSharePointPropertyGridControl.Refresh();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = cursor;
            }
        }
        private void setResetFlagButton_Click(object sender, EventArgs e)
        {
            // A null editor value counts as None, which takes the branch that clears the reset
            // command without asking.
            ResetSyncFlag flag = ResetSyncFlag.None;
            if (resetFlagComboBoxEdit.EditValue != null)
            {
                flag = (ResetSyncFlag)resetFlagComboBoxEdit.EditValue;
            }
            if (flag != ResetSyncFlag.None)
            {
                DialogResult show = XtraMessageBox.Show(Properties.Resources.SetResetFlagQuestion, Properties.Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (show == DialogResult.Yes)
                {
                    // BothSides needs a second confirmation, and any other flag is applied after
                    // the first Yes; because of short-circuiting, the second dialog appears only
                    // for BothSides.
                    if (flag != ResetSyncFlag.BothSides || XtraMessageBox.Show(Properties.Resources.SureToDeleteAllQuestion, Properties.Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        // For a parent dynamic profile the command goes to its child profiles
                        // instead of to the parent itself.
                        if (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                        {
                            EditProfile.SetResetCmdForChildren(flag);
                        }
                        else
                        {
                            EditProfile.SetResetCmd(flag, true);
                        }
                        XtraMessageBox.Show(Properties.Resources.ResetCompleteHint, Properties.Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                // Clearing uses the same parent/child split, so the children of a parent also lose
                // a pending reset.
                if (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                {
                    EditProfile.SetResetCmdForChildren(ResetSyncFlag.None);
                }
                else
                {
                    EditProfile.SetResetCmd(ResetSyncFlag.None, true);
                }
                XtraMessageBox.Show(Properties.Resources.DeleteFlagReset, Properties.Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Writes a SQL script for duplicate rows of leistungen, meaning rows that share datum,
        /// dauer, text, ol_titel and mitarbeiterID. For a group that contains a synchronized
        /// primary key, the group's unsynchronized ids go to toKeep. For any other group, every id
        /// except the newest goes to toDelete. The file opens with two comment lines listing both
        /// id sets, followed by one DELETE per toKeep id, a '-- ' separator line and one DELETE per
        /// toDelete id.
        /// </summary>
        private void exportPrimaryKeysButton_Click(object sender, EventArgs e)
        {
            Cursor cursor = Cursor.Current;
            try
            {
                // Nothing is queried if the save dialog is cancelled; the wait cursor is set only
                // after a file has been chosen.
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = Resources.TextFile + "|*.txt";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;

                    // These are the primary keys this profile has already synchronized; the ids
                    // read below are looked up in them as strings.
                    var syncedIds = EditProfile.GetPrimaryKeys();

                    using (DbConnection dbConnection = DbProviderFactories.GetFactory(EditProfile.DbConnection.DbProviderResolved).CreateConnection())
                    {
                        dbConnection.ConnectionString = EditProfile.DbConnection.ConnectionStringDecryptedResolved;
                        dbConnection.Open();

                        DbCommand command = dbConnection.CreateCommand();
                        // The configured timeout is applied only when
                        // Provider.SupportsCommandTimeout accepts the resolved provider.
                        if (Provider.SupportsCommandTimeout(EditProfile.DbConnection.DbProviderResolved))
                        {
                            command.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                        }
                        // GROUP_CONCAT returns the ids of each duplicate group as one
                        // comma-separated string, for example '17,42,108'. HAVING COUNT(*) > 1
                        // keeps single rows out of the result, and the query needs a provider that
                        // understands GROUP_CONCAT.
                        command.CommandText = "SELECT GROUP_CONCAT(id) id FROM leistungen GROUP BY datum, dauer, text, ol_titel, mitarbeiterID HAVING COUNT(*) > 1";

                        List<string> toKeep = new List<string>();
                        List<string> toDelete = new List<string>();

                        DbDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            var idsFromGroup = reader.GetString(0).Split(',').ToArray();
                            // If any id in the group is synchronized, the synchronized ids go into
                            // neither list and all other ids of that group go to toKeep.
                            if (idsFromGroup.Any(x => syncedIds.Contains(x)))
                            {
                                toKeep.AddRange(idsFromGroup.Where(x => !syncedIds.Contains(x)));
                            }
                            else
                            {
                                // Ordering by length first makes string order follow numeric order
                                // for plain integer ids without leading zeros: '9','10','108' sort
                                // as 9, 10, 108, so Last picks '108'. Ids of equal length fall
                                // back to ordinal order, so '42' comes after '17'.
                                var newestId = idsFromGroup.OrderBy(x => x.Length).ThenBy(x => x, StringComparer.Ordinal).Last();
                                toDelete.AddRange(idsFromGroup.Where(x => x != newestId));
                            }
                        }

                        // The two header lines record both id sets as SQL comments ahead of the
                        // statements.
                        string content = "-- " + string.Join(",", toKeep) + "\r\n";
                        content += "-- "+ string.Join("," , toDelete) + "\r\n";

                        foreach (var del in toKeep)
                        {
                            content += "\r\nDELETE FROM leistungen where Id = " + del + ";";
                        }
                        // A bare comment line separates the statements built from toKeep from
                        // those built from toDelete.
                        content += "\r\n-- \r\n";
                        foreach (var del in toDelete)
                        {
                            content += "\r\nDELETE FROM leistungen where Id = " + del + ";";
                        }

                        // The script is only written to the chosen file; this method does not run
                        // the statements against the database.
                        File.WriteAllText(dlg.FileName, content);
                    }
                    XtraMessageBox.Show(Properties.Resources.SaveDeleteSkriptSuccess, Properties.Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = cursor;
            }
        }

        /// <summary>
        /// While controls are locked, editing is cancelled only for a focused TextSubstitution
        /// whose ValueChangeIsCritical is set; all other cases edit normally.
        /// </summary>
        private void textSubstitutionsGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var view = sender as GridView;
            
            if (this.lockControls)
            {
                // If there is no focused row, or the row is of another type, this gives null and
                // editing stays allowed.
                var row = view.GetFocusedRow() as TextSubstitution;
                if (row != null && row.ValueChangeIsCritical)
                {
                    e.Cancel = true;
                }
            }
        }
        private void syncPropertiesPropertyGridControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a right-button double click opens the OEM field dialog, and OemFields is
            // replaced only when the dialog returns OK.
            if (e.Button == MouseButtons.Right)
            {
                OemFieldsDialog dlg = new OemFieldsDialog(this.EditProfile.OemFields);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.EditProfile.OemFields = dlg.OemFieldsResult;
                }
            }
        }
        private void unlockEditingButton_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A right-button double click on the unlock button reveals the reset-flag group
            // through showResetRegion.
            if (e.Button == MouseButtons.Right)
            {
                showResetRegion();
            }
        }
        private void deleteAllEwsItemsButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A parent dynamic profile passes its current children to the dialog; any other
                // profile passes itself as a one-element array.
                if (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                {
                    DeleteEwsItemsDialog dlg = new DeleteEwsItemsDialog(EditProfile.GetCurrentChildProfiles());
                    dlg.ShowDialog();
                }
                else
                {
                    DeleteEwsItemsDialog dlg = new DeleteEwsItemsDialog(new [] { EditProfile });
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void showResetRegion()
        {
            // The items are cleared and rebuilt from the ResetSyncFlag enum on each call, so
            // repeated reveals add no duplicate entries; the profile's current reset command is
            // then preselected.
            resetFlagComboBoxEdit.Properties.Items.Clear();
            resetFlagComboBoxEdit.Properties.Items.AddEnum(typeof(ResetSyncFlag));
            ResetSyncFlag flag = EditProfile.GetResetCmd();
            resetFlagComboBoxEdit.EditValue = flag;
            resetFlagLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the profile combo with MAPI profile names from a new Redemption RDOSession. A
        /// failure is not reported and leaves the combo with whatever was added so far. The finally
        /// block still sets outlookProfileListIsFilled, so the lazy load in
        /// outlookPropertyGridControl_FocusedRowChanged does not try again after an error.
        /// </summary>
        private void fillOutlookProfiles()
        {
            Cursor cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                RDOSession session = Redemption.RedemptionLoader.new_RDOSession();

                outlookProfilesComboBox.Items.Clear();
                foreach (string profile in session.Profiles)
                {
                    outlookProfilesComboBox.Items.Add(profile);
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                Cursor.Current = cursor;
                this.outlookProfileListIsFilled = true;
            }
        }
        private void oemBindings()
        {
        }
        /// <summary>
        /// Fallback when the database cannot be queried: the list holds only the profile's selected
        /// table and its attachment table, each added if not null, so the bound combo can still
        /// show the current choices.
        /// </summary>
        private void loadCurrentTableToTableList()
        {
            List<TableOrView> tables = new List<TableOrView>();
            if (EditProfile.Table.TableOrView != null)
            {
                tables.Add(EditProfile.Table.TableOrView);
            }
            if (EditProfile.AttachmentSettings.Table != null)
            {
                tables.Add(EditProfile.AttachmentSettings.Table);
            }
            this.tablesBindingSource.DataSource = tables;
        }
        private void loadTablesToTablesBindingSource()
        {
            try
            {
                // Without a resolved provider no query is attempted, and the binding source keeps
                // its previous data.
                if (string.IsNullOrEmpty(EditProfile.DbConnection.DbProviderResolved)) return;

                Cursor.Current = Cursors.WaitCursor;

                var allTables = DbStuctureAnalyser.GetTables(EditProfile.DbConnection.DbProviderResolved, EditProfile.DbConnection.ConnectionStringDecryptedResolved);
                tablesBindingSource.DataSource = allTables;
                // The flag is cleared only after a successful load, so a failed load leaves it set
                // and the list can be requested again.
                this.dbTableListNeedsUpdate = false;
            }
            catch (Exception ex)
            {
                // On failure the binding source falls back to the currently selected tables before
                // the error is shown.
                this.loadCurrentTableToTableList();
                XtraMessageBox.Show(string.Format(Properties.Resources.LoadTableListError, ex.Message), Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Returns true only when an RDO folder is set and its user fields were read and handed
        /// over. An unset folder returns false quietly; an exception returns false after an error
        /// message.
        /// </summary>
        private bool resfreshOutlookUserFieldList()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (EditProfile.RdoFolder.IsSet)
                {
                    RdoConnector rdo = new RdoConnector(EditProfile);
                    var userPropertyAnalyser = new UserPropertyStructureAnalyser(rdo.GetFolder());
                    var folderFields = userPropertyAnalyser.GetFolderFields();

                    // The fields found in the folder are passed to the profile's user field
                    // relations before the grid re-reads its data source.
                    EditProfile.UserFieldRelations.AddUserFields(folderFields);

                    userFieldRelGridControl.RefreshDataSource();

                    return true;
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(string.Format(Properties.Resources.LoadUserFieldsError, ex.Message), Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            return false;
        }
        private void refreshOutlookStdFieldList()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var settings = EditProfile;
                // InitStdFieldRelations runs only when the relation list already exists; the grid
                // is refreshed in either case.
                if (settings.StdFieldRelations != null)
                {
                    settings.InitStdFieldRelations();
                }

                this.refreshStdFieldsGrid();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Fills tableFieldsBindingSource with the fields of the configured data source, sorted by
        /// name. The web service, SharePoint and LDAP cases use fields already stored in the
        /// profile, while the SQL case asks the database for column metadata. If any case throws,
        /// the list falls back to the fields the profile already uses, so assigned fields stay
        /// selectable, and then the error is shown.
        /// </summary>
        private void loadTableFieldsToTableFieldsBindingSource()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                switch (EditProfile.DbConnectionMethod)
                {
                    case DbConnectionMethod.WebService:

                        this.tableFieldsBindingSource.DataSource = EditProfile.DbWebService.GetItemsRequest.Fields.OrderBy(x=>x.Name).ToList();
                        break;

                    case DbConnectionMethod.SharePoint:

                        // SharePoint fields are projected into new DbFieldProperties that carry
                        // only Name and DataType.
                        this.tableFieldsBindingSource.DataSource = EditProfile.DbSharePoint.Fields.OrderBy(x => x.Name)
                            .Select(x => new DbFieldProperties() { Name = x.Name, DataType = x.DataType })
                            .ToList();

                        break;

                    case DbConnectionMethod.Ldap:

                        // LDAP fields are projected the same way, and a DistinguishedName string
                        // field is added after them; Union also drops duplicates according to
                        // DbFieldProperties equality.
                        this.tableFieldsBindingSource.DataSource = EditProfile.DbLdap.Fields.OrderBy(x => x.Name)
                            .Select(x => new DbFieldProperties() { Name = x.Name, DataType = x.DataType })
                            .Union(new[] { new DbFieldProperties() { Name = "DistinguishedName", DataType = typeof(string).Name } })
                            .ToList();

                        break;

                    case DbConnectionMethod.SQL:

                        // The SQL case queries only when a connection is configured and
                        // dbTableFieldsNeedsUpdate is set; otherwise the binding source keeps its
                        // current data.
                        if (EditProfile.DbConnection.IsSet && this.dbTableFieldsNeedsUpdate)
                        {
                            // Columns come from the user-defined SELECT or from the selected table
                            // or view, whichever mode is active; if the source for that mode is
                            // missing, the fields the profile already uses are listed instead.
                            if ((!EditProfile.Table.UseUserdefinedSqlCommand && EditProfile.Table.TableOrView != null) ||
                                (EditProfile.Table.UseUserdefinedSqlCommand && !string.IsNullOrEmpty(EditProfile.Table.UserdefinedSelectCommand)))
                            {
                                string sqlCmd;
                                if (EditProfile.Table.UseUserdefinedSqlCommand)
                                {
                                    sqlCmd = EditProfile.Table.UserdefinedSelectCommandResolved;
                                }
                                else
                                {
                                    // A SELECT * over the table name from SqlCmdTextBuilder gives
                                    // GetColumns a command of the same form as a user-defined one.
                                    sqlCmd = string.Format("Select * From {0}", SqlCmdTextBuilder.GetTableName(EditProfile));
                                }

                                this.tableFieldsBindingSource.DataSource = DbStuctureAnalyser.GetColumns(
                                        EditProfile.DbConnection.DbProviderResolved,
                                        EditProfile.DbConnection.ConnectionStringDecryptedResolved,
                                        sqlCmd,
                                        AppSettings.Default.DbCommandTimeout,
                                        EditProfile.DbConnection.AlternativeDbSchemaComputing)
                                    .OrderBy(x => x.Name)
                                    .ToList();
                            }
                            else
                            {
                                var allUsedTableFields = EditProfile.GetAllUsedFields();
                                this.tableFieldsBindingSource.DataSource = allUsedTableFields.OrderBy(x => x.Name).ToList();
                            }
                        }
                        break;
                }
                
            }
            catch (Exception ex)
            {
                var allUsedTableFields = EditProfile.GetAllUsedFields();
                this.tableFieldsBindingSource.DataSource = allUsedTableFields.OrderBy(x => x.Name).ToList();

                XtraMessageBox.Show(string.Format(Properties.Resources.LoadTableFieldsError, ex.Message), Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Clears every field assignment that no longer appears in the current field list: the
        /// primary key, the temp key, each assigned standard field relation and each user field
        /// relation. Entries are matched with Equals. If the binding source does not hold
        /// DbFieldProperties, nothing changes. Because it reads the binding source, it only has an
        /// effect after a field list has been loaded.
        /// </summary>
        private void resetTableFieldsBindings()
        {
            var currentFields = this.tableFieldsBindingSource.DataSource as IEnumerable<DbFieldProperties>;

            if (currentFields != null)
            {
                var settings = EditProfile;
                if (!currentFields.Any(x => x.Equals(settings.PkProperties.PrimaryKeyField)))
                {
                    settings.PkProperties.PrimaryKeyField = null;
                }
                if (!currentFields.Any(x => x.Equals(settings.PkProperties.TempKeyField)))
                {
                    settings.PkProperties.TempKeyField = null;
                }
                foreach (var relation in settings.StdFieldRelations.AssignedFullList)
                {
                    if (!currentFields.Any(x => x.Equals(relation.DbField)))
                    {
                        relation.DbField = null;
                    }
                }
                foreach (var relation in settings.UserFieldRelations)
                {
                    if (!currentFields.Any(x => x.Equals(relation.DbField)))
                    {
                        relation.DbField = null;
                    }
                }
            }
        }

        #endregion
    }
}
