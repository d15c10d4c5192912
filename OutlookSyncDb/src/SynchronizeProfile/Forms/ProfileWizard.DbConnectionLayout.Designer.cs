using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            this.layoutControlItem104.Name = "layoutControlItem104";
            this.layoutControlItem104.Size = new System.Drawing.Size(255, 26);
            this.layoutControlItem104.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem104.TextVisible = false;
            this.layoutControlItem102.Control = this.ewsConnectionWizardButton;
            this.layoutControlItem102.Location = new System.Drawing.Point(255, 0);
            this.layoutControlItem102.Name = "layoutControlItem102";
            this.layoutControlItem102.Size = new System.Drawing.Size(256, 26);
            this.layoutControlItem102.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem102.TextVisible = false;
            resources.ApplyResources(this.rdoFolderLayoutControlGroup, "rdoFolderLayoutControlGroup");
            this.rdoFolderLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.rdoFolderPropertyGridLayoutControlItem});
            this.rdoFolderLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.rdoFolderLayoutControlGroup.Name = "rdoFolderLayoutControlGroup";
            this.rdoFolderLayoutControlGroup.Size = new System.Drawing.Size(769, 492);
            this.rdoFolderPropertyGridLayoutControlItem.Control = this.rdoFolderPropertyGridControl;
            resources.ApplyResources(this.rdoFolderPropertyGridLayoutControlItem, "rdoFolderPropertyGridLayoutControlItem");
            this.rdoFolderPropertyGridLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.rdoFolderPropertyGridLayoutControlItem.Name = "rdoFolderPropertyGridLayoutControlItem";
            this.rdoFolderPropertyGridLayoutControlItem.Size = new System.Drawing.Size(769, 492);
            this.rdoFolderPropertyGridLayoutControlItem.TextLocation =
            DevExpress.Utils.Locations.Left;
            this.rdoFolderPropertyGridLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.rdoFolderPropertyGridLayoutControlItem.TextVisible = false;
            resources.ApplyResources(this.ewsFolderTabLayoutControlGroup, "ewsFolderTabLayoutControlGroup");
            this.ewsFolderTabLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ewsFolderPropertyGridLayoutControlItem});
            this.ewsFolderTabLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.ewsFolderTabLayoutControlGroup.Name = "ewsFolderTabLayoutControlGroup";
            this.ewsFolderTabLayoutControlGroup.Size = new System.Drawing.Size(769, 492);
            this.ewsFolderPropertyGridLayoutControlItem.Control = this.ewsFolderPropertyGridControl;
            resources.ApplyResources(this.ewsFolderPropertyGridLayoutControlItem, "ewsFolderPropertyGridLayoutControlItem");
            this.ewsFolderPropertyGridLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.ewsFolderPropertyGridLayoutControlItem.Name = "ewsFolderPropertyGridLayoutControlItem";
            this.ewsFolderPropertyGridLayoutControlItem.Size = new System.Drawing.Size(769, 492);
            this.ewsFolderPropertyGridLayoutControlItem.TextLocation =
            DevExpress.Utils.Locations.Left;
            this.ewsFolderPropertyGridLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.ewsFolderPropertyGridLayoutControlItem.TextVisible = false;
            resources.ApplyResources(this.outlookOptionsLayoutControlGroup, "outlookOptionsLayoutControlGroup");
            this.outlookOptionsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem48});
            this.outlookOptionsLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.outlookOptionsLayoutControlGroup.Name = "outlookOptionsLayoutControlGroup";
            this.outlookOptionsLayoutControlGroup.Size = new System.Drawing.Size(769, 492);
            this.layoutControlItem48.Control = this.outlookSyncPropertiesPropertyGridControl;
            resources.ApplyResources(this.layoutControlItem48, "layoutControlItem48");
            this.layoutControlItem48.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem48.Name = "layoutControlItem48";
            this.layoutControlItem48.Size = new System.Drawing.Size(769, 492);
            this.layoutControlItem48.TextLocation =
            DevExpress.Utils.Locations.Left;
            this.layoutControlItem48.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem48.TextVisible = false;
            this.layoutControlItem3.Control = this.outlookPropertyDescriptionControl;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(793, 17);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(265, 538);
            this.layoutControlItem3.TextLocation =
            DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            this.layoutControlItem7.Control = this.outlookConnectionLabelControl;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(1058, 17);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            this.dbConnectionWizardPage.Controls.Add(this.layoutControl4);
            this.helpProvider1.SetHelpKeyword(this.dbConnectionWizardPage, resources.GetString("dbConnectionWizardPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.dbConnectionWizardPage, (System.Windows.Forms.HelpNavigator)resources.GetObject("dbConnectionWizardPage.HelpNavigator"));
            resources.ApplyResources(this.dbConnectionWizardPage, "dbConnectionWizardPage");
            this.dbConnectionWizardPage.Name = "dbConnectionWizardPage";
            this.helpProvider1.SetShowHelp(this.dbConnectionWizardPage, (bool)resources.GetObject("dbConnectionWizardPage.ShowHelp"));
            this.dbConnectionWizardPage.Tag = "";
            this.layoutControl4.AllowCustomization = false;
            this.layoutControl4.Controls.Add(this.showSharePointPreviewButton);
            this.layoutControl4.Controls.Add(this.labelControl16);
            this.layoutControl4.Controls.Add(this.labelControl13);
            this.layoutControl4.Controls.Add(this.ldapSettingsButton);
            this.layoutControl4.Controls.Add(this.editGetItemsRequestPropertiesButton);
            this.layoutControl4.Controls.Add(this.showDbWebservicePropertiesButton);
            this.layoutControl4.Controls.Add(this.dbConnectionMethodComboBoxEdit);
            this.layoutControl4.Controls.Add(this.labelControl4);
            this.layoutControl4.Controls.Add(this.databasePropertyDescriptionControl);
            this.layoutControl4.Controls.Add(this.pickDbConnectionButton);
            this.layoutControl4.Controls.Add(this.tablePropertyGridControl);
            this.layoutControl4.Controls.Add(this.loadSharePointListTitlesButton);
            this.layoutControl4.Controls.Add(this.dbSharePointPropertyGridControl);
            this.layoutControl4.Controls.Add(this.loadSharePointFieldsButton);
            this.layoutControl4.Controls.Add(this.dbConnectionPropertyGridControl);
            resources.ApplyResources(this.layoutControl4, "layoutControl4");
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(983, 310, 915, 705);
            this.layoutControl4.Root = this.layoutControlGroup4;
            this.showSharePointPreviewButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("showSharePointPreviewButton.ImageOptions.ImageIndex")));
            this.showSharePointPreviewButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.showSharePointPreviewButton, "showSharePointPreviewButton");
            this.showSharePointPreviewButton.Name = "showSharePointPreviewButton";
            this.showSharePointPreviewButton.StyleController = this.layoutControl4;
            this.showSharePointPreviewButton.Click += new System.EventHandler(this.showSharePointPreviewButton_Click);
            resources.ApplyResources(this.labelControl16, "labelControl16");
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.StyleController = this.layoutControl4;
            resources.ApplyResources(this.labelControl13, "labelControl13");
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.StyleController = this.layoutControl4;
            this.ldapSettingsButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("ldapSettingsButton.ImageOptions.ImageIndex")));
            this.ldapSettingsButton.ImageOptions.ImageList = this.svgImageCollectionLarge;
            resources.ApplyResources(this.ldapSettingsButton, "ldapSettingsButton");
            this.ldapSettingsButton.Name = "ldapSettingsButton";
            this.ldapSettingsButton.StyleController = this.layoutControl4;
            this.ldapSettingsButton.Click += new System.EventHandler(this.ldapSettingsButton_Click);
            this.editGetItemsRequestPropertiesButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("editGetItemsRequestPropertiesButton.ImageOptions.ImageIndex")));
            this.editGetItemsRequestPropertiesButton.ImageOptions.ImageList = this.svgImageCollectionLarge;
            resources.ApplyResources(this.editGetItemsRequestPropertiesButton, "editGetItemsRequestPropertiesButton");
            this.editGetItemsRequestPropertiesButton.Name = "editGetItemsRequestPropertiesButton";
            this.editGetItemsRequestPropertiesButton.StyleController = this.layoutControl4;
            this.editGetItemsRequestPropertiesButton.Click += new System.EventHandler(this.editGetItemsRequestPropertiesButton_Click);
            this.showDbWebservicePropertiesButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("showDbWebservicePropertiesButton.ImageOptions.ImageIndex")));
            this.showDbWebservicePropertiesButton.ImageOptions.ImageList = this.svgImageCollectionLarge;
            resources.ApplyResources(this.showDbWebservicePropertiesButton, "showDbWebservicePropertiesButton");
            this.showDbWebservicePropertiesButton.Name = "showDbWebservicePropertiesButton";
            this.showDbWebservicePropertiesButton.StyleController = this.layoutControl4;
            this.showDbWebservicePropertiesButton.Click += new System.EventHandler(this.showDbWebservicePropertiesButton_Click);
            this.dbConnectionMethodComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "DbConnectionMethod", true));
            resources.ApplyResources(this.dbConnectionMethodComboBoxEdit, "dbConnectionMethodComboBoxEdit");
            this.dbConnectionMethodComboBoxEdit.MenuManager = this.barManager1;
            this.dbConnectionMethodComboBoxEdit.Name = "dbConnectionMethodComboBoxEdit";
            this.dbConnectionMethodComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dbConnectionMethodComboBoxEdit.Properties.Buttons"))))});
            this.dbConnectionMethodComboBoxEdit.StyleController = this.layoutControl4;
            this.dbConnectionMethodComboBoxEdit.EditValueChanged += new System.EventHandler(this.dbConnectionMethodComboBoxEdit_EditValueChanged);
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.StyleController = this.layoutControl4;
            resources.ApplyResources(this.databasePropertyDescriptionControl, "databasePropertyDescriptionControl");
            this.databasePropertyDescriptionControl.Name = "databasePropertyDescriptionControl";
            this.databasePropertyDescriptionControl.PropertyGrid = this.dbConnectionPropertyGridControl;
            this.helpProvider1.SetShowHelp(this.databasePropertyDescriptionControl, (bool)resources.GetObject("databasePropertyDescriptionControl.ShowHelp"));
            this.databasePropertyDescriptionControl.StyleController = this.layoutControl4;
            this.databasePropertyDescriptionControl.TabStop = false;
            resources.ApplyResources(this.dbConnectionPropertyGridControl, "dbConnectionPropertyGridControl");
            this.dbConnectionPropertyGridControl.AutoGenerateRows = false;
            this.dbConnectionPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.dbConnectionPropertyGridControl.Name = "dbConnectionPropertyGridControl";
            this.dbConnectionPropertyGridControl.OptionsBehavior.PropertySort =
            DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.dbConnectionPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance =
            DevExpress.Utils.DefaultBoolean.True;
            this.dbConnectionPropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.dbConnectionPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.useUserdefinedQuotesCheckEdit,
            this.scriptMemoEdit,
            this.repositoryItemCheckEdit1});
            this.dbConnectionPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbConnectionPropertiesCategoryRow,
            this.dbConnectionSqlScriptsCategory,
            this.connectionCategoryRow});
            this.helpProvider1.SetShowHelp(this.dbConnectionPropertyGridControl, (bool)resources.GetObject("dbConnectionPropertyGridControl.ShowHelp"));
            this.dbConnectionPropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.dbConnectionPropertyGridControl_CellValueChanged);
            this.dbConnectionPropertyGridControl.Enter += new System.EventHandler(this.dbConnectionPropertyGridControl_Enter);
            resources.ApplyResources(this.useUserdefinedQuotesCheckEdit, "useUserdefinedQuotesCheckEdit");
            this.useUserdefinedQuotesCheckEdit.Name = "useUserdefinedQuotesCheckEdit";
            this.scriptMemoEdit.LinesCount = 5;
            this.scriptMemoEdit.Name = "scriptMemoEdit";
            this.scriptMemoEdit.ScrollBars =
                System.Windows.Forms.ScrollBars.Both;
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.dbConnectionPropertiesCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.useConnectionFromDynDbRow,
            this.alternativeDbSchemaComputingRow});
            this.dbConnectionPropertiesCategoryRow.Name = "dbConnectionPropertiesCategoryRow";
            this.dbConnectionPropertiesCategoryRow.Properties.Caption = resources.GetString("dbConnectionPropertiesCategoryRow.Properties.Caption");
            this.useConnectionFromDynDbRow.Name = "useConnectionFromDynDbRow";
            this.useConnectionFromDynDbRow.Properties.Caption = resources.GetString("useConnectionFromDynDbRow.Properties.Caption");
            this.useConnectionFromDynDbRow.Properties.FieldName = "UseConnectionFromDynDb";
            this.useConnectionFromDynDbRow.Properties.RowEdit = this.repositoryItemCheckEdit1;
            this.alternativeDbSchemaComputingRow.Name = "alternativeDbSchemaComputingRow";
            this.alternativeDbSchemaComputingRow.Properties.Caption = resources.GetString("alternativeDbSchemaComputingRow.Properties.Caption");
            this.alternativeDbSchemaComputingRow.Properties.FieldName = "AlternativeDbSchemaComputing";
            this.alternativeDbSchemaComputingRow.Properties.RowEdit = this.repositoryItemCheckEdit1;
            this.dbConnectionSqlScriptsCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.initScriptEditorRow,
            this.afterSyncScriptEditorRow,
            this.errorSqlScriptRow,
            this.afterInsertAttachmentsScriptRow,
            this.uniqueIdSqlCmdRow,
            this.globalAppointmentIdSqlCmdRow,
            this.modifyBodyForImgAttachmentsScriptRow});
            this.dbConnectionSqlScriptsCategory.Name = "dbConnectionSqlScriptsCategory";
            this.dbConnectionSqlScriptsCategory.Properties.Caption = resources.GetString("dbConnectionSqlScriptsCategory.Properties.Caption");
            this.initScriptEditorRow.Name = "initScriptEditorRow";
            this.initScriptEditorRow.Properties.Caption = resources.GetString("initScriptEditorRow.Properties.Caption");
            this.initScriptEditorRow.Properties.FieldName = "InitSqlScript";
            this.initScriptEditorRow.Properties.RowEdit = this.scriptMemoEdit;
            this.afterSyncScriptEditorRow.Name = "afterSyncScriptEditorRow";
            this.afterSyncScriptEditorRow.Properties.Caption = resources.GetString("afterSyncScriptEditorRow.Properties.Caption");
            this.afterSyncScriptEditorRow.Properties.FieldName = "AfterSyncScript";
            this.afterSyncScriptEditorRow.Properties.RowEdit = this.scriptMemoEdit;
            this.errorSqlScriptRow.Name = "errorSqlScriptRow";
            this.errorSqlScriptRow.Properties.Caption = resources.GetString("errorSqlScriptRow.Properties.Caption");
            this.errorSqlScriptRow.Properties.FieldName = "ErrorSqlScript";
            this.errorSqlScriptRow.Properties.RowEdit = this.scriptMemoEdit;
            this.afterInsertAttachmentsScriptRow.Name = "afterInsertAttachmentsScriptRow";
            this.afterInsertAttachmentsScriptRow.Properties.Caption = resources.GetString("afterInsertAttachmentsScriptRow.Properties.Caption");
            this.afterInsertAttachmentsScriptRow.Properties.FieldName = "AfterInsertAttachmentsScript";
            this.afterInsertAttachmentsScriptRow.Properties.RowEdit = this.scriptMemoEdit;
            this.uniqueIdSqlCmdRow.Name = "uniqueIdSqlCmdRow";
            this.uniqueIdSqlCmdRow.Properties.Caption = resources.GetString("uniqueIdSqlCmdRow.Properties.Caption");
            this.uniqueIdSqlCmdRow.Properties.FieldName = "UniqueIdSqlCmd";
            this.uniqueIdSqlCmdRow.Properties.RowEdit = this.scriptMemoEdit;
            this.globalAppointmentIdSqlCmdRow.Name = "globalAppointmentIdSqlCmdRow";
            this.globalAppointmentIdSqlCmdRow.Properties.Caption = resources.GetString("globalAppointmentIdSqlCmdRow.Properties.Caption");
            this.globalAppointmentIdSqlCmdRow.Properties.FieldName = "GlobalAppointmentIdSqlCmd";
            this.globalAppointmentIdSqlCmdRow.Properties.RowEdit = this.scriptMemoEdit;
            this.modifyBodyForImgAttachmentsScriptRow.Name = "modifyBodyForImgAttachmentsScriptRow";
            this.modifyBodyForImgAttachmentsScriptRow.Properties.Caption = resources.GetString("modifyBodyForImgAttachmentsScriptRow.Properties.Caption");
            this.modifyBodyForImgAttachmentsScriptRow.Properties.FieldName = "ModifyBodyForImgAttachmentsScript";
            this.modifyBodyForImgAttachmentsScriptRow.Properties.RowEdit = this.scriptMemoEdit;
            this.connectionCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbConnectionQuotesCategory,
            this.dbConnectionInfoCategory});
            this.connectionCategoryRow.Name = "connectionCategoryRow";
            this.connectionCategoryRow.Properties.Caption = resources.GetString("connectionCategoryRow.Properties.Caption");
            this.dbConnectionQuotesCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.useUserdefinedQuoteFixEditorRow});
            this.dbConnectionQuotesCategory.Name = "dbConnectionQuotesCategory";
            this.dbConnectionQuotesCategory.Properties.Caption = resources.GetString("dbConnectionQuotesCategory.Properties.Caption");
            this.useUserdefinedQuoteFixEditorRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.quotePrefixEditorRow,
            this.quoteSuffixEditorRow});
            this.useUserdefinedQuoteFixEditorRow.Name = "useUserdefinedQuoteFixEditorRow";
            this.useUserdefinedQuoteFixEditorRow.Properties.Caption = resources.GetString("useUserdefinedQuoteFixEditorRow.Properties.Caption");
            this.useUserdefinedQuoteFixEditorRow.Properties.FieldName = "UseUserdefinedQuoteFix";
            this.useUserdefinedQuoteFixEditorRow.Properties.RowEdit = this.useUserdefinedQuotesCheckEdit;
            this.quotePrefixEditorRow.Name = "quotePrefixEditorRow";
            this.quotePrefixEditorRow.Properties.Caption = resources.GetString("quotePrefixEditorRow.Properties.Caption");
            this.quotePrefixEditorRow.Properties.FieldName = "QuotePrefix";
            this.quoteSuffixEditorRow.Name = "quoteSuffixEditorRow";
            this.quoteSuffixEditorRow.Properties.Caption = resources.GetString("quoteSuffixEditorRow.Properties.Caption");
            this.quoteSuffixEditorRow.Properties.FieldName = "QuoteSuffix";
            this.dbConnectionInfoCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbProviderEditorRow,
            this.connectionStringEditorRow});
            this.dbConnectionInfoCategory.Name = "dbConnectionInfoCategory";
            this.dbConnectionInfoCategory.Properties.Caption = resources.GetString("dbConnectionInfoCategory.Properties.Caption");
            this.dbProviderEditorRow.Name = "dbProviderEditorRow";
            this.dbProviderEditorRow.Properties.Caption = resources.GetString("dbProviderEditorRow.Properties.Caption");
            this.dbProviderEditorRow.Properties.FieldName = "DbProvider";
            this.dbProviderEditorRow.Properties.ReadOnly =
            true;
            this.connectionStringEditorRow.Name = "connectionStringEditorRow";
            this.connectionStringEditorRow.Properties.Caption = resources.GetString("connectionStringEditorRow.Properties.Caption");
            this.connectionStringEditorRow.Properties.FieldName = "ConnectionStringPasswordHidden";
            this.connectionStringEditorRow.Properties.ReadOnly =
            true;
            resources.ApplyResources(this.pickDbConnectionButton, "pickDbConnectionButton");
            this.pickDbConnectionButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("pickDbConnectionButton.ImageOptions.ImageIndex")));
            this.pickDbConnectionButton.ImageOptions.ImageList = this.svgImageCollectionLarge;
            this.pickDbConnectionButton.Name = "pickDbConnectionButton";
            this.helpProvider1.SetShowHelp(this.pickDbConnectionButton, (bool)resources.GetObject("pickDbConnectionButton.ShowHelp"));
            this.pickDbConnectionButton.StyleController = this.layoutControl4;
            this.pickDbConnectionButton.Click += new System.EventHandler(this.pickDbConnection_Click);
            resources.ApplyResources(this.tablePropertyGridControl, "tablePropertyGridControl");
            this.tablePropertyGridControl.AutoGenerateRows = false;
            this.tablePropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.tablePropertyGridControl.Name = "tablePropertyGridControl";
            this.tablePropertyGridControl.OptionsBehavior.PropertySort =
            DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.tablePropertyGridControl.OptionsView.AllowReadOnlyRowAppearance =
            DevExpress.Utils.DefaultBoolean.True;
            this.tablePropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.tablePropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.tableNameGridLookUpEdit,
            this.useUserdefinedSqlCommandCheckEdit,
            this.tableFilterButtonEdit,
            this.editUserdefinedSelectCommandButtonEdit,
            this.editContactGroupSyncSqlTextButtonEdit});
            this.tablePropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.generalCategoryRow,
            this.tableCategoryRow,
            this.contactGroupSyncSqlCategory});
            this.helpProvider1.SetShowHelp(this.tablePropertyGridControl, (bool)resources.GetObject("tablePropertyGridControl.ShowHelp"));
            this.tablePropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.tablePropertyGridControl_CellValueChanged);
            this.tablePropertyGridControl.Enter += new System.EventHandler(this.dbConnectionPropertyGridControl_Enter);
            this.tableNameGridLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tableNameGridLookUpEdit.Buttons"))))});
            this.tableNameGridLookUpEdit.DataSource = this.tablesBindingSource;
            this.tableNameGridLookUpEdit.Name = "tableNameGridLookUpEdit";
            this.tableNameGridLookUpEdit.PopupView = this.gridView3;
            this.tableNameGridLookUpEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.tableNameGridLookUpEdit_QueryPopUp);
            this.tablesBindingSource.DataSource = typeof(TelteZa.SharedDb.TableOrViewEx);
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType1,
            this.colName5,
            this.colSchema1});
            this.gridView3.FocusRectStyle =
            DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.colType1.FieldName = "Type";
            this.colType1.Name = "colType1";
            resources.ApplyResources(this.colType1, "colType1");
            this.colName5.FieldName = "Name";
            this.colName5.Name = "colName5";
            resources.ApplyResources(this.colName5, "colName5");
            this.colSchema1.FieldName = "Schema";
            this.colSchema1.Name = "colSchema1";
            resources.ApplyResources(this.colSchema1, "colSchema1");
            resources.ApplyResources(this.useUserdefinedSqlCommandCheckEdit, "useUserdefinedSqlCommandCheckEdit");
            this.useUserdefinedSqlCommandCheckEdit.Name = "useUserdefinedSqlCommandCheckEdit";
            this.tableFilterButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tableFilterButtonEdit.Buttons"))), resources.GetString("tableFilterButtonEdit.Buttons1"), ((int)(resources.GetObject("tableFilterButtonEdit.Buttons2"))), ((bool)(resources.GetObject("tableFilterButtonEdit.Buttons3"))), ((bool)(resources.GetObject("tableFilterButtonEdit.Buttons4"))), ((bool)(resources.GetObject("tableFilterButtonEdit.Buttons5"))), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("tableFilterButtonEdit.Buttons6"), resources.GetObject("tableFilterButtonEdit.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("tableFilterButtonEdit.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("tableFilterButtonEdit.Buttons9"))))});
            this.tableFilterButtonEdit.Mask.EditMask = resources.GetString("tableFilterButtonEdit.Mask.EditMask");
            this.tableFilterButtonEdit.Name = "tableFilterButtonEdit";
            this.tableFilterButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tableFilterMemoExEdit_ButtonClick);
            this.editUserdefinedSelectCommandButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editUserdefinedSelectCommandButtonEdit.Buttons"))), resources.GetString("editUserdefinedSelectCommandButtonEdit.Buttons1"), ((int)(resources.GetObject("editUserdefinedSelectCommandButtonEdit.Buttons2"))), ((bool)(resources.GetObject("editUserdefinedSelectCommandButtonEdit.Buttons3"))), ((bool)(resources.GetObject("editUserdefinedSelectCommandButtonEdit.Buttons4"))), ((bool)(resources.GetObject("editUserdefinedSelectCommandButtonEdit.Buttons5"))), editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, resources.GetString("editUserdefinedSelectCommandButtonEdit.Buttons6"), resources.GetObject("editUserdefinedSelectCommandButtonEdit.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("editUserdefinedSelectCommandButtonEdit.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("editUserdefinedSelectCommandButtonEdit.Buttons9"))))});
            this.editUserdefinedSelectCommandButtonEdit.Name = "editUserdefinedSelectCommandButtonEdit";
            this.editUserdefinedSelectCommandButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.editUserdefinedSelectCommandButtonEdit_ButtonClick);
            resources.ApplyResources(this.editContactGroupSyncSqlTextButtonEdit, "editContactGroupSyncSqlTextButtonEdit");
            this.editContactGroupSyncSqlTextButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editContactGroupSyncSqlTextButtonEdit.Buttons"))), resources.GetString("editContactGroupSyncSqlTextButtonEdit.Buttons1"), ((int)(resources.GetObject("editContactGroupSyncSqlTextButtonEdit.Buttons2"))), ((bool)(resources.GetObject("editContactGroupSyncSqlTextButtonEdit.Buttons3"))), ((bool)(resources.GetObject("editContactGroupSyncSqlTextButtonEdit.Buttons4"))), ((bool)(resources.GetObject("editContactGroupSyncSqlTextButtonEdit.Buttons5"))), editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, resources.GetString("editContactGroupSyncSqlTextButtonEdit.Buttons6"), resources.GetObject("editContactGroupSyncSqlTextButtonEdit.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("editContactGroupSyncSqlTextButtonEdit.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("editContactGroupSyncSqlTextButtonEdit.Buttons9"))))});
            this.editContactGroupSyncSqlTextButtonEdit.Name = "editContactGroupSyncSqlTextButtonEdit";
            this.editContactGroupSyncSqlTextButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.editContactGroupSyncSqlTextButtonEdit_ButtonClick);
            this.generalCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.useUserdefinedSqlCommandeditorRow});
            this.generalCategoryRow.Name = "generalCategoryRow";
            this.generalCategoryRow.Properties.Caption = resources.GetString("generalCategoryRow.Properties.Caption");
            this.useUserdefinedSqlCommandeditorRow.Name = "useUserdefinedSqlCommandeditorRow";
            this.useUserdefinedSqlCommandeditorRow.Properties.Caption = resources.GetString("useUserdefinedSqlCommandeditorRow.Properties.Caption");
            this.useUserdefinedSqlCommandeditorRow.Properties.FieldName = "UseUserdefinedSqlCommand";
            this.useUserdefinedSqlCommandeditorRow.Properties.RowEdit = this.useUserdefinedSqlCommandCheckEdit;
            this.tableCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.tableNameEditorRow,
            this.tableFilterEditorRow,
            this.userdefinedSelectCommandRow});
            this.tableCategoryRow.Name = "tableCategoryRow";
            this.tableCategoryRow.Properties.Caption = resources.GetString("tableCategoryRow.Properties.Caption");
            this.tableNameEditorRow.Name = "tableNameEditorRow";
            this.tableNameEditorRow.Properties.Caption = resources.GetString("tableNameEditorRow.Properties.Caption");
            this.tableNameEditorRow.Properties.FieldName = "TableOrView";
            this.tableNameEditorRow.Properties.RowEdit = this.tableNameGridLookUpEdit;
            this.tableFilterEditorRow.Name = "tableFilterEditorRow";
            this.tableFilterEditorRow.Properties.Caption = resources.GetString("tableFilterEditorRow.Properties.Caption");
            this.tableFilterEditorRow.Properties.FieldName = "FilterText";
            this.tableFilterEditorRow.Properties.RowEdit = this.tableFilterButtonEdit;
            this.userdefinedSelectCommandRow.Name = "userdefinedSelectCommandRow";
            this.userdefinedSelectCommandRow.Properties.Caption = resources.GetString("userdefinedSelectCommandRow.Properties.Caption");
            this.userdefinedSelectCommandRow.Properties.FieldName = "UserdefinedSelectCommand";
            this.userdefinedSelectCommandRow.Properties.RowEdit = this.editUserdefinedSelectCommandButtonEdit;
            this.contactGroupSyncSqlCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.contactGroupSyncSelectCommandRow});
            this.contactGroupSyncSqlCategory.Name = "contactGroupSyncSqlCategory";
            this.contactGroupSyncSqlCategory.Properties.Caption = resources.GetString("contactGroupSyncSqlCategory.Properties.Caption");
            this.contactGroupSyncSelectCommandRow.Name = "contactGroupSyncSelectCommandRow";
            this.contactGroupSyncSelectCommandRow.Properties.Caption = resources.GetString("contactGroupSyncSelectCommandRow.Properties.Caption");
            this.contactGroupSyncSelectCommandRow.Properties.FieldName = "ContactGroupSyncSelectCommand";
            this.contactGroupSyncSelectCommandRow.Properties.RowEdit = this.editContactGroupSyncSqlTextButtonEdit;
            this.loadSharePointListTitlesButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("loadSharePointListTitlesButton.ImageOptions.ImageIndex")));
            this.loadSharePointListTitlesButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.loadSharePointListTitlesButton, "loadSharePointListTitlesButton");
            this.loadSharePointListTitlesButton.Name = "loadSharePointListTitlesButton";
            this.loadSharePointListTitlesButton.StyleController = this.layoutControl4;
            this.loadSharePointListTitlesButton.Click += new System.EventHandler(this.LoadSharePointListTitlesButton_Click);
            resources.ApplyResources(this.dbSharePointPropertyGridControl, "dbSharePointPropertyGridControl");
            this.dbSharePointPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.dbSharePointPropertyGridControl.Name = "dbSharePointPropertyGridControl";
            this.dbSharePointPropertyGridControl.OptionsBehavior.PropertySort =
            DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.dbSharePointPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance =
            DevExpress.Utils.DefaultBoolean.True;
            this.dbSharePointPropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.dbSharePointPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.isSharePointOnlineCheckEdit,
            this.dbSharePointListTitleComboBox,
            this.sharePointPasswordTextEdit,
            this.viewXmlQueryMemoEdit,
            this.dbSharePointFieldsComboBox});
            this.dbSharePointPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.sharePointGeneralCategory,
            this.sharePointAuthentificationCategory,
            this.sharePointQueryCategory,
            this.dbSharePointContactGroupCategory,
            this.sharePointInfoCategory});
            this.dbSharePointPropertyGridControl.Enter += new System.EventHandler(this.dbConnectionPropertyGridControl_Enter);
            resources.ApplyResources(this.isSharePointOnlineCheckEdit, "isSharePointOnlineCheckEdit");
            this.isSharePointOnlineCheckEdit.Name = "isSharePointOnlineCheckEdit";
            resources.ApplyResources(this.dbSharePointListTitleComboBox, "dbSharePointListTitleComboBox");
            this.dbSharePointListTitleComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dbSharePointListTitleComboBox.Buttons"))))});
            this.dbSharePointListTitleComboBox.Name = "dbSharePointListTitleComboBox";
            resources.ApplyResources(this.sharePointPasswordTextEdit, "sharePointPasswordTextEdit");
            this.sharePointPasswordTextEdit.Name = "sharePointPasswordTextEdit";
            this.sharePointPasswordTextEdit.PasswordChar = '*';
            this.viewXmlQueryMemoEdit.LinesCount = 8;
            this.viewXmlQueryMemoEdit.Name = "viewXmlQueryMemoEdit";
            resources.ApplyResources(this.dbSharePointFieldsComboBox, "dbSharePointFieldsComboBox");
            this.dbSharePointFieldsComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dbSharePointFieldsComboBox.Buttons"))))});
            this.dbSharePointFieldsComboBox.Name = "dbSharePointFieldsComboBox";
            this.sharePointGeneralCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbSharePointWebFullUrlRow,
            this.dbSharePointListTitleRow});
            this.sharePointGeneralCategory.Name = "sharePointGeneralCategory";
            this.sharePointGeneralCategory.Properties.Caption = resources.GetString("sharePointGeneralCategory.Properties.Caption");
            this.dbSharePointWebFullUrlRow.Name = "dbSharePointWebFullUrlRow";
            this.dbSharePointWebFullUrlRow.Properties.Caption = resources.GetString("dbSharePointWebFullUrlRow.Properties.Caption");
            this.dbSharePointWebFullUrlRow.Properties.FieldName = "WebFullUrl";
            this.dbSharePointListTitleRow.Name = "dbSharePointListTitleRow";
            this.dbSharePointListTitleRow.Properties.Caption = resources.GetString("dbSharePointListTitleRow.Properties.Caption");
            this.dbSharePointListTitleRow.Properties.FieldName = "ListTitle";
            this.dbSharePointListTitleRow.Properties.RowEdit = this.dbSharePointListTitleComboBox;
            this.sharePointAuthentificationCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbSharePointUsernameRow,
            this.dbSharePointDomainRow,
            this.dbSharePointPasswordRow,
            this.dbSharePointIsSharePointOnlineRow});
            this.sharePointAuthentificationCategory.Name = "sharePointAuthentificationCategory";
            this.sharePointAuthentificationCategory.Properties.Caption = resources.GetString("sharePointAuthentificationCategory.Properties.Caption");
            this.dbSharePointUsernameRow.Name = "dbSharePointUsernameRow";
            this.dbSharePointUsernameRow.Properties.Caption = resources.GetString("dbSharePointUsernameRow.Properties.Caption");
            this.dbSharePointUsernameRow.Properties.FieldName = "Username";
            this.dbSharePointDomainRow.Name = "dbSharePointDomainRow";
            this.dbSharePointDomainRow.Properties.Caption = resources.GetString("dbSharePointDomainRow.Properties.Caption");
            this.dbSharePointDomainRow.Properties.FieldName = "Domain";
            this.dbSharePointPasswordRow.Name = "dbSharePointPasswordRow";
            this.dbSharePointPasswordRow.Properties.Caption = resources.GetString("dbSharePointPasswordRow.Properties.Caption");
            this.dbSharePointPasswordRow.Properties.FieldName = "Password";
            this.dbSharePointPasswordRow.Properties.RowEdit = this.sharePointPasswordTextEdit;
            this.dbSharePointIsSharePointOnlineRow.Name = "dbSharePointIsSharePointOnlineRow";
            this.dbSharePointIsSharePointOnlineRow.Properties.Caption = resources.GetString("dbSharePointIsSharePointOnlineRow.Properties.Caption");
            this.dbSharePointIsSharePointOnlineRow.Properties.FieldName = "IsSharePointOnline";
            this.dbSharePointIsSharePointOnlineRow.Properties.RowEdit = this.isSharePointOnlineCheckEdit;
            this.sharePointQueryCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbSharePointViewXmlQueryRow});
            this.sharePointQueryCategory.Name = "sharePointQueryCategory";
            this.sharePointQueryCategory.Properties.Caption = resources.GetString("sharePointQueryCategory.Properties.Caption");
            this.dbSharePointViewXmlQueryRow.Name = "dbSharePointViewXmlQueryRow";
            this.dbSharePointViewXmlQueryRow.Properties.Caption = resources.GetString("dbSharePointViewXmlQueryRow.Properties.Caption");
            this.dbSharePointViewXmlQueryRow.Properties.FieldName = "ViewXmlQuery";
            this.dbSharePointViewXmlQueryRow.Properties.RowEdit = this.viewXmlQueryMemoEdit;
            this.dbSharePointContactGroupCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbSharePointMemberNameRow,
            this.dbSharePointMemberMailAddressRow,
            this.dbSharePointGroupNameRow});
            this.dbSharePointContactGroupCategory.Name = "dbSharePointContactGroupCategory";
            this.dbSharePointContactGroupCategory.Properties.Caption = resources.GetString("dbSharePointContactGroupCategory.Properties.Caption");
            this.dbSharePointMemberNameRow.Name = "dbSharePointMemberNameRow";
            this.dbSharePointMemberNameRow.Properties.Caption = resources.GetString("dbSharePointMemberNameRow.Properties.Caption");
            this.dbSharePointMemberNameRow.Properties.FieldName = "MemberName";
            this.dbSharePointMemberNameRow.Properties.RowEdit = this.dbSharePointFieldsComboBox;
            this.dbSharePointMemberMailAddressRow.Name = "dbSharePointMemberMailAddressRow";
            this.dbSharePointMemberMailAddressRow.Properties.Caption = resources.GetString("dbSharePointMemberMailAddressRow.Properties.Caption");
            this.dbSharePointMemberMailAddressRow.Properties.FieldName = "MemberMailAddress";
            this.dbSharePointMemberMailAddressRow.Properties.RowEdit = this.dbSharePointFieldsComboBox;
            this.dbSharePointGroupNameRow.Name = "dbSharePointGroupNameRow";
            this.dbSharePointGroupNameRow.Properties.Caption = resources.GetString("dbSharePointGroupNameRow.Properties.Caption");
            this.dbSharePointGroupNameRow.Properties.FieldName = "GroupName";
            this.dbSharePointGroupNameRow.Properties.RowEdit = this.dbSharePointFieldsComboBox;
            this.sharePointInfoCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbSharePointFieldsRow,
            this.dbSharePointHasFieldsRow});
            this.sharePointInfoCategory.Name = "sharePointInfoCategory";
            this.sharePointInfoCategory.Properties.Caption = resources.GetString("sharePointInfoCategory.Properties.Caption");
            this.dbSharePointFieldsRow.Name = "dbSharePointFieldsRow";
            this.dbSharePointFieldsRow.Properties.Caption = resources.GetString("dbSharePointFieldsRow.Properties.Caption");
            this.dbSharePointFieldsRow.Properties.FieldName = "Fields";
            this.dbSharePointHasFieldsRow.Name = "dbSharePointHasFieldsRow";
            this.dbSharePointHasFieldsRow.Properties.Caption = resources.GetString("dbSharePointHasFieldsRow.Properties.Caption");
            this.dbSharePointHasFieldsRow.Properties.FieldName = "HasFields";
            this.loadSharePointFieldsButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("loadSharePointFieldsButton.ImageOptions.ImageIndex")));
        }
    }
}
