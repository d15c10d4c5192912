using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using DevExpress.XtraEditors.Scrolling;
using System.Windows.Forms.VisualStyles;
using DevExpress.XtraLayout.Utils;
using System.Data;
using System.Windows.Forms;
namespace OutlookSyncDb.SynchronizeProfile.Forms
{
	public partial class ProfileWizard : DevExpress.XtraEditors.XtraForm
	{
		private void InitializeComponentPart3()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlookSyncDb.SynchronizeProfile.Forms.ProfileWizard));
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			resources.ApplyResources(this.setResetFlagButton, "setResetFlagButton");
			this.setResetFlagButton.Name = "setResetFlagButton";
			this.setResetFlagButton.StyleController = this.layoutControl2;
			this.setResetFlagButton.Click += new System.EventHandler(this.setResetFlagButton_Click);
			// 
			// resetFlagComboBoxEdit
			// 
			resources.ApplyResources(this.resetFlagComboBoxEdit, "resetFlagComboBoxEdit");
			this.resetFlagComboBoxEdit.MenuManager = this.barManager1;
			this.resetFlagComboBoxEdit.Name = "resetFlagComboBoxEdit";
			this.resetFlagComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("resetFlagComboBoxEdit.Properties.Buttons"))))});
			this.resetFlagComboBoxEdit.StyleController = this.layoutControl2;
			// 
			// deleteAllEwsItemsButton
			// 
			resources.ApplyResources(this.deleteAllEwsItemsButton, "deleteAllEwsItemsButton");
			this.deleteAllEwsItemsButton.Name = "deleteAllEwsItemsButton";
			this.deleteAllEwsItemsButton.StyleController = this.layoutControl2;
			this.deleteAllEwsItemsButton.Click += new System.EventHandler(this.deleteAllEwsItemsButton_Click);
			// 
			// layoutControlGroup2
			// 
			resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
			this.layoutControlGroup2.GroupBordersVisible = false;
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem8,
            this.layoutControlItem70,
            this.tabbedControlGroup6,
            this.layoutControlGroup12,
            this.unlockEditingLayoutControlItem,
            this.resetStateLayoutControlItem});
			this.layoutControlGroup2.Name = "Root";
			this.layoutControlGroup2.Size = new System.Drawing.Size(1058, 555);
			this.layoutControlGroup2.TextVisible = false;
			// 
			// emptySpaceItem8
			// 
			this.emptySpaceItem8.Location = new System.Drawing.Point(590, 124);
			this.emptySpaceItem8.Name = "emptySpaceItem8";
			this.emptySpaceItem8.Size = new System.Drawing.Size(468, 10);
			// 
			// layoutControlItem70
			// 
			this.layoutControlItem70.Control = this.welcomeLabel;
			this.layoutControlItem70.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem70.Name = "layoutControlItem70";
			this.layoutControlItem70.Size = new System.Drawing.Size(590, 134);
			this.layoutControlItem70.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem70.TextVisible = false;
			// 
			// tabbedControlGroup6
			// 
			this.tabbedControlGroup6.Location = new System.Drawing.Point(0, 134);
			this.tabbedControlGroup6.Name = "tabbedControlGroup6";
			this.tabbedControlGroup6.SelectedTabPage = this.layoutControlGroup19;
			this.tabbedControlGroup6.Size = new System.Drawing.Size(1058, 421);
			this.tabbedControlGroup6.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup19,
            this.layoutControlGroup28,
            this.resetFlagLayoutControlGroup});
			// 
			// layoutControlGroup19
			// 
			this.layoutControlGroup19.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13,
            this.layoutControlItem130,
            this.layoutControlItem14});
			this.layoutControlGroup19.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup19.Name = "layoutControlGroup19";
			this.layoutControlGroup19.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroup19.Size = new System.Drawing.Size(1034, 375);
			resources.ApplyResources(this.layoutControlGroup19, "layoutControlGroup19");
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.memoEdit1;
			resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(1034, 349);
			this.layoutControlItem13.TextLocation = DevExpress.Utils.Locations.Bottom;
			this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem13.TextVisible = false;
			// 
			// layoutControlItem130
			// 
			this.layoutControlItem130.Control = this.hintUrlHyperLinkEdit;
			this.layoutControlItem130.Location = new System.Drawing.Point(0, 349);
			this.layoutControlItem130.Name = "layoutControlItem130";
			this.layoutControlItem130.Size = new System.Drawing.Size(572, 26);
			resources.ApplyResources(this.layoutControlItem130, "layoutControlItem130");
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.textEdit1;
			resources.ApplyResources(this.layoutControlItem14, "layoutControlItem14");
			this.layoutControlItem14.Location = new System.Drawing.Point(572, 349);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new System.Drawing.Size(462, 26);
			// 
			// layoutControlGroup28
			// 
			this.layoutControlGroup28.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem122,
            this.layoutControlItem114,
            this.layoutControlItem117,
            this.layoutControlItem119,
            this.layoutControlItem120,
            this.layoutControlItem82,
            this.layoutControlItem121,
            this.layoutControlItem112,
            this.layoutControlItem118,
            this.simpleSeparator2,
            this.simpleSeparator5,
            this.emptySpaceItem6,
            this.layoutControlItem115,
            this.layoutControlItem116,
            this.emptySpaceItem17,
            this.layoutControlItem131});
			this.layoutControlGroup28.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup28.Name = "layoutControlGroup28";
			this.layoutControlGroup28.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroup28.Size = new System.Drawing.Size(1034, 375);
			resources.ApplyResources(this.layoutControlGroup28, "layoutControlGroup28");
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.showPage1CheckEdit;
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 30);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(341, 24);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem122
			// 
			this.layoutControlItem122.Control = this.labelControl15;
			this.layoutControlItem122.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem122.Name = "layoutControlItem122";
			this.layoutControlItem122.Size = new System.Drawing.Size(1034, 30);
			this.layoutControlItem122.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem122.TextVisible = false;
			// 
			// layoutControlItem114
			// 
			this.layoutControlItem114.Control = this.showPage4CheckEdit;
			this.layoutControlItem114.Location = new System.Drawing.Point(342, 30);
			this.layoutControlItem114.Name = "layoutControlItem114";
			this.layoutControlItem114.Size = new System.Drawing.Size(344, 24);
			this.layoutControlItem114.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem114.TextVisible = false;
			// 
			// layoutControlItem117
			// 
			this.layoutControlItem117.Control = this.showPage5CheckEdit;
			this.layoutControlItem117.Location = new System.Drawing.Point(342, 54);
			this.layoutControlItem117.Name = "layoutControlItem117";
			this.layoutControlItem117.Size = new System.Drawing.Size(344, 24);
			this.layoutControlItem117.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem117.TextVisible = false;
			// 
			// layoutControlItem119
			// 
			this.layoutControlItem119.Control = this.showPage7CheckEdit;
			this.layoutControlItem119.Location = new System.Drawing.Point(687, 30);
			this.layoutControlItem119.Name = "layoutControlItem119";
			this.layoutControlItem119.Size = new System.Drawing.Size(347, 24);
			this.layoutControlItem119.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem119.TextVisible = false;
			// 
			// layoutControlItem120
			// 
			this.layoutControlItem120.Control = this.showPage8CheckEdit;
			this.layoutControlItem120.Location = new System.Drawing.Point(687, 54);
			this.layoutControlItem120.Name = "layoutControlItem120";
			this.layoutControlItem120.Size = new System.Drawing.Size(347, 24);
			this.layoutControlItem120.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem120.TextVisible = false;
			// 
			// layoutControlItem82
			// 
			this.layoutControlItem82.Control = this.showPage2CheckEdit;
			this.layoutControlItem82.Location = new System.Drawing.Point(0, 54);
			this.layoutControlItem82.Name = "layoutControlItem82";
			this.layoutControlItem82.Size = new System.Drawing.Size(341, 24);
			this.layoutControlItem82.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem82.TextVisible = false;
			// 
			// layoutControlItem121
			// 
			this.layoutControlItem121.Control = this.showPage9CheckEdit;
			this.layoutControlItem121.Location = new System.Drawing.Point(687, 78);
			this.layoutControlItem121.Name = "layoutControlItem121";
			this.layoutControlItem121.Size = new System.Drawing.Size(347, 24);
			this.layoutControlItem121.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem121.TextVisible = false;
			// 
			// layoutControlItem112
			// 
			this.layoutControlItem112.Control = this.showPage3CheckEdit;
			this.layoutControlItem112.Location = new System.Drawing.Point(0, 78);
			this.layoutControlItem112.Name = "layoutControlItem112";
			this.layoutControlItem112.Size = new System.Drawing.Size(341, 24);
			this.layoutControlItem112.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem112.TextVisible = false;
			// 
			// layoutControlItem118
			// 
			this.layoutControlItem118.Control = this.showPage6CheckEdit;
			this.layoutControlItem118.Location = new System.Drawing.Point(342, 78);
			this.layoutControlItem118.Name = "layoutControlItem118";
			this.layoutControlItem118.Size = new System.Drawing.Size(344, 24);
			this.layoutControlItem118.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem118.TextVisible = false;
			// 
			// simpleSeparator2
			// 
			this.simpleSeparator2.Location = new System.Drawing.Point(341, 30);
			this.simpleSeparator2.Name = "simpleSeparator2";
			this.simpleSeparator2.Size = new System.Drawing.Size(1, 72);
			// 
			// simpleSeparator5
			// 
			this.simpleSeparator5.Location = new System.Drawing.Point(686, 30);
			this.simpleSeparator5.Name = "simpleSeparator5";
			this.simpleSeparator5.Size = new System.Drawing.Size(1, 72);
			// 
			// emptySpaceItem6
			// 
			this.emptySpaceItem6.Location = new System.Drawing.Point(0, 198);
			this.emptySpaceItem6.Name = "emptySpaceItem6";
			this.emptySpaceItem6.Size = new System.Drawing.Size(1034, 177);
			// 
			// layoutControlItem115
			// 
			this.layoutControlItem115.Control = this.showOnlyConnectionOnPage3CheckEdit;
			this.layoutControlItem115.Location = new System.Drawing.Point(0, 174);
			this.layoutControlItem115.Name = "layoutControlItem115";
			this.layoutControlItem115.Size = new System.Drawing.Size(1034, 24);
			this.layoutControlItem115.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem115.TextVisible = false;
			// 
			// layoutControlItem116
			// 
			this.layoutControlItem116.Control = this.showOnlyTextSubstitutionsOnPage2CheckEdit;
			this.layoutControlItem116.Location = new System.Drawing.Point(0, 150);
			this.layoutControlItem116.Name = "layoutControlItem116";
			this.layoutControlItem116.Size = new System.Drawing.Size(1034, 24);
			this.layoutControlItem116.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem116.TextVisible = false;
			// 
			// emptySpaceItem17
			// 
			this.emptySpaceItem17.Location = new System.Drawing.Point(0, 102);
			this.emptySpaceItem17.Name = "emptySpaceItem17";
			this.emptySpaceItem17.Size = new System.Drawing.Size(1034, 31);
			// 
			// layoutControlItem131
			// 
			this.layoutControlItem131.Control = this.labelControl18;
			this.layoutControlItem131.Location = new System.Drawing.Point(0, 133);
			this.layoutControlItem131.Name = "layoutControlItem131";
			this.layoutControlItem131.Size = new System.Drawing.Size(1034, 17);
			this.layoutControlItem131.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem131.TextVisible = false;
			// 
			// resetFlagLayoutControlGroup
			// 
			this.resetFlagLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem2,
            this.layoutControlGroup13,
            this.layoutControlGroup16});
			this.resetFlagLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.resetFlagLayoutControlGroup.Name = "resetFlagLayoutControlGroup";
			this.resetFlagLayoutControlGroup.Size = new System.Drawing.Size(1034, 375);
			resources.ApplyResources(this.resetFlagLayoutControlGroup, "resetFlagLayoutControlGroup");
			this.resetFlagLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.Location = new System.Drawing.Point(0, 96);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(1034, 279);
			// 
			// layoutControlGroup13
			// 
			this.layoutControlGroup13.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem76,
            this.layoutControlItem75});
			this.layoutControlGroup13.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup13.Name = "layoutControlGroup13";
			this.layoutControlGroup13.Size = new System.Drawing.Size(519, 96);
			resources.ApplyResources(this.layoutControlGroup13, "layoutControlGroup13");
			// 
			// layoutControlItem76
			// 
			this.layoutControlItem76.Control = this.setResetFlagButton;
			resources.ApplyResources(this.layoutControlItem76, "layoutControlItem76");
			this.layoutControlItem76.Location = new System.Drawing.Point(0, 26);
			this.layoutControlItem76.Name = "layoutControlItem76";
			this.layoutControlItem76.Size = new System.Drawing.Size(495, 26);
			this.layoutControlItem76.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem76.TextVisible = false;
			// 
			// layoutControlItem75
			// 
			this.layoutControlItem75.Control = this.resetFlagComboBoxEdit;
			this.layoutControlItem75.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem75.Name = "layoutControlItem75";
			this.layoutControlItem75.Size = new System.Drawing.Size(495, 26);
			this.layoutControlItem75.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem75.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem75.TextVisible = false;
			// 
			// layoutControlGroup16
			// 
			this.layoutControlGroup16.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem109});
			this.layoutControlGroup16.Location = new System.Drawing.Point(519, 0);
			this.layoutControlGroup16.Name = "layoutControlGroup16";
			this.layoutControlGroup16.Size = new System.Drawing.Size(515, 96);
			resources.ApplyResources(this.layoutControlGroup16, "layoutControlGroup16");
			// 
			// layoutControlItem109
			// 
			this.layoutControlItem109.Control = this.deleteAllEwsItemsButton;
			this.layoutControlItem109.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem109.Name = "layoutControlItem109";
			this.layoutControlItem109.Size = new System.Drawing.Size(491, 52);
			this.layoutControlItem109.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem109.TextVisible = false;
			// 
			// layoutControlGroup12
			// 
			this.layoutControlGroup12.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem12});
			this.layoutControlGroup12.Location = new System.Drawing.Point(590, 0);
			this.layoutControlGroup12.Name = "layoutControlGroup12";
			this.layoutControlGroup12.Size = new System.Drawing.Size(468, 72);
			resources.ApplyResources(this.layoutControlGroup12, "layoutControlGroup12");
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.checkEdit1;
			this.layoutControlItem12.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(444, 28);
			resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
			this.layoutControlItem12.TextVisible = false;
			// 
			// unlockEditingLayoutControlItem
			// 
			this.unlockEditingLayoutControlItem.Control = this.unlockEditingButton;
			resources.ApplyResources(this.unlockEditingLayoutControlItem, "unlockEditingLayoutControlItem");
			this.unlockEditingLayoutControlItem.Location = new System.Drawing.Point(590, 72);
			this.unlockEditingLayoutControlItem.Name = "unlockEditingLayoutControlItem";
			this.unlockEditingLayoutControlItem.Size = new System.Drawing.Size(468, 26);
			this.unlockEditingLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
			this.unlockEditingLayoutControlItem.TextVisible = false;
			// 
			// resetStateLayoutControlItem
			// 
			this.resetStateLayoutControlItem.Control = this.resetStateButton;
			resources.ApplyResources(this.resetStateLayoutControlItem, "resetStateLayoutControlItem");
			this.resetStateLayoutControlItem.Location = new System.Drawing.Point(590, 98);
			this.resetStateLayoutControlItem.Name = "resetStateLayoutControlItem";
			this.resetStateLayoutControlItem.Size = new System.Drawing.Size(468, 26);
			this.resetStateLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
			this.resetStateLayoutControlItem.TextVisible = false;
			// 
			// outlookConnectionWizardPage
			// 
			this.outlookConnectionWizardPage.Controls.Add(this.layoutControl1);
			this.helpProvider1.SetHelpKeyword(this.outlookConnectionWizardPage, resources.GetString("outlookConnectionWizardPage.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.outlookConnectionWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("outlookConnectionWizardPage.HelpNavigator"))));
			resources.ApplyResources(this.outlookConnectionWizardPage, "outlookConnectionWizardPage");
			this.outlookConnectionWizardPage.Name = "outlookConnectionWizardPage";
			this.helpProvider1.SetShowHelp(this.outlookConnectionWizardPage, ((bool)(resources.GetObject("outlookConnectionWizardPage.ShowHelp"))));
			this.outlookConnectionWizardPage.Tag = "User-defined SQL-command (SELECT) for source data.";
			// 
			// layoutControl1
			// 
			this.layoutControl1.AllowCustomization = false;
			this.layoutControl1.Controls.Add(this.outlookConnectionLabelControl);
			this.layoutControl1.Controls.Add(this.outlookPropertyDescriptionControl);
			this.layoutControl1.Controls.Add(this.office365OAuthConfigButton);
			this.layoutControl1.Controls.Add(this.ewsConnectionWizardButton);
			this.layoutControl1.Controls.Add(this.checkOutlookConnectionButton);
			this.layoutControl1.Controls.Add(this.outlookPropertyGridControl);
			this.layoutControl1.Controls.Add(this.ewsFolderPropertyGridControl);
			this.layoutControl1.Controls.Add(this.rdoFolderPropertyGridControl);
			this.layoutControl1.Controls.Add(this.outlookSyncPropertiesPropertyGridControl);
			resources.ApplyResources(this.layoutControl1, "layoutControl1");
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(979, 390, 250, 350);
			this.layoutControl1.Root = this.layoutControlGroup1;
			// 
			// outlookConnectionLabelControl
			// 
			this.outlookConnectionLabelControl.AllowHtmlString = true;
			resources.ApplyResources(this.outlookConnectionLabelControl, "outlookConnectionLabelControl");
			this.outlookConnectionLabelControl.Name = "outlookConnectionLabelControl";
			this.outlookConnectionLabelControl.StyleController = this.layoutControl1;
			// 
			// outlookPropertyDescriptionControl
			// 
			this.outlookPropertyDescriptionControl.Appearance.Description.Options.UseTextOptions = true;
			this.outlookPropertyDescriptionControl.Appearance.Description.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			resources.ApplyResources(this.outlookPropertyDescriptionControl, "outlookPropertyDescriptionControl");
			this.outlookPropertyDescriptionControl.Name = "outlookPropertyDescriptionControl";
			this.outlookPropertyDescriptionControl.PropertyGrid = this.outlookPropertyGridControl;
			this.helpProvider1.SetShowHelp(this.outlookPropertyDescriptionControl, ((bool)(resources.GetObject("outlookPropertyDescriptionControl.ShowHelp"))));
			this.outlookPropertyDescriptionControl.StyleController = this.layoutControl1;
			this.outlookPropertyDescriptionControl.TabStop = false;
			// 
			// outlookPropertyGridControl
			// 
			this.outlookPropertyGridControl.AutoGenerateRows = false;
			resources.ApplyResources(this.outlookPropertyGridControl, "outlookPropertyGridControl");
			this.outlookPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.outlookPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.defaultBoolCheckEdit)});
			this.outlookPropertyGridControl.Name = "outlookPropertyGridControl";
			this.outlookPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
			this.outlookPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
			this.outlookPropertyGridControl.OptionsView.FixedLineWidth = 1;
			this.outlookPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.outlookProfilesComboBox,
            this.ewsPasswordTextEdit,
            this.ewsTimeoutSpinEdit,
            this.ewsTimeZoneComboBox,
            this.ewsTimeZoneLookUpEdit,
            this.oAuthAccountIdButtonEdit,
            this.ewsServiceUrlComboBox,
            this.ewsPublicFolderMailboxButtonEdit,
            this.graphOAuthAccountComboBox,
            this.oAuthCcAppIdComboBox,
            this.ewsPublicFolderMailboxHierachicalButtonEdit});
			this.outlookPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.logonCategoryRow,
            this.exchangeCategoryRow,
            this.outlookCategoryRow,
            this.ewsCategoryRow});
			this.helpProvider1.SetShowHelp(this.outlookPropertyGridControl, ((bool)(resources.GetObject("outlookPropertyGridControl.ShowHelp"))));
			this.outlookPropertyGridControl.FocusedRowChanged += new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler(this.outlookPropertyGridControl_FocusedRowChanged);
			this.outlookPropertyGridControl.CellValueChanging += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.propertyGridControl_CellValueChanging);
			this.outlookPropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.outlookPropertyGridControl_CellValueChanged);
			this.outlookPropertyGridControl.Enter += new System.EventHandler(this.outlookPropertyGridControl_Enter);
			// 
			// outlookProfilesComboBox
			// 
			resources.ApplyResources(this.outlookProfilesComboBox, "outlookProfilesComboBox");
			this.outlookProfilesComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("outlookProfilesComboBox.Buttons"))))});
			this.outlookProfilesComboBox.Name = "outlookProfilesComboBox";
			// 
			// ewsPasswordTextEdit
			// 
			this.ewsPasswordTextEdit.Name = "ewsPasswordTextEdit";
			this.ewsPasswordTextEdit.PasswordChar = '*';
			// 
			// ewsTimeoutSpinEdit
			// 
			resources.ApplyResources(this.ewsTimeoutSpinEdit, "ewsTimeoutSpinEdit");
			this.ewsTimeoutSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ewsTimeoutSpinEdit.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.ewsTimeoutSpinEdit.Mask.EditMask = resources.GetString("ewsTimeoutSpinEdit.Mask.EditMask");
			this.ewsTimeoutSpinEdit.MaxValue = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			this.ewsTimeoutSpinEdit.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.ewsTimeoutSpinEdit.Name = "ewsTimeoutSpinEdit";
			// 
			// ewsTimeZoneComboBox
			// 
			resources.ApplyResources(this.ewsTimeZoneComboBox, "ewsTimeZoneComboBox");
			this.ewsTimeZoneComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsTimeZoneComboBox.Buttons"))))});
			this.ewsTimeZoneComboBox.Name = "ewsTimeZoneComboBox";
			// 
			// ewsTimeZoneLookUpEdit
			// 
			resources.ApplyResources(this.ewsTimeZoneLookUpEdit, "ewsTimeZoneLookUpEdit");
			this.ewsTimeZoneLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsTimeZoneLookUpEdit.Buttons"))))});
			this.ewsTimeZoneLookUpEdit.DisplayMember = "DisplayName";
			this.ewsTimeZoneLookUpEdit.Name = "ewsTimeZoneLookUpEdit";
			this.ewsTimeZoneLookUpEdit.ValueMember = "TimeZoneId";
			// 
			// oAuthAccountIdButtonEdit
			// 
			resources.ApplyResources(this.oAuthAccountIdButtonEdit, "oAuthAccountIdButtonEdit");
			this.oAuthAccountIdButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("oAuthAccountIdButtonEdit.Buttons"))), resources.GetString("oAuthAccountIdButtonEdit.Buttons1"), ((int)(resources.GetObject("oAuthAccountIdButtonEdit.Buttons2"))), ((bool)(resources.GetObject("oAuthAccountIdButtonEdit.Buttons3"))), ((bool)(resources.GetObject("oAuthAccountIdButtonEdit.Buttons4"))), ((bool)(resources.GetObject("oAuthAccountIdButtonEdit.Buttons5"))), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("oAuthAccountIdButtonEdit.Buttons6"), resources.GetObject("oAuthAccountIdButtonEdit.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("oAuthAccountIdButtonEdit.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("oAuthAccountIdButtonEdit.Buttons9"))))});
			this.oAuthAccountIdButtonEdit.Name = "oAuthAccountIdButtonEdit";
			this.oAuthAccountIdButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.oAuthAccountIdButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.oAuthAccountIdButtonEdit_ButtonClick);
			// 
			// ewsServiceUrlComboBox
			// 
			resources.ApplyResources(this.ewsServiceUrlComboBox, "ewsServiceUrlComboBox");
			this.ewsServiceUrlComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsServiceUrlComboBox.Buttons"))))});
			this.ewsServiceUrlComboBox.Items.AddRange(new object[] {
            resources.GetString("ewsServiceUrlComboBox.Items"),
            resources.GetString("ewsServiceUrlComboBox.Items1"),
            resources.GetString("ewsServiceUrlComboBox.Items2")});
			this.ewsServiceUrlComboBox.Name = "ewsServiceUrlComboBox";
			// 
			// ewsPublicFolderMailboxButtonEdit
			// 
			resources.ApplyResources(this.ewsPublicFolderMailboxButtonEdit, "ewsPublicFolderMailboxButtonEdit");
			this.ewsPublicFolderMailboxButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsPublicFolderMailboxButtonEdit.Buttons"))))});
			this.ewsPublicFolderMailboxButtonEdit.Name = "ewsPublicFolderMailboxButtonEdit";
			this.ewsPublicFolderMailboxButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ewsPublicFolderMailboxButtonEdit_ButtonClick);
			// 
			// graphOAuthAccountComboBox
			// 
			resources.ApplyResources(this.graphOAuthAccountComboBox, "graphOAuthAccountComboBox");
			this.graphOAuthAccountComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("graphOAuthAccountComboBox.Buttons"))))});
			this.graphOAuthAccountComboBox.Name = "graphOAuthAccountComboBox";
			// 
			// oAuthCcAppIdComboBox
			// 
			resources.ApplyResources(this.oAuthCcAppIdComboBox, "oAuthCcAppIdComboBox");
			this.oAuthCcAppIdComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("oAuthCcAppIdComboBox.Buttons"))))});
			this.oAuthCcAppIdComboBox.Name = "oAuthCcAppIdComboBox";
			// 
			// ewsPublicFolderMailboxHierachicalButtonEdit
			// 
			resources.ApplyResources(this.ewsPublicFolderMailboxHierachicalButtonEdit, "ewsPublicFolderMailboxHierachicalButtonEdit");
			this.ewsPublicFolderMailboxHierachicalButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ewsPublicFolderMailboxHierachicalButtonEdit.Buttons"))))});
			this.ewsPublicFolderMailboxHierachicalButtonEdit.Name = "ewsPublicFolderMailboxHierachicalButtonEdit";
			this.ewsPublicFolderMailboxHierachicalButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ewsPublicFolderMailboxHierachicalButtonEdit_ButtonClick);
			// 
			// logonCategoryRow
			// 
			this.logonCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.logonEditorRow});
			this.logonCategoryRow.Name = "logonCategoryRow";
			this.logonCategoryRow.Properties.Caption = resources.GetString("logonCategoryRow.Properties.Caption");
			// 
			// logonEditorRow
			// 
			this.logonEditorRow.Name = "logonEditorRow";
			this.logonEditorRow.Properties.Caption = resources.GetString("logonEditorRow.Properties.Caption");
			this.logonEditorRow.Properties.FieldName = "Logon";
			// 
			// exchangeCategoryRow
			// 
			this.exchangeCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.mailboxEditorRow,
            this.exchangeServerEditorRow,
            this.httpProxyServerEditorRow,
            this.principalNameEditorRow,
            this.rdoCredentialListRow});
			this.exchangeCategoryRow.Name = "exchangeCategoryRow";
			this.exchangeCategoryRow.Properties.Caption = resources.GetString("exchangeCategoryRow.Properties.Caption");
			resources.ApplyResources(this.exchangeCategoryRow, "exchangeCategoryRow");
			// 
			// mailboxEditorRow
			// 
			this.mailboxEditorRow.Name = "mailboxEditorRow";
			this.mailboxEditorRow.Properties.Caption = resources.GetString("mailboxEditorRow.Properties.Caption");
			this.mailboxEditorRow.Properties.FieldName = "ExchangeMailbox";
			// 
			// exchangeServerEditorRow
			// 
			this.exchangeServerEditorRow.Name = "exchangeServerEditorRow";
			this.exchangeServerEditorRow.Properties.Caption = resources.GetString("exchangeServerEditorRow.Properties.Caption");
			this.exchangeServerEditorRow.Properties.FieldName = "ExchangeServerName";
			// 
			// httpProxyServerEditorRow
			// 
			this.httpProxyServerEditorRow.Name = "httpProxyServerEditorRow";
			this.httpProxyServerEditorRow.Properties.Caption = resources.GetString("httpProxyServerEditorRow.Properties.Caption");
			this.httpProxyServerEditorRow.Properties.FieldName = "HttpProxyServer";
			resources.ApplyResources(this.httpProxyServerEditorRow, "httpProxyServerEditorRow");
			// 
			// principalNameEditorRow
			// 
			this.principalNameEditorRow.Name = "principalNameEditorRow";
			this.principalNameEditorRow.Properties.Caption = resources.GetString("principalNameEditorRow.Properties.Caption");
			this.principalNameEditorRow.Properties.FieldName = "PrincipalName";
			resources.ApplyResources(this.principalNameEditorRow, "principalNameEditorRow");
			// 
			// rdoCredentialListRow
			// 
			this.rdoCredentialListRow.Name = "rdoCredentialListRow";
			this.rdoCredentialListRow.Properties.Caption = resources.GetString("rdoCredentialListRow.Properties.Caption");
			this.rdoCredentialListRow.Properties.FieldName = "RdoCredentialList";
			resources.ApplyResources(this.rdoCredentialListRow, "rdoCredentialListRow");
			// 
			// outlookCategoryRow
			// 
			this.outlookCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.outlookProfileNameEditorRow});
			this.outlookCategoryRow.Name = "outlookCategoryRow";
			this.outlookCategoryRow.Properties.Caption = resources.GetString("outlookCategoryRow.Properties.Caption");
			resources.ApplyResources(this.outlookCategoryRow, "outlookCategoryRow");
			// 
			// outlookProfileNameEditorRow
			// 
			this.outlookProfileNameEditorRow.Name = "outlookProfileNameEditorRow";
			this.outlookProfileNameEditorRow.Properties.Caption = resources.GetString("outlookProfileNameEditorRow.Properties.Caption");
			this.outlookProfileNameEditorRow.Properties.FieldName = "OutlookProfileName";
			this.outlookProfileNameEditorRow.Properties.RowEdit = this.outlookProfilesComboBox;
			// 
			// ewsCategoryRow
			// 
			this.ewsCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.category14,
            this.category,
            this.category11,
            this.category12,
            this.category21,
            this.graphOAuthCategory,
            this.category13});
			this.ewsCategoryRow.Name = "ewsCategoryRow";
			this.ewsCategoryRow.Properties.Caption = resources.GetString("ewsCategoryRow.Properties.Caption");
			resources.ApplyResources(this.ewsCategoryRow, "ewsCategoryRow");
			// 
			// category14
			// 
			this.category14.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsServerVersionEditorRow,
            this.ewsCertificateCheckMethodeditorRow,
            this.ewsUseServiceUrlRow,
            this.ewsAutodiscoverEmailAddressEditorRow,
            this.ewsServiceUrlEditorRow});
			this.category14.Name = "category14";
			this.category14.Properties.Caption = resources.GetString("category14.Properties.Caption");
			// 
			// ewsServerVersionEditorRow
			// 
			this.ewsServerVersionEditorRow.Name = "ewsServerVersionEditorRow";
			this.ewsServerVersionEditorRow.Properties.Caption = resources.GetString("ewsServerVersionEditorRow.Properties.Caption");
			this.ewsServerVersionEditorRow.Properties.FieldName = "MyEwsServerVersion";
			// 
			// ewsCertificateCheckMethodeditorRow
			// 
			this.ewsCertificateCheckMethodeditorRow.Name = "ewsCertificateCheckMethodeditorRow";
			this.ewsCertificateCheckMethodeditorRow.Properties.Caption = resources.GetString("ewsCertificateCheckMethodeditorRow.Properties.Caption");
			this.ewsCertificateCheckMethodeditorRow.Properties.FieldName = "EwsCertificateCheckMethod";
			// 
			// ewsUseServiceUrlRow
			// 
			this.ewsUseServiceUrlRow.Name = "ewsUseServiceUrlRow";
			this.ewsUseServiceUrlRow.Properties.Caption = resources.GetString("ewsUseServiceUrlRow.Properties.Caption");
			this.ewsUseServiceUrlRow.Properties.FieldName = "EwsUseServiceUrl";
			// 
			// ewsAutodiscoverEmailAddressEditorRow
			// 
			this.ewsAutodiscoverEmailAddressEditorRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsIgnoreRedirectionEditorRow});
			this.ewsAutodiscoverEmailAddressEditorRow.Name = "ewsAutodiscoverEmailAddressEditorRow";
			this.ewsAutodiscoverEmailAddressEditorRow.Properties.Caption = resources.GetString("ewsAutodiscoverEmailAddressEditorRow.Properties.Caption");
			this.ewsAutodiscoverEmailAddressEditorRow.Properties.FieldName = "EwsAutodiscoverEmailAddress";
			// 
			// ewsIgnoreRedirectionEditorRow
			// 
			this.ewsIgnoreRedirectionEditorRow.Name = "ewsIgnoreRedirectionEditorRow";
			this.ewsIgnoreRedirectionEditorRow.Properties.Caption = resources.GetString("ewsIgnoreRedirectionEditorRow.Properties.Caption");
			this.ewsIgnoreRedirectionEditorRow.Properties.CustomizationCaption = resources.GetString("ewsIgnoreRedirectionEditorRow.Properties.CustomizationCaption");
			this.ewsIgnoreRedirectionEditorRow.Properties.FieldName = "EwsIgnoreRedirection";
			// 
			// ewsServiceUrlEditorRow
			// 
			this.ewsServiceUrlEditorRow.Name = "ewsServiceUrlEditorRow";
			this.ewsServiceUrlEditorRow.Properties.Caption = resources.GetString("ewsServiceUrlEditorRow.Properties.Caption");
			this.ewsServiceUrlEditorRow.Properties.FieldName = "EwsServiceUrl";
			this.ewsServiceUrlEditorRow.Properties.RowEdit = this.ewsServiceUrlComboBox;
			// 
			// category
			// 
			this.category.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsCredentialsTypeEditorRow,
            this.ewsUseImpersonationEditorRow});
			this.category.Name = "category";
			this.category.Properties.Caption = resources.GetString("category.Properties.Caption");
			// 
			// ewsCredentialsTypeEditorRow
			// 
			this.ewsCredentialsTypeEditorRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsUsernameEditorRow,
            this.ewsDomainEditorRow,
            this.ewsPasswordEditorRow,
            this.ewsOAuthAccountRow,
            this.ewsOAuthCcAppIdRow});
			this.ewsCredentialsTypeEditorRow.Name = "ewsCredentialsTypeEditorRow";
			this.ewsCredentialsTypeEditorRow.Properties.Caption = resources.GetString("ewsCredentialsTypeEditorRow.Properties.Caption");
			this.ewsCredentialsTypeEditorRow.Properties.FieldName = "EwsCredentialsType";
			// 
			// ewsUsernameEditorRow
			// 
			this.ewsUsernameEditorRow.Name = "ewsUsernameEditorRow";
			this.ewsUsernameEditorRow.Properties.Caption = resources.GetString("ewsUsernameEditorRow.Properties.Caption");
			this.ewsUsernameEditorRow.Properties.FieldName = "EwsUsername";
			// 
			// ewsDomainEditorRow
			// 
			this.ewsDomainEditorRow.Name = "ewsDomainEditorRow";
			this.ewsDomainEditorRow.Properties.Caption = resources.GetString("ewsDomainEditorRow.Properties.Caption");
			this.ewsDomainEditorRow.Properties.FieldName = "EwsDomain";
			// 
			// ewsPasswordEditorRow
			// 
			this.ewsPasswordEditorRow.Name = "ewsPasswordEditorRow";
			this.ewsPasswordEditorRow.Properties.Caption = resources.GetString("ewsPasswordEditorRow.Properties.Caption");
			this.ewsPasswordEditorRow.Properties.FieldName = "EwsPassword";
			this.ewsPasswordEditorRow.Properties.RowEdit = this.ewsPasswordTextEdit;
			// 
			// ewsOAuthAccountRow
			// 
			this.ewsOAuthAccountRow.Name = "ewsOAuthAccountRow";
			this.ewsOAuthAccountRow.Properties.Caption = resources.GetString("ewsOAuthAccountRow.Properties.Caption");
			this.ewsOAuthAccountRow.Properties.FieldName = "EwsOAuthAccountIdDisplay";
			this.ewsOAuthAccountRow.Properties.RowEdit = this.oAuthAccountIdButtonEdit;
			// 
			// ewsOAuthCcAppIdRow
			// 
			this.ewsOAuthCcAppIdRow.Name = "ewsOAuthCcAppIdRow";
			this.ewsOAuthCcAppIdRow.Properties.Caption = resources.GetString("ewsOAuthCcAppIdRow.Properties.Caption");
			this.ewsOAuthCcAppIdRow.Properties.FieldName = "EwsOAuthCcAppId";
			this.ewsOAuthCcAppIdRow.Properties.RowEdit = this.oAuthCcAppIdComboBox;
			// 
			// ewsUseImpersonationEditorRow
			// 
			this.ewsUseImpersonationEditorRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsImpersonationConnectingIdTypeEditorRow,
            this.ewsImpersonationIdEditorRow});
			this.ewsUseImpersonationEditorRow.Name = "ewsUseImpersonationEditorRow";
			this.ewsUseImpersonationEditorRow.Properties.Caption = resources.GetString("ewsUseImpersonationEditorRow.Properties.Caption");
			this.ewsUseImpersonationEditorRow.Properties.FieldName = "EwsUseImpersonation";
			// 
			// ewsImpersonationConnectingIdTypeEditorRow
			// 
			this.ewsImpersonationConnectingIdTypeEditorRow.Name = "ewsImpersonationConnectingIdTypeEditorRow";
			this.ewsImpersonationConnectingIdTypeEditorRow.Properties.Caption = resources.GetString("ewsImpersonationConnectingIdTypeEditorRow.Properties.Caption");
			this.ewsImpersonationConnectingIdTypeEditorRow.Properties.FieldName = "EwsImpersonationConnectingIdType";
			// 
			// ewsImpersonationIdEditorRow
			// 
			this.ewsImpersonationIdEditorRow.Name = "ewsImpersonationIdEditorRow";
			this.ewsImpersonationIdEditorRow.Properties.Caption = resources.GetString("ewsImpersonationIdEditorRow.Properties.Caption");
			this.ewsImpersonationIdEditorRow.Properties.FieldName = "EwsImpersonationId";
			// 
			// category11
			// 
			this.category11.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsUseDelegateAccessEditorRow,
            this.ewsDelegatorsEmailAddressEditorRow});
			this.category11.Name = "category11";
			this.category11.Properties.Caption = resources.GetString("category11.Properties.Caption");
			// 
			// ewsUseDelegateAccessEditorRow
			// 
			this.ewsUseDelegateAccessEditorRow.Name = "ewsUseDelegateAccessEditorRow";
			this.ewsUseDelegateAccessEditorRow.Properties.Caption = resources.GetString("ewsUseDelegateAccessEditorRow.Properties.Caption");
			this.ewsUseDelegateAccessEditorRow.Properties.FieldName = "EwsUseDelegateAccess";
			// 
			// ewsDelegatorsEmailAddressEditorRow
			// 
			this.ewsDelegatorsEmailAddressEditorRow.Name = "ewsDelegatorsEmailAddressEditorRow";
			this.ewsDelegatorsEmailAddressEditorRow.Properties.Caption = resources.GetString("ewsDelegatorsEmailAddressEditorRow.Properties.Caption");
			this.ewsDelegatorsEmailAddressEditorRow.Properties.FieldName = "EwsDelegatorsEmailAddress";
			// 
			// category12
			// 
			this.category12.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsTimeoutEditiorRow,
            this.ewsKeepAliveRow,
            this.ewsTimeZoneMultiRow});
			this.category12.Name = "category12";
			this.category12.Properties.Caption = resources.GetString("category12.Properties.Caption");
			// 
			// ewsTimeoutEditiorRow
			// 
			this.ewsTimeoutEditiorRow.Name = "ewsTimeoutEditiorRow";
			this.ewsTimeoutEditiorRow.Properties.Caption = resources.GetString("ewsTimeoutEditiorRow.Properties.Caption");
			this.ewsTimeoutEditiorRow.Properties.FieldName = "EwsTimeout";
			// 
			// ewsKeepAliveRow
			// 
			this.ewsKeepAliveRow.Name = "ewsKeepAliveRow";
			this.ewsKeepAliveRow.Properties.Caption = resources.GetString("ewsKeepAliveRow.Properties.Caption");
			this.ewsKeepAliveRow.Properties.FieldName = "EwsKeepAlive";
			// 
			// ewsTimeZoneMultiRow
			// 
			this.ewsTimeZoneMultiRow.Name = "ewsTimeZoneMultiRow";
			this.ewsTimeZoneMultiRow.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties3,
            this.multiEditorRowProperties4});
			// 
			// multiEditorRowProperties3
			// 
			resources.ApplyResources(this.multiEditorRowProperties3, "multiEditorRowProperties3");
			this.multiEditorRowProperties3.FieldName = "EwsTimeZoneId";
			this.multiEditorRowProperties3.Name = "multiEditorRowProperties3";
			// 
			// multiEditorRowProperties4
			// 
			resources.ApplyResources(this.multiEditorRowProperties4, "multiEditorRowProperties4");
			this.multiEditorRowProperties4.FieldName = "EwsTimeZoneId";
			this.multiEditorRowProperties4.Name = "multiEditorRowProperties4";
			this.multiEditorRowProperties4.RowEdit = this.ewsTimeZoneLookUpEdit;
			// 
			// category21
			// 
			this.category21.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.ewsAnchorMailboxEditorRow,
            this.ewsPublicFolderMailboxHierarchicalRow,
            this.ewsPublicFolderMailboxRow});
			this.category21.Name = "category21";
			this.category21.Properties.Caption = resources.GetString("category21.Properties.Caption");
			// 
			// ewsAnchorMailboxEditorRow
			// 
			this.ewsAnchorMailboxEditorRow.Name = "ewsAnchorMailboxEditorRow";
			this.ewsAnchorMailboxEditorRow.Properties.Caption = resources.GetString("ewsAnchorMailboxEditorRow.Properties.Caption");
			this.ewsAnchorMailboxEditorRow.Properties.FieldName = "EwsAnchorMailbox";
			// 
			// ewsPublicFolderMailboxHierarchicalRow
			// 
			this.ewsPublicFolderMailboxHierarchicalRow.Name = "ewsPublicFolderMailboxHierarchicalRow";
			this.ewsPublicFolderMailboxHierarchicalRow.Properties.Caption = resources.GetString("ewsPublicFolderMailboxHierarchicalRow.Properties.Caption");
			this.ewsPublicFolderMailboxHierarchicalRow.Properties.FieldName = "EwsPublicFolderMailboxHierarchical";
			this.ewsPublicFolderMailboxHierarchicalRow.Properties.RowEdit = this.ewsPublicFolderMailboxHierachicalButtonEdit;
			// 
			// ewsPublicFolderMailboxRow
			// 
			this.ewsPublicFolderMailboxRow.Name = "ewsPublicFolderMailboxRow";
			this.ewsPublicFolderMailboxRow.Properties.Caption = resources.GetString("ewsPublicFolderMailboxRow.Properties.Caption");
		}
	}
}
