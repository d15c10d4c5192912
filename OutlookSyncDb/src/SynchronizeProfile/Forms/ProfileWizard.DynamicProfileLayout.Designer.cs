using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard
        : DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponentPart9()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            var editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            var serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            var editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            var serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            ((DevExpress.XtraVerticalGrid.Rows.BaseRow)this.pGridEditorRow28).Properties.Caption = resources.GetString("pGridEditorRow28.Properties.Caption");
            ((DevExpress.XtraVerticalGrid.Rows.BaseRow)this.pGridEditorRow28).Properties.FieldName = "EMailAddress";
            // 
            // pGridEditorRow31
            // 
            ((DevExpress.XtraVerticalGrid.Rows.BaseRow)this.pGridEditorRow31).Name = "pGridEditorRow31";
            ((DevExpress.XtraVerticalGrid.Rows.BaseRow)this.pGridEditorRow31).Properties.Caption = resources.GetString("pGridEditorRow31.Properties.Caption");
            ((DevExpress.XtraVerticalGrid.Rows.BaseRow)this.pGridEditorRow31).Properties.FieldName = "Password";
            ((DevExpress.XtraVerticalGrid.Rows.BaseRow)this.pGridEditorRow31).Properties.RowEdit = this.repositoryItemTextEdit6;
            // 
            // selectedTemplateComboBoxEdit
            // 
            this.selectedTemplateComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "ProfileTemplate", true));
            resources.ApplyResources(this.selectedTemplateComboBoxEdit, "selectedTemplateComboBoxEdit");
            this.selectedTemplateComboBoxEdit.MenuManager = this.barManager1;
            this.selectedTemplateComboBoxEdit.Name = "selectedTemplateComboBoxEdit";
            this.selectedTemplateComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("selectedTemplateComboBoxEdit.Properties.Buttons")))});
            this.selectedTemplateComboBoxEdit.StyleController = this.layoutControl3;
            // 
            // SyncPropertiesPropertyDescriptionControl
            // 
            resources.ApplyResources(this.SyncPropertiesPropertyDescriptionControl, "SyncPropertiesPropertyDescriptionControl");
            this.SyncPropertiesPropertyDescriptionControl.Name = "SyncPropertiesPropertyDescriptionControl";
            this.SyncPropertiesPropertyDescriptionControl.PropertyGrid = this.syncPropertiesPropertyGridControl;
            this.helpProvider1.SetShowHelp(this.SyncPropertiesPropertyDescriptionControl, ((bool)(resources.GetObject("SyncPropertiesPropertyDescriptionControl.ShowHelp"))));
            this.SyncPropertiesPropertyDescriptionControl.StyleController = this.layoutControl3;
            this.SyncPropertiesPropertyDescriptionControl.TabStop = false;
            // 
            // propertyDescriptionControl2
            // 
            resources.ApplyResources(this.propertyDescriptionControl2, "propertyDescriptionControl2");
            this.propertyDescriptionControl2.Name = "propertyDescriptionControl2";
            this.propertyDescriptionControl2.PropertyGrid = this.wicePropertyGridControl;
            this.propertyDescriptionControl2.StyleController = this.layoutControl3;
            this.propertyDescriptionControl2.TabStop = false;
            // 
            // propertyDescriptionControl3
            // 
            resources.ApplyResources(this.propertyDescriptionControl3, "propertyDescriptionControl3");
            this.propertyDescriptionControl3.Name = "propertyDescriptionControl3";
            this.propertyDescriptionControl3.PropertyGrid = this.wice2PropertyGridControl;
            this.propertyDescriptionControl3.StyleController = this.layoutControl3;
            this.propertyDescriptionControl3.TabStop = false;
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.commonTabbedControlGroup});
            this.layoutControlGroup3.Name = "Root";
            this.layoutControlGroup3.Size = new System.Drawing.Size(1058, 555);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.labelControl2;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(1058, 17);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // commonTabbedControlGroup
            // 
            resources.ApplyResources(this.commonTabbedControlGroup, "commonTabbedControlGroup");
            this.commonTabbedControlGroup.Location = new System.Drawing.Point(0, 17);
            this.commonTabbedControlGroup.Name = "commonTabbedControlGroup";
            this.commonTabbedControlGroup.SelectedTabPage = this.commonSettingsLayoutControlGroup;
            this.commonTabbedControlGroup.Size = new System.Drawing.Size(1058, 538);
            this.commonTabbedControlGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                                                this.wiceTabLayoutControlGroup,
                                                this.wice2TabLayoutControlGroup,
                                                this.commonSettingsLayoutControlGroup,
                                                this.textSubstitutionsLayoutControlGroup,
                                                this.otherOptionsLayoutGroup});
            // 
            // commonSettingsLayoutControlGroup
            // 
            resources.ApplyResources(this.commonSettingsLayoutControlGroup, "commonSettingsLayoutControlGroup");
            this.commonSettingsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                                                this.layoutControlGroup23,
                                                this.layoutControlGroup20});
            this.commonSettingsLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.commonSettingsLayoutControlGroup.Name = "commonSettingsLayoutControlGroup";
            this.commonSettingsLayoutControlGroup.Size = new System.Drawing.Size(1034, 492);
            // 
            // layoutControlGroup23
            // 
            resources.ApplyResources(this.layoutControlGroup23, "layoutControlGroup23");
            this.layoutControlGroup23.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                                                this.layoutControlItem8,
                                                this.layoutControlItem9,
                                                this.liveSyncLayoutControlItem});
            this.layoutControlGroup23.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup23.Name = "layoutControlGroup23";
            this.layoutControlGroup23.Size = new System.Drawing.Size(1034, 120);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.profileNameTextEdit;
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(1010, 26);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.groupNameTextEdit;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(1010, 26);
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            // 
            // liveSyncLayoutControlItem
            // 
            this.liveSyncLayoutControlItem.Control = this.checkEdit3;
            resources.ApplyResources(this.liveSyncLayoutControlItem, "liveSyncLayoutControlItem");
            this.liveSyncLayoutControlItem.Location = new System.Drawing.Point(0, 52);
            this.liveSyncLayoutControlItem.Name = "liveSyncLayoutControlItem";
            this.liveSyncLayoutControlItem.Size = new System.Drawing.Size(1010, 24);
            // 
            // layoutControlGroup20
            // 
            resources.ApplyResources(this.layoutControlGroup20, "layoutControlGroup20");
            this.layoutControlGroup20.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                                                this.layoutControlItem44,
                                                this.layoutControlItem37});
            this.layoutControlGroup20.Location = new System.Drawing.Point(0, 120);
            this.layoutControlGroup20.Name = "layoutControlGroup20";
            this.layoutControlGroup20.Size = new System.Drawing.Size(1034, 372);
            // 
            // layoutControlItem44
            // 
            this.layoutControlItem44.Control = this.SyncPropertiesPropertyDescriptionControl;
            resources.ApplyResources(this.layoutControlItem44, "layoutControlItem44");
            this.layoutControlItem44.Location = new System.Drawing.Point(706, 0);
            this.layoutControlItem44.Name = "layoutControlItem44";
            this.layoutControlItem44.Size = new System.Drawing.Size(304, 328);
            this.layoutControlItem44.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem44.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem44.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem44.TextToControlDistance = 0;
            this.layoutControlItem44.TextVisible = false;
            // 
            // layoutControlItem37
            // 
            this.layoutControlItem37.Control = this.syncPropertiesPropertyGridControl;
            resources.ApplyResources(this.layoutControlItem37, "layoutControlItem37");
            this.layoutControlItem37.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem37.Name = "layoutControlItem37";
            this.layoutControlItem37.Size = new System.Drawing.Size(706, 328);
            this.layoutControlItem37.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem37.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem37.TextVisible = false;
            // 
            // wiceTabLayoutControlGroup
            // 
            resources.ApplyResources(this.wiceTabLayoutControlGroup, "wiceTabLayoutControlGroup");
            this.wiceTabLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                                                this.wice2LayoutControlItem,
                                                this.splitterItem8,
                                                this.layoutControlItem93});
            this.wiceTabLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.wiceTabLayoutControlGroup.Name = "wiceTabLayoutControlGroup";
            this.wiceTabLayoutControlGroup.Size = new System.Drawing.Size(1034, 492);
            // 
            // wice2LayoutControlItem
            // 
            this.wice2LayoutControlItem.Control = this.propertyDescriptionControl2;
            resources.ApplyResources(this.wice2LayoutControlItem, "wice2LayoutControlItem");
            this.wice2LayoutControlItem.Location = new System.Drawing.Point(0, 423);
            this.wice2LayoutControlItem.Name = "wice2LayoutControlItem";
            this.wice2LayoutControlItem.Size = new System.Drawing.Size(1034, 69);
            this.wice2LayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.wice2LayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.wice2LayoutControlItem.TextToControlDistance = 5;
            // 
            // splitterItem8
            // 
            resources.ApplyResources(this.splitterItem8, "splitterItem8");
            this.splitterItem8.Location = new System.Drawing.Point(0, 411);
            this.splitterItem8.Name = "splitterItem8";
            this.splitterItem8.Size = new System.Drawing.Size(1034, 12);
            // 
            // layoutControlItem93
            // 
            this.layoutControlItem93.Control = this.wicePropertyGridControl;
            resources.ApplyResources(this.layoutControlItem93, "layoutControlItem93");
            this.layoutControlItem93.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem93.Name = "layoutControlItem93";
            this.layoutControlItem93.Size = new System.Drawing.Size(1034, 411);
            this.layoutControlItem93.TextLocation = DevExpress.Utils.Locations.Top;
            // 
            // wice2TabLayoutControlGroup
            // 
            resources.ApplyResources(this.wice2TabLayoutControlGroup, "wice2TabLayoutControlGroup");
            this.wice2TabLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                                                this.layoutControlItem92,
                                                this.layoutControlItem94,
                                                this.splitterItem10});
            this.wice2TabLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.wice2TabLayoutControlGroup.Name = "wice2TabLayoutControlGroup";
            this.wice2TabLayoutControlGroup.Size = new System.Drawing.Size(1034, 492);
            // 
            // layoutControlItem92
            // 
            this.layoutControlItem92.Control = this.wice2PropertyGridControl;
            resources.ApplyResources(this.layoutControlItem92, "layoutControlItem92");
            this.layoutControlItem92.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem92.Name = "layoutControlItem92";
            this.layoutControlItem92.Size = new System.Drawing.Size(1034, 411);
            this.layoutControlItem92.TextLocation = DevExpress.Utils.Locations.Top;
            // 
            // layoutControlItem94
            // 
            this.layoutControlItem94.Control = this.propertyDescriptionControl3;
            this.layoutControlItem94.Location = new System.Drawing.Point(0, 423);
            this.layoutControlItem94.Name = "layoutControlItem94";
            this.layoutControlItem94.Size = new System.Drawing.Size(1034, 69);
            resources.ApplyResources(this.layoutControlItem94, "layoutControlItem94");
            this.layoutControlItem94.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem94.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem94.TextToControlDistance = 5;
            // 
            // splitterItem10
            // 
            this.splitterItem10.Location = new System.Drawing.Point(0, 411);
            this.splitterItem10.Name = "splitterItem10";
            this.splitterItem10.Size = new System.Drawing.Size(1034, 12);
            // 
            // textSubstitutionsLayoutControlGroup
            // 
            this.textSubstitutionsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                                                this.textSubstitutionsGridLayoutControlItem,
                                                this.layoutControlItem113,
                                                this.decrypedTextSubstitutionsGridLayoutControlItem,
                                                this.templateValuesDialogLayoutControlItem,
                                                this.selectedTemplateLayoutControlItem,
                                                this.splitterItem3,
                                                this.templateVersionLayoutControlItem});
            this.textSubstitutionsLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.textSubstitutionsLayoutControlGroup.Name = "textSubstitutionsLayoutControlGroup";
            this.textSubstitutionsLayoutControlGroup.Size = new System.Drawing.Size(1034, 492);
            resources.ApplyResources(this.textSubstitutionsLayoutControlGroup, "textSubstitutionsLayoutControlGroup");
            // 
            // textSubstitutionsGridLayoutControlItem
            // 
            this.textSubstitutionsGridLayoutControlItem.Control = this.textSubstitutionsGridControl;
            this.textSubstitutionsGridLayoutControlItem.Location = new System.Drawing.Point(0, 56);
            this.textSubstitutionsGridLayoutControlItem.Name = "textSubstitutionsGridLayoutControlItem";
            this.textSubstitutionsGridLayoutControlItem.Size = new System.Drawing.Size(1034, 221);
            resources.ApplyResources(this.textSubstitutionsGridLayoutControlItem, "textSubstitutionsGridLayoutControlItem");
            this.textSubstitutionsGridLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.textSubstitutionsGridLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.textSubstitutionsGridLayoutControlItem.TextToControlDistance = 5;
            // 
            // layoutControlItem113
            // 
            this.layoutControlItem113.Control = this.labelControl3;
            this.layoutControlItem113.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem113.Name = "layoutControlItem113";
            this.layoutControlItem113.Size = new System.Drawing.Size(1034, 30);
            this.layoutControlItem113.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem113.TextVisible = false;
            // 
            // decrypedTextSubstitutionsGridLayoutControlItem
            // 
            this.decrypedTextSubstitutionsGridLayoutControlItem.Control = this.decrypedTextSubstitutionsGridControl;
            this.decrypedTextSubstitutionsGridLayoutControlItem.Location = new System.Drawing.Point(0, 289);
            this.decrypedTextSubstitutionsGridLayoutControlItem.Name = "decrypedTextSubstitutionsGridLayoutControlItem";
            this.decrypedTextSubstitutionsGridLayoutControlItem.Size = new System.Drawing.Size(1034, 203);
            resources.ApplyResources(this.decrypedTextSubstitutionsGridLayoutControlItem, "decrypedTextSubstitutionsGridLayoutControlItem");
            this.decrypedTextSubstitutionsGridLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.decrypedTextSubstitutionsGridLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.decrypedTextSubstitutionsGridLayoutControlItem.TextToControlDistance = 5;
            // 
            // templateValuesDialogLayoutControlItem
            // 
            this.templateValuesDialogLayoutControlItem.Control = this.templateValuesDialogButton;
            this.templateValuesDialogLayoutControlItem.Location = new System.Drawing.Point(517, 0);
            this.templateValuesDialogLayoutControlItem.Name = "templateValuesDialogLayoutControlItem";
            this.templateValuesDialogLayoutControlItem.Size = new System.Drawing.Size(517, 26);
            this.templateValuesDialogLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.templateValuesDialogLayoutControlItem.TextVisible = false;
            // 
            // selectedTemplateLayoutControlItem
            // 
            this.selectedTemplateLayoutControlItem.Control = this.selectedTemplateComboBoxEdit;
            this.selectedTemplateLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.selectedTemplateLayoutControlItem.Name = "selectedTemplateLayoutControlItem";
            this.selectedTemplateLayoutControlItem.Size = new System.Drawing.Size(341, 26);
            resources.ApplyResources(this.selectedTemplateLayoutControlItem, "selectedTemplateLayoutControlItem");
            this.selectedTemplateLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.selectedTemplateLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.selectedTemplateLayoutControlItem.TextToControlDistance = 5;
            this.selectedTemplateLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // splitterItem3
            // 
            this.splitterItem3.Location = new System.Drawing.Point(0, 277);
            this.splitterItem3.Name = "splitterItem3";
            this.splitterItem3.Size = new System.Drawing.Size(1034, 12);
            // 
            // templateVersionLayoutControlItem
            // 
            this.templateVersionLayoutControlItem.Control = this.templateVersionTextEdit;
            this.templateVersionLayoutControlItem.Location = new System.Drawing.Point(341, 0);
            this.templateVersionLayoutControlItem.Name = "templateVersionLayoutControlItem";
            this.templateVersionLayoutControlItem.Size = new System.Drawing.Size(176, 26);
            resources.ApplyResources(this.templateVersionLayoutControlItem, "templateVersionLayoutControlItem");
            this.templateVersionLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.templateVersionLayoutControlItem.TextToControlDistance = 5;
            this.templateVersionLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // otherOptionsLayoutGroup
            // 
            resources.ApplyResources(this.otherOptionsLayoutGroup, "otherOptionsLayoutGroup");
            this.otherOptionsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                                                this.layoutControlGroup24,
                                                this.layoutControlGroup25,
                                                this.layoutControlGroup18});
            this.otherOptionsLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.otherOptionsLayoutGroup.Name = "otherOptionsLayoutGroup";
            this.otherOptionsLayoutGroup.Size = new System.Drawing.Size(1034, 492);
            // 
            // layoutControlGroup24
            // 
            resources.ApplyResources(this.layoutControlGroup24, "layoutControlGroup24");
            this.layoutControlGroup24.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                                                this.layoutControlItem11,
                                                this.layoutControlItem54});
            this.layoutControlGroup24.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup24.Name = "layoutControlGroup24";
            this.layoutControlGroup24.Size = new System.Drawing.Size(1034, 70);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.passwordTextEdit;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(502, 26);
            this.layoutControlItem11.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem11.TextToControlDistance = 5;
            // 
            // layoutControlItem54
            // 
            this.layoutControlItem54.Control = this.showPwCheckEdit;
            resources.ApplyResources(this.layoutControlItem54, "layoutControlItem54");
            this.layoutControlItem54.Location = new System.Drawing.Point(502, 0);
            this.layoutControlItem54.Name = "layoutControlItem54";
            this.layoutControlItem54.Size = new System.Drawing.Size(508, 26);
            this.layoutControlItem54.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem54.TextVisible = false;
            // 
            // layoutControlGroup25
            // 
            resources.ApplyResources(this.layoutControlGroup25, "layoutControlGroup25");
            this.layoutControlGroup25.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                                                this.layoutControlItem83,
                                                this.layoutControlItem91,
                                                this.layoutControlItem90,
                                                this.layoutControlItem123,
                                                this.layoutControlItem126});
            this.layoutControlGroup25.Location = new System.Drawing.Point(0, 70);
            this.layoutControlGroup25.Name = "layoutControlGroup25";
            this.layoutControlGroup25.Size = new System.Drawing.Size(1034, 168);
            // 
            // layoutControlItem83
            // 
            this.layoutControlItem83.Control = this.disableCleanDeletedItemsCheckEdit;
            this.layoutControlItem83.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem83.Name = "layoutControlItem83";
            this.layoutControlItem83.Size = new System.Drawing.Size(1010, 24);
            this.layoutControlItem83.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem83.TextVisible = false;
            // 
            // layoutControlItem91
            // 
            this.layoutControlItem91.Control = this.checkEdit8;
            this.layoutControlItem91.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItem91.Name = "layoutControlItem91";
            this.layoutControlItem91.Size = new System.Drawing.Size(1010, 24);
            this.layoutControlItem91.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem91.TextVisible = false;
            // 
            // layoutControlItem90
            // 
            this.layoutControlItem90.Control = this.timePartBaseImageComboBoxEdit;
            this.layoutControlItem90.Location = new System.Drawing.Point(0, 98);
            this.layoutControlItem90.Name = "layoutControlItem90";
            this.layoutControlItem90.Size = new System.Drawing.Size(1010, 26);
            resources.ApplyResources(this.layoutControlItem90, "layoutControlItem90");
            this.layoutControlItem90.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem90.TextToControlDistance = 5;
            // 
            // layoutControlItem123
            // 
            this.layoutControlItem123.Control = this.checkEdit4;
            this.layoutControlItem123.Location = new System.Drawing.Point(0, 50);
            this.layoutControlItem123.Name = "layoutControlItem123";
            this.layoutControlItem123.Size = new System.Drawing.Size(1010, 24);
            this.layoutControlItem123.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem123.TextVisible = false;
            // 
            // layoutControlItem126
            // 
            this.layoutControlItem126.Control = this.textEdit2;
            resources.ApplyResources(this.layoutControlItem126, "layoutControlItem126");
            this.layoutControlItem126.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem126.Name = "layoutControlItem126";
            this.layoutControlItem126.Size = new System.Drawing.Size(1010, 26);
            this.layoutControlItem126.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem126.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem126.TextToControlDistance = 5;
            // 
            // layoutControlGroup18
            // 
            this.layoutControlGroup18.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                                                this.layoutControlItem72,
                                                this.layoutControlItem55,
                                                this.layoutControlItem10});
            this.layoutControlGroup18.Location = new System.Drawing.Point(0, 238);
            this.layoutControlGroup18.Name = "layoutControlGroup18";
            this.layoutControlGroup18.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup18.Size = new System.Drawing.Size(1034, 254);
            resources.ApplyResources(this.layoutControlGroup18, "layoutControlGroup18");
            // 
            // layoutControlItem72
            // 
            this.layoutControlItem72.Control = this.checkEdit2;
            this.layoutControlItem72.Location = new System.Drawing.Point(0, 50);
            this.layoutControlItem72.Name = "layoutControlItem72";
            this.layoutControlItem72.Size = new System.Drawing.Size(1010, 160);
            resources.ApplyResources(this.layoutControlItem72, "layoutControlItem72");
            this.layoutControlItem72.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem72.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem72.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem72.TextToControlDistance = 0;
            this.layoutControlItem72.TextVisible = false;
            // 
            // layoutControlItem55
            // 
            this.layoutControlItem55.Control = this.contactLinkButton;
            resources.ApplyResources(this.layoutControlItem55, "layoutControlItem55");
            this.layoutControlItem55.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem55.Name = "layoutControlItem55";
            this.layoutControlItem55.Size = new System.Drawing.Size(1010, 26);
            this.layoutControlItem55.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem55.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.checkEdit5;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(1010, 24);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // dynamicProfileWizardPage
            // 
            this.dynamicProfileWizardPage.Controls.Add(this.layoutControl10);
            this.helpProvider1.SetHelpKeyword(this.dynamicProfileWizardPage, resources.GetString("dynamicProfileWizardPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.dynamicProfileWizardPage, (System.Windows.Forms.HelpNavigator)(resources.GetObject("dynamicProfileWizardPage.HelpNavigator")));
            resources.ApplyResources(this.dynamicProfileWizardPage, "dynamicProfileWizardPage");
            this.dynamicProfileWizardPage.Name = "dynamicProfileWizardPage";
            this.helpProvider1.SetShowHelp(this.dynamicProfileWizardPage, ((bool)(resources.GetObject("dynamicProfileWizardPage.ShowHelp"))));
            // 
            // layoutControl10
            // 
            this.layoutControl10.Controls.Add(this.showDynDatabaseConfigButton);
            this.layoutControl10.Controls.Add(this.showDynLdapConfigButton);
            this.layoutControl10.Controls.Add(this.showGetDynamicDataItemsConfigButton);
            this.layoutControl10.Controls.Add(this.showDbWebServiceConfigButton);
            this.layoutControl10.Controls.Add(this.labelControl5);
            this.layoutControl10.Controls.Add(this.refreshDynDateColumnsButton);
            this.layoutControl10.Controls.Add(this.dynProfilePropertyDescriptionControl1);
            this.layoutControl10.Controls.Add(this.dynProfileDbDropDownButton);
            this.layoutControl10.Controls.Add(this.showDynamicFieldsButton);
            this.layoutControl10.Controls.Add(this.dynamicProfilePropertyGridControl);
            this.layoutControl10.Controls.Add(this.removeMgtDataItemButton);
            this.layoutControl10.Controls.Add(this.addMgtDataItemButton);
            this.layoutControl10.Controls.Add(this.editMgtDynFieldNamesButton);
            this.layoutControl10.Controls.Add(this.saveControlTableButton);
            this.layoutControl10.Controls.Add(this.controlTableGridControl);
            resources.ApplyResources(this.layoutControl10, "layoutControl10");
            this.layoutControl10.Name = "layoutControl10";
            this.layoutControl10.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2327, 604, 1103, 954);
            this.layoutControl10.Root = this.layoutControlGroup14;
            // 
            // showDynDatabaseConfigButton
            // 
            this.showDynDatabaseConfigButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("showDynDatabaseConfigButton.ImageOptions.ImageIndex")));
            this.showDynDatabaseConfigButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.showDynDatabaseConfigButton, "showDynDatabaseConfigButton");
            this.showDynDatabaseConfigButton.Name = "showDynDatabaseConfigButton";
            this.showDynDatabaseConfigButton.StyleController = this.layoutControl10;
            this.showDynDatabaseConfigButton.Click += new System.EventHandler(this.showDynDatabaseConfigButton_Click);
            // 
            // showDynLdapConfigButton
            // 
            this.showDynLdapConfigButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("showDynLdapConfigButton.ImageOptions.ImageIndex")));
            this.showDynLdapConfigButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.showDynLdapConfigButton, "showDynLdapConfigButton");
            this.showDynLdapConfigButton.Name = "showDynLdapConfigButton";
            this.showDynLdapConfigButton.StyleController = this.layoutControl10;
            this.showDynLdapConfigButton.Click += new System.EventHandler(this.showDynLdapConfigButton_Click);
            // 
            // showGetDynamicDataItemsConfigButton
            // 
            this.showGetDynamicDataItemsConfigButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("showGetDynamicDataItemsConfigButton.ImageOptions.ImageIndex")));
            this.showGetDynamicDataItemsConfigButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.showGetDynamicDataItemsConfigButton, "showGetDynamicDataItemsConfigButton");
            this.showGetDynamicDataItemsConfigButton.Name = "showGetDynamicDataItemsConfigButton";
            this.showGetDynamicDataItemsConfigButton.StyleController = this.layoutControl10;
            this.showGetDynamicDataItemsConfigButton.Click += new System.EventHandler(this.showGetDynamicDataItemsConfigButton_Click);
            // 
            // showDbWebServiceConfigButton
            // 
            this.showDbWebServiceConfigButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("showDbWebServiceConfigButton.ImageOptions.ImageIndex")));
            this.showDbWebServiceConfigButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.showDbWebServiceConfigButton, "showDbWebServiceConfigButton");
            this.showDbWebServiceConfigButton.Name = "showDbWebServiceConfigButton";
            this.showDbWebServiceConfigButton.StyleController = this.layoutControl10;
            this.showDbWebServiceConfigButton.Click += new System.EventHandler(this.showDbWebServiceConfigButton_Click);
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.StyleController = this.layoutControl10;
            // 
            // refreshDynDateColumnsButton
            // 
            this.refreshDynDateColumnsButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("refreshDynDateColumnsButton.ImageOptions.ImageIndex")));
            this.refreshDynDateColumnsButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.refreshDynDateColumnsButton, "refreshDynDateColumnsButton");
            this.refreshDynDateColumnsButton.Name = "refreshDynDateColumnsButton";
            this.refreshDynDateColumnsButton.StyleController = this.layoutControl10;
            this.refreshDynDateColumnsButton.Click += new System.EventHandler(this.refreshDynDateColumnsButton_Click);
            // 
            // dynProfilePropertyDescriptionControl1
            // 
            resources.ApplyResources(this.dynProfilePropertyDescriptionControl1, "dynProfilePropertyDescriptionControl1");
            this.dynProfilePropertyDescriptionControl1.Name = "dynProfilePropertyDescriptionControl1";
            this.dynProfilePropertyDescriptionControl1.PropertyGrid = this.dynamicProfilePropertyGridControl;
            this.dynProfilePropertyDescriptionControl1.StyleController = this.layoutControl10;
            this.dynProfilePropertyDescriptionControl1.TabStop = false;
            // 
            // dynamicProfilePropertyGridControl
            // 
            this.dynamicProfilePropertyGridControl.AutoGenerateRows = false;
            resources.ApplyResources(this.dynamicProfilePropertyGridControl, "dynamicProfilePropertyGridControl");
            this.dynamicProfilePropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.dynamicProfilePropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.repositoryItemCheckEdit3)});
            this.dynamicProfilePropertyGridControl.Name = "dynamicProfilePropertyGridControl";
            this.dynamicProfilePropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.dynamicProfilePropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
            this.dynamicProfilePropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.dynamicProfilePropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dynProfileKeyFieldsComboBox,
            this.dynProfileIsDeactivatedCheckEdit,
            this.selectCmdCheckButtonEdit,
            this.adGroupButtonEdit,
            this.generateSubFolderCheckEdit,
            this.repositoryItemCheckEdit3});
            this.dynamicProfilePropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dynamicProfileCommonCategory,
            this.dynamicProfileLinkedDbConnectionCategory,
            this.dynamicProfileParentCategoryRow,
            this.dynamicProfileChildCategoryRow,
            this.dynamicProfileContactLinkCategoryRow,
            this.dynamicProfileAdGroupCategoryRow,
            this.dynamicProfileSubFolderCategoryRow});
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // dynProfileKeyFieldsComboBox
            // 
            resources.ApplyResources(this.dynProfileKeyFieldsComboBox, "dynProfileKeyFieldsComboBox");
            this.dynProfileKeyFieldsComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dynProfileKeyFieldsComboBox.Buttons"))))});
            this.dynProfileKeyFieldsComboBox.Name = "dynProfileKeyFieldsComboBox";
            // 
            // dynProfileIsDeactivatedCheckEdit
            // 
            resources.ApplyResources(this.dynProfileIsDeactivatedCheckEdit, "dynProfileIsDeactivatedCheckEdit");
            this.dynProfileIsDeactivatedCheckEdit.Name = "dynProfileIsDeactivatedCheckEdit";
            // 
            // selectCmdCheckButtonEdit
            // 
            resources.ApplyResources(this.selectCmdCheckButtonEdit, "selectCmdCheckButtonEdit");
            this.selectCmdCheckButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("selectCmdCheckButtonEdit.Buttons"))), resources.GetString("selectCmdCheckButtonEdit.Buttons1"), ((int)(resources.GetObject("selectCmdCheckButtonEdit.Buttons2"))), ((bool)(resources.GetObject("selectCmdCheckButtonEdit.Buttons3"))), ((bool)(resources.GetObject("selectCmdCheckButtonEdit.Buttons4"))), ((bool)(resources.GetObject("selectCmdCheckButtonEdit.Buttons5"))), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("selectCmdCheckButtonEdit.Buttons6"), resources.GetObject("selectCmdCheckButtonEdit.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("selectCmdCheckButtonEdit.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("selectCmdCheckButtonEdit.Buttons9"))))});
            this.selectCmdCheckButtonEdit.Name = "selectCmdCheckButtonEdit";
            this.selectCmdCheckButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.selectCmdCheckButtonEdit_ButtonClick);
            // 
            // adGroupButtonEdit
            // 
            resources.ApplyResources(this.adGroupButtonEdit, "adGroupButtonEdit");
            this.adGroupButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("adGroupButtonEdit.Buttons"))), resources.GetString("adGroupButtonEdit.Buttons1"), ((int)(resources.GetObject("adGroupButtonEdit.Buttons2"))), ((bool)(resources.GetObject("adGroupButtonEdit.Buttons3"))), ((bool)(resources.GetObject("adGroupButtonEdit.Buttons4"))), ((bool)(resources.GetObject("adGroupButtonEdit.Buttons5"))), editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, resources.GetString("adGroupButtonEdit.Buttons6"), resources.GetObject("adGroupButtonEdit.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("adGroupButtonEdit.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("adGroupButtonEdit.Buttons9"))))});
            this.adGroupButtonEdit.Name = "adGroupButtonEdit";
            this.adGroupButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.adGroupButtonEdit_ButtonClick);
            // 
            // generateSubFolderCheckEdit
            // 
            resources.ApplyResources(this.generateSubFolderCheckEdit, "generateSubFolderCheckEdit");
            this.generateSubFolderCheckEdit.Name = "generateSubFolderCheckEdit";
            // 
            // dynamicProfileCommonCategory
            // 
            this.dynamicProfileCommonCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dynamicProfileTypeRow});
            this.dynamicProfileCommonCategory.Name = "dynamicProfileCommonCategory";
            this.dynamicProfileCommonCategory.Properties.Caption = resources.GetString("dynamicProfileCommonCategory.Properties.Caption");
            // 
            // dynamicProfileTypeRow
            // 
            resources.ApplyResources(this.dynamicProfileTypeRow, "dynamicProfileTypeRow");
            this.dynamicProfileTypeRow.Name = "dynamicProfileTypeRow";
            this.dynamicProfileTypeRow.Properties.Caption = resources.GetString("dynamicProfileTypeRow.Properties.Caption");
            this.dynamicProfileTypeRow.Properties.FieldName = "Type";
            // 
            // dynamicProfileLinkedDbConnectionCategory
            // 
            this.dynamicProfileLinkedDbConnectionCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.linkedDbConnectionKeyRow});
            this.dynamicProfileLinkedDbConnectionCategory.Name = "dynamicProfileLinkedDbConnectionCategory";
            this.dynamicProfileLinkedDbConnectionCategory.Properties.Caption = resources.GetString("dynamicProfileLinkedDbConnectionCategory.Properties.Caption");
            resources.ApplyResources(this.dynamicProfileLinkedDbConnectionCategory, "dynamicProfileLinkedDbConnectionCategory");
            // 
            // linkedDbConnectionKeyRow
            // 
            this.linkedDbConnectionKeyRow.Name = "linkedDbConnectionKeyRow";
            this.linkedDbConnectionKeyRow.Properties.Caption = resources.GetString("linkedDbConnectionKeyRow.Properties.Caption");
            this.linkedDbConnectionKeyRow.Properties.FieldName = "LinkedDbConnectionKey";
            // 
            // dynamicProfileParentCategoryRow
            // 
            this.dynamicProfileParentCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                this.dynamicProfileControlTableTypeRow,
                this.dynamicProfileDatabaseConnectionDisplaytextRow,
                this.dyncamicProfileSelectCommandRow,
                this.dynamicProfileKeyFieldRow});
            this.dynamicProfileParentCategoryRow.Name = "dynamicProfileParentCategoryRow";
            this.dynamicProfileParentCategoryRow.Properties.Caption = resources.GetString("dynamicProfileParentCategoryRow.Properties.Caption");
            resources.ApplyResources(this.dynamicProfileParentCategoryRow, "dynamicProfileParentCategoryRow");
            // 
            // dynamicProfileControlTableTypeRow
            // 
            resources.ApplyResources(this.dynamicProfileControlTableTypeRow, "dynamicProfileControlTableTypeRow");
            this.dynamicProfileControlTableTypeRow.Name = "dynamicProfileControlTableTypeRow";
            this.dynamicProfileControlTableTypeRow.Properties.Caption = resources.GetString("dynamicProfileControlTableTypeRow.Properties.Caption");
            this.dynamicProfileControlTableTypeRow.Properties.FieldName = "ControlTableType";
            // 
            // dynamicProfileDatabaseConnectionDisplaytextRow
            // 
            resources.ApplyResources(this.dynamicProfileDatabaseConnectionDisplaytextRow, "dynamicProfileDatabaseConnectionDisplaytextRow");
            this.dynamicProfileDatabaseConnectionDisplaytextRow.Name = "dynamicProfileDatabaseConnectionDisplaytextRow";
            this.dynamicProfileDatabaseConnectionDisplaytextRow.Properties.Caption = resources.GetString("dynamicProfileDatabaseConnectionDisplaytextRow.Properties.Caption");
            this.dynamicProfileDatabaseConnectionDisplaytextRow.Properties.FieldName = "DatabaseConnectionDisplaytext";
            // 
            // dyncamicProfileSelectCommandRow
            // 
            this.dyncamicProfileSelectCommandRow.Name = "dyncamicProfileSelectCommandRow";
            this.dyncamicProfileSelectCommandRow.Properties.Caption = resources.GetString("dyncamicProfileSelectCommandRow.Properties.Caption");
            this.dyncamicProfileSelectCommandRow.Properties.FieldName = "SelectCommand";
            this.dyncamicProfileSelectCommandRow.Properties.RowEdit = this.selectCmdCheckButtonEdit;
            // 
            // dynamicProfileKeyFieldRow
            // 
            this.dynamicProfileKeyFieldRow.Name = "dynamicProfileKeyFieldRow";
            this.dynamicProfileKeyFieldRow.Properties.Caption = resources.GetString("dynamicProfileKeyFieldRow.Properties.Caption");
            this.dynamicProfileKeyFieldRow.Properties.FieldName = "KeyField";
            this.dynamicProfileKeyFieldRow.Properties.RowEdit = this.dynProfileKeyFieldsComboBox;
            // 
            // dynamicProfileChildCategoryRow
            // 
            this.dynamicProfileChildCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                this.dynamicProfileKeyValueRow,
                this.dynamicProfileParentUidRow,
                this.multiDataSourceItemKeyRow,
                this.isDeactivatedRow});
            this.dynamicProfileChildCategoryRow.Name = "dynamicProfileChildCategoryRow";
            this.dynamicProfileChildCategoryRow.Properties.Caption = resources.GetString("dynamicProfileChildCategoryRow.Properties.Caption");
            resources.ApplyResources(this.dynamicProfileChildCategoryRow, "dynamicProfileChildCategoryRow");
            // 
            // dynamicProfileKeyValueRow
            // 
            resources.ApplyResources(this.dynamicProfileKeyValueRow, "dynamicProfileKeyValueRow");
            this.dynamicProfileKeyValueRow.Name = "dynamicProfileKeyValueRow";
            this.dynamicProfileKeyValueRow.Properties.Caption = resources.GetString("dynamicProfileKeyValueRow.Properties.Caption");
            this.dynamicProfileKeyValueRow.Properties.FieldName = "KeyValue";
            // 
            // dynamicProfileParentUidRow
            // 
            resources.ApplyResources(this.dynamicProfileParentUidRow, "dynamicProfileParentUidRow");
            this.dynamicProfileParentUidRow.Name = "dynamicProfileParentUidRow";
            this.dynamicProfileParentUidRow.Properties.Caption = resources.GetString("dynamicProfileParentUidRow.Properties.Caption");
            this.dynamicProfileParentUidRow.Properties.FieldName = "ParentUid";
            // 
            // multiDataSourceItemKeyRow
            // 
            resources.ApplyResources(this.multiDataSourceItemKeyRow, "multiDataSourceItemKeyRow");
            this.multiDataSourceItemKeyRow.Name = "multiDataSourceItemKeyRow";
            this.multiDataSourceItemKeyRow.Properties.Caption = resources.GetString("multiDataSourceItemKeyRow.Properties.Caption");
            this.multiDataSourceItemKeyRow.Properties.FieldName = "MultiDataSourceItemKey";
            // 
            // isDeactivatedRow
            // 
            resources.ApplyResources(this.isDeactivatedRow, "isDeactivatedRow");
            this.isDeactivatedRow.Name = "isDeactivatedRow";
            this.isDeactivatedRow.Properties.Caption = resources.GetString("isDeactivatedRow.Properties.Caption");
            this.isDeactivatedRow.Properties.FieldName = "IsDeactivated";
            this.isDeactivatedRow.Properties.RowEdit = this.dynProfileIsDeactivatedCheckEdit;
            // 
            // dynamicProfileContactLinkCategoryRow
            // 
            this.dynamicProfileContactLinkCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                this.dynamicProfileContactLinkKeyFieldRow,
                this.dynamicProfileContactLinkValueRow});
            this.dynamicProfileContactLinkCategoryRow.Name = "dynamicProfileContactLinkCategoryRow";
            this.dynamicProfileContactLinkCategoryRow.Properties.Caption = resources.GetString("dynamicProfileContactLinkCategoryRow.Properties.Caption");
            resources.ApplyResources(this.dynamicProfileContactLinkCategoryRow, "dynamicProfileContactLinkCategoryRow");
            // 
            // dynamicProfileContactLinkKeyFieldRow
            // 
            this.dynamicProfileContactLinkKeyFieldRow.Name = "dynamicProfileContactLinkKeyFieldRow";
            this.dynamicProfileContactLinkKeyFieldRow.Properties.Caption = resources.GetString("dynamicProfileContactLinkKeyFieldRow.Properties.Caption");
            this.dynamicProfileContactLinkKeyFieldRow.Properties.FieldName = "ContactLinkKeyField";
            this.dynamicProfileContactLinkKeyFieldRow.Properties.RowEdit = this.dynProfileKeyFieldsComboBox;
            // 
            // dynamicProfileContactLinkValueRow
            // 
            resources.ApplyResources(this.dynamicProfileContactLinkValueRow, "dynamicProfileContactLinkValueRow");
            this.dynamicProfileContactLinkValueRow.Name = "dynamicProfileContactLinkValueRow";
            this.dynamicProfileContactLinkValueRow.Properties.Caption = resources.GetString("dynamicProfileContactLinkValueRow.Properties.Caption");
            this.dynamicProfileContactLinkValueRow.Properties.FieldName = "ContactLinkValue";
            // 
            // dynamicProfileAdGroupCategoryRow
            // 
            this.dynamicProfileAdGroupCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                this.dynamicProfileAdGroupNameRow,
                this.dynamicProfileAdGroupMemberTextReplacementsRow,
                this.dynamicProfileAdPropertyNamesRow,
                this.dynamicProfileAdUseOnlyConfiguredPropertiesRow,
                this.dynamicProfileRemoveItemsBeforeDeactivationRow});
            this.dynamicProfileAdGroupCategoryRow.Name = "dynamicProfileAdGroupCategoryRow";
            this.dynamicProfileAdGroupCategoryRow.Properties.Caption = resources.GetString("dynamicProfileAdGroupCategoryRow.Properties.Caption");
        }
    }
}
