/*
 * Event handlers for the profile wizard's Outlook/EWS property grid, database connection, table
 * and filter settings, primary key detection, body text preview and the standard and user-defined
 * field mapping grids. Every handler reads and writes the shared EditProfile model, and the grids
 * show it through binding sources such as tableFieldsBindingSource and
 * stdFieldRelationBindingSource. The initInProgress flag makes most handlers do nothing while the
 * form is being filled, so loading a profile does not trigger reloads or visibility changes. Table
 * and field lists are reloaded lazily: handlers set dbTableListNeedsUpdate or
 * dbTableFieldsNeedsUpdate instead of querying the database straight away, and the table list is
 * loaded when its dropdown opens. The primary key and filter-count helpers open their own ADO.NET
 * connections through DbProviderFactories, using the profile's resolved provider name and
 * decrypted connection string.
 */
using TelteZa.Shared;
using TelteZa.SharedDb;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.Forms;
using OutlookSyncDb.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : XtraForm
    {
        /// <summary>
        /// Edits to the editable EWS rows, the attachment size row and the time zone row return
        /// before any visibility is recomputed. A change to the logon row recomputes
        /// connector-dependent, grid and folder visibility. Every other row, the logon row
        /// included, then recomputes EWS visibility, and the delegate access row also updates the
        /// rows that depend on it.
        /// </summary>
        private void outlookPropertyGridControl_CellValueChanged( object sender, CellValueChangedEventArgs e )
        {
            if( initInProgress )
                return;

            if( IsEditableEwsRow(e.Row) )
                return;
            if( e.Row == maxEwsSaveAttachmentSizeInKbRow )
                return;
            if( e.Row == ewsTimeZoneMultiRow )
                return;

            if( e.Row == logonEditorRow )
            {
                this.setConnectorDependVisibility();
                this.setOutlookPropertyGridVisibility();
                this.setFolderGridViewVisibility();
            }
            setEwsVisibility();
            if( e.Row == ewsUseDelegateAccessEditorRow )
                setEwsDelegateAccessVisibility();

            
        }

        /// <summary>
        /// The as cast gives null when the sender is not a PropertyGridControl, so the description
        /// control is then assigned null.
        /// </summary>
        private void outlookPropertyGridControl_Enter( object sender, EventArgs e )
        {
            // outlookPropertyGridControl is currently accessed by 2 tabs -> we want the description to be shown
            // dependent on which of these tabs we are visiting
            // as SelectedTabChanged does not work, I use Enter for the control here
            outlookPropertyDescriptionControl.PropertyGrid = sender as PropertyGridControl;

        }

        /// <summary>
        /// Changing the connection method changes which primary key and web/SQL rows are shown. It
        /// also sets dbTableFieldsNeedsUpdate, which marks the table field list as out of date;
        /// nothing is reloaded here.
        /// </summary>
        private void dbConnectionMethodComboBoxEdit_EditValueChanged( object sender, EventArgs e )
        {
            if( initInProgress )
                return;
            this.setPkPropsVisibility();
            this.setDbWebOrSqlVisibility();
            this.dbTableFieldsNeedsUpdate = true;
        }

        private void editUserdefinedSelectCommandButtonEdit_ButtonClick( object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e )
        {
            // CloseEditor commits any value still being typed into EditProfile, so the snapshot
            // taken next holds the current command.
            tablePropertyGridControl.CloseEditor();
            var saveUserdefinedSelectCommand = EditProfile.Table.UserdefinedSelectCommand;
            var form = new UserDefinedSqlForm( this.EditProfile, SqlEditType.SelectCommand );
            form.ShowDialog();
            // The field list is flagged and the grid refreshed only when the dialog changed the
            // select command, compared by string equality; an unchanged command leaves the cached
            // fields as they are.
            if( saveUserdefinedSelectCommand != EditProfile.Table.UserdefinedSelectCommand )
            {
                this.dbTableFieldsNeedsUpdate = true;
                tablePropertyGridControl.Refresh();
            }
        }

        private void editContactGroupSyncSqlTextButtonEdit_ButtonClick( object sender, ButtonPressedEventArgs e )
        {
            var form = new UserDefinedSqlForm( this.EditProfile, SqlEditType.ContactSyncSelectCommand );
            form.ShowDialog();
            // The grid is refreshed whatever the dialog did, but the field list is not flagged,
            // because this command is never compared.
            tablePropertyGridControl.Refresh();
        }

        private void editSqlCmdsButton_Click( object sender, EventArgs e )
        {
            var form = new UserDefinedSqlForm( this.EditProfile, SqlEditType.InsertUpdateDeleteCommand );
            form.ShowDialog();
        }

        private void createTableButton_Click( object sender, EventArgs e )
        {
            var form = new CreateTableForm( this.EditProfile );
            form.ShowDialog();
        }

        /// <summary>
        /// The table list is loaded only when dbTableListNeedsUpdate is set, so opening the
        /// dropdown does not query the database every time.
        /// </summary>
        private void tableNameGridLookUpEdit_QueryPopUp( object sender, System.ComponentModel.CancelEventArgs e )
        {
            if( dbTableListNeedsUpdate )
                this.loadTablesToTablesBindingSource();
        }

        private void tableFilterMemoExEdit_ButtonClick( object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e )
        {
            try
            {
                // Commits the filter text being typed, so FilterTextResolved below reads the
                // edited value.
                this.tablePropertyGridControl.CloseEditor();
                if( !string.IsNullOrEmpty( EditProfile.Table.FilterTextResolved ) )
                {
                    var factory = DbProviderFactories.GetFactory( EditProfile.DbConnection.DbProviderResolved );
                    // The using block disposes the connection even when Open or ExecuteScalar
                    // throws; the catch below then reports the failure.
                    using( var conn = factory.CreateConnection() )
                    {
                        conn.ConnectionString = EditProfile.DbConnection.ConnectionStringDecryptedResolved;
                        var cmd = conn.CreateCommand();
                        // CommandTimeout is set only for providers that
                        // Provider.SupportsCommandTimeout accepts, and the value comes from
                        // AppSettings.
                        if( Provider.SupportsCommandTimeout( EditProfile.DbConnection.DbProviderResolved ) )
                            cmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                        // The count runs against the same table name the profile uses. For
                        // example, if GetTableName returns Contacts and the filter is Active = 1,
                        // the command is Select Count(*) From Contacts Where Active = 1.
                        cmd.CommandText = $"Select Count(*) From {SqlCmdTextBuilder.GetTableName( this.EditProfile )} Where {EditProfile.Table.FilterTextResolved}";
                        conn.Open();
                        XtraMessageBox.Show( string.Format( Resources.FilterCountHint, cmd.ExecuteScalar() ), Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information );
                        conn.Close();
                    }
                }
                else
                {
                    XtraMessageBox.Show( Resources.NoFilterString, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information );
                }
            }
            catch( Exception ex )
            {
                // Any exception, whether from the factory, the connection or the SQL, is shown
                // together with the filter text that produced it.
                XtraMessageBox.Show( string.Format( Resources.FilterXErrorX, EditProfile.Table.FilterTextResolved, ex.Message ), Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }

        }

        private void tablePropertyGridControl_CellValueChanged( object sender, CellValueChangedEventArgs e )
        {
            if( initInProgress )
                return;

            if( e.Row == useUserdefinedSqlCommandeditorRow )
            {
                // When user-defined SQL is switched on and no command exists yet, a starting
                // command is built from the generated main-table select plus the unresolved
                // FilterText. For example, SELECT ... FROM T with filter A=1 becomes SELECT ...
                // FROM T WHERE A=1. A command that already exists is kept.
                if( EditProfile.Table.UseUserdefinedSqlCommand && string.IsNullOrEmpty( EditProfile.Table.UserdefinedSelectCommand ) )
                {
                    var selectCmd = SqlCmdTextBuilder.GetSelectCmdMainTable( this.EditProfile );
                    if( !string.IsNullOrEmpty( EditProfile.Table.FilterText ) )
                        selectCmd = selectCmd + " WHERE " + EditProfile.Table.FilterText;
                    EditProfile.Table.UserdefinedSelectCommand = selectCmd;
                }
                this.setUserdefinedSqlCommandsVisibility();
            }
            // The filter row only changes the WHERE clause, not the columns read, so every row
            // except the filter row flags the field list as out of date.
            if( e.Row != tableFilterEditorRow )
                this.dbTableFieldsNeedsUpdate = true;
        }

        /// <summary>
        /// Reloads the table list at once rather than deferring it. It then clears the profile's
        /// main table and attachment table when either is missing from the new list, so the profile
        /// does not keep tables the new connection may lack. Finally it flags the field list.
        /// </summary>
        private void setTableListNeedsUpdate()
        {
            this.setQuotesVisibility();
            dbConnectionPropertyGridControl.Refresh();
            loadTablesToTablesBindingSource();
            // If the data source is not an ITableOrView sequence, the as cast gives null and both
            // table selections are cleared.
            var dataSource = tablesBindingSource.DataSource as IEnumerable<ITableOrView>;
            if( dataSource == null || !dataSource.Contains( EditProfile.Table.TableOrView ) )
                EditProfile.Table.TableOrView = null;
            if( dataSource == null || !dataSource.Contains( EditProfile.AttachmentSettings.Table ) )
                EditProfile.AttachmentSettings.Table = null;
            tablePropertyGridControl.Refresh();
            this.dbTableFieldsNeedsUpdate = true;
        }

        private void pickDbConnection_Click( object sender, EventArgs e )
        {
            PickDbConnectionDialog dialog;
            // For a connection that is already set, the dialog opens with the stored provider,
            // decrypted connection string and actual quote characters.
            if( this.EditProfile.DbConnection.IsSet )
                dialog = new PickDbConnectionDialog( this.EditProfile.DbConnection.DbProvider, this.EditProfile.DbConnection.ConnectionStringDecrypted, this.EditProfile.DbConnection.ActualQuotePrefix, this.EditProfile.DbConnection.ActualQuoteSuffix );
            else
                dialog = new PickDbConnectionDialog();
            if( dialog.ShowDialog() == DialogResult.OK )
            {
                this.EditProfile.DbConnection.ConnectionStringDecrypted = dialog.ConnString;
                this.EditProfile.DbConnection.DbProvider = dialog.DbProvider;
                // Only the bracket pair [ and ] counts as the default. Any other pair, for example
                // a double quote on both sides, turns UseUserdefinedQuoteFix on. Prefix and suffix
                // are stored in either case.
                if( dialog.QuotePrefix == "[" && dialog.QuoteSuffix == "]" )
                    this.EditProfile.DbConnection.UseUserdefinedQuoteFix = false;
                else
                    this.EditProfile.DbConnection.UseUserdefinedQuoteFix = true;

                this.EditProfile.DbConnection.QuotePrefix = dialog.QuotePrefix;
                this.EditProfile.DbConnection.QuoteSuffix = dialog.QuoteSuffix;
                // A new connection can expose different tables, so the table list is reloaded and
                // stale table selections are cleared.
                this.setTableListNeedsUpdate();
            }

        }

        private void dbConnectionPropertyGridControl_CellValueChanged( object sender, CellValueChangedEventArgs e )
        {
            if( !initInProgress && e.Row == useUserdefinedQuoteFixEditorRow )
            {
                this.setQuotesVisibility();
                this.dbTableFieldsNeedsUpdate = true;
            }
            // During initialization the table list is not reloaded. The button state is still set,
            // so it matches the loaded profile: while lockControls is true the button is always
            // disabled, and otherwise it is enabled only when the connection does not come from
            // UseConnectionFromDynDb.
            if( e.Row == useConnectionFromDynDbRow )
            {
                if( !initInProgress )
                    this.setTableListNeedsUpdate();
                if( !lockControls )
                    pickDbConnectionButton.Enabled = !this.EditProfile.DbConnection.UseConnectionFromDynDb;
                else
                    pickDbConnectionButton.Enabled = false;

            }
        }

        private void dbConnectionPropertyGridControl_Enter( object sender, EventArgs e )
        {
            // databasePropertiesControl is currently accessed by 2 tabs -> we want the description to be shown
            // dependent on which of these tabs we are visiting
            // as SelectedTabChanged does not work, I use Enter for the control here
            databasePropertyDescriptionControl.PropertyGrid = sender as PropertyGridControl;
        }

        private void pkIsAutoValueCheckEdit_CheckedChanged( object sender, EventArgs e )
        {
            // Skipped while initializing or while no profile is assigned.
            if( !initInProgress && EditProfile != null )
            {
                this.setPkPropsVisibility();
            }
        }

        /// <summary>
        /// Reads the table schema through a data adapter and, when there is exactly one key column,
        /// sets the primary key field, its auto-value flag and, for auto-increment keys, a
        /// temporary key field, updating both the editor controls and EditProfile.
        /// </summary>
        private void calcPrimaryKeySettings_Click( object sender, EventArgs e )
        {
            try
            {
                // Schema detection needs a direct database connection, so the web service method
                // shows a warning and stops.
                if( EditProfile.DbConnectionMethod == DbConnectionMethod.WebService )
                {
                    XtraMessageBox.Show( Resources.NotValidWithWebServices, Resources.MsgBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    return;
                }
                var factory = DbProviderFactories.GetFactory( this.EditProfile.DbConnection.DbProviderResolved );
                var conn = factory.CreateConnection();
                conn.ConnectionString = this.EditProfile.DbConnection.ConnectionStringDecryptedResolved;
                var cmd = factory.CreateCommand();
                if( Provider.SupportsCommandTimeout( this.EditProfile.DbConnection.DbProviderResolved ) )
                    cmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                cmd.Connection = conn;
                // With user-defined SQL on, the schema comes from the resolved user-defined
                // select; otherwise it comes from Select * on the profile's table.
                if( this.EditProfile.Table.UseUserdefinedSqlCommand )
                    cmd.CommandText = this.EditProfile.Table.UserdefinedSelectCommandResolved;
                else
                    cmd.CommandText = $"Select * From {SqlCmdTextBuilder.GetTableName( this.EditProfile )}";

                var dataTable = new DataTable();
                var adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = cmd;
                // AddWithKey makes the adapter fill DataTable.PrimaryKey and column details such
                // as AutoIncrement, MaxLength and ReadOnly, which the checks below read.
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                // For the System.Data.Odbc provider the schema is taken from Fill with startRecord
                // 0 and maxRecords 1, reading at most one row; every other provider uses
                // FillSchema with SchemaType.Source.
                if( this.EditProfile.DbConnection.DbProviderResolved == "System.Data.Odbc" )
                    adapter.Fill( 0, 1, dataTable );
                else
                    adapter.FillSchema( dataTable, SchemaType.Source );
                if( dataTable.PrimaryKey.Length == 1 )
                {
                    // Rueckgabewert ist gueltig, setzen

                    var pkFields = ( (List<DbFieldProperties>)tableFieldsBindingSource.DataSource ).Where( f => !string.IsNullOrEmpty( f.Name ) && f.Name.Equals( dataTable.PrimaryKey[0].ColumnName, StringComparison.InvariantCultureIgnoreCase ) ).ToList();
                    pkIsAutoValueCheckEdit.Checked = dataTable.PrimaryKey[0].AutoIncrement;
                    primaryKeyGridLookUpEdit.EditValue = pkFields[0];
                    EditProfile.PkProperties.PkIsAutoValue = dataTable.PrimaryKey[0].AutoIncrement;
                    this.EditProfile.PkProperties.PrimaryKeyField = pkFields[0];
                    // An auto-increment key needs a temporary key field. The first field qualifies
                    // that exists in the schema, is a writable System.String column and has
                    // MaxLength of at least 8. For example, a 50-character text column qualifies,
                    // while a 5-character or read-only column does not. If none qualifies, an
                    // error is shown and TempKeyField is left unchanged.
                    if( dataTable.PrimaryKey[0].AutoIncrement )
                    {
                        var tmpFields = ( (List<DbFieldProperties>)tableFieldsBindingSource.DataSource ).Where( f => !string.IsNullOrEmpty( f.Name ) && dataTable.Columns.Contains( f.Name ) && dataTable.Columns[f.Name].MaxLength >= 8 && !dataTable.Columns[f.Name].ReadOnly && dataTable.Columns[f.Name].DataType.FullName == "System.String" ).ToList();
                        if( tmpFields.Count > 0 )
                        {
                            this.EditProfile.PkProperties.TempKeyField = tmpFields[0];
                            tempKeyGridLookUpEdit.EditValue = tmpFields[0];
                        }
                        else
                        {
                            XtraMessageBox.Show( Resources.NoTempAvailable, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        }
                    }
                    else if( EditProfile.DbConnection.DbProviderResolved == "System.Data.OracleClient" )
                    {
                        XtraMessageBox.Show( Resources.PrimaryKeyWithSequenzHint, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information );
                    }
                }
                else if( dataTable.PrimaryKey.Length > 1 )
                    XtraMessageBox.Show( Resources.SelectOnePrimaryKey, Resources.MsgBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                else
                    XtraMessageBox.Show( Resources.SelectPrimaryKey, Resources.MsgBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning );

            }
            catch( Exception ex )
            {
                XtraMessageBox.Show( ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }

        }

        private void refreshBodyFieldsPreviewButton_Click( object sender, EventArgs e )
        {
            this.refreshBodyFields();
        }

        /// <summary>
        /// Builds FieldCount numbered sample values from the BodyValueX resource, counting from 1
        /// (index 0 is formatted with 1), and passes them to GetBodyText. The result is set as HTML
        /// or as plain text depending on UseHtmlBody.
        /// </summary>
        private void refreshBodyFields()
        {
            var sampleReplacements = new string[BodyFieldSettings.FieldCount];

            for( var i = 0; i < BodyFieldSettings.FieldCount; i++ )
                sampleReplacements[i] = string.Format( Resources.BodyValueX, i + 1 );
            if( this.EditProfile.BodyFieldSettings.UseHtmlBody )
                numberedTextFieldsRichEditControl.HtmlText = this.EditProfile.BodyFieldSettings.GetBodyText( sampleReplacements );
            else
                numberedTextFieldsRichEditControl.Text = this.EditProfile.BodyFieldSettings.GetBodyText( sampleReplacements );

        }

        private void stdFieldsVisibilityComboBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( initInProgress )
                return;
            // The grid is rebuilt before the focused row is read, because the rebuild can change
            // which relation has focus.
            refreshStdFieldsGrid();
            // descitption für vorhandene Felder anzeigen
            try
            {
                var focusedRelation = stdFieldRelGridView.GetFocusedRow() as StdFieldRelation;
                if( focusedRelation != null )
                    this.stdFieldDescriptionMemoEdit.Text = focusedRelation.OutlookField.GetDescription();
            }
            catch( Exception )
            {
            }

        }

        private void refreshStdFieldsGrid()
        {
            // With no assigned relations, index 0 would show an empty grid, so the selection moves
            // to index 1.
            if( EditProfile.StdFieldRelations.AssignedFullList.Count <= 0 && stdFieldsVisibilityComboBox.SelectedIndex == 0 )
                stdFieldsVisibilityComboBox.SelectedIndex = 1;
            // Index 1 shows Major relations. Index 2 shows Major and Normal. Index 3 adds
            // relations with MarkingIndex 2. Index 4 shows all, except Legacy ones when
            // ShowLegacyOutlookFields is off. Relations with a DB field, or with a transformer
            // whose selector is valid without a relation, are always shown. At index 0 only those
            // show. For example, an unassigned Normal relation appears at indices 2 to 4 but not
            // at 1. ToList holds the same relation objects, so grid edits change the profile.
            stdFieldRelationBindingSource.DataSource = EditProfile.StdFieldRelations.Where( x => ( x.VisibilityLevel == StdFieldVisibilityLevel.Major && showPrimaryFields )
                                                                                                 || ( ( x.VisibilityLevel == StdFieldVisibilityLevel.Major || x.VisibilityLevel == StdFieldVisibilityLevel.Normal ) && showExtFields )
                                                                                                 || ( ( x.VisibilityLevel == StdFieldVisibilityLevel.Major || x.VisibilityLevel == StdFieldVisibilityLevel.Normal || x.MarkingIndex == 2 ) && showCombineFields )
                                                                                                 || ( showAllFields && !( x.VisibilityLevel == StdFieldVisibilityLevel.Legacy && !AppSettings.Default.ShowLegacyOutlookFields ) ) || x.HasDbField() || ( x.Transformer?.Selector.IsValidWithoutRelation ?? false ) ).ToList();
            stdFieldRelGridControl.RefreshDataSource();
        }

        /// <summary>
        /// The four show properties map combo indices 1 to 4 to the filter modes in
        /// refreshStdFieldsGrid; index 0 makes all of them false.
        /// </summary>
        private bool showPrimaryFields
        {
            get
            {
                return ( stdFieldsVisibilityComboBox.SelectedIndex == 1 );
            }
        }

        private bool showExtFields
        {
            get
            {
                return ( stdFieldsVisibilityComboBox.SelectedIndex == 2 );
            }
        }

        private bool showCombineFields
        {
            get
            {
                return ( stdFieldsVisibilityComboBox.SelectedIndex == 3 );
            }
        }
        private bool showAllFields
        {
            get
            {
                return ( stdFieldsVisibilityComboBox.SelectedIndex == 4 );
            }
        }

        private void contactLinkButton_Click( object sender, EventArgs e )
        {
            var dialog = new ContactLinkSettingsDialog( this.EditProfile );
            // The contact profile Uid is stored only when the dialog returns OK.
            if( dialog.ShowDialog() == DialogResult.OK )
            {
                EditProfile.ContactLinkSettings.ContactProfileUid = dialog.Uid;
            }
        }

        private void stdFieldRelGridView_KeyDown( object sender, KeyEventArgs e )
        {
            // Delete with no modifier on a DB field or transformer column opens that column's
            // editor with the Delete key; stdFieldRelGridControl_EditorKeyDown then clears it.
            // This two-step path lets Delete remove a mapping without first opening the editor.
            if( e.KeyCode == Keys.Delete && e.Modifiers == Keys.None )
            {
                if( stdFieldRelGridView.FocusedColumn.ColumnEdit == dbstdFieldGridLookUpEdit || stdFieldRelGridView.FocusedColumn.ColumnEdit == transformerStdRelButtonEdit )
                    stdFieldRelGridView.ShowEditorByKey( new KeyEventArgs( Keys.Delete ) );
            }
        }

        private void stdFieldRelGridControl_EditorKeyDown( object sender, KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Delete && e.Modifiers == Keys.None )
            {
                if( stdFieldRelGridView.ActiveEditor is GridLookUpEdit || stdFieldRelGridView.ActiveEditor is ButtonEdit )
                {
                    // Setting EditValue to null and then closing the editor commits the empty
                    // value to the focused relation, removing its DB field or transformer.
                    stdFieldRelGridView.ActiveEditor.EditValue = null;
                    stdFieldRelGridView.CloseEditor();
                }
            }
        }

        private void stdFieldRelGridView_FocusedRowChanged( object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e )
        {
            try
            {
                // The null-conditional operators leave the description empty when there is no
                // focused row or no Outlook field. If the focused row is not a StdFieldRelation,
                // the cast throws and the exception is ignored.
                if( !initInProgress )
                    this.stdFieldDescriptionMemoEdit.Text = ( (StdFieldRelation)stdFieldRelGridView.GetFocusedRow() )?.OutlookField?.GetDescription();
            }
            catch( Exception )
            {
            }
        }

        private void openStdFieldRelButton_Click( object sender, EventArgs e )
        {
            try
            {
                var dialog = new DevExpress.XtraEditors.XtraOpenFileDialog();
                dialog.Filter = $"{Resources.StdFieldRel}|*.SyncStdFieldRel";
                if( dialog.ShowDialog() == DialogResult.OK )
                {
                    // Imported relations are matched to the profile's relations by Outlook
                    // FieldName and ItemType. Profile relations not found in the file are left
                    // untouched.
                    var settings = Serializer.Load<List<StdFieldRelation>>( dialog.FileName );
                    var nonMatchingCount = 0;
                    foreach( StdFieldRelation importRelation in settings )
                    {
                        var relation = EditProfile.StdFieldRelations.Find( x => x.OutlookField.FieldName == importRelation.OutlookField.FieldName && x.OutlookField.ItemType == importRelation.OutlookField.ItemType );
                        // A mapping is applied only when its DB field is in the current table
                        // field list, as judged by List.Contains.
                        if( relation != null && ( (List<DbFieldProperties>)tableFieldsBindingSource.DataSource ).Contains( importRelation.DbField ) )
                        {
                            relation.DbField = importRelation.DbField;
                            relation.Transformer = importRelation.Transformer;
                        }
                        else
                        {
                            // When the imported DB field is not in the current table, an existing
                            // relation's mapping is cleared. Each such imported relation that had
                            // a DB field is counted. For example, a file with three mappings, one
                            // of which names a missing column, clears that relation, counts 1 and
                            // shows the hint.
                            if( relation != null )
                            {
                                relation.DbField = null;
                                relation.Transformer = null;
                            }
                            if( importRelation.HasDbField() )
                                nonMatchingCount++;
                        }

                    }
                    if( nonMatchingCount > 0 )
                    {
                        XtraMessageBox.Show( string.Format( Resources.RelNoValidHint, nonMatchingCount ), Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information );
                    }

                    this.stdFieldRelGridControl.RefreshDataSource();
                }
            }
            catch( Exception ex )
            {
                XtraMessageBox.Show( ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        private void saveStdFieldRelButton_Click( object sender, EventArgs e )
        {
            try
            {
                var dialog = new DevExpress.XtraEditors.XtraSaveFileDialog();
                dialog.Filter = $"{Resources.StdFieldRel}|*.SyncStdFieldRel";
                if( dialog.ShowDialog() == DialogResult.OK )
                {
                    // Saves every standard relation in the profile, assigned or not, whatever
                    // filter the grid currently shows.
                    Serializer.Save( EditProfile.StdFieldRelations, dialog.FileName );
                }
            }
            catch( Exception ex )
            {
                XtraMessageBox.Show( ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        private void transformerStdRelButtonEdit_ButtonClick( object sender, ButtonPressedEventArgs e )
        {
            var relation = stdFieldRelGridView.GetFocusedRow() as StdFieldRelation;
            if( relation != null )
            {
                var dialog = new PickTransformerDialog( relation.Transformer, this.EditProfile );
                dialog.ShowDialog();
                // After the dialog closes, the relation takes the dialog's
                // SelectedTransfomerProperties, and only the focused row is redrawn.
                relation.Transformer = dialog.SelectedTransfomerProperties;
                stdFieldRelGridView.RefreshRow( stdFieldRelGridView.FocusedRowHandle );
            }
        }

        private void autoStdRelButton_Click( object sender, EventArgs e )
        {
            try
            {
                if( EditProfile.StdFieldRelations.Count == 0 )
                    return;
                foreach( var item in EditProfile.StdFieldRelations )
                {
                    // For each relation, the first table field whose Name equals the Outlook
                    // FieldName exactly (case-sensitive, unlike the primary key match) becomes its
                    // DB field. Relations with no match keep their current mapping.
                    var found = ( (IEnumerable<DbFieldProperties>)tableFieldsBindingSource.DataSource ).FirstOrDefault( x => x.Name == item.OutlookField.FieldName );
                    if( found != null && !string.IsNullOrEmpty( found.Name ) )
                        item.DbField = found;
                }
                stdFieldRelGridControl.RefreshDataSource();
            }
            catch( Exception ex )
            {
                XtraMessageBox.Show( ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        private void userFieldRelGridView_KeyDown( object sender, KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Delete && e.Modifiers == Keys.None )
            {
                // Same two-step Delete handling as the standard field grid, here for the user
                // field DB lookup and transformer columns.
                if( userFieldRelGridView.FocusedColumn.ColumnEdit == dbFieldsGridLookUpEdit || userFieldRelGridView.FocusedColumn.ColumnEdit == transformerUserRelButtonEdit )
                    userFieldRelGridView.ShowEditorByKey( new KeyEventArgs( Keys.Delete ) );
            }
        }

        private void userFieldRelGridControl_EditorKeyDown( object sender, KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Delete && e.Modifiers == Keys.None )
            {
                if( userFieldRelGridView.ActiveEditor is GridLookUpEdit || userFieldRelGridView.ActiveEditor is ButtonEdit )
                {
                    // Commits null to the active user field editor, clearing that column of the
                    // focused relation.
                    userFieldRelGridView.ActiveEditor.EditValue = null;
                    userFieldRelGridView.CloseEditor();
                }
            }
        }

        private void addUserDefinedLinkButton_Click( object sender, EventArgs e )
        {
            var form = new AddUserDefinedLinkForm();
            if( form.ShowDialog() == DialogResult.OK )
            {
                // AddUserFields takes a list, so the single new field is wrapped in a one-element
                // list, and the grid is refreshed to show it.
                EditProfile.UserFieldRelations.AddUserFields( new List<UserFieldProperties>() { form.FieldProperties } );
                userFieldRelGridControl.RefreshDataSource();
            }
        }

        private void addUserDefinedFolderFieldsButton_Click( object sender, EventArgs e )
        {
            this.resfreshOutlookUserFieldList();
        }

        private void deleteUserDefinedLinkButton_Click( object sender, EventArgs e )
        {
            // Removes the selected rows through the grid view, which works on the bound user field
            // relations.
            this.userFieldRelGridView.DeleteSelectedRows();
        }

        private void deleteUserFieldRelButtonEdit_ButtonClick( object sender, ButtonPressedEventArgs e )
        {
            // Clears both the transformer and the DB field but keeps the relation row; only the
            // focused row is redrawn.
            var relation = (UserFieldRelation)userFieldRelGridView.GetFocusedRow();
            relation.Transformer = null;
            relation.DbField = null;

            this.userFieldRelGridView.RefreshRow( userFieldRelGridView.FocusedRowHandle );
        }
    }
}
