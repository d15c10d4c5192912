using System;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid;
using DevExpress.Utils.Menu;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : DevExpress.XtraEditors.XtraForm
    {
        void InitializeComponentPart8()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            DevExpress.XtraGrid.GridFormatRule gridFormatRule2 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue1 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            this.setDummyAutoValueCheckEdit.StyleController = this.layoutControl5;
            resources.ApplyResources(this.layoutControlGroup5, "layoutControlGroup5");
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.tabbedControlGroup8});
            this.layoutControlGroup5.Name = "Root";
            this.layoutControlGroup5.Size = new System.Drawing.Size(1058, 555);
            this.layoutControlGroup5.TextVisible = false;
            this.layoutControlItem4.Control = this.labelControl1;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(1058, 30);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            resources.ApplyResources(this.tabbedControlGroup8, "tabbedControlGroup8");
            this.tabbedControlGroup8.Location = new System.Drawing.Point(0, 30);
            this.tabbedControlGroup8.Name = "tabbedControlGroup8";
            this.tabbedControlGroup8.SelectedTabPage = this.layoutControlGroup26;
            this.tabbedControlGroup8.Size = new System.Drawing.Size(1058, 525);
            this.tabbedControlGroup8.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup26,
            this.setDummyAutoValueTabLayoutControlItem});
            resources.ApplyResources(this.layoutControlGroup26, "layoutControlGroup26");
            this.layoutControlGroup26.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem21,
            this.layoutControlItem20,
            this.pkIsAutoValueLayoutControlItem,
            this.tempKeyLayoutControlItem,
            this.emptySpaceItem7,
            this.emptySpaceItem13,
            this.emptySpaceItem15});
            this.layoutControlGroup26.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup26.Name = "layoutControlGroup26";
            this.layoutControlGroup26.Size = new System.Drawing.Size(1034, 479);
            this.layoutControlItem21.Control = this.primaryKeyGridLookUpEdit;
            resources.ApplyResources(this.layoutControlItem21, "layoutControlItem21");
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 33);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(514, 33);
            this.layoutControlItem21.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem21.TextToControlDistance = 5;
            this.layoutControlItem20.Control = this.calcPrimaryKeySettings;
            resources.ApplyResources(this.layoutControlItem20, "layoutControlItem20");
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(1034, 26);
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextVisible = false;
            this.pkIsAutoValueLayoutControlItem.Control = this.pkIsAutoValueCheckEdit;
            resources.ApplyResources(this.pkIsAutoValueLayoutControlItem, "pkIsAutoValueLayoutControlItem");
            this.pkIsAutoValueLayoutControlItem.Location = new System.Drawing.Point(0, 66);
            this.pkIsAutoValueLayoutControlItem.Name = "pkIsAutoValueLayoutControlItem";
            this.pkIsAutoValueLayoutControlItem.Size = new System.Drawing.Size(1034, 32);
            this.pkIsAutoValueLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.pkIsAutoValueLayoutControlItem.TextVisible = false;
            this.tempKeyLayoutControlItem.Control = this.tempKeyGridLookUpEdit;
            resources.ApplyResources(this.tempKeyLayoutControlItem, "tempKeyLayoutControlItem");
            this.tempKeyLayoutControlItem.Location = new System.Drawing.Point(526, 33);
            this.tempKeyLayoutControlItem.Name = "tempKeyLayoutControlItem";
            this.tempKeyLayoutControlItem.Size = new System.Drawing.Size(508, 33);
            this.tempKeyLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.tempKeyLayoutControlItem.TextToControlDistance = 5;
            resources.ApplyResources(this.emptySpaceItem7, "emptySpaceItem7");
            this.emptySpaceItem7.Location = new System.Drawing.Point(514, 33);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(12, 33);
            resources.ApplyResources(this.emptySpaceItem13, "emptySpaceItem13");
            this.emptySpaceItem13.Location = new System.Drawing.Point(0, 26);
            this.emptySpaceItem13.MaxSize = new System.Drawing.Size(0, 7);
            this.emptySpaceItem13.MinSize = new System.Drawing.Size(6, 7);
            this.emptySpaceItem13.Name = "emptySpaceItem13";
            this.emptySpaceItem13.Size = new System.Drawing.Size(1034, 7);
            this.emptySpaceItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            resources.ApplyResources(this.emptySpaceItem15, "emptySpaceItem15");
            this.emptySpaceItem15.Location = new System.Drawing.Point(0, 98);
            this.emptySpaceItem15.Name = "emptySpaceItem15";
            this.emptySpaceItem15.Size = new System.Drawing.Size(1034, 381);
            resources.ApplyResources(this.setDummyAutoValueTabLayoutControlItem, "setDummyAutoValueTabLayoutControlItem");
            this.setDummyAutoValueTabLayoutControlItem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.setDummyAutoValueLayoutControlItem,
            this.emptySpaceItem5});
            this.setDummyAutoValueTabLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.setDummyAutoValueTabLayoutControlItem.Name = "setDummyAutoValueTabLayoutControlItem";
            this.setDummyAutoValueTabLayoutControlItem.Size = new System.Drawing.Size(1034, 479);
            this.setDummyAutoValueLayoutControlItem.Control = this.setDummyAutoValueCheckEdit;
            resources.ApplyResources(this.setDummyAutoValueLayoutControlItem, "setDummyAutoValueLayoutControlItem");
            this.setDummyAutoValueLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.setDummyAutoValueLayoutControlItem.Name = "setDummyAutoValueLayoutControlItem";
            this.setDummyAutoValueLayoutControlItem.Size = new System.Drawing.Size(1034, 31);
            this.setDummyAutoValueLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.setDummyAutoValueLayoutControlItem.TextVisible = false;
            resources.ApplyResources(this.emptySpaceItem5, "emptySpaceItem5");
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 31);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(1034, 448);
            this.commonSettingsWizardPage.Controls.Add(this.layoutControl3);
            this.helpProvider1.SetHelpKeyword(this.commonSettingsWizardPage, resources.GetString("commonSettingsWizardPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.commonSettingsWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("commonSettingsWizardPage.HelpNavigator"))));
            resources.ApplyResources(this.commonSettingsWizardPage, "commonSettingsWizardPage");
            this.commonSettingsWizardPage.Name = "commonSettingsWizardPage";
            this.helpProvider1.SetShowHelp(this.commonSettingsWizardPage, ((bool)(resources.GetObject("commonSettingsWizardPage.ShowHelp"))));
            this.commonSettingsWizardPage.Tag = "";
            this.layoutControl3.Controls.Add(this.templateVersionTextEdit);
            this.layoutControl3.Controls.Add(this.templateValuesDialogButton);
            this.layoutControl3.Controls.Add(this.checkEdit8);
            this.layoutControl3.Controls.Add(this.timePartBaseImageComboBoxEdit);
            this.layoutControl3.Controls.Add(this.labelControl2);
            this.layoutControl3.Controls.Add(this.checkEdit3);
            this.layoutControl3.Controls.Add(this.syncPropertiesPropertyGridControl);
            this.layoutControl3.Controls.Add(this.profileNameTextEdit);
            this.layoutControl3.Controls.Add(this.groupNameTextEdit);
            this.layoutControl3.Controls.Add(this.disableCleanDeletedItemsCheckEdit);
            this.layoutControl3.Controls.Add(this.decrypedTextSubstitutionsGridControl);
            this.layoutControl3.Controls.Add(this.labelControl3);
            this.layoutControl3.Controls.Add(this.textSubstitutionsGridControl);
            this.layoutControl3.Controls.Add(this.checkEdit5);
            this.layoutControl3.Controls.Add(this.checkEdit4);
            this.layoutControl3.Controls.Add(this.wicePropertyGridControl);
            this.layoutControl3.Controls.Add(this.checkEdit2);
            this.layoutControl3.Controls.Add(this.textEdit2);
            this.layoutControl3.Controls.Add(this.passwordTextEdit);
            this.layoutControl3.Controls.Add(this.showPwCheckEdit);
            this.layoutControl3.Controls.Add(this.contactLinkButton);
            this.layoutControl3.Controls.Add(this.wice2PropertyGridControl);
            this.layoutControl3.Controls.Add(this.selectedTemplateComboBoxEdit);
            this.layoutControl3.Controls.Add(this.SyncPropertiesPropertyDescriptionControl);
            this.layoutControl3.Controls.Add(this.propertyDescriptionControl2);
            this.layoutControl3.Controls.Add(this.propertyDescriptionControl3);
            resources.ApplyResources(this.layoutControl3, "layoutControl3");
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1134, 770, 1116, 682);
            this.layoutControl3.Root = this.layoutControlGroup3;
            this.templateVersionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "TemplateVersion", true));
            resources.ApplyResources(this.templateVersionTextEdit, "templateVersionTextEdit");
            this.templateVersionTextEdit.MenuManager = this.barManager1;
            this.templateVersionTextEdit.Name = "templateVersionTextEdit";
            this.templateVersionTextEdit.StyleController = this.layoutControl3;
            this.templateValuesDialogButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("templateValuesDialogButton.ImageOptions.SvgImage")));
            this.templateValuesDialogButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.templateValuesDialogButton, "templateValuesDialogButton");
            this.templateValuesDialogButton.Name = "templateValuesDialogButton";
            this.templateValuesDialogButton.StyleController = this.layoutControl3;
            this.templateValuesDialogButton.Click += new System.EventHandler(this.templateValuesDialogButton_Click);
            this.templateValuesDialogButton.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.templateValuesDialogButton_MouseDoubleClick);
            this.checkEdit8.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "SyncProperties.UseAlternativeTaskStartAndDueDateProps", true));
            resources.ApplyResources(this.checkEdit8, "checkEdit8");
            this.checkEdit8.MenuManager = this.barManager1;
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Caption = resources.GetString("checkEdit8.Properties.Caption");
            this.checkEdit8.StyleController = this.layoutControl3;
            this.timePartBaseImageComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "SyncProperties.TimePartBaseDate", true));
            resources.ApplyResources(this.timePartBaseImageComboBoxEdit, "timePartBaseImageComboBoxEdit");
            this.timePartBaseImageComboBoxEdit.MenuManager = this.barManager1;
            this.timePartBaseImageComboBoxEdit.Name = "timePartBaseImageComboBoxEdit";
            this.timePartBaseImageComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("timePartBaseImageComboBoxEdit.Properties.Buttons"))))});
            this.timePartBaseImageComboBoxEdit.StyleController = this.layoutControl3;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.StyleController = this.layoutControl3;
            this.checkEdit3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "LiveSync", true));
            resources.ApplyResources(this.checkEdit3, "checkEdit3");
            this.checkEdit3.MenuManager = this.barManager1;
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Caption = resources.GetString("checkEdit3.Properties.Caption");
            this.checkEdit3.StyleController = this.layoutControl3;
            this.syncPropertiesPropertyGridControl.AutoGenerateRows = false;
            resources.ApplyResources(this.syncPropertiesPropertyGridControl, "syncPropertiesPropertyGridControl");
            this.syncPropertiesPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.syncPropertiesPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.defaultCheckEdit)});
            this.syncPropertiesPropertyGridControl.Name = "syncPropertiesPropertyGridControl";
            this.syncPropertiesPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.syncPropertiesPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
            this.syncPropertiesPropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.syncPropertiesPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.categorySyncGroupImageComboBox,
            this.defaultCheckEdit});
            this.syncPropertiesPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.category15,
            this.categorySyncCategoryRow,
            this.contactGroupSyncCategory,
            this.suppressToCategoryRow});
            this.helpProvider1.SetShowHelp(this.syncPropertiesPropertyGridControl, ((bool)(resources.GetObject("syncPropertiesPropertyGridControl.ShowHelp"))));
            this.syncPropertiesPropertyGridControl.CellValueChanging += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.propertyGridControl_CellValueChanging);
            this.syncPropertiesPropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.syncPropertiesPropertyGridControl_CellValueChanged);
            this.syncPropertiesPropertyGridControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.syncPropertiesPropertyGridControl_MouseDoubleClick);
            resources.ApplyResources(this.defaultCheckEdit, "defaultCheckEdit");
            this.defaultCheckEdit.Name = "defaultCheckEdit";
            resources.ApplyResources(this.categorySyncGroupImageComboBox, "categorySyncGroupImageComboBox");
            this.categorySyncGroupImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("categorySyncGroupImageComboBox.Buttons"))))});
            this.categorySyncGroupImageComboBox.Name = "categorySyncGroupImageComboBox";
            this.category15.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.directionEditorRow,
            this.conflictResolveMethodEditorRow,
            this.overrideDestinationChangeseditorRow,
            this.keepNewItemsOnDestinationeditorRow});
            this.category15.Name = "category15";
            this.category15.Properties.Caption = resources.GetString("category15.Properties.Caption");
            this.directionEditorRow.Name = "directionEditorRow";
            this.directionEditorRow.Properties.Caption = resources.GetString("directionEditorRow.Properties.Caption");
            this.directionEditorRow.Properties.FieldName = "Direction";
            this.conflictResolveMethodEditorRow.Name = "conflictResolveMethodEditorRow";
            this.conflictResolveMethodEditorRow.Properties.Caption = resources.GetString("conflictResolveMethodEditorRow.Properties.Caption");
            this.conflictResolveMethodEditorRow.Properties.FieldName = "ConflictResolveMethod";
            this.overrideDestinationChangeseditorRow.Name = "overrideDestinationChangeseditorRow";
            this.overrideDestinationChangeseditorRow.Properties.Caption = resources.GetString("overrideDestinationChangeseditorRow.Properties.Caption");
            this.overrideDestinationChangeseditorRow.Properties.FieldName = "OverrideDestinationChanges";
            this.keepNewItemsOnDestinationeditorRow.Name = "keepNewItemsOnDestinationeditorRow";
            this.keepNewItemsOnDestinationeditorRow.Properties.Caption = resources.GetString("keepNewItemsOnDestinationeditorRow.Properties.Caption");
            this.keepNewItemsOnDestinationeditorRow.Properties.FieldName = "KeepNewItemsOnDestination";
            this.categorySyncCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categorySyncGroupIndexRow});
            this.categorySyncCategoryRow.Name = "categorySyncCategoryRow";
            this.categorySyncCategoryRow.Properties.Caption = resources.GetString("categorySyncCategoryRow.Properties.Caption");
            this.categorySyncGroupIndexRow.Name = "categorySyncGroupIndexRow";
            this.categorySyncGroupIndexRow.Properties.Caption = resources.GetString("categorySyncGroupIndexRow.Properties.Caption");
            this.categorySyncGroupIndexRow.Properties.FieldName = "CategorySyncGroupIndex";
            this.categorySyncGroupIndexRow.Properties.RowEdit = this.categorySyncGroupImageComboBox;
            this.contactGroupSyncCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.contactGroupSyncEnabledRow,
            this.contactGroupSyncWriteAllNewRow,
            this.contactGroupDeleteOtherGroupsRow,
            this.contactGroupSyncNestedCategory});
            this.contactGroupSyncCategory.Name = "contactGroupSyncCategory";
            this.contactGroupSyncCategory.Properties.Caption = resources.GetString("contactGroupSyncCategory.Properties.Caption");
            this.contactGroupSyncEnabledRow.Name = "contactGroupSyncEnabledRow";
            this.contactGroupSyncEnabledRow.Properties.Caption = resources.GetString("contactGroupSyncEnabledRow.Properties.Caption");
            this.contactGroupSyncEnabledRow.Properties.FieldName = "ContactGroupSyncEnabled";
            this.contactGroupSyncWriteAllNewRow.Name = "contactGroupSyncWriteAllNewRow";
            this.contactGroupSyncWriteAllNewRow.Properties.Caption = resources.GetString("contactGroupSyncWriteAllNewRow.Properties.Caption");
            this.contactGroupSyncWriteAllNewRow.Properties.FieldName = "ContactGroupSyncWriteAllNew";
            this.contactGroupDeleteOtherGroupsRow.Name = "contactGroupDeleteOtherGroupsRow";
            this.contactGroupDeleteOtherGroupsRow.Properties.Caption = resources.GetString("contactGroupDeleteOtherGroupsRow.Properties.Caption");
            this.contactGroupDeleteOtherGroupsRow.Properties.FieldName = "ContactGroupDeleteOtherGroups";
            this.contactGroupSyncNestedCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.contactGroupSyncMaxGroupMemberCountRow,
            this.contactGroupSyncNestedGroupsRow,
            this.contactGroupMainGroupSuffixRow});
            this.contactGroupSyncNestedCategory.Name = "contactGroupSyncNestedCategory";
            this.contactGroupSyncNestedCategory.Properties.Caption = resources.GetString("contactGroupSyncNestedCategory.Properties.Caption");
            this.contactGroupSyncMaxGroupMemberCountRow.Name = "contactGroupSyncMaxGroupMemberCountRow";
            this.contactGroupSyncMaxGroupMemberCountRow.Properties.Caption = resources.GetString("contactGroupSyncMaxGroupMemberCountRow.Properties.Caption");
            this.contactGroupSyncMaxGroupMemberCountRow.Properties.FieldName = "ContactGroupSyncMaxGroupMemberCount";
            this.contactGroupSyncNestedGroupsRow.Name = "contactGroupSyncNestedGroupsRow";
            this.contactGroupSyncNestedGroupsRow.Properties.Caption = resources.GetString("contactGroupSyncNestedGroupsRow.Properties.Caption");
            this.contactGroupSyncNestedGroupsRow.Properties.FieldName = "ContactGroupSyncNestedGroups";
            this.contactGroupMainGroupSuffixRow.Name = "contactGroupMainGroupSuffixRow";
            this.contactGroupMainGroupSuffixRow.Properties.Caption = resources.GetString("contactGroupMainGroupSuffixRow.Properties.Caption");
            this.contactGroupMainGroupSuffixRow.Properties.FieldName = "ContactGroupMainGroupSuffix";
            this.suppressToCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.suppressInsertToOutlookRow,
            this.suppressUpdateToOutlookRow,
            this.suppressDeleteToOutlookRow,
            this.suppressInsertToDbRow,
            this.suppressUpdateToDbRow,
            this.suppressDeleteToDbRow,
            this.dynSuppressPropertiesRow});
            resources.ApplyResources(this.suppressToCategoryRow, "suppressToCategoryRow");
            this.suppressToCategoryRow.Name = "suppressToCategoryRow";
            this.suppressToCategoryRow.Properties.Caption = resources.GetString("suppressToCategoryRow.Properties.Caption");
            this.suppressInsertToOutlookRow.Name = "suppressInsertToOutlookRow";
            this.suppressInsertToOutlookRow.Properties.Caption = resources.GetString("suppressInsertToOutlookRow.Properties.Caption");
            this.suppressInsertToOutlookRow.Properties.FieldName = "SuppressInsertToOutlook";
            this.suppressUpdateToOutlookRow.Name = "suppressUpdateToOutlookRow";
            this.suppressUpdateToOutlookRow.Properties.Caption = resources.GetString("suppressUpdateToOutlookRow.Properties.Caption");
            this.suppressUpdateToOutlookRow.Properties.FieldName = "SuppressUpdateToOutlook";
            this.suppressDeleteToOutlookRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.reinsertionDeletesFromDbRow});
            this.suppressDeleteToOutlookRow.Name = "suppressDeleteToOutlookRow";
            this.suppressDeleteToOutlookRow.Properties.Caption = resources.GetString("suppressDeleteToOutlookRow.Properties.Caption");
            this.suppressDeleteToOutlookRow.Properties.FieldName = "SuppressDeleteToOutlook";
            this.reinsertionDeletesFromDbRow.Name = "reinsertionDeletesFromDbRow";
            this.reinsertionDeletesFromDbRow.Properties.Caption = resources.GetString("reinsertionDeletesFromDbRow.Properties.Caption");
            this.reinsertionDeletesFromDbRow.Properties.FieldName = "ReinsertionDeletesFromDb";
            this.suppressInsertToDbRow.Name = "suppressInsertToDbRow";
            this.suppressInsertToDbRow.Properties.Caption = resources.GetString("suppressInsertToDbRow.Properties.Caption");
            this.suppressInsertToDbRow.Properties.FieldName = "SuppressInsertToDb";
            this.suppressUpdateToDbRow.Name = "suppressUpdateToDbRow";
            this.suppressUpdateToDbRow.Properties.Caption = resources.GetString("suppressUpdateToDbRow.Properties.Caption");
            this.suppressUpdateToDbRow.Properties.FieldName = "SuppressUpdateToDb";
            this.suppressDeleteToDbRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.reinsertionDeletesFromOutlookRow});
            this.suppressDeleteToDbRow.Name = "suppressDeleteToDbRow";
            this.suppressDeleteToDbRow.Properties.Caption = resources.GetString("suppressDeleteToDbRow.Properties.Caption");
            this.suppressDeleteToDbRow.Properties.FieldName = "SuppressDeleteToDb";
            this.reinsertionDeletesFromOutlookRow.Name = "reinsertionDeletesFromOutlookRow";
            this.reinsertionDeletesFromOutlookRow.Properties.Caption = resources.GetString("reinsertionDeletesFromOutlookRow.Properties.Caption");
            this.reinsertionDeletesFromOutlookRow.Properties.FieldName = "ReinsertionDeletesFromOutlook";
            this.dynSuppressPropertiesRow.Name = "dynSuppressPropertiesRow";
            this.dynSuppressPropertiesRow.Properties.Caption = resources.GetString("dynSuppressPropertiesRow.Properties.Caption");
            this.dynSuppressPropertiesRow.Properties.FieldName = "DynSuppressProperties";
            this.profileNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "ProfileName", true));
            resources.ApplyResources(this.profileNameTextEdit, "profileNameTextEdit");
            this.profileNameTextEdit.Name = "profileNameTextEdit";
            this.profileNameTextEdit.Properties.Mask.EditMask = resources.GetString("profileNameTextEdit.Properties.Mask.EditMask");
            this.profileNameTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("profileNameTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.profileNameTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("profileNameTextEdit.Properties.Mask.SaveLiteral")));
            this.profileNameTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("profileNameTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.profileNameTextEdit.Properties.NullValuePrompt = resources.GetString("profileNameTextEdit.Properties.NullValuePrompt");
            this.helpProvider1.SetShowHelp(this.profileNameTextEdit, ((bool)(resources.GetObject("profileNameTextEdit.ShowHelp"))));
            this.profileNameTextEdit.StyleController = this.layoutControl3;
            this.groupNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "ProfileGroup", true));
            resources.ApplyResources(this.groupNameTextEdit, "groupNameTextEdit");
            this.groupNameTextEdit.Name = "groupNameTextEdit";
            this.groupNameTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("groupNameTextEdit.Properties.Buttons"))))});
            this.groupNameTextEdit.Properties.NullValuePrompt = resources.GetString("groupNameTextEdit.Properties.NullValuePrompt");
            this.helpProvider1.SetShowHelp(this.groupNameTextEdit, ((bool)(resources.GetObject("groupNameTextEdit.ShowHelp"))));
            this.groupNameTextEdit.StyleController = this.layoutControl3;
            this.groupNameTextEdit.TabStop = false;
            this.disableCleanDeletedItemsCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "DisableCleanDeletedStateItems", true));
            resources.ApplyResources(this.disableCleanDeletedItemsCheckEdit, "disableCleanDeletedItemsCheckEdit");
            this.disableCleanDeletedItemsCheckEdit.MenuManager = this.barManager1;
            this.disableCleanDeletedItemsCheckEdit.Name = "disableCleanDeletedItemsCheckEdit";
            this.disableCleanDeletedItemsCheckEdit.Properties.Caption = resources.GetString("disableCleanDeletedItemsCheckEdit.Properties.Caption");
            this.disableCleanDeletedItemsCheckEdit.StyleController = this.layoutControl3;
            this.decrypedTextSubstitutionsGridControl.DataSource = this.encryptedTextSubstitutionBindingSource;
            resources.ApplyResources(this.decrypedTextSubstitutionsGridControl, "decrypedTextSubstitutionsGridControl");
            this.decrypedTextSubstitutionsGridControl.MainView = this.decrypedTextSubstitutionGridView;
            this.decrypedTextSubstitutionsGridControl.MenuManager = this.barManager1;
            this.decrypedTextSubstitutionsGridControl.Name = "decrypedTextSubstitutionsGridControl";
            this.decrypedTextSubstitutionsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit5,
            this.repositoryItemTextEdit7});
            this.decrypedTextSubstitutionsGridControl.UseEmbeddedNavigator = true;
            this.decrypedTextSubstitutionsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.decrypedTextSubstitutionGridView});
            this.encryptedTextSubstitutionBindingSource.DataSource = typeof(OutlookSyncDb.SynchronizeProfile.EncryptedTextSubstitution);
            this.decrypedTextSubstitutionGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.textSubCryptColLock,
            this.textSubCryptColName,
            this.textSubCryptColValue,
            this.textSubCryptColComment,
            this.textSubCryptColPlaceHolderText});
            this.decrypedTextSubstitutionGridView.DetailHeight = 239;
            this.decrypedTextSubstitutionGridView.FixedLineWidth = 1;
            this.decrypedTextSubstitutionGridView.GridControl = this.decrypedTextSubstitutionsGridControl;
            this.decrypedTextSubstitutionGridView.LevelIndent = 0;
            this.decrypedTextSubstitutionGridView.Name = "decrypedTextSubstitutionGridView";
            this.decrypedTextSubstitutionGridView.OptionsView.RowAutoHeight = true;
            this.decrypedTextSubstitutionGridView.OptionsView.ShowGroupPanel = false;
            this.decrypedTextSubstitutionGridView.PreviewIndent = 0;
            this.decrypedTextSubstitutionGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.textSubstitutionsGridView_ShowingEditor);
            resources.ApplyResources(this.textSubCryptColLock, "textSubCryptColLock");
            this.textSubCryptColLock.FieldName = "ValueChangeIsCritical";
            this.textSubCryptColLock.MinWidth = 12;
            this.textSubCryptColLock.Name = "textSubCryptColLock";
            resources.ApplyResources(this.textSubCryptColName, "textSubCryptColName");
            this.textSubCryptColName.FieldName = "Name";
            this.textSubCryptColName.MinWidth = 12;
            this.textSubCryptColName.Name = "textSubCryptColName";
            this.textSubCryptColValue.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("textSubCryptColValue.AppearanceCell.Font")));
            this.textSubCryptColValue.AppearanceCell.Options.UseFont = true;
            resources.ApplyResources(this.textSubCryptColValue, "textSubCryptColValue");
            this.textSubCryptColValue.ColumnEdit = this.repositoryItemTextEdit7;
            this.textSubCryptColValue.FieldName = "Value";
            this.textSubCryptColValue.MinWidth = 12;
            this.textSubCryptColValue.Name = "textSubCryptColValue";
            resources.ApplyResources(this.repositoryItemTextEdit7, "repositoryItemTextEdit7");
            this.repositoryItemTextEdit7.Name = "repositoryItemTextEdit7";
            this.repositoryItemTextEdit7.PasswordChar = '*';
            resources.ApplyResources(this.textSubCryptColComment, "textSubCryptColComment");
            this.textSubCryptColComment.ColumnEdit = this.repositoryItemMemoEdit5;
            this.textSubCryptColComment.FieldName = "Comment";
            this.textSubCryptColComment.MinWidth = 12;
            this.textSubCryptColComment.Name = "textSubCryptColComment";
            this.repositoryItemMemoEdit5.Name = "repositoryItemMemoEdit5";
            resources.ApplyResources(this.textSubCryptColPlaceHolderText, "textSubCryptColPlaceHolderText");
            this.textSubCryptColPlaceHolderText.FieldName = "PlaceholderText";
            this.textSubCryptColPlaceHolderText.MinWidth = 12;
            this.textSubCryptColPlaceHolderText.Name = "textSubCryptColPlaceHolderText";
            this.textSubCryptColPlaceHolderText.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.StyleController = this.layoutControl3;
            this.textSubstitutionsGridControl.DataSource = this.textSubstitutionsFieldBindingSource;
            resources.ApplyResources(this.textSubstitutionsGridControl, "textSubstitutionsGridControl");
            this.textSubstitutionsGridControl.MainView = this.textSubstitutionsGridView;
            this.textSubstitutionsGridControl.MenuManager = this.barManager1;
            this.textSubstitutionsGridControl.Name = "textSubstitutionsGridControl";
            this.textSubstitutionsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.commentItemMemoEdit});
            this.textSubstitutionsGridControl.UseEmbeddedNavigator = true;
            this.textSubstitutionsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.textSubstitutionsGridView});
            this.textSubstitutionsFieldBindingSource.DataSource = typeof(OutlookSyncDb.SynchronizeProfile.TextSubstitution);
            this.textSubstitutionsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.textSubColLock,
            this.textSubColName,
            this.textSubColValue,
            this.textSubColComment,
            this.textSubColPlaceholderText});
            this.textSubstitutionsGridView.DetailHeight = 239;
            this.textSubstitutionsGridView.FixedLineWidth = 1;
            gridFormatRule2.Name = "Format0";
            formatConditionRuleValue1.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            gridFormatRule2.Rule = formatConditionRuleValue1;
            this.textSubstitutionsGridView.FormatRules.Add(gridFormatRule2);
            this.textSubstitutionsGridView.GridControl = this.textSubstitutionsGridControl;
            this.textSubstitutionsGridView.LevelIndent = 0;
            this.textSubstitutionsGridView.Name = "textSubstitutionsGridView";
            this.textSubstitutionsGridView.OptionsView.RowAutoHeight = true;
            this.textSubstitutionsGridView.OptionsView.ShowGroupPanel = false;
            this.textSubstitutionsGridView.PreviewIndent = 0;
            this.textSubstitutionsGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.textSubstitutionsGridView_ShowingEditor);
            resources.ApplyResources(this.textSubColLock, "textSubColLock");
            this.textSubColLock.FieldName = "ValueChangeIsCritical";
            this.textSubColLock.MinWidth = 12;
            this.textSubColLock.Name = "textSubColLock";
            resources.ApplyResources(this.textSubColName, "textSubColName");
            this.textSubColName.FieldName = "Name";
            this.textSubColName.MinWidth = 12;
            this.textSubColName.Name = "textSubColName";
            this.textSubColValue.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("textSubColValue.AppearanceCell.Font")));
            this.textSubColValue.AppearanceCell.Options.UseFont = true;
            resources.ApplyResources(this.textSubColValue, "textSubColValue");
            this.textSubColValue.FieldName = "Value";
            this.textSubColValue.MinWidth = 12;
            this.textSubColValue.Name = "textSubColValue";
            resources.ApplyResources(this.textSubColComment, "textSubColComment");
            this.textSubColComment.ColumnEdit = this.commentItemMemoEdit;
            this.textSubColComment.FieldName = "Comment";
            this.textSubColComment.MinWidth = 12;
            this.textSubColComment.Name = "textSubColComment";
            this.commentItemMemoEdit.Name = "commentItemMemoEdit";
            resources.ApplyResources(this.textSubColPlaceholderText, "textSubColPlaceholderText");
            this.textSubColPlaceholderText.FieldName = "PlaceholderText";
            this.textSubColPlaceholderText.MinWidth = 12;
            this.textSubColPlaceholderText.Name = "textSubColPlaceholderText";
            this.textSubColPlaceholderText.OptionsColumn.ReadOnly = true;
            this.checkEdit5.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "SyncProperties.LoadEntryIdForEws", true));
            resources.ApplyResources(this.checkEdit5, "checkEdit5");
            this.checkEdit5.MenuManager = this.barManager1;
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Caption = resources.GetString("checkEdit5.Properties.Caption");
            this.helpProvider1.SetShowHelp(this.checkEdit5, ((bool)(resources.GetObject("checkEdit5.ShowHelp"))));
            this.checkEdit5.StyleController = this.layoutControl3;
            this.checkEdit4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "SaveProfileUidInEwsItem", true));
            resources.ApplyResources(this.checkEdit4, "checkEdit4");
            this.checkEdit4.MenuManager = this.barManager1;
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Caption = resources.GetString("checkEdit4.Properties.Caption");
            this.checkEdit4.StyleController = this.layoutControl3;
            this.wicePropertyGridControl.AutoGenerateRows = false;
            resources.ApplyResources(this.wicePropertyGridControl, "wicePropertyGridControl");
            this.wicePropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.wicePropertyGridControl.Name = "wicePropertyGridControl";
            this.wicePropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.wicePropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
            this.wicePropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.wicePropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit5});
            this.wicePropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.category9,
            this.category10});
            resources.ApplyResources(this.repositoryItemTextEdit5, "repositoryItemTextEdit5");
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            this.repositoryItemTextEdit5.PasswordChar = '*';
            this.category9.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.wiceHostNameRow,
            this.wiceUserIdentifierRow});
            this.category9.Name = "category9";
            this.category9.Properties.Caption = resources.GetString("category9.Properties.Caption");
            this.wiceHostNameRow.Name = "wiceHostNameRow";
            this.wiceHostNameRow.Properties.Caption = resources.GetString("wiceHostNameRow.Properties.Caption");
            this.wiceHostNameRow.Properties.FieldName = "HostName";
            this.wiceUserIdentifierRow.Name = "wiceUserIdentifierRow";
            this.wiceUserIdentifierRow.Properties.Caption = resources.GetString("wiceUserIdentifierRow.Properties.Caption");
            this.wiceUserIdentifierRow.Properties.FieldName = "UserIdentifier";
            this.category10.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.wiceClientRow,
            this.wiceUserNameRow,
            this.wicePasswordRow});
            this.category10.Name = "category10";
            this.category10.Properties.Caption = resources.GetString("category10.Properties.Caption");
            this.wiceClientRow.Name = "wiceClientRow";
            this.wiceClientRow.Properties.Caption = resources.GetString("wiceClientRow.Properties.Caption");
            this.wiceClientRow.Properties.FieldName = "Client";
            resources.ApplyResources(this.wiceUserNameRow, "wiceUserNameRow");
            this.wiceUserNameRow.Name = "wiceUserNameRow";
            this.wiceUserNameRow.Properties.Caption = resources.GetString("wiceUserNameRow.Properties.Caption");
            this.wiceUserNameRow.Properties.FieldName = "UserName";
            this.wicePasswordRow.Name = "wicePasswordRow";
            this.wicePasswordRow.Properties.Caption = resources.GetString("wicePasswordRow.Properties.Caption");
            this.wicePasswordRow.Properties.FieldName = "Password";
            this.wicePasswordRow.Properties.RowEdit = this.repositoryItemTextEdit5;
            this.checkEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization", true));
            resources.ApplyResources(this.checkEdit2, "checkEdit2");
            this.checkEdit2.MenuManager = this.barManager1;
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = resources.GetString("checkEdit2.Properties.Caption");
            this.checkEdit2.StyleController = this.layoutControl3;
            this.textEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "LockIdentifier", true));
            resources.ApplyResources(this.textEdit2, "textEdit2");
            this.textEdit2.MenuManager = this.barManager1;
            this.textEdit2.Name = "textEdit2";
            this.textEdit2.StyleController = this.layoutControl3;
            this.passwordTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "Password", true));
            resources.ApplyResources(this.passwordTextEdit, "passwordTextEdit");
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.Mask.EditMask = resources.GetString("passwordTextEdit.Properties.Mask.EditMask");
            this.passwordTextEdit.Properties.NullValuePrompt = resources.GetString("passwordTextEdit.Properties.NullValuePrompt");
            this.passwordTextEdit.Properties.PasswordChar = '*';
            this.helpProvider1.SetShowHelp(this.passwordTextEdit, ((bool)(resources.GetObject("passwordTextEdit.ShowHelp"))));
            this.passwordTextEdit.StyleController = this.layoutControl3;
            resources.ApplyResources(this.showPwCheckEdit, "showPwCheckEdit");
            this.showPwCheckEdit.Name = "showPwCheckEdit";
            this.showPwCheckEdit.Properties.Caption = resources.GetString("showPwCheckEdit.Properties.Caption");
            this.showPwCheckEdit.Properties.DisplayValueChecked = resources.GetString("showPwCheckEdit.Properties.DisplayValueChecked");
            this.showPwCheckEdit.Properties.DisplayValueGrayed = resources.GetString("showPwCheckEdit.Properties.DisplayValueGrayed");
            this.showPwCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("showPwCheckEdit.Properties.DisplayValueUnchecked");
            this.helpProvider1.SetShowHelp(this.showPwCheckEdit, ((bool)(resources.GetObject("showPwCheckEdit.ShowHelp"))));
            this.showPwCheckEdit.StyleController = this.layoutControl3;
            this.showPwCheckEdit.CheckedChanged += new System.EventHandler(this.showPwCheckEdit_CheckedChanged);
            this.contactLinkButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("contactLinkButton.ImageOptions.ImageIndex")));
            this.contactLinkButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            this.contactLinkButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.contactLinkButton, "contactLinkButton");
            this.contactLinkButton.Name = "contactLinkButton";
            this.contactLinkButton.StyleController = this.layoutControl3;
            this.contactLinkButton.Click += new System.EventHandler(this.contactLinkButton_Click);
            this.wice2PropertyGridControl.AutoGenerateRows = false;
            resources.ApplyResources(this.wice2PropertyGridControl, "wice2PropertyGridControl");
            this.wice2PropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.wice2PropertyGridControl.Name = "wice2PropertyGridControl";
            this.wice2PropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.wice2PropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
            this.wice2PropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.wice2PropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit6});
            this.wice2PropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow7});
            resources.ApplyResources(this.repositoryItemTextEdit6, "repositoryItemTextEdit6");
            this.repositoryItemTextEdit6.Name = "repositoryItemTextEdit6";
            this.repositoryItemTextEdit6.PasswordChar = '*';
            this.categoryRow7.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow28,
            this.pGridEditorRow31});
            this.categoryRow7.Name = "categoryRow7";
            this.categoryRow7.Properties.Caption = resources.GetString("categoryRow7.Properties.Caption");
            this.pGridEditorRow28.Name = "pGridEditorRow28";
        }
    }
}
