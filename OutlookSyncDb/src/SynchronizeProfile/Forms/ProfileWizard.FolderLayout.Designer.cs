namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.Utils.Frames;
    using DevExpress.XtraBars.Frames;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.XtraVerticalGrid.Events;
    using DevExpress.XtraVerticalGrid.Rows;
    using DevExpress.XtraWizard;
    using OutlookSyncDb.SynchronizeProfile;

    public partial class ProfileWizard : DevExpress.XtraEditors.XtraForm
    {
        #region InitializeComponentPart4

        private void InitializeComponentPart4() {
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
			this.ewsPublicFolderMailboxRow.Properties.FieldName = "EwsPublicFolderMailbox";
			this.ewsPublicFolderMailboxRow.Properties.RowEdit = this.ewsPublicFolderMailboxButtonEdit;
			this.graphOAuthCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.graphOAuthAccountRow,
            this.graphOAuthCcAppIdRow});
			this.graphOAuthCategory.Name = "graphOAuthCategory";
			this.graphOAuthCategory.Properties.Caption = resources.GetString("graphOAuthCategory.Properties.Caption");
			this.graphOAuthAccountRow.Name = "graphOAuthAccountRow";
			this.graphOAuthAccountRow.Properties.Caption = resources.GetString("graphOAuthAccountRow.Properties.Caption");
			this.graphOAuthAccountRow.Properties.FieldName = "GraphOAuthAccount";
			this.graphOAuthAccountRow.Properties.RowEdit = this.graphOAuthAccountComboBox;
			this.graphOAuthCcAppIdRow.Name = "graphOAuthCcAppIdRow";
			this.graphOAuthCcAppIdRow.Properties.Caption = resources.GetString("graphOAuthCcAppIdRow.Properties.Caption");
			this.graphOAuthCcAppIdRow.Properties.FieldName = "GraphOAuthCcAppId";
			this.graphOAuthCcAppIdRow.Properties.RowEdit = this.oAuthCcAppIdComboBox;
			this.category13.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsKerioRestrictionsRow,
            this.maxEwsSaveAttachmentSizeInKbRow});
			this.category13.Name = "category13";
			this.category13.Properties.Caption = resources.GetString("category13.Properties.Caption");
			this.ewsKerioRestrictionsRow.Name = "ewsKerioRestrictionsRow";
			this.ewsKerioRestrictionsRow.Properties.Caption = resources.GetString("ewsKerioRestrictionsRow.Properties.Caption");
			this.ewsKerioRestrictionsRow.Properties.FieldName = "EwsKerioRestrictions";
			this.maxEwsSaveAttachmentSizeInKbRow.Name = "maxEwsSaveAttachmentSizeInKbRow";
			this.maxEwsSaveAttachmentSizeInKbRow.Properties.Caption = resources.GetString("maxEwsSaveAttachmentSizeInKbRow.Properties.Caption");
			this.maxEwsSaveAttachmentSizeInKbRow.Properties.FieldName = "MaxEwsSaveAttachmentSizeInKb";
			this.office365OAuthConfigButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("office365OAuthConfigButton.ImageOptions.ImageIndex")));
			this.office365OAuthConfigButton.ImageOptions.ImageList = this.svgImageCollectionLarge;
			resources.ApplyResources(this.office365OAuthConfigButton, "office365OAuthConfigButton");
			this.office365OAuthConfigButton.Name = "office365OAuthConfigButton";
			this.office365OAuthConfigButton.StyleController = this.layoutControl1;
			this.office365OAuthConfigButton.Click += new System.EventHandler(this.Office365OAuthConfigButton_Click);
			this.ewsConnectionWizardButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("ewsConnectionWizardButton.ImageOptions.ImageIndex")));
			this.ewsConnectionWizardButton.ImageOptions.ImageList = this.svgImageCollectionLarge;
			resources.ApplyResources(this.ewsConnectionWizardButton, "ewsConnectionWizardButton");
			this.ewsConnectionWizardButton.Name = "ewsConnectionWizardButton";
			this.ewsConnectionWizardButton.StyleController = this.layoutControl1;
			this.ewsConnectionWizardButton.Click += new System.EventHandler(this.ewsConnectionWizardButton_Click);
			this.checkOutlookConnectionButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("checkOutlookConnectionButton.ImageOptions.ImageIndex")));
			this.checkOutlookConnectionButton.ImageOptions.ImageList = this.svgImageCollectionLarge;
			resources.ApplyResources(this.checkOutlookConnectionButton, "checkOutlookConnectionButton");
			this.checkOutlookConnectionButton.Name = "checkOutlookConnectionButton";
			this.checkOutlookConnectionButton.StyleController = this.layoutControl1;
			this.checkOutlookConnectionButton.Click += new System.EventHandler(this.checkOutlookConnectionButton_Click);
			this.ewsFolderPropertyGridControl.AutoGenerateRows = false;
			resources.ApplyResources(this.ewsFolderPropertyGridControl, "ewsFolderPropertyGridControl");
			this.ewsFolderPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.ewsFolderPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.defaultCheckEdi)});
			this.ewsFolderPropertyGridControl.Name = "ewsFolderPropertyGridControl";
			this.ewsFolderPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
			this.ewsFolderPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
			this.ewsFolderPropertyGridControl.OptionsView.FixedLineWidth = 1;
			this.ewsFolderPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.displayNameButtonEdit,
            this.journalTypeComboBoxEdit,
            this.filterDateEdit,
            this.ageFilterTextEdit,
            this.ewsRecurrenceFromDateDateEdit,
            this.ewsRecurrenceToDateDateEdit,
            this.normalizeAllDayEventTimeEdit});
			this.ewsFolderPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow1,
            this.ewsFilterCategoryRow,
            this.appointmentCategoryRow,
            this.sendMailCategoryRow,
            this.category2});
			this.helpProvider1.SetShowHelp(this.ewsFolderPropertyGridControl, ((bool)(resources.GetObject("ewsFolderPropertyGridControl.ShowHelp"))));
			this.ewsFolderPropertyGridControl.CellValueChanging += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.propertyGridControl_CellValueChanging);
			this.ewsFolderPropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.ewsFolderPropertyGridControl_CellValueChanged);
			this.ewsFolderPropertyGridControl.Enter += new System.EventHandler(this.outlookPropertyGridControl_Enter);
			resources.ApplyResources(this.displayNameButtonEdit, "displayNameButtonEdit");
			this.displayNameButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("displayNameButtonEdit.Buttons"))), ((string)(resources.GetObject("displayNameButtonEdit.Buttons1"))), ((int)(resources.GetObject("displayNameButtonEdit.Buttons2"))), ((bool)(resources.GetObject("displayNameButtonEdit.Buttons3"))), ((bool)(resources.GetObject("displayNameButtonEdit.Buttons4"))), ((bool)(resources.GetObject("displayNameButtonEdit.Buttons5"))), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, ((string)(resources.GetObject("displayNameButtonEdit.Buttons6"))), resources.GetObject("displayNameButtonEdit.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("displayNameButtonEdit.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("displayNameButtonEdit.Buttons9"))))});
			this.displayNameButtonEdit.Mask.EditMask = resources.GetString("displayNameButtonEdit.Mask.EditMask");
			this.displayNameButtonEdit.Name = "displayNameButtonEdit";
			this.displayNameButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.displayNameButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.displayNameButtonEdit_ButtonClick);
			resources.ApplyResources(this.journalTypeComboBoxEdit, "journalTypeComboBoxEdit");
			this.journalTypeComboBoxEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("journalTypeComboBoxEdit.Buttons"))))});
			this.journalTypeComboBoxEdit.Name = "journalTypeComboBoxEdit";
			resources.ApplyResources(this.filterDateEdit, "filterDateEdit");
			this.filterDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("filterDateEdit.Buttons"))))});
			this.filterDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.filterDateEdit.Name = "filterDateEdit";
			resources.ApplyResources(this.ageFilterTextEdit, "ageFilterTextEdit");
			this.ageFilterTextEdit.Name = "ageFilterTextEdit";
			this.ewsRecurrenceFromDateDateEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			resources.ApplyResources(this.ewsRecurrenceFromDateDateEdit, "ewsRecurrenceFromDateDateEdit");
			this.ewsRecurrenceFromDateDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsRecurrenceFromDateDateEdit.Buttons"))))});
			this.ewsRecurrenceFromDateDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsRecurrenceFromDateDateEdit.CalendarTimeProperties.Buttons"))))});
			this.ewsRecurrenceFromDateDateEdit.Name = "ewsRecurrenceFromDateDateEdit";
			resources.ApplyResources(this.ewsRecurrenceToDateDateEdit, "ewsRecurrenceToDateDateEdit");
			this.ewsRecurrenceToDateDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsRecurrenceToDateDateEdit.Buttons"))))});
			this.ewsRecurrenceToDateDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsRecurrenceToDateDateEdit.CalendarTimeProperties.Buttons"))))});
			this.ewsRecurrenceToDateDateEdit.Name = "ewsRecurrenceToDateDateEdit";
			resources.ApplyResources(this.normalizeAllDayEventTimeEdit, "normalizeAllDayEventTimeEdit");
			this.normalizeAllDayEventTimeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("normalizeAllDayEventTimeEdit.Buttons"))))});
			this.normalizeAllDayEventTimeEdit.Name = "normalizeAllDayEventTimeEdit";
			this.categoryRow1.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.folderMethodEwsEditorRow,
            this.displayNameEditorRow,
            this.wellKnowFolderNameEditorRow,
            this.subFolderNameEwsRow});
			this.categoryRow1.Name = "categoryRow1";
			this.categoryRow1.Properties.Caption = resources.GetString("categoryRow1.Properties.Caption");
			this.folderMethodEwsEditorRow.Name = "folderMethodEwsEditorRow";
			this.folderMethodEwsEditorRow.Properties.Caption = resources.GetString("folderMethodEwsEditorRow.Properties.Caption");
			this.folderMethodEwsEditorRow.Properties.FieldName = "FolderMethod";
			this.displayNameEditorRow.Name = "displayNameEditorRow";
			this.displayNameEditorRow.Properties.Caption = resources.GetString("displayNameEditorRow.Properties.Caption");
			this.displayNameEditorRow.Properties.FieldName = "DisplayName";
			this.displayNameEditorRow.Properties.RowEdit = this.displayNameButtonEdit;
			resources.ApplyResources(this.wellKnowFolderNameEditorRow, "wellKnowFolderNameEditorRow");
			this.wellKnowFolderNameEditorRow.Name = "wellKnowFolderNameEditorRow";
			this.wellKnowFolderNameEditorRow.Properties.Caption = resources.GetString("wellKnowFolderNameEditorRow.Properties.Caption");
			this.wellKnowFolderNameEditorRow.Properties.FieldName = "WellKnowFolderName";
			this.subFolderNameEwsRow.Name = "subFolderNameEwsRow";
			this.subFolderNameEwsRow.Properties.Caption = resources.GetString("subFolderNameEwsRow.Properties.Caption");
			this.subFolderNameEwsRow.Properties.FieldName = "SubFolderName";
			this.ewsFilterCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryFilterTypeRow,
            this.categoryFilterEditorRow,
            this.sensivityFilterRow,
            this.journalTypeFilterEditorRow,
            this.noCompletedTasksFilterRow,
            this.customerIdNotNullOrEmptyFilterRow,
            this.freeBusyStatusFilterRow,
            this.category19});
			resources.ApplyResources(this.ewsFilterCategoryRow, "ewsFilterCategoryRow");
			this.ewsFilterCategoryRow.Name = "ewsFilterCategoryRow";
			this.ewsFilterCategoryRow.Properties.Caption = resources.GetString("ewsFilterCategoryRow.Properties.Caption");
			this.categoryFilterTypeRow.Name = "categoryFilterTypeRow";
			this.categoryFilterTypeRow.Properties.Caption = resources.GetString("categoryFilterTypeRow.Properties.Caption");
			this.categoryFilterTypeRow.Properties.FieldName = "CategoryFilterType";
			this.categoryFilterEditorRow.Name = "categoryFilterEditorRow";
			this.categoryFilterEditorRow.Properties.Caption = resources.GetString("categoryFilterEditorRow.Properties.Caption");
			this.categoryFilterEditorRow.Properties.FieldName = "CategoryFilter";
			this.sensivityFilterRow.Name = "sensivityFilterRow";
			this.sensivityFilterRow.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties5,
            this.multiEditorRowProperties6});
			resources.ApplyResources(this.multiEditorRowProperties5, "multiEditorRowProperties5");
			this.multiEditorRowProperties5.FieldName = "SensitivityFilter";
			this.multiEditorRowProperties5.Name = "multiEditorRowProperties5";
			this.multiEditorRowProperties5.ReadOnly = false;
			resources.ApplyResources(this.multiEditorRowProperties6, "multiEditorRowProperties6");
			this.multiEditorRowProperties6.FieldName = "DynSensitivityFilter";
			this.multiEditorRowProperties6.Name = "multiEditorRowProperties6";
			this.multiEditorRowProperties6.ReadOnly = false;
			this.journalTypeFilterEditorRow.Name = "journalTypeFilterEditorRow";
			this.journalTypeFilterEditorRow.Properties.Caption = resources.GetString("journalTypeFilterEditorRow.Properties.Caption");
			this.journalTypeFilterEditorRow.Properties.FieldName = "JournalTypeFilter";
			this.journalTypeFilterEditorRow.Properties.RowEdit = this.journalTypeComboBoxEdit;
			this.noCompletedTasksFilterRow.Name = "noCompletedTasksFilterRow";
			this.noCompletedTasksFilterRow.Properties.Caption = resources.GetString("noCompletedTasksFilterRow.Properties.Caption");
			this.noCompletedTasksFilterRow.Properties.FieldName = "NoCompletedTasksFilter";
			this.customerIdNotNullOrEmptyFilterRow.IsChildRowsLoaded = true;
			this.customerIdNotNullOrEmptyFilterRow.Name = "customerIdNotNullOrEmptyFilterRow";
			this.customerIdNotNullOrEmptyFilterRow.Properties.Caption = resources.GetString("customerIdNotNullOrEmptyFilterRow.Properties.Caption");
			this.customerIdNotNullOrEmptyFilterRow.Properties.FieldName = "CustomerIdNotNullOrEmptyFilter";
			this.freeBusyStatusFilterRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.freeBusyStatusFilterFreeRow,
            this.freeBusyStatusFilterTentativeRow,
            this.freeBusyStatusFilterBusyRow,
            this.freeBusyStatusFilterOOFRow,
            this.freeBusyStatusFilterWorkingElsewhereRow});
			this.freeBusyStatusFilterRow.Name = "freeBusyStatusFilterRow";
			this.freeBusyStatusFilterRow.Properties.Caption = resources.GetString("freeBusyStatusFilterRow.Properties.Caption");
			this.freeBusyStatusFilterRow.Properties.FieldName = "FreeBusyStatusFilter.Active";
			this.freeBusyStatusFilterFreeRow.Name = "freeBusyStatusFilterFreeRow";
			this.freeBusyStatusFilterFreeRow.Properties.Caption = resources.GetString("freeBusyStatusFilterFreeRow.Properties.Caption");
			this.freeBusyStatusFilterFreeRow.Properties.FieldName = "FreeBusyStatusFilter.Free";
			this.freeBusyStatusFilterTentativeRow.Name = "freeBusyStatusFilterTentativeRow";
			this.freeBusyStatusFilterTentativeRow.Properties.Caption = resources.GetString("freeBusyStatusFilterTentativeRow.Properties.Caption");
			this.freeBusyStatusFilterTentativeRow.Properties.FieldName = "FreeBusyStatusFilter.Tentative";
			this.freeBusyStatusFilterBusyRow.Name = "freeBusyStatusFilterBusyRow";
			this.freeBusyStatusFilterBusyRow.Properties.Caption = resources.GetString("freeBusyStatusFilterBusyRow.Properties.Caption");
			this.freeBusyStatusFilterBusyRow.Properties.FieldName = "FreeBusyStatusFilter.Busy";
			this.freeBusyStatusFilterOOFRow.Name = "freeBusyStatusFilterOOFRow";
			this.freeBusyStatusFilterOOFRow.Properties.Caption = resources.GetString("freeBusyStatusFilterOOFRow.Properties.Caption");
			this.freeBusyStatusFilterOOFRow.Properties.FieldName = "FreeBusyStatusFilter.OOF";
			this.freeBusyStatusFilterWorkingElsewhereRow.Name = "freeBusyStatusFilterWorkingElsewhereRow";
			this.freeBusyStatusFilterWorkingElsewhereRow.Properties.Caption = resources.GetString("freeBusyStatusFilterWorkingElsewhereRow.Properties.Caption");
			this.freeBusyStatusFilterWorkingElsewhereRow.Properties.FieldName = "FreeBusyStatusFilter.WorkingElsewhere";
			this.category19.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.row1,
            this.row3,
            this.ewsIcsNumberOfDaysRow});
			this.category19.Name = "category19";
			this.category19.Properties.Caption = resources.GetString("category19.Properties.Caption");
			this.row1.Name = "row1";
			this.row1.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties7,
            this.multiEditorRowProperties8});
			resources.ApplyResources(this.multiEditorRowProperties7, "multiEditorRowProperties7");
			this.multiEditorRowProperties7.FieldName = "DateFilter";
			this.multiEditorRowProperties7.Name = "multiEditorRowProperties7";
			this.multiEditorRowProperties7.ReadOnly = false;
			this.multiEditorRowProperties7.RowEdit = this.filterDateEdit;
			resources.ApplyResources(this.multiEditorRowProperties8, "multiEditorRowProperties8");
			this.multiEditorRowProperties8.FieldName = "DynDateFilter";
			this.multiEditorRowProperties8.Name = "multiEditorRowProperties8";
			this.multiEditorRowProperties8.ReadOnly = false;
			this.row3.Name = "row3";
			this.row3.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.ageFilterEditorRow,
            this.ageWholeDayRow});
			resources.ApplyResources(this.ageFilterEditorRow, "ageFilterEditorRow");
			this.ageFilterEditorRow.FieldName = "AgeFilter";
			this.ageFilterEditorRow.Name = "ageFilterEditorRow";
			this.ageFilterEditorRow.ReadOnly = false;
			this.ageFilterEditorRow.RowEdit = this.ageFilterTextEdit;
			resources.ApplyResources(this.ageWholeDayRow, "ageWholeDayRow");
			this.ageWholeDayRow.FieldName = "AgeWholeDay";
			this.ageWholeDayRow.Name = "ageWholeDayRow";
			this.ageWholeDayRow.ReadOnly = false;
			this.ewsIcsNumberOfDaysRow.Name = "ewsIcsNumberOfDaysRow";
			this.ewsIcsNumberOfDaysRow.Properties.Caption = resources.GetString("ewsIcsNumberOfDaysRow.Properties.Caption");
			this.ewsIcsNumberOfDaysRow.Properties.FieldName = "EwsIcsNumberOfDays";
			this.appointmentCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.category16,
            this.category18,
            this.category20,
            this.category22,
            this.limitDaysAheadRow});
			this.appointmentCategoryRow.Name = "appointmentCategoryRow";
			this.appointmentCategoryRow.Properties.Caption = resources.GetString("appointmentCategoryRow.Properties.Caption");
			this.category16.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsRecurrencesMethodRow,
            this.ewsRecurrenceJalnorelRecurrencesUpdateRow,
            this.ewsRecurrenceFromDateRow,
            this.ewsRecurrenceRangeRow,
            this.ewsRecurrenceToDateRow});
			this.category16.Name = "category16";
			this.category16.Properties.Caption = resources.GetString("category16.Properties.Caption");
			this.ewsRecurrencesMethodRow.Name = "ewsRecurrencesMethodRow";
			this.ewsRecurrencesMethodRow.Properties.Caption = resources.GetString("ewsRecurrencesMethodRow.Properties.Caption");
			this.ewsRecurrencesMethodRow.Properties.FieldName = "RecurrencesMethod";
			this.ewsRecurrenceJalnorelRecurrencesUpdateRow.Name = "ewsRecurrenceJalnorelRecurrencesUpdateRow";
			this.ewsRecurrenceJalnorelRecurrencesUpdateRow.Properties.Caption = resources.GetString("ewsRecurrenceJalnorelRecurrencesUpdateRow.Properties.Caption");
			this.ewsRecurrenceJalnorelRecurrencesUpdateRow.Properties.FieldName = "JalnorelRecurrencesUpdate";
			this.ewsRecurrenceFromDateRow.Name = "ewsRecurrenceFromDateRow";
			this.ewsRecurrenceFromDateRow.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties13,
            this.multiEditorRowProperties14});
			resources.ApplyResources(this.multiEditorRowProperties13, "multiEditorRowProperties13");
			this.multiEditorRowProperties13.FieldName = "RecurrenceFromDate";
			this.multiEditorRowProperties13.Name = "multiEditorRowProperties13";
			this.multiEditorRowProperties13.RowEdit = this.ewsRecurrenceFromDateDateEdit;
			resources.ApplyResources(this.multiEditorRowProperties14, "multiEditorRowProperties14");
			this.multiEditorRowProperties14.FieldName = "DynRecurrenceFromDate";
			this.multiEditorRowProperties14.Name = "multiEditorRowProperties14";
			this.ewsRecurrenceRangeRow.Name = "ewsRecurrenceRangeRow";
			this.ewsRecurrenceRangeRow.Properties.Caption = resources.GetString("ewsRecurrenceRangeRow.Properties.Caption");
			this.ewsRecurrenceRangeRow.Properties.FieldName = "RecurrenceRange";
			this.ewsRecurrenceToDateRow.Name = "ewsRecurrenceToDateRow";
			this.ewsRecurrenceToDateRow.Properties.Caption = resources.GetString("ewsRecurrenceToDateRow.Properties.Caption");
			this.ewsRecurrenceToDateRow.Properties.FieldName = "RecurrenceToDate";
			this.ewsRecurrenceToDateRow.Properties.RowEdit = this.ewsRecurrenceToDateDateEdit;
			this.category18.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.row,
            this.ewsMeetingWorkflowFutureOnlyRow,
            this.filterOtherOwnerMeetingsRow,
            this.organizationMeetingsOwnerRegexPatternRow});
			this.category18.Name = "category18";
			this.category18.Properties.Caption = resources.GetString("category18.Properties.Caption");
			this.row.Name = "row";
			this.row.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties11,
            this.multiEditorRowProperties12});
			resources.ApplyResources(this.multiEditorRowProperties11, "multiEditorRowProperties11");
			this.multiEditorRowProperties11.FieldName = "EwsMeetingWorkflowActive";
			this.multiEditorRowProperties11.Name = "multiEditorRowProperties11";
			this.multiEditorRowProperties11.ReadOnly = false;
			resources.ApplyResources(this.multiEditorRowProperties12, "multiEditorRowProperties12");
			this.multiEditorRowProperties12.FieldName = "DynEwsMeetingWorkflowActive";
			this.multiEditorRowProperties12.Name = "multiEditorRowProperties12";
			this.multiEditorRowProperties12.ReadOnly = false;
			this.ewsMeetingWorkflowFutureOnlyRow.Name = "ewsMeetingWorkflowFutureOnlyRow";
			this.ewsMeetingWorkflowFutureOnlyRow.Properties.Caption = resources.GetString("ewsMeetingWorkflowFutureOnlyRow.Properties.Caption");
			this.ewsMeetingWorkflowFutureOnlyRow.Properties.FieldName = "EwsMeetingWorkflowFutureOnly";
			this.filterOtherOwnerMeetingsRow.Name = "filterOtherOwnerMeetingsRow";
			this.filterOtherOwnerMeetingsRow.Properties.Caption = resources.GetString("filterOtherOwnerMeetingsRow.Properties.Caption");
			this.filterOtherOwnerMeetingsRow.Properties.FieldName = "FilterOtherOwnerMeetings";
			this.organizationMeetingsOwnerRegexPatternRow.Name = "organizationMeetingsOwnerRegexPatternRow";
			this.organizationMeetingsOwnerRegexPatternRow.Properties.Caption = resources.GetString("organizationMeetingsOwnerRegexPatternRow.Properties.Caption");
			this.organizationMeetingsOwnerRegexPatternRow.Properties.FieldName = "OrganizationMeetingsOwnerRegexPattern";
			this.category20.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.row2,
            this.alternativeAppointmentBodyRow,
            this.alternativeAppointmentSubjectRow,
            this.alternativeAppointmentLocationRow});
			this.category20.Name = "category20";
			this.category20.Properties.Caption = resources.GetString("category20.Properties.Caption");
			this.row2.Name = "row2";
			this.row2.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties9,
            this.multiEditorRowProperties10});
			resources.ApplyResources(this.multiEditorRowProperties9, "multiEditorRowProperties9");
			this.multiEditorRowProperties9.FieldName = "AppointmentPrivacy";
			this.multiEditorRowProperties9.Name = "multiEditorRowProperties9";
			this.multiEditorRowProperties9.ReadOnly = false;
			resources.ApplyResources(this.multiEditorRowProperties10, "multiEditorRowProperties10");
			this.multiEditorRowProperties10.FieldName = "DynAppointmentPrivacy";
			this.multiEditorRowProperties10.Name = "multiEditorRowProperties10";
			this.multiEditorRowProperties10.ReadOnly = false;
			this.alternativeAppointmentBodyRow.Name = "alternativeAppointmentBodyRow";
			this.alternativeAppointmentBodyRow.Properties.Caption = resources.GetString("alternativeAppointmentBodyRow.Properties.Caption");
			this.alternativeAppointmentBodyRow.Properties.FieldName = "AlternativeAppointmentBody";
			this.alternativeAppointmentSubjectRow.Name = "alternativeAppointmentSubjectRow";
			this.alternativeAppointmentSubjectRow.Properties.Caption = resources.GetString("alternativeAppointmentSubjectRow.Properties.Caption");
			this.alternativeAppointmentSubjectRow.Properties.FieldName = "AlternativeAppointmentSubject";
			this.alternativeAppointmentLocationRow.Name = "alternativeAppointmentLocationRow";
			this.alternativeAppointmentLocationRow.Properties.Caption = resources.GetString("alternativeAppointmentLocationRow.Properties.Caption");
			this.alternativeAppointmentLocationRow.Properties.FieldName = "AlternativeAppointmentLocation";
			this.category22.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.normalizeAllDayEventRow,
            this.normalizeAllDayEventToLocalRow,
            this.normalizeAllDayEventEndTimeRow});
			this.category22.Name = "category22";
			this.category22.Properties.Caption = resources.GetString("category22.Properties.Caption");
			this.normalizeAllDayEventRow.Name = "normalizeAllDayEventRow";
			this.normalizeAllDayEventRow.Properties.Caption = resources.GetString("normalizeAllDayEventRow.Properties.Caption");
			this.normalizeAllDayEventRow.Properties.FieldName = "NormalizeAllDayEvent";
			this.normalizeAllDayEventToLocalRow.Name = "normalizeAllDayEventToLocalRow";
			this.normalizeAllDayEventToLocalRow.Properties.Caption = resources.GetString("normalizeAllDayEventToLocalRow.Properties.Caption");
			this.normalizeAllDayEventToLocalRow.Properties.FieldName = "NormalizeAllDayEventToLocal";
			this.normalizeAllDayEventEndTimeRow.Name = "normalizeAllDayEventEndTimeRow";
			this.normalizeAllDayEventEndTimeRow.Properties.Caption = resources.GetString("normalizeAllDayEventEndTimeRow.Properties.Caption");
			this.normalizeAllDayEventEndTimeRow.Properties.FieldName = "NormalizeAllDayEventEndDateTime";
			this.normalizeAllDayEventEndTimeRow.Properties.RowEdit = this.normalizeAllDayEventTimeEdit;
			this.limitDaysAheadRow.Name = "limitDaysAheadRow";
			this.limitDaysAheadRow.Properties.Caption = resources.GetString("limitDaysAheadRow.Properties.Caption");
			this.limitDaysAheadRow.Properties.FieldName = "LimitDaysAhead";
			this.sendMailCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsSendMailRow,
            this.ewsLeaveNotSendRow});
			this.sendMailCategoryRow.Name = "sendMailCategoryRow";
			this.sendMailCategoryRow.Properties.Caption = resources.GetString("sendMailCategoryRow.Properties.Caption");
			this.ewsSendMailRow.Name = "ewsSendMailRow";
			this.ewsSendMailRow.Properties.Caption = resources.GetString("ewsSendMailRow.Properties.Caption");
			this.ewsSendMailRow.Properties.FieldName = "EwsSendMail";
			this.ewsLeaveNotSendRow.Name = "ewsLeaveNotSendRow";
			this.ewsLeaveNotSendRow.Properties.Caption = resources.GetString("ewsLeaveNotSendRow.Properties.Caption");
			this.ewsLeaveNotSendRow.Properties.FieldName = "EwsLeaveNotSend";
			this.category2.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.noUpdateCategoryRow});
			this.category2.Name = "category2";
			this.category2.Properties.Caption = resources.GetString("category2.Properties.Caption");
			this.noUpdateCategoryRow.Name = "noUpdateCategoryRow";
			this.noUpdateCategoryRow.Properties.Caption = resources.GetString("noUpdateCategoryRow.Properties.Caption");
			this.noUpdateCategoryRow.Properties.FieldName = "NoUpdateCategory";
			this.rdoFolderPropertyGridControl.AutoGenerateRows = false;
			resources.ApplyResources(this.rdoFolderPropertyGridControl, "rdoFolderPropertyGridControl");
			this.rdoFolderPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.rdoFolderPropertyGridControl.Name = "rdoFolderPropertyGridControl";
			this.rdoFolderPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
			this.rdoFolderPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
			this.rdoFolderPropertyGridControl.OptionsView.FixedLineWidth = 1;
			this.rdoFolderPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rdoFilterButtonEdit,
            this.browseFolderButtonEdit});
			this.rdoFolderPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rdoFolderPathCategoryRow,
            this.rdoFilterCategoryRow});
			this.helpProvider1.SetShowHelp(this.rdoFolderPropertyGridControl, ((bool)(resources.GetObject("rdoFolderPropertyGridControl.ShowHelp"))));
			this.rdoFolderPropertyGridControl.CellValueChanging += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.propertyGridControl_CellValueChanging);
			this.rdoFolderPropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.rdoFolderPropertyGridControl_CellValueChanged);
			this.rdoFolderPropertyGridControl.Enter += new System.EventHandler(this.outlookPropertyGridControl_Enter);
			resources.ApplyResources(this.rdoFilterButtonEdit, "rdoFilterButtonEdit");
			this.rdoFilterButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rdoFilterButtonEdit.Buttons"))), ((string)(resources.GetObject("rdoFilterButtonEdit.Buttons1"))), ((int)(resources.GetObject("rdoFilterButtonEdit.Buttons2"))), ((bool)(resources.GetObject("rdoFilterButtonEdit.Buttons3"))), ((bool)(resources.GetObject("rdoFilterButtonEdit.Buttons4"))), ((bool)(resources.GetObject("rdoFilterButtonEdit.Buttons5"))), editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, ((string)(resources.GetObject("rdoFilterButtonEdit.Buttons6"))), resources.GetObject("rdoFilterButtonEdit.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("rdoFilterButtonEdit.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("rdoFilterButtonEdit.Buttons9"))))});
			this.rdoFilterButtonEdit.Mask.EditMask = resources.GetString("rdoFilterButtonEdit.Mask.EditMask");
			this.rdoFilterButtonEdit.Name = "rdoFilterButtonEdit";
			this.rdoFilterButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.rdoFilterTextMemoExEdit_ButtonClick);
			resources.ApplyResources(this.browseFolderButtonEdit, "browseFolderButtonEdit");
			this.browseFolderButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("browseFolderButtonEdit.Buttons"))), ((string)(resources.GetObject("browseFolderButtonEdit.Buttons1"))), ((int)(resources.GetObject("browseFolderButtonEdit.Buttons2"))), ((bool)(resources.GetObject("browseFolderButtonEdit.Buttons3"))), ((bool)(resources.GetObject("browseFolderButtonEdit.Buttons4"))), ((bool)(resources.GetObject("browseFolderButtonEdit.Buttons5"))), editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, ((string)(resources.GetObject("browseFolderButtonEdit.Buttons6"))), resources.GetObject("browseFolderButtonEdit.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("browseFolderButtonEdit.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("browseFolderButtonEdit.Buttons9"))))});
			this.browseFolderButtonEdit.Mask.EditMask = resources.GetString("browseFolderButtonEdit.Mask.EditMask");
			this.browseFolderButtonEdit.Name = "browseFolderButtonEdit";
			this.browseFolderButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.selectOutlookFolderButtonEdit_ButtonClick);
			this.rdoFolderPathCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.folderMethodEditorRow,
            this.folderPathEditorRow,
            this.defaultFolderEditorRow,
            this.subFolderNameEditorRow,
            this.exchangeMailboxSharedRow});
			this.rdoFolderPathCategoryRow.Name = "rdoFolderPathCategoryRow";
			this.rdoFolderPathCategoryRow.Properties.Caption = resources.GetString("rdoFolderPathCategoryRow.Properties.Caption");
			this.folderMethodEditorRow.Name = "folderMethodEditorRow";
			this.folderMethodEditorRow.Properties.Caption = resources.GetString("folderMethodEditorRow.Properties.Caption");
			this.folderMethodEditorRow.Properties.FieldName = "FolderMethod";
			this.folderPathEditorRow.Name = "folderPathEditorRow";
			this.folderPathEditorRow.Properties.Caption = resources.GetString("folderPathEditorRow.Properties.Caption");
			this.folderPathEditorRow.Properties.FieldName = "FolderPath";
			this.folderPathEditorRow.Properties.RowEdit = this.browseFolderButtonEdit;
			resources.ApplyResources(this.defaultFolderEditorRow, "defaultFolderEditorRow");
			this.defaultFolderEditorRow.Name = "defaultFolderEditorRow";
			this.defaultFolderEditorRow.Properties.Caption = resources.GetString("defaultFolderEditorRow.Properties.Caption");
			this.defaultFolderEditorRow.Properties.FieldName = "DefaultFolder";
			this.subFolderNameEditorRow.Name = "subFolderNameEditorRow";
			this.subFolderNameEditorRow.Properties.Caption = resources.GetString("subFolderNameEditorRow.Properties.Caption");
			this.subFolderNameEditorRow.Properties.FieldName = "SubFolderName";
			this.exchangeMailboxSharedRow.Name = "exchangeMailboxSharedRow";
			this.exchangeMailboxSharedRow.Properties.Caption = resources.GetString("exchangeMailboxSharedRow.Properties.Caption");
			this.exchangeMailboxSharedRow.Properties.FieldName = "ExchangeMailboxShared";
			this.rdoFilterCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rdoFilterTextEditorRow});
			this.rdoFilterCategoryRow.Name = "rdoFilterCategoryRow";
			this.rdoFilterCategoryRow.Properties.Caption = resources.GetString("rdoFilterCategoryRow.Properties.Caption");
			this.rdoFilterTextEditorRow.Name = "rdoFilterTextEditorRow";
			this.rdoFilterTextEditorRow.Properties.Caption = resources.GetString("rdoFilterTextEditorRow.Properties.Caption");
			this.rdoFilterTextEditorRow.Properties.FieldName = "FilterText";
			this.rdoFilterTextEditorRow.Properties.RowEdit = this.rdoFilterButtonEdit;
			this.outlookSyncPropertiesPropertyGridControl.AutoGenerateRows = false;
			resources.ApplyResources(this.outlookSyncPropertiesPropertyGridControl, "outlookSyncPropertiesPropertyGridControl");
			this.outlookSyncPropertiesPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.outlookSyncPropertiesPropertyGridControl.Name = "outlookSyncPropertiesPropertyGridControl";
			this.outlookSyncPropertiesPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
			this.outlookSyncPropertiesPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
			this.outlookSyncPropertiesPropertyGridControl.OptionsView.FixedLineWidth = 1;
			this.outlookSyncPropertiesPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.useICSCheckEdit});
			this.outlookSyncPropertiesPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.outlookConnectionCategory});
			this.outlookSyncPropertiesPropertyGridControl.Enter += new System.EventHandler(this.outlookPropertyGridControl_Enter);
			resources.ApplyResources(this.useICSCheckEdit, "useICSCheckEdit");
			this.useICSCheckEdit.Name = "useICSCheckEdit";
			this.outlookConnectionCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.useICSRow,
            this.userPropertyAddMethodRow,
            this.outlookDeleteFlagRow,
            this.toDeleteConvertedMessageClassesRow});
			this.outlookConnectionCategory.Name = "outlookConnectionCategory";
			this.outlookConnectionCategory.Properties.Caption = resources.GetString("outlookConnectionCategory.Properties.Caption");
			this.useICSRow.Name = "useICSRow";
			this.useICSRow.Properties.Caption = resources.GetString("useICSRow.Properties.Caption");
			this.useICSRow.Properties.FieldName = "UseICS";
			this.useICSRow.Properties.RowEdit = this.useICSCheckEdit;
			this.userPropertyAddMethodRow.Name = "userPropertyAddMethodRow";
			this.userPropertyAddMethodRow.Properties.Caption = resources.GetString("userPropertyAddMethodRow.Properties.Caption");
			this.userPropertyAddMethodRow.Properties.FieldName = "UserPropertyAddMethod";
			this.outlookDeleteFlagRow.Name = "outlookDeleteFlagRow";
			this.outlookDeleteFlagRow.Properties.Caption = resources.GetString("outlookDeleteFlagRow.Properties.Caption");
			this.outlookDeleteFlagRow.Properties.FieldName = "OutlookDeleteFlag";
			this.toDeleteConvertedMessageClassesRow.Name = "toDeleteConvertedMessageClassesRow";
			this.toDeleteConvertedMessageClassesRow.Properties.Caption = resources.GetString("toDeleteConvertedMessageClassesRow.Properties.Caption");
			this.toDeleteConvertedMessageClassesRow.Properties.FieldName = "ToDeleteConvertedMessageClasses";
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.outlookConnectionTabbedControlGroup,
            this.layoutControlItem3,
            this.layoutControlItem7});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new System.Drawing.Size(1058, 555);
			this.layoutControlGroup1.TextVisible = false;
			resources.ApplyResources(this.outlookConnectionTabbedControlGroup, "outlookConnectionTabbedControlGroup");
			this.outlookConnectionTabbedControlGroup.Location = new System.Drawing.Point(0, 17);
			this.outlookConnectionTabbedControlGroup.Name = "outlookConnectionTabbedControlGroup";
			this.outlookConnectionTabbedControlGroup.SelectedTabPage = this.outlookConnectionLayoutControlGroup;
			this.outlookConnectionTabbedControlGroup.Size = new System.Drawing.Size(793, 538);
			this.outlookConnectionTabbedControlGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.outlookConnectionLayoutControlGroup,
            this.rdoFolderLayoutControlGroup,
            this.ewsFolderTabLayoutControlGroup,
            this.outlookOptionsLayoutControlGroup});
			resources.ApplyResources(this.outlookConnectionLayoutControlGroup, "outlookConnectionLayoutControlGroup");
			this.outlookConnectionLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem51,
            this.layoutControlItem104,
            this.layoutControlItem102});
			this.outlookConnectionLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.outlookConnectionLayoutControlGroup.Name = "outlookConnectionLayoutControlGroup";
			this.outlookConnectionLayoutControlGroup.Size = new System.Drawing.Size(769, 492);
			this.layoutControlItem1.Control = this.outlookPropertyGridControl;
			resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 26);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(769, 466);
			this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			this.layoutControlItem51.Control = this.checkOutlookConnectionButton;
			resources.ApplyResources(this.layoutControlItem51, "layoutControlItem51");
			this.layoutControlItem51.Location = new System.Drawing.Point(511, 0);
			this.layoutControlItem51.Name = "layoutControlItem51";
			this.layoutControlItem51.Size = new System.Drawing.Size(258, 26);
			this.layoutControlItem51.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem51.TextVisible = false;
			this.layoutControlItem104.Control = this.office365OAuthConfigButton;
			this.layoutControlItem104.Location = new System.Drawing.Point(0, 0);
		}

		#endregion
    }
}
