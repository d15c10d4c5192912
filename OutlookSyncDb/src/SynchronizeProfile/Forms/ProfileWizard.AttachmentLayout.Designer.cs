
namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    partial class ProfileWizard
    {
        private void InitializeComponentPart10()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            resources.ApplyResources(this.dynamicProfileAdGroupCategoryRow, "dynamicProfileAdGroupCategoryRow");
            this.dynamicProfileAdGroupNameRow.Name = "dynamicProfileAdGroupNameRow";
            this.dynamicProfileAdGroupNameRow.Properties.Caption = resources.GetString("dynamicProfileAdGroupNameRow.Properties.Caption");
            this.dynamicProfileAdGroupNameRow.Properties.FieldName = "AdGroupName";
            this.dynamicProfileAdGroupNameRow.Properties.RowEdit = this.adGroupButtonEdit;
            this.dynamicProfileAdGroupMemberTextReplacementsRow.Name = "dynamicProfileAdGroupMemberTextReplacementsRow";
            this.dynamicProfileAdGroupMemberTextReplacementsRow.Properties.Caption = resources.GetString("dynamicProfileAdGroupMemberTextReplacementsRow.Properties.Caption");
            this.dynamicProfileAdGroupMemberTextReplacementsRow.Properties.FieldName = "AdGroupMemberTextReplacements";
            this.dynamicProfileAdPropertyNamesRow.Name = "dynamicProfileAdPropertyNamesRow";
            this.dynamicProfileAdPropertyNamesRow.Properties.Caption = resources.GetString("dynamicProfileAdPropertyNamesRow.Properties.Caption");
            this.dynamicProfileAdPropertyNamesRow.Properties.FieldName = "AdPropertyNames";
            this.dynamicProfileAdUseOnlyConfiguredPropertiesRow.Name = "dynamicProfileAdUseOnlyConfiguredPropertiesRow";
            this.dynamicProfileAdUseOnlyConfiguredPropertiesRow.Properties.Caption = resources.GetString("dynamicProfileAdUseOnlyConfiguredPropertiesRow.Properties.Caption");
            this.dynamicProfileAdUseOnlyConfiguredPropertiesRow.Properties.FieldName = "AdUseOnlyConfiguredProperties";
            this.dynamicProfileRemoveItemsBeforeDeactivationRow.Name = "dynamicProfileRemoveItemsBeforeDeactivationRow";
            this.dynamicProfileRemoveItemsBeforeDeactivationRow.Properties.Caption = resources.GetString("dynamicProfileRemoveItemsBeforeDeactivationRow.Properties.Caption");
            this.dynamicProfileRemoveItemsBeforeDeactivationRow.Properties.FieldName = "RemoveItemsBeforeDeactivation";
            this.dynamicProfileSubFolderCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dynamicProfileGenerateSubFolderProfilesRow,
            this.dynamicProfileSubFolderFilterPatternRow,
            this.dynamicProfileOutlookFolderSeparatorRow,
            this.dynamicProfileOutlookFolderNameRow,
            this.dynamicProfileOutlookFolderIdRow,
            this.dynamicProfileOutlookParentFolderIdRow});
            this.dynamicProfileSubFolderCategoryRow.Name = "dynamicProfileSubFolderCategoryRow";
            this.dynamicProfileSubFolderCategoryRow.Properties.Caption = resources.GetString("dynamicProfileSubFolderCategoryRow.Properties.Caption");
            resources.ApplyResources(this.dynamicProfileSubFolderCategoryRow, "dynamicProfileSubFolderCategoryRow");
            this.dynamicProfileGenerateSubFolderProfilesRow.IsChildRowsLoaded = true;
            this.dynamicProfileGenerateSubFolderProfilesRow.Name = "dynamicProfileGenerateSubFolderProfilesRow";
            this.dynamicProfileGenerateSubFolderProfilesRow.Properties.Caption = resources.GetString("dynamicProfileGenerateSubFolderProfilesRow.Properties.Caption");
            this.dynamicProfileGenerateSubFolderProfilesRow.Properties.FieldName = "GenerateSubFolderProfiles";
            this.dynamicProfileGenerateSubFolderProfilesRow.Properties.ReadOnly = false;
            this.dynamicProfileGenerateSubFolderProfilesRow.Properties.RowEdit = this.generateSubFolderCheckEdit;
            this.dynamicProfileSubFolderFilterPatternRow.Name = "dynamicProfileSubFolderFilterPatternRow";
            this.dynamicProfileSubFolderFilterPatternRow.Properties.Caption = resources.GetString("dynamicProfileSubFolderFilterPatternRow.Properties.Caption");
            this.dynamicProfileSubFolderFilterPatternRow.Properties.FieldName = "SubFolderFilterPattern";
            this.dynamicProfileOutlookFolderSeparatorRow.Name = "dynamicProfileOutlookFolderSeparatorRow";
            this.dynamicProfileOutlookFolderSeparatorRow.Properties.Caption = resources.GetString("dynamicProfileOutlookFolderSeparatorRow.Properties.Caption");
            this.dynamicProfileOutlookFolderSeparatorRow.Properties.FieldName = "OutlookFolderSeparator";
            resources.ApplyResources(this.dynamicProfileOutlookFolderNameRow, "dynamicProfileOutlookFolderNameRow");
            this.dynamicProfileOutlookFolderNameRow.Name = "dynamicProfileOutlookFolderNameRow";
            this.dynamicProfileOutlookFolderNameRow.Properties.Caption = resources.GetString("dynamicProfileOutlookFolderNameRow.Properties.Caption");
            this.dynamicProfileOutlookFolderNameRow.Properties.FieldName = "OutlookFolderDisplayName";
            this.dynamicProfileOutlookFolderIdRow.Name = "dynamicProfileOutlookFolderIdRow";
            this.dynamicProfileOutlookFolderIdRow.Properties.Caption = resources.GetString("dynamicProfileOutlookFolderIdRow.Properties.Caption");
            this.dynamicProfileOutlookFolderIdRow.Properties.FieldName = "OutlookFolderId";
            this.dynamicProfileOutlookParentFolderIdRow.Name = "dynamicProfileOutlookParentFolderIdRow";
            this.dynamicProfileOutlookParentFolderIdRow.Properties.Caption = resources.GetString("dynamicProfileOutlookParentFolderIdRow.Properties.Caption");
            this.dynamicProfileOutlookParentFolderIdRow.Properties.FieldName = "OutlookParentFolderId";
            this.dynProfileDbDropDownButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.dynProfileDbDropDownButton.DropDownControl = this.dynProfileDbPopupMenu;
            this.helpProvider1.SetHelpString(this.dynProfileDbDropDownButton, resources.GetString("dynProfileDbDropDownButton.HelpString"));
            this.dynProfileDbDropDownButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("dynProfileDbDropDownButton.ImageOptions.ImageIndex")));
            this.dynProfileDbDropDownButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.dynProfileDbDropDownButton, "dynProfileDbDropDownButton");
            this.dynProfileDbDropDownButton.MenuManager = this.barManager1;
            this.dynProfileDbDropDownButton.Name = "dynProfileDbDropDownButton";
            this.helpProvider1.SetShowHelp(this.dynProfileDbDropDownButton, (bool)(resources.GetObject("dynProfileDbDropDownButton.ShowHelp")));
            this.dynProfileDbDropDownButton.StyleController = this.layoutControl10;
            this.dynProfileDbPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileMgtDbBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileSharedMgtDbBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileDbBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileMultiDbBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileAdGroupBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileLdapRequestBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileWebServiceBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileLinkedDbConnectionBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileDeleteBindingBarButtonItem, true)});
            this.dynProfileDbPopupMenu.Manager = this.barManager1;
            this.dynProfileDbPopupMenu.Name = "dynProfileDbPopupMenu";
            this.showDynamicFieldsButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("showDynamicFieldsButton.ImageOptions.ImageIndex")));
            this.showDynamicFieldsButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.showDynamicFieldsButton, "showDynamicFieldsButton");
            this.showDynamicFieldsButton.Name = "showDynamicFieldsButton";
            this.showDynamicFieldsButton.StyleController = this.layoutControl10;
            this.showDynamicFieldsButton.Click += new System.EventHandler(this.showDynamicFieldsButton_Click);
            this.removeMgtDataItemButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("removeMgtDataItemButton.ImageOptions.ImageIndex")));
            this.removeMgtDataItemButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.removeMgtDataItemButton, "removeMgtDataItemButton");
            this.removeMgtDataItemButton.Name = "removeMgtDataItemButton";
            this.removeMgtDataItemButton.StyleController = this.layoutControl10;
            this.removeMgtDataItemButton.Click += new System.EventHandler(this.removeMgtDataItemButton_Click);
            this.addMgtDataItemButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("addMgtDataItemButton.ImageOptions.ImageIndex")));
            this.addMgtDataItemButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.addMgtDataItemButton, "addMgtDataItemButton");
            this.addMgtDataItemButton.Name = "addMgtDataItemButton";
            this.addMgtDataItemButton.StyleController = this.layoutControl10;
            this.addMgtDataItemButton.Click += new System.EventHandler(this.addMgtDataItemButton_Click);
            this.editMgtDynFieldNamesButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("editMgtDynFieldNamesButton.ImageOptions.ImageIndex")));
            this.editMgtDynFieldNamesButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.editMgtDynFieldNamesButton, "editMgtDynFieldNamesButton");
            this.editMgtDynFieldNamesButton.Name = "editMgtDynFieldNamesButton";
            this.editMgtDynFieldNamesButton.StyleController = this.layoutControl10;
            this.editMgtDynFieldNamesButton.Click += new System.EventHandler(this.editMgtDynFieldNamesButton_Click);
            this.saveControlTableButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("saveControlTableButton.ImageOptions.ImageIndex")));
            this.saveControlTableButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.saveControlTableButton, "saveControlTableButton");
            this.saveControlTableButton.Name = "saveControlTableButton";
            this.saveControlTableButton.StyleController = this.layoutControl10;
            this.saveControlTableButton.Click += new System.EventHandler(this.saveControlTableButton_Click);
            this.controlTableGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.controlTableGridControl.DataSource = this.controlItemBindingSource;
            resources.ApplyResources(this.controlTableGridControl, "controlTableGridControl");
            this.controlTableGridControl.MainView = this.controlTableGridView;
            this.controlTableGridControl.Name = "controlTableGridControl";
            this.controlTableGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.pwTextEdit});
            this.controlTableGridControl.UseEmbeddedNavigator = true;
            this.controlTableGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.controlTableGridView});
            this.controlItemBindingSource.DataSource = typeof(ControlItem);
            this.controlTableGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colProperty1,
            this.colProperty10,
            this.colProperty2,
            this.colProperty3,
            this.colProperty4,
            this.colProperty5,
            this.colProperty6,
            this.colProperty7,
            this.colProperty8,
            this.colProperty9,
            this.colKeyProperty,
            this.colPassword1,
            this.colPassword2});
            this.controlTableGridView.DetailHeight = 239;
            this.controlTableGridView.FixedLineWidth = 1;
            this.controlTableGridView.GridControl = this.controlTableGridControl;
            this.controlTableGridView.LevelIndent = 0;
            this.controlTableGridView.Name = "controlTableGridView";
            this.controlTableGridView.OptionsView.ColumnAutoWidth = false;
            this.controlTableGridView.OptionsView.ShowGroupPanel = false;
            this.controlTableGridView.PreviewIndent = 0;
            this.colProperty1.FieldName = "Property1";
            this.colProperty1.MinWidth = 12;
            this.colProperty1.Name = "colProperty1";
            resources.ApplyResources(this.colProperty1, "colProperty1");
            this.colProperty10.FieldName = "Property10";
            this.colProperty10.MinWidth = 12;
            this.colProperty10.Name = "colProperty10";
            resources.ApplyResources(this.colProperty10, "colProperty10");
            this.colProperty2.FieldName = "Property2";
            this.colProperty2.MinWidth = 12;
            this.colProperty2.Name = "colProperty2";
            resources.ApplyResources(this.colProperty2, "colProperty2");
            this.colProperty3.FieldName = "Property3";
            this.colProperty3.MinWidth = 12;
            this.colProperty3.Name = "colProperty3";
            resources.ApplyResources(this.colProperty3, "colProperty3");
            this.colProperty4.FieldName = "Property4";
            this.colProperty4.MinWidth = 12;
            this.colProperty4.Name = "colProperty4";
            resources.ApplyResources(this.colProperty4, "colProperty4");
            this.colProperty5.FieldName = "Property5";
            this.colProperty5.MinWidth = 12;
            this.colProperty5.Name = "colProperty5";
            resources.ApplyResources(this.colProperty5, "colProperty5");
            this.colProperty6.FieldName = "Property6";
            this.colProperty6.MinWidth = 12;
            this.colProperty6.Name = "colProperty6";
            resources.ApplyResources(this.colProperty6, "colProperty6");
            this.colProperty7.FieldName = "Property7";
            this.colProperty7.MinWidth = 12;
            this.colProperty7.Name = "colProperty7";
            resources.ApplyResources(this.colProperty7, "colProperty7");
            this.colProperty8.FieldName = "Property8";
            this.colProperty8.MinWidth = 12;
            this.colProperty8.Name = "colProperty8";
            resources.ApplyResources(this.colProperty8, "colProperty8");
            this.colProperty9.FieldName = "Property9";
            this.colProperty9.MinWidth = 12;
            this.colProperty9.Name = "colProperty9";
            resources.ApplyResources(this.colProperty9, "colProperty9");
            resources.ApplyResources(this.colKeyProperty, "colKeyProperty");
            this.colKeyProperty.FieldName = "KeyProperty";
            this.colKeyProperty.MinWidth = 12;
            this.colKeyProperty.Name = "colKeyProperty";
            this.colPassword1.ColumnEdit = this.pwTextEdit;
            this.colPassword1.FieldName = "Password1";
            this.colPassword1.MinWidth = 12;
            this.colPassword1.Name = "colPassword1";
            resources.ApplyResources(this.colPassword1, "colPassword1");
            resources.ApplyResources(this.pwTextEdit, "pwTextEdit");
            this.pwTextEdit.Name = "pwTextEdit";
            this.pwTextEdit.PasswordChar = '*';
            this.colPassword2.ColumnEdit = this.pwTextEdit;
            this.colPassword2.FieldName = "Password2";
            this.colPassword2.MinWidth = 12;
            this.colPassword2.Name = "colPassword2";
            resources.ApplyResources(this.colPassword2, "colPassword2");
            resources.ApplyResources(this.layoutControlGroup14, "layoutControlGroup14");
            this.layoutControlGroup14.GroupBordersVisible = false;
            this.layoutControlGroup14.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem24,
            this.tabbedControlGroup3});
            this.layoutControlGroup14.Name = "Root";
            this.layoutControlGroup14.Size = new System.Drawing.Size(1058, 555);
            this.layoutControlGroup14.TextVisible = false;
            this.layoutControlItem24.Control = this.labelControl5;
            resources.ApplyResources(this.layoutControlItem24, "layoutControlItem24");
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(1058, 43);
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextVisible = false;
            resources.ApplyResources(this.tabbedControlGroup3, "tabbedControlGroup3");
            this.tabbedControlGroup3.Location = new System.Drawing.Point(0, 43);
            this.tabbedControlGroup3.Name = "tabbedControlGroup3";
            this.tabbedControlGroup3.SelectedTabPage = this.layoutControlGroup15;
            this.tabbedControlGroup3.Size = new System.Drawing.Size(1058, 512);
            this.tabbedControlGroup3.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup15,
            this.dynamicProfileLayoutControlGroup});
            resources.ApplyResources(this.layoutControlGroup15, "layoutControlGroup15");
            this.layoutControlGroup15.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem22,
            this.dynProfileDbDropDownLayoutControlItem,
            this.simpleSeparator8,
            this.layoutControlItem43,
            this.layoutControlItem108,
            this.layoutControlItem25,
            this.emptySpaceItem4,
            this.dynWebserviceButtonsLayoutControlGroup,
            this.dynLdapButtonsLayoutControlGroup,
            this.dynDatabaseLayoutControlGroup});
            this.layoutControlGroup15.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup15.Name = "layoutControlGroup15";
            this.layoutControlGroup15.Size = new System.Drawing.Size(1034, 466);
            this.layoutControlItem22.Control = this.dynamicProfilePropertyGridControl;
            resources.ApplyResources(this.layoutControlItem22, "layoutControlItem22");
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 237);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(782, 229);
            this.layoutControlItem22.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextVisible = false;
            this.dynProfileDbDropDownLayoutControlItem.Control = this.dynProfileDbDropDownButton;
            resources.ApplyResources(this.dynProfileDbDropDownLayoutControlItem, "dynProfileDbDropDownLayoutControlItem");
            this.dynProfileDbDropDownLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.dynProfileDbDropDownLayoutControlItem.Name = "dynProfileDbDropDownLayoutControlItem";
            this.dynProfileDbDropDownLayoutControlItem.Size = new System.Drawing.Size(397, 26);
            this.dynProfileDbDropDownLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.dynProfileDbDropDownLayoutControlItem.TextVisible = false;
            this.simpleSeparator8.Location = new System.Drawing.Point(0, 26);
            this.simpleSeparator8.Name = "simpleSeparator8";
            this.simpleSeparator8.Size = new System.Drawing.Size(782, 1);
            this.layoutControlItem43.Control = this.showDynamicFieldsButton;
            resources.ApplyResources(this.layoutControlItem43, "layoutControlItem43");
            this.layoutControlItem43.Location = new System.Drawing.Point(431, 0);
            this.layoutControlItem43.Name = "layoutControlItem43";
            this.layoutControlItem43.Size = new System.Drawing.Size(209, 26);
            this.layoutControlItem43.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem43.TextVisible = false;
            this.layoutControlItem108.Control = this.refreshDynDateColumnsButton;
            this.layoutControlItem108.Location = new System.Drawing.Point(640, 0);
            this.layoutControlItem108.Name = "layoutControlItem108";
            this.layoutControlItem108.Size = new System.Drawing.Size(142, 26);
            this.layoutControlItem108.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem108.TextVisible = false;
            this.layoutControlItem25.Control = this.dynProfilePropertyDescriptionControl1;
            resources.ApplyResources(this.layoutControlItem25, "layoutControlItem25");
            this.layoutControlItem25.Location = new System.Drawing.Point(782, 0);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(252, 466);
            this.layoutControlItem25.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextVisible = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(397, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(34, 26);
            this.dynWebserviceButtonsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem58,
            this.layoutControlItem59});
            this.dynWebserviceButtonsLayoutControlGroup.Location = new System.Drawing.Point(0, 27);
            this.dynWebserviceButtonsLayoutControlGroup.Name = "dynWebserviceButtonsLayoutControlGroup";
            this.dynWebserviceButtonsLayoutControlGroup.Size = new System.Drawing.Size(782, 70);
            resources.ApplyResources(this.dynWebserviceButtonsLayoutControlGroup, "dynWebserviceButtonsLayoutControlGroup");
            this.layoutControlItem58.Control = this.showDbWebServiceConfigButton;
            this.layoutControlItem58.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem58.Name = "layoutControlItem58";
            this.layoutControlItem58.Size = new System.Drawing.Size(343, 26);
            this.layoutControlItem58.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem58.TextVisible = false;
            this.layoutControlItem59.Control = this.showGetDynamicDataItemsConfigButton;
            this.layoutControlItem59.Location = new System.Drawing.Point(343, 0);
            this.layoutControlItem59.Name = "layoutControlItem59";
            this.layoutControlItem59.Size = new System.Drawing.Size(415, 26);
            this.layoutControlItem59.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem59.TextVisible = false;
            this.dynLdapButtonsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem77});
            this.dynLdapButtonsLayoutControlGroup.Location = new System.Drawing.Point(0, 97);
            this.dynLdapButtonsLayoutControlGroup.Name = "dynLdapButtonsLayoutControlGroup";
            this.dynLdapButtonsLayoutControlGroup.Size = new System.Drawing.Size(782, 70);
            resources.ApplyResources(this.dynLdapButtonsLayoutControlGroup, "dynLdapButtonsLayoutControlGroup");
            this.layoutControlItem77.Control = this.showDynLdapConfigButton;
            this.layoutControlItem77.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem77.Name = "layoutControlItem77";
            this.layoutControlItem77.Size = new System.Drawing.Size(758, 26);
            this.layoutControlItem77.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem77.TextVisible = false;
            this.dynDatabaseLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem78});
            this.dynDatabaseLayoutControlGroup.Location = new System.Drawing.Point(0, 167);
            this.dynDatabaseLayoutControlGroup.Name = "dynDatabaseLayoutControlGroup";
            this.dynDatabaseLayoutControlGroup.Size = new System.Drawing.Size(782, 70);
            resources.ApplyResources(this.dynDatabaseLayoutControlGroup, "dynDatabaseLayoutControlGroup");
            this.layoutControlItem78.Control = this.showDynDatabaseConfigButton;
            this.layoutControlItem78.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem78.Name = "layoutControlItem78";
            this.layoutControlItem78.Size = new System.Drawing.Size(758, 26);
            this.layoutControlItem78.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem78.TextVisible = false;
            resources.ApplyResources(this.dynamicProfileLayoutControlGroup, "dynamicProfileLayoutControlGroup");
            this.dynamicProfileLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem23,
            this.layoutControlItem124,
            this.layoutControlItem42,
            this.layoutControlItem125,
            this.emptySpaceItem11,
            this.layoutControlItem81,
            this.emptySpaceItem16});
            this.dynamicProfileLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.dynamicProfileLayoutControlGroup.Name = "dynamicProfileLayoutControlGroup";
            this.dynamicProfileLayoutControlGroup.Size = new System.Drawing.Size(1034, 466);
            this.layoutControlItem23.Control = this.controlTableGridControl;
            resources.ApplyResources(this.layoutControlItem23, "layoutControlItem23");
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(1034, 440);
            this.layoutControlItem23.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem124.Control = this.addMgtDataItemButton;
            this.layoutControlItem124.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem124.Name = "layoutControlItem124";
            this.layoutControlItem124.Size = new System.Drawing.Size(172, 26);
            this.layoutControlItem124.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem124.TextVisible = false;
            this.layoutControlItem42.Control = this.saveControlTableButton;
            resources.ApplyResources(this.layoutControlItem42, "layoutControlItem42");
            this.layoutControlItem42.Location = new System.Drawing.Point(837, 0);
            this.layoutControlItem42.Name = "layoutControlItem42";
            this.layoutControlItem42.Size = new System.Drawing.Size(197, 26);
            this.layoutControlItem42.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem42.TextVisible = false;
            this.layoutControlItem125.Control = this.removeMgtDataItemButton;
            this.layoutControlItem125.Location = new System.Drawing.Point(172, 0);
            this.layoutControlItem125.Name = "layoutControlItem125";
            this.layoutControlItem125.Size = new System.Drawing.Size(171, 26);
            this.layoutControlItem125.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem125.TextVisible = false;
            this.emptySpaceItem11.Location = new System.Drawing.Point(732, 0);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(105, 26);
            this.layoutControlItem81.Control = this.editMgtDynFieldNamesButton;
            resources.ApplyResources(this.layoutControlItem81, "layoutControlItem81");
            this.layoutControlItem81.Location = new System.Drawing.Point(503, 0);
            this.layoutControlItem81.Name = "layoutControlItem81";
            this.layoutControlItem81.Size = new System.Drawing.Size(229, 26);
            this.layoutControlItem81.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem81.TextVisible = false;
            this.emptySpaceItem16.Location = new System.Drawing.Point(343, 0);
            this.emptySpaceItem16.Name = "emptySpaceItem16";
            this.emptySpaceItem16.Size = new System.Drawing.Size(160, 26);
            this.attachmentWizardPage.Controls.Add(this.layoutControl11);
            this.helpProvider1.SetHelpKeyword(this.attachmentWizardPage, resources.GetString("attachmentWizardPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.attachmentWizardPage, (System.Windows.Forms.HelpNavigator)(resources.GetObject("attachmentWizardPage.HelpNavigator")));
            resources.ApplyResources(this.attachmentWizardPage, "attachmentWizardPage");
            this.attachmentWizardPage.Name = "attachmentWizardPage";
            this.helpProvider1.SetShowHelp(this.attachmentWizardPage, (bool)(resources.GetObject("attachmentWizardPage.ShowHelp")));
            this.layoutControl11.Controls.Add(this.attachmentSettingsPropertyGridControl);
            this.layoutControl11.Controls.Add(this.propertyDescriptionControl1);
            this.layoutControl11.Controls.Add(this.labelControl9);
            resources.ApplyResources(this.layoutControl11, "layoutControl11");
            this.layoutControl11.Name = "layoutControl11";
            this.layoutControl11.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2404, 653, 824, 712);
            this.layoutControl11.Root = this.layoutControlGroup11;
            this.attachmentSettingsPropertyGridControl.AutoGenerateRows = false;
            resources.ApplyResources(this.attachmentSettingsPropertyGridControl, "attachmentSettingsPropertyGridControl");
            this.attachmentSettingsPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.attachmentSettingsPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.repositoryItemCheckEdit4)});
            this.attachmentSettingsPropertyGridControl.Name = "attachmentSettingsPropertyGridControl";
            this.attachmentSettingsPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.attachmentSettingsPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
            this.attachmentSettingsPropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.attachmentSettingsPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.attachmentTableGridLookUpEdit,
            this.attachmentTableFieldsComboBox,
            this.rootAttachmentPathButtonEdit,
            this.attachmentsPathPlaceholderButtonEdit,
            this.transferToWebStoreCheckEdit,
            this.repositoryItemCheckEdit4});
            this.attachmentSettingsPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.commonAttachmentCategory,
            this.attachmentFolderCategory,
            this.attachmentFieldsCategory,
            this.attachmentAdditionalFieldsCategory,
            this.attachmentsWebStorageCategory});
            this.attachmentSettingsPropertyGridControl.CellValueChanging += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.propertyGridControl_CellValueChanging);
            this.attachmentSettingsPropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.attachmentSettingsPropertyGridControl_CellValueChanged);
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            resources.ApplyResources(this.attachmentTableGridLookUpEdit, "attachmentTableGridLookUpEdit");
            this.attachmentTableGridLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("attachmentTableGridLookUpEdit.Buttons"))))});
            this.attachmentTableGridLookUpEdit.DataSource = this.tablesBindingSource;
            this.attachmentTableGridLookUpEdit.Name = "attachmentTableGridLookUpEdit";
            this.attachmentTableGridLookUpEdit.PopupView = this.repositoryItemGridLookUpEdit1View;
            this.attachmentTableGridLookUpEdit.Popup += new System.EventHandler(this.attachmentTableGridLookUpEdit_Popup);
            this.repositoryItemGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType,
            this.colName4,
            this.colSchema});
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            resources.ApplyResources(this.colType, "colType");
            this.colName4.FieldName = "Name";
            this.colName4.Name = "colName4";
            resources.ApplyResources(this.colName4, "colName4");
            this.colSchema.FieldName = "Schema";
            this.colSchema.Name = "colSchema";
            resources.ApplyResources(this.colSchema, "colSchema");
            resources.ApplyResources(this.attachmentTableFieldsComboBox, "attachmentTableFieldsComboBox");
            this.attachmentTableFieldsComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("attachmentTableFieldsComboBox.Buttons"))))});
            this.attachmentTableFieldsComboBox.Name = "attachmentTableFieldsComboBox";
            resources.ApplyResources(this.rootAttachmentPathButtonEdit, "rootAttachmentPathButtonEdit");
            this.rootAttachmentPathButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rootAttachmentPathButtonEdit.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.rootAttachmentPathButtonEdit.Name = "rootAttachmentPathButtonEdit";
            this.rootAttachmentPathButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.rootAttachmentPathButtonEdit_ButtonClick);
            resources.ApplyResources(this.attachmentsPathPlaceholderButtonEdit, "attachmentsPathPlaceholderButtonEdit");
            this.attachmentsPathPlaceholderButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.attachmentsPathPlaceholderButtonEdit.Name = "attachmentsPathPlaceholderButtonEdit";
            this.attachmentsPathPlaceholderButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.attachmentsPathPlaceholderButtonEdit_ButtonClick);
            resources.ApplyResources(this.transferToWebStoreCheckEdit, "transferToWebStoreCheckEdit");
            this.transferToWebStoreCheckEdit.Name = "transferToWebStoreCheckEdit";
            this.commonAttachmentCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.attachmentsSyncTypeRow,
            this.attachmentTableRow,
            this.attachmentSyncBehaviourRow,
            this.transferFilesToWebStoreRow,
            this.suppressDeleteInDbRow});
            this.commonAttachmentCategory.Name = "commonAttachmentCategory";
            this.commonAttachmentCategory.Properties.Caption = resources.GetString("commonAttachmentCategory.Properties.Caption");
            this.attachmentsSyncTypeRow.Name = "attachmentsSyncTypeRow";
            this.attachmentsSyncTypeRow.Properties.Caption = resources.GetString("attachmentsSyncTypeRow.Properties.Caption");
            this.attachmentsSyncTypeRow.Properties.FieldName = "SyncType";
            this.attachmentTableRow.Name = "attachmentTableRow";
            this.attachmentTableRow.Properties.Caption = resources.GetString("attachmentTableRow.Properties.Caption");
            this.attachmentTableRow.Properties.FieldName = "Table";
            this.attachmentTableRow.Properties.RowEdit = this.attachmentTableGridLookUpEdit;
            this.attachmentSyncBehaviourRow.Name = "attachmentSyncBehaviourRow";
            this.attachmentSyncBehaviourRow.Properties.Caption = resources.GetString("attachmentSyncBehaviourRow.Properties.Caption");
            this.attachmentSyncBehaviourRow.Properties.FieldName = "SyncBehaviour";
            this.transferFilesToWebStoreRow.Name = "transferFilesToWebStoreRow";
            this.transferFilesToWebStoreRow.Properties.Caption = resources.GetString("transferFilesToWebStoreRow.Properties.Caption");
            this.transferFilesToWebStoreRow.Properties.FieldName = "WebStoreSettings.TransferFilesToWebStore";
            this.transferFilesToWebStoreRow.Properties.RowEdit = this.transferToWebStoreCheckEdit;
            resources.ApplyResources(this.transferFilesToWebStoreRow, "transferFilesToWebStoreRow");
            this.suppressDeleteInDbRow.Name = "suppressDeleteInDbRow";
            this.suppressDeleteInDbRow.Properties.Caption = resources.GetString("suppressDeleteInDbRow.Properties.Caption");
            this.suppressDeleteInDbRow.Properties.FieldName = "SuppressDeleteInDb";
            this.suppressDeleteInDbRow.Properties.RowEdit = this.repositoryItemCheckEdit4;
            resources.ApplyResources(this.suppressDeleteInDbRow, "suppressDeleteInDbRow");
            this.attachmentFolderCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rootAttachmentPathRow,
            this.attachmentsPathPlaceholderRow,
            this.pathMethodRow,
            this.convertCidToFilePathRow,
            this.convertSignedMimePartsRow});
            this.attachmentFolderCategory.Name = "attachmentFolderCategory";
            this.attachmentFolderCategory.Properties.Caption = resources.GetString("attachmentFolderCategory.Properties.Caption");
            this.rootAttachmentPathRow.Name = "rootAttachmentPathRow";
            this.rootAttachmentPathRow.Properties.Caption = resources.GetString("rootAttachmentPathRow.Properties.Caption");
            this.rootAttachmentPathRow.Properties.FieldName = "RootAttachmentPath";
            this.rootAttachmentPathRow.Properties.RowEdit = this.rootAttachmentPathButtonEdit;
            this.attachmentsPathPlaceholderRow.Name = "attachmentsPathPlaceholderRow";
            this.attachmentsPathPlaceholderRow.Properties.Caption = resources.GetString("attachmentsPathPlaceholderRow.Properties.Caption");
            this.attachmentsPathPlaceholderRow.Properties.FieldName = "PathPlaceholder";
            this.attachmentsPathPlaceholderRow.Properties.RowEdit = this.attachmentsPathPlaceholderButtonEdit;
            this.pathMethodRow.Name = "pathMethodRow";
            this.pathMethodRow.Properties.Caption = resources.GetString("pathMethodRow.Properties.Caption");
            this.pathMethodRow.Properties.FieldName = "PathMethod";
            this.convertCidToFilePathRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.useUncForFilePathRow});
            this.convertCidToFilePathRow.Name = "convertCidToFilePathRow";
            this.convertCidToFilePathRow.Properties.Caption = resources.GetString("convertCidToFilePathRow.Properties.Caption");
            this.convertCidToFilePathRow.Properties.FieldName = "ConvertCidToFilePath";
            this.useUncForFilePathRow.Name = "useUncForFilePathRow";
            this.useUncForFilePathRow.Properties.Caption = resources.GetString("useUncForFilePathRow.Properties.Caption");
            this.useUncForFilePathRow.Properties.FieldName = "UseUncForFilePath";
            this.convertSignedMimePartsRow.Name = "convertSignedMimePartsRow";
            this.convertSignedMimePartsRow.Properties.Caption = resources.GetString("convertSignedMimePartsRow.Properties.Caption");
            this.convertSignedMimePartsRow.Properties.FieldName = "ConvertSignedMimeParts";
            this.attachmentFieldsCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.itemPrimaryKeyRow,
            this.numberFieldRow,
            this.nameFieldRow,
            this.dataFieldRow});
            this.attachmentFieldsCategory.Name = "attachmentFieldsCategory";
            this.attachmentFieldsCategory.Properties.Caption = resources.GetString("attachmentFieldsCategory.Properties.Caption");
            this.itemPrimaryKeyRow.Name = "itemPrimaryKeyRow";
            this.itemPrimaryKeyRow.Properties.Caption = resources.GetString("itemPrimaryKeyRow.Properties.Caption");
            this.itemPrimaryKeyRow.Properties.FieldName = "ItemKeyField";
            this.itemPrimaryKeyRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.numberFieldRow.Name = "numberFieldRow";
            this.numberFieldRow.Properties.Caption = resources.GetString("numberFieldRow.Properties.Caption");
            this.numberFieldRow.Properties.FieldName = "NumberField";
            this.numberFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.nameFieldRow.Name = "nameFieldRow";
            this.nameFieldRow.Properties.Caption = resources.GetString("nameFieldRow.Properties.Caption");
            this.nameFieldRow.Properties.FieldName = "NameField";
            this.nameFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.dataFieldRow.Name = "dataFieldRow";
            this.dataFieldRow.Properties.Caption = resources.GetString("dataFieldRow.Properties.Caption");
            this.dataFieldRow.Properties.FieldName = "DataField";
            this.dataFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.attachmentAdditionalFieldsCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.timestampFieldRow,
            this.attachmentsFolderPathRow,
            this.contentIdFieldRow,
            this.contentLocationFieldRow,
            this.contentTypeFieldRow,
            this.lastModifiedTimeFieldRow,
            this.sizeFieldRow,
            this.isInlineFieldRow});
            this.attachmentAdditionalFieldsCategory.Name = "attachmentAdditionalFieldsCategory";
            this.attachmentAdditionalFieldsCategory.Properties.Caption = resources.GetString("attachmentAdditionalFieldsCategory.Properties.Caption");
            this.timestampFieldRow.Name = "timestampFieldRow";
            this.timestampFieldRow.Properties.Caption = resources.GetString("timestampFieldRow.Properties.Caption");
            this.timestampFieldRow.Properties.FieldName = "TimestampField";
            this.timestampFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.attachmentsFolderPathRow.Name = "attachmentsFolderPathRow";
            this.attachmentsFolderPathRow.Properties.Caption = resources.GetString("attachmentsFolderPathRow.Properties.Caption");
            this.attachmentsFolderPathRow.Properties.FieldName = "FolderPath";
            this.attachmentsFolderPathRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.contentIdFieldRow.Name = "contentIdFieldRow";
            this.contentIdFieldRow.Properties.Caption = resources.GetString("contentIdFieldRow.Properties.Caption");
            this.contentIdFieldRow.Properties.FieldName = "ContentIdField";
            this.contentIdFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.contentLocationFieldRow.Name = "contentLocationFieldRow";
            this.contentLocationFieldRow.Properties.Caption = resources.GetString("contentLocationFieldRow.Properties.Caption");
            this.contentLocationFieldRow.Properties.FieldName = "ContentLocationField";
            this.contentLocationFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.contentTypeFieldRow.Name = "contentTypeFieldRow";
            this.contentTypeFieldRow.Properties.Caption = resources.GetString("contentTypeFieldRow.Properties.Caption");
            this.contentTypeFieldRow.Properties.FieldName = "ContentTypeField";
            this.contentTypeFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.lastModifiedTimeFieldRow.Name = "lastModifiedTimeFieldRow";
            this.lastModifiedTimeFieldRow.Properties.Caption = resources.GetString("lastModifiedTimeFieldRow.Properties.Caption");
            this.lastModifiedTimeFieldRow.Properties.FieldName = "LastModifiedTimeField";
            this.lastModifiedTimeFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.sizeFieldRow.Name = "sizeFieldRow";
            this.sizeFieldRow.Properties.Caption = resources.GetString("sizeFieldRow.Properties.Caption");
            this.sizeFieldRow.Properties.FieldName = "SizeField";
            this.sizeFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.isInlineFieldRow.Name = "isInlineFieldRow";
            this.isInlineFieldRow.Properties.Caption = resources.GetString("isInlineFieldRow.Properties.Caption");
            this.isInlineFieldRow.Properties.FieldName = "IsInlineField";
            this.isInlineFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.attachmentsWebStorageCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.attachFileUrlRow,
            this.deleteFileUrlRow,
            this.idParameterRow,
            this.fileNameParameterRow,
            this.UrlFieldRow,
            this.LinkNameFieldRow,
            this.attachmentWebStorageUserNameRow,
            this.attachmentWebStoragePasswordRow,
            this.certificateCheckMethodRow,
            this.attachmentRegionTemplateRow,
            this.attachmentLinkTemplateRow});
            this.attachmentsWebStorageCategory.Name = "attachmentsWebStorageCategory";
        }
    }
}
