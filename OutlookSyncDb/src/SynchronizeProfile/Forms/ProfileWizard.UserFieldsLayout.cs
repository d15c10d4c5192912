/*
 * Sets up, with no logic of its own, the controls and layout for several wizard pages: a
 * body-field preview, a grid that maps user fields to database columns, a read-only warnings memo
 * and the key pickers. Text, images and help settings come from the form's resources, and clicks
 * and key presses go to this class's handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraVerticalGrid.Rows;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
	public partial class ProfileWizard : XtraForm
	{
		/// <summary>
		/// The column lookup in the grid and both key lookups all draw on tableFieldsBindingSource.
		/// The key editors and check boxes are data-bound to pkPropertiesBindingSource, whose data
		/// source is the PrimaryKeyProperties type, so the user's choices are stored there.
		/// </summary>
		private void InitializeComponentPart7()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
			this.bodyFieldsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem60,this.layoutControlItem50,this.simpleSeparator4,this.layoutControlItem64,this.splitterItem2,this.layoutControlItem68,this.layoutControlItem111,this.layoutControlItem57,this.simpleSeparator1,this.layoutControlItem69});
			this.bodyFieldsLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.bodyFieldsLayoutControlGroup.Name = "bodyFieldsLayoutControlGroup";
			this.bodyFieldsLayoutControlGroup.Size = new System.Drawing.Size(1034, 509);
			resources.ApplyResources(this.bodyFieldsLayoutControlGroup, "bodyFieldsLayoutControlGroup");
			// 
			// layoutControlItem60
			// 
			this.layoutControlItem60.Control = this.vGridControl1;
			this.layoutControlItem60.Location = new System.Drawing.Point(0, 353);
			this.layoutControlItem60.Name = "layoutControlItem60";
			this.layoutControlItem60.Size = new System.Drawing.Size(1034, 156);
			resources.ApplyResources(this.layoutControlItem60, "layoutControlItem60");
			this.layoutControlItem60.TextLocation = DevExpress.Utils.Locations.Top;
			// 
			// layoutControlItem50
			// 
			this.layoutControlItem50.Control = this.memoEdit2;
			this.layoutControlItem50.Location = new System.Drawing.Point(0, 64);
			this.layoutControlItem50.Name = "layoutControlItem50";
			this.layoutControlItem50.Size = new System.Drawing.Size(516, 277);
			resources.ApplyResources(this.layoutControlItem50, "layoutControlItem50");
			this.layoutControlItem50.TextLocation = DevExpress.Utils.Locations.Top;
			// 
			// simpleSeparator4
			// 
			this.simpleSeparator4.Location = new System.Drawing.Point(0, 36);
			this.simpleSeparator4.Name = "simpleSeparator4";
			this.simpleSeparator4.Size = new System.Drawing.Size(1034, 1);
			// 
			// layoutControlItem64
			// 
			this.layoutControlItem64.Control = this.labelControl11;
			this.layoutControlItem64.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem64.Name = "layoutControlItem64";
			this.layoutControlItem64.Size = new System.Drawing.Size(1034, 36);
			this.layoutControlItem64.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem64.TextVisible = false;
			// 
			// splitterItem2
			// 
			this.splitterItem2.Location = new System.Drawing.Point(0, 341);
			this.splitterItem2.Name = "splitterItem2";
			this.splitterItem2.Size = new System.Drawing.Size(1034, 12);
			// 
			// layoutControlItem68
			// 
			this.layoutControlItem68.Control = this.numberedTextFieldsRichEditControl;
			this.layoutControlItem68.Location = new System.Drawing.Point(516, 64);
			this.layoutControlItem68.Name = "layoutControlItem68";
			this.layoutControlItem68.Size = new System.Drawing.Size(518, 277);
			resources.ApplyResources(this.layoutControlItem68, "layoutControlItem68");
			this.layoutControlItem68.TextLocation = DevExpress.Utils.Locations.Top;
			// 
			// layoutControlItem111
			// 
			this.layoutControlItem111.Control = this.checkEdit7;
			this.layoutControlItem111.Location = new System.Drawing.Point(0, 37);
			this.layoutControlItem111.Name = "layoutControlItem111";
			this.layoutControlItem111.Size = new System.Drawing.Size(345, 26);
			this.layoutControlItem111.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem111.TextVisible = false;
			// 
			// layoutControlItem57
			// 
			this.layoutControlItem57.Control = this.checkEdit6;
			this.layoutControlItem57.Location = new System.Drawing.Point(345, 37);
			this.layoutControlItem57.Name = "layoutControlItem57";
			this.layoutControlItem57.Size = new System.Drawing.Size(344, 26);
			this.layoutControlItem57.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem57.TextVisible = false;
			// 
			// simpleSeparator1
			// 
			this.simpleSeparator1.Location = new System.Drawing.Point(0, 63);
			this.simpleSeparator1.Name = "simpleSeparator1";
			this.simpleSeparator1.Size = new System.Drawing.Size(1034, 1);
			// 
			// layoutControlItem69
			// 
			this.layoutControlItem69.Control = this.refreshBodyFieldsPreviewButton;
			this.layoutControlItem69.Location = new System.Drawing.Point(689, 37);
			this.layoutControlItem69.Name = "layoutControlItem69";
			this.layoutControlItem69.Size = new System.Drawing.Size(345, 26);
			this.layoutControlItem69.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem69.TextVisible = false;

			//
			// userFieldsRelationWizardPage
			//

			this.userFieldsRelationWizardPage.Controls.Add(this.layoutControl7);
			this.helpProvider1.SetHelpKeyword(this.userFieldsRelationWizardPage, resources.GetString("userFieldsRelationWizardPage.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.userFieldsRelationWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("userFieldsRelationWizardPage.HelpNavigator"))));
			resources.ApplyResources(this.userFieldsRelationWizardPage, "userFieldsRelationWizardPage");
			this.userFieldsRelationWizardPage.Name = "userFieldsRelationWizardPage";
			this.helpProvider1.SetShowHelp(this.userFieldsRelationWizardPage, ((bool)(resources.GetObject("userFieldsRelationWizardPage.ShowHelp"))));
			this.userFieldsRelationWizardPage.Tag = "";
			//
			// layoutControl7
			//
			this.layoutControl7.AllowCustomization = false;
			this.layoutControl7.Controls.Add(this.deleteUserDefinedLinkButton);
			this.layoutControl7.Controls.Add(this.addUserDefinedLinkButton);
			this.layoutControl7.Controls.Add(this.addUserDefinedFolderFieldsButton);
			this.layoutControl7.Controls.Add(this.loadItemUserFieldsButton);
			this.layoutControl7.Controls.Add(this.labelControl8);
			this.layoutControl7.Controls.Add(this.userFieldRelGridControl);
			this.layoutControl7.Controls.Add(this.openUserFieldRelButton1);
			this.layoutControl7.Controls.Add(this.saveUserFieldRelButton);
			this.layoutControl7.Controls.Add(this.autoUserRelButton);
			resources.ApplyResources(this.layoutControl7, "layoutControl7");
			this.layoutControl7.Name = "layoutControl7";
			this.layoutControl7.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(488, 261, 315, 451);
			this.layoutControl7.Root = this.layoutControlGroup7;
			// 
			// deleteUserDefinedLinkButton
			// 
			this.deleteUserDefinedLinkButton.Appearance.Options.UseTextOptions = true;
			this.deleteUserDefinedLinkButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.deleteUserDefinedLinkButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("deleteUserDefinedLinkButton.ImageOptions.ImageIndex")));
			this.deleteUserDefinedLinkButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
			resources.ApplyResources(this.deleteUserDefinedLinkButton, "deleteUserDefinedLinkButton");
			this.deleteUserDefinedLinkButton.Name = "deleteUserDefinedLinkButton";
			this.helpProvider1.SetShowHelp(this.deleteUserDefinedLinkButton, ((bool)(resources.GetObject("deleteUserDefinedLinkButton.ShowHelp"))));
			this.deleteUserDefinedLinkButton.StyleController = this.layoutControl7;
			this.deleteUserDefinedLinkButton.Click += new System.EventHandler(this.deleteUserDefinedLinkButton_Click);

			// 
			// addUserDefinedLinkButton
			// 
			this.addUserDefinedLinkButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("addUserDefinedLinkButton.ImageOptions.ImageIndex")));
			this.addUserDefinedLinkButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
			resources.ApplyResources(this.addUserDefinedLinkButton, "addUserDefinedLinkButton");
			this.addUserDefinedLinkButton.Name = "addUserDefinedLinkButton";
			this.helpProvider1.SetShowHelp(this.addUserDefinedLinkButton, ((bool)(resources.GetObject("addUserDefinedLinkButton.ShowHelp"))));
			this.addUserDefinedLinkButton.StyleController = this.layoutControl7;
			this.addUserDefinedLinkButton.Click += new System.EventHandler(this.addUserDefinedLinkButton_Click);
			// 
			// addUserDefinedFolderFieldsButton
			// 
			this.addUserDefinedFolderFieldsButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("addUserDefinedFolderFieldsButton.ImageOptions.ImageIndex")));
			this.addUserDefinedFolderFieldsButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
			resources.ApplyResources(this.addUserDefinedFolderFieldsButton, "addUserDefinedFolderFieldsButton");
			this.addUserDefinedFolderFieldsButton.Name = "addUserDefinedFolderFieldsButton";
			this.helpProvider1.SetShowHelp(this.addUserDefinedFolderFieldsButton, ((bool)(resources.GetObject("addUserDefinedFolderFieldsButton.ShowHelp"))));
			this.addUserDefinedFolderFieldsButton.StyleController = this.layoutControl7;
			this.addUserDefinedFolderFieldsButton.Click += new System.EventHandler(this.addUserDefinedFolderFieldsButton_Click);
			// 
			// loadItemUserFieldsButton
			// 
			this.loadItemUserFieldsButton.Appearance.Options.UseTextOptions = true;
			this.loadItemUserFieldsButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.loadItemUserFieldsButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("loadItemUserFieldsButton.ImageOptions.ImageIndex")));
			this.loadItemUserFieldsButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
			resources.ApplyResources(this.loadItemUserFieldsButton, "loadItemUserFieldsButton");
			this.loadItemUserFieldsButton.Name = "loadItemUserFieldsButton";
			this.helpProvider1.SetShowHelp(this.loadItemUserFieldsButton, ((bool)(resources.GetObject("loadItemUserFieldsButton.ShowHelp"))));
			this.loadItemUserFieldsButton.StyleController = this.layoutControl7;
			this.loadItemUserFieldsButton.Click += new System.EventHandler(this.loadItemUserFieldsButton_Click);
			// 
			// labelControl8
			// 
			resources.ApplyResources(this.labelControl8, "labelControl8");
			this.labelControl8.Name = "labelControl8";
			this.helpProvider1.SetShowHelp(this.labelControl8, ((bool)(resources.GetObject("labelControl8.ShowHelp"))));
			this.labelControl8.StyleController = this.layoutControl7;
			// 
			// userFieldRelGridControl
			// 
			resources.ApplyResources(this.userFieldRelGridControl, "userFieldRelGridControl");
			this.userFieldRelGridControl.Cursor = System.Windows.Forms.Cursors.Default;
			// 
			// 
			// 
			this.userFieldRelGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("userFieldRelGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.userFieldRelGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("userFieldRelGridControl.EmbeddedNavigator.Anchor")));
			this.userFieldRelGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("userFieldRelGridControl.EmbeddedNavigator.BackgroundImageLayout")));
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.Append.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.First.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.First.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.First.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Last.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.Last.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Last.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Next.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.Next.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Next.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.NextPage.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.NextPage.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Prev.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.Prev.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.Prev.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.PrevPage.Hint = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.Buttons.PrevPage.Hint");
			this.userFieldRelGridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
			this.userFieldRelGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("userFieldRelGridControl.EmbeddedNavigator.ImeMode")));
			this.userFieldRelGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("userFieldRelGridControl.EmbeddedNavigator.TextLocation")));
			this.userFieldRelGridControl.EmbeddedNavigator.ToolTip = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.ToolTip");
			this.userFieldRelGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("userFieldRelGridControl.EmbeddedNavigator.ToolTipIconType")));
			this.userFieldRelGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("userFieldRelGridControl.EmbeddedNavigator.ToolTipTitle");
			this.userFieldRelGridControl.MainView = this.userFieldRelGridView;
			this.userFieldRelGridControl.Name = "userFieldRelGridControl";
			this.userFieldRelGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dbFieldsGridLookUpEdit,this.transformerUserRelButtonEdit,this.toOutlookBehaviourItemImageComboBox1,this.toDbBehaviourItemImageComboBox1,this.hashBehaviourComboBox1});
			this.helpProvider1.SetShowHelp(this.userFieldRelGridControl, ((bool)(resources.GetObject("userFieldRelGridControl.ShowHelp"))));
			this.userFieldRelGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.userFieldRelGridView});
			this.userFieldRelGridControl.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.userFieldRelGridControl_EditorKeyDown);
			this.userFieldRelGridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.userFieldRelGridControl_EditorKeyDown);
			// 
			// userFieldRelGridView
			// 
			this.userFieldRelGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOutlookField1,this.colDbField1,this.colTransformer1,this.colToOutlookBehaviour1,this.colToDbBehaviour1,this.colHashBehaviour1});
			this.userFieldRelGridView.DetailHeight = 239;
			this.userFieldRelGridView.FixedLineWidth = 1;
			this.userFieldRelGridView.GridControl = this.userFieldRelGridControl;
			this.userFieldRelGridView.LevelIndent = 0;
			this.userFieldRelGridView.Name = "userFieldRelGridView";
			this.userFieldRelGridView.OptionsView.ShowAutoFilterRow = true;
			this.userFieldRelGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.userFieldRelGridView.OptionsView.ShowGroupPanel = false;
			this.userFieldRelGridView.PreviewIndent = 0;
			this.userFieldRelGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.userFieldRelGridView_KeyDown);
			// 
			// colOutlookField1
			// 
			resources.ApplyResources(this.colOutlookField1, "colOutlookField1");
			this.colOutlookField1.FieldName = "OutlookField";
			this.colOutlookField1.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.colOutlookField1.MinWidth = 12;
			this.colOutlookField1.Name = "colOutlookField1";
			this.colOutlookField1.OptionsColumn.AllowEdit = false;
			// 
			// colDbField1
			// 
			resources.ApplyResources(this.colDbField1, "colDbField1");
			this.colDbField1.ColumnEdit = this.dbFieldsGridLookUpEdit;
			this.colDbField1.FieldName = "DbField";
			this.colDbField1.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.colDbField1.MinWidth = 12;
			this.colDbField1.Name = "colDbField1";
			// 
			// dbFieldsGridLookUpEdit
			// 
			resources.ApplyResources(this.dbFieldsGridLookUpEdit, "dbFieldsGridLookUpEdit");
			this.dbFieldsGridLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dbFieldsGridLookUpEdit.Buttons"))))});
			this.dbFieldsGridLookUpEdit.DataSource = this.tableFieldsBindingSource;
			this.dbFieldsGridLookUpEdit.DisplayMember = "DisplayName";
			this.dbFieldsGridLookUpEdit.Name = "dbFieldsGridLookUpEdit";
			this.dbFieldsGridLookUpEdit.PopupView = this.gridView1;
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDisplayName1,
            this.colDataType1});
			this.gridView1.DetailHeight = 239;
			this.gridView1.FixedLineWidth = 1;
			this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridView1.LevelIndent = 0;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.PreviewIndent = 0;
			this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDisplayName1, DevExpress.Data.ColumnSortOrder.Ascending)});

			// 
			// colDisplayName1
			// 
			resources.ApplyResources(this.colDisplayName1, "colDisplayName1");
			this.colDisplayName1.FieldName = "DisplayName";
			this.colDisplayName1.Name = "colDisplayName1";
			// 
			// colDataType1
			// 
			resources.ApplyResources(this.colDataType1, "colDataType1");
			this.colDataType1.FieldName = "DataType";
			this.colDataType1.MinWidth = 12;
			this.colDataType1.Name = "colDataType1";
			// 
			// colTransformer1
			// 
			resources.ApplyResources(this.colTransformer1, "colTransformer1");
			this.colTransformer1.ColumnEdit = this.transformerUserRelButtonEdit;
			this.colTransformer1.FieldName = "Transformer";
			this.colTransformer1.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.colTransformer1.MinWidth = 12;
			this.colTransformer1.Name = "colTransformer1";
			// 
			// transformerUserRelButtonEdit
			// 
			resources.ApplyResources(this.transformerUserRelButtonEdit, "transformerUserRelButtonEdit");
			this.transformerUserRelButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.transformerUserRelButtonEdit.Mask.EditMask = resources.GetString("transformerUserRelButtonEdit.Mask.EditMask");
			this.transformerUserRelButtonEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("transformerUserRelButtonEdit.Mask.IgnoreMaskBlank")));
			this.transformerUserRelButtonEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("transformerUserRelButtonEdit.Mask.SaveLiteral")));
			this.transformerUserRelButtonEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("transformerUserRelButtonEdit.Mask.ShowPlaceHolders")));
			this.transformerUserRelButtonEdit.Name = "transformerUserRelButtonEdit";
			this.transformerUserRelButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.transformerUserRelButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.transformerUserRelButtonEdit_ButtonClick);
			// 
			// colToOutlookBehaviour1
			// 
			resources.ApplyResources(this.colToOutlookBehaviour1, "colToOutlookBehaviour1");
			this.colToOutlookBehaviour1.ColumnEdit = this.toOutlookBehaviourItemImageComboBox1;
			this.colToOutlookBehaviour1.FieldName = "ToOutlookBehaviour";
			this.colToOutlookBehaviour1.MinWidth = 12;
			this.colToOutlookBehaviour1.Name = "colToOutlookBehaviour1";
			// 
			// toOutlookBehaviourItemImageComboBox1
			// 
			resources.ApplyResources(this.toOutlookBehaviourItemImageComboBox1, "toOutlookBehaviourItemImageComboBox1");
			this.toOutlookBehaviourItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("toOutlookBehaviourItemImageComboBox1.Buttons"))))});
			this.toOutlookBehaviourItemImageComboBox1.Name = "toOutlookBehaviourItemImageComboBox1";
			// 
			// colToDbBehaviour1
			// 
			resources.ApplyResources(this.colToDbBehaviour1, "colToDbBehaviour1");
			this.colToDbBehaviour1.ColumnEdit = this.toDbBehaviourItemImageComboBox1;
			this.colToDbBehaviour1.FieldName = "ToDbBehaviour";
			this.colToDbBehaviour1.MinWidth = 12;
			this.colToDbBehaviour1.Name = "colToDbBehaviour1";
			// 
			// toDbBehaviourItemImageComboBox1
			// 
			resources.ApplyResources(this.toDbBehaviourItemImageComboBox1, "toDbBehaviourItemImageComboBox1");
			this.toDbBehaviourItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("toDbBehaviourItemImageComboBox1.Buttons"))))});
			this.toDbBehaviourItemImageComboBox1.Name = "toDbBehaviourItemImageComboBox1";
			// 
			// colHashBehaviour1
			// 
			this.colHashBehaviour1.AppearanceCell.Options.UseTextOptions = true;
			this.colHashBehaviour1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			resources.ApplyResources(this.colHashBehaviour1, "colHashBehaviour1");
			this.colHashBehaviour1.ColumnEdit = this.hashBehaviourComboBox1;
			this.colHashBehaviour1.FieldName = "HashBehaviour";
			this.colHashBehaviour1.MinWidth = 12;
			this.colHashBehaviour1.Name = "colHashBehaviour1";
			// 
			// hashBehaviourComboBox1
			// 
			resources.ApplyResources(this.hashBehaviourComboBox1, "hashBehaviourComboBox1");
			this.hashBehaviourComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("hashBehaviourComboBox1.Buttons"))))});
			this.hashBehaviourComboBox1.Name = "hashBehaviourComboBox1";
			// 
			// openUserFieldRelButton1
			// 
			this.openUserFieldRelButton1.ImageOptions.ImageIndex = ((int)(resources.GetObject("openUserFieldRelButton1.ImageOptions.ImageIndex")));
			this.openUserFieldRelButton1.ImageOptions.ImageList = this.svgImageCollectionSmall;
			this.openUserFieldRelButton1.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			resources.ApplyResources(this.openUserFieldRelButton1, "openUserFieldRelButton1");
			this.openUserFieldRelButton1.Name = "openUserFieldRelButton1";
			this.helpProvider1.SetShowHelp(this.openUserFieldRelButton1, ((bool)(resources.GetObject("openUserFieldRelButton1.ShowHelp"))));
			this.openUserFieldRelButton1.StyleController = this.layoutControl7;
			this.openUserFieldRelButton1.Click += new System.EventHandler(this.openUserFieldRelButton1_Click);
			// 
			// saveUserFieldRelButton
			// 
			this.saveUserFieldRelButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("saveUserFieldRelButton.ImageOptions.ImageIndex")));
			this.saveUserFieldRelButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
			this.saveUserFieldRelButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			resources.ApplyResources(this.saveUserFieldRelButton, "saveUserFieldRelButton");
			this.saveUserFieldRelButton.Name = "saveUserFieldRelButton";
			this.helpProvider1.SetShowHelp(this.saveUserFieldRelButton, ((bool)(resources.GetObject("saveUserFieldRelButton.ShowHelp"))));
			this.saveUserFieldRelButton.StyleController = this.layoutControl7;
			this.saveUserFieldRelButton.Click += new System.EventHandler(this.saveUserFieldRelButton_Click);
			// 
			// autoUserRelButton
			// 
			resources.ApplyResources(this.autoUserRelButton, "autoUserRelButton");
			this.autoUserRelButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("autoUserRelButton.ImageOptions.ImageIndex")));
			this.autoUserRelButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
			this.autoUserRelButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.autoUserRelButton.Name = "autoUserRelButton";
			this.helpProvider1.SetShowHelp(this.autoUserRelButton, ((bool)(resources.GetObject("autoUserRelButton.ShowHelp"))));
			this.autoUserRelButton.StyleController = this.layoutControl7;
			this.autoUserRelButton.Click += new System.EventHandler(this.autoUserRelButton_Click);
			// 
			// layoutControlGroup7
			// 
			resources.ApplyResources(this.layoutControlGroup7, "layoutControlGroup7");
			this.layoutControlGroup7.GroupBordersVisible = false;
			this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem36,this.layoutControlItem32,this.layoutControlGroup8,this.emptySpaceItem10,this.layoutControlItem34,this.layoutControlItem35,this.layoutControlItem33});
			this.layoutControlGroup7.Name = "Root";
			this.layoutControlGroup7.Size = new System.Drawing.Size(1058, 555);
			this.layoutControlGroup7.TextVisible = false;
			// 
			// layoutControlItem36
			// 
			this.layoutControlItem36.Control = this.userFieldRelGridControl;
			resources.ApplyResources(this.layoutControlItem36, "layoutControlItem36");
			this.layoutControlItem36.Location = new System.Drawing.Point(0, 30);
			this.layoutControlItem36.Name = "layoutControlItem36";
			this.layoutControlItem36.Size = new System.Drawing.Size(803, 525);
			this.layoutControlItem36.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem36.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem36.TextVisible = false;
			// 
			// layoutControlItem32
			// 
			this.layoutControlItem32.Control = this.labelControl8;
			resources.ApplyResources(this.layoutControlItem32, "layoutControlItem32");
			this.layoutControlItem32.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem32.Name = "layoutControlItem32";
			this.layoutControlItem32.Size = new System.Drawing.Size(418, 30);
			this.layoutControlItem32.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem32.TextVisible = false;
			// 
			// layoutControlGroup8
			// 
			resources.ApplyResources(this.layoutControlGroup8, "layoutControlGroup8");
			this.layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem41,this.layoutControlItem40,this.layoutControlItem39,this.layoutControlItem38,this.emptySpaceItem9,this.simpleSeparator3});
			this.layoutControlGroup8.Location = new System.Drawing.Point(803, 0);
			this.layoutControlGroup8.Name = "layoutControlGroup8";
			this.layoutControlGroup8.Size = new System.Drawing.Size(255, 555);
			// 
			// layoutControlItem41
			// 
			this.layoutControlItem41.Control = this.deleteUserDefinedLinkButton;
			resources.ApplyResources(this.layoutControlItem41, "layoutControlItem41");
			this.layoutControlItem41.Location = new System.Drawing.Point(0, 79);
			this.layoutControlItem41.Name = "layoutControlItem41";
			this.layoutControlItem41.Size = new System.Drawing.Size(231, 26);
			this.layoutControlItem41.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem41.TextVisible = false;
			// 
			// layoutControlItem40
			// 
			this.layoutControlItem40.Control = this.addUserDefinedLinkButton;
			resources.ApplyResources(this.layoutControlItem40, "layoutControlItem40");
			this.layoutControlItem40.Location = new System.Drawing.Point(0, 53);
			this.layoutControlItem40.Name = "layoutControlItem40";
			this.layoutControlItem40.Size = new System.Drawing.Size(231, 26);
			this.layoutControlItem40.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem40.TextVisible = false;
			// 
			// layoutControlItem39
			// 
			this.layoutControlItem39.Control = this.loadItemUserFieldsButton;
			resources.ApplyResources(this.layoutControlItem39, "layoutControlItem39");
			this.layoutControlItem39.Location = new System.Drawing.Point(0, 26);
			this.layoutControlItem39.Name = "layoutControlItem39";
			this.layoutControlItem39.Size = new System.Drawing.Size(231, 26);
			this.layoutControlItem39.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem39.TextVisible = false;
			// 
			// layoutControlItem38
			// 
			this.layoutControlItem38.Control = this.addUserDefinedFolderFieldsButton;
			resources.ApplyResources(this.layoutControlItem38, "layoutControlItem38");
			this.layoutControlItem38.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem38.Name = "layoutControlItem38";
			this.layoutControlItem38.Size = new System.Drawing.Size(231, 26);
			this.layoutControlItem38.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem38.TextVisible = false;
			// 
			// emptySpaceItem9
			// 
			resources.ApplyResources(this.emptySpaceItem9, "emptySpaceItem9");
			this.emptySpaceItem9.Location = new System.Drawing.Point(0, 105);
			this.emptySpaceItem9.Name = "emptySpaceItem9";
			this.emptySpaceItem9.Size = new System.Drawing.Size(231, 406);
			// 
			// simpleSeparator3
			// 
			resources.ApplyResources(this.simpleSeparator3, "simpleSeparator3");
			this.simpleSeparator3.Location = new System.Drawing.Point(0, 52);
			this.simpleSeparator3.Name = "simpleSeparator3";
			this.simpleSeparator3.Size = new System.Drawing.Size(231, 1);
			// 
			// emptySpaceItem10
			// 
			resources.ApplyResources(this.emptySpaceItem10, "emptySpaceItem10");
			this.emptySpaceItem10.Location = new System.Drawing.Point(418, 0);
			this.emptySpaceItem10.Name = "emptySpaceItem10";
			this.emptySpaceItem10.Size = new System.Drawing.Size(303, 30);
			// 
			// layoutControlItem34
			// 
			this.layoutControlItem34.Control = this.saveUserFieldRelButton;
			resources.ApplyResources(this.layoutControlItem34, "layoutControlItem34");
			this.layoutControlItem34.Location = new System.Drawing.Point(777, 0);
			this.layoutControlItem34.MaxSize = new System.Drawing.Size(26, 25);
			this.layoutControlItem34.MinSize = new System.Drawing.Size(26, 25);
			this.layoutControlItem34.Name = "layoutControlItem34";
			this.layoutControlItem34.Size = new System.Drawing.Size(26, 30);
			this.layoutControlItem34.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem34.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem34.TextVisible = false;
			// 
			// layoutControlItem35
			// 
			this.layoutControlItem35.Control = this.openUserFieldRelButton1;
			resources.ApplyResources(this.layoutControlItem35, "layoutControlItem35");
			this.layoutControlItem35.Location = new System.Drawing.Point(749, 0);
			this.layoutControlItem35.MaxSize = new System.Drawing.Size(28, 25);
			this.layoutControlItem35.MinSize = new System.Drawing.Size(28, 25);
			this.layoutControlItem35.Name = "layoutControlItem35";
			this.layoutControlItem35.Size = new System.Drawing.Size(28, 30);
			this.layoutControlItem35.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem35.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem35.TextVisible = false;
			// 
			// layoutControlItem33
			// 
			this.layoutControlItem33.Control = this.autoUserRelButton;
			resources.ApplyResources(this.layoutControlItem33, "layoutControlItem33");
			this.layoutControlItem33.Location = new System.Drawing.Point(721, 0);
			this.layoutControlItem33.MaxSize = new System.Drawing.Size(28, 25);
			this.layoutControlItem33.MinSize = new System.Drawing.Size(28, 25);
			this.layoutControlItem33.Name = "layoutControlItem33";
			this.layoutControlItem33.Size = new System.Drawing.Size(28, 30);
			this.layoutControlItem33.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem33.TextVisible = false;

			//
			// completionWizardPage1
			//
			this.completionWizardPage1.Controls.Add(this.layoutControl9);
			this.helpProvider1.SetHelpKeyword(this.completionWizardPage1, resources.GetString("completionWizardPage1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.completionWizardPage1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("completionWizardPage1.HelpNavigator"))));
			resources.ApplyResources(this.completionWizardPage1, "completionWizardPage1");
			this.completionWizardPage1.Name = "completionWizardPage1";
			this.helpProvider1.SetShowHelp(this.completionWizardPage1, ((bool)(resources.GetObject("completionWizardPage1.ShowHelp"))));
			this.completionWizardPage1.Tag = "User-defined SQL-command (SELECT) for source data.";
			// 
			// layoutControl9
			// 
			this.layoutControl9.AllowCustomization = false;
			this.layoutControl9.Controls.Add(this.labelControl10);
			this.layoutControl9.Controls.Add(this.warningsMemoEdit);
			resources.ApplyResources(this.layoutControl9, "layoutControl9");
			this.layoutControl9.Name = "layoutControl9";
			this.layoutControl9.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(963, 386, 250, 350);
			this.layoutControl9.Root = this.layoutControlGroup10;
			// 
			// labelControl10
			// 
			resources.ApplyResources(this.labelControl10, "labelControl10");
			this.labelControl10.Name = "labelControl10";
			this.helpProvider1.SetShowHelp(this.labelControl10, ((bool)(resources.GetObject("labelControl10.ShowHelp"))));
			this.labelControl10.StyleController = this.layoutControl9;
			// 
			// warningsMemoEdit
			// 
			resources.ApplyResources(this.warningsMemoEdit, "warningsMemoEdit");
			this.warningsMemoEdit.Name = "warningsMemoEdit";
			this.warningsMemoEdit.Properties.NullValuePrompt = resources.GetString("warningsMemoEdit.Properties.NullValuePrompt");
			this.warningsMemoEdit.Properties.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.warningsMemoEdit, ((bool)(resources.GetObject("warningsMemoEdit.ShowHelp"))));
			this.warningsMemoEdit.StyleController = this.layoutControl9;
			// 
			// layoutControlGroup10
			// 
			resources.ApplyResources(this.layoutControlGroup10, "layoutControlGroup10");
			this.layoutControlGroup10.GroupBordersVisible = false;
			this.layoutControlGroup10.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem45,this.layoutControlItem47,this.emptySpaceItem14});
			this.layoutControlGroup10.Name = "Root";
			this.layoutControlGroup10.Size = new System.Drawing.Size(1058, 555);
			this.layoutControlGroup10.TextVisible = false;
			// 
			// layoutControlItem45
			// 
			this.layoutControlItem45.Control = this.warningsMemoEdit;
			resources.ApplyResources(this.layoutControlItem45, "layoutControlItem45");
			this.layoutControlItem45.Location = new System.Drawing.Point(0, 37);
			this.layoutControlItem45.Name = "layoutControlItem45";
			this.layoutControlItem45.Size = new System.Drawing.Size(1058, 518);
			this.layoutControlItem45.TextLocation = DevExpress.Utils.Locations.Top;
			// 
			// layoutControlItem47
			// 
			this.layoutControlItem47.Control = this.labelControl10;
			resources.ApplyResources(this.layoutControlItem47, "layoutControlItem47");
			this.layoutControlItem47.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem47.Name = "layoutControlItem47";
			this.layoutControlItem47.Size = new System.Drawing.Size(1058, 30);
			this.layoutControlItem47.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem47.TextVisible = false;
			// 
			// emptySpaceItem14
			// 
			resources.ApplyResources(this.emptySpaceItem14, "emptySpaceItem14");
			this.emptySpaceItem14.Location = new System.Drawing.Point(0, 30);
			this.emptySpaceItem14.MaxSize = new System.Drawing.Size(0, 7);
			this.emptySpaceItem14.MinSize = new System.Drawing.Size(6, 7);
			this.emptySpaceItem14.Name = "emptySpaceItem14";
			this.emptySpaceItem14.Size = new System.Drawing.Size(1058, 7);
			this.emptySpaceItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;

			//
			// primaryKeyWizardPage
			//
			this.primaryKeyWizardPage.Controls.Add(this.layoutControl5);
			this.helpProvider1.SetHelpKeyword(this.primaryKeyWizardPage, resources.GetString("primaryKeyWizardPage.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.primaryKeyWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("primaryKeyWizardPage.HelpNavigator"))));
			resources.ApplyResources(this.primaryKeyWizardPage, "primaryKeyWizardPage");
			this.primaryKeyWizardPage.Name = "primaryKeyWizardPage";
			this.helpProvider1.SetShowHelp(this.primaryKeyWizardPage, ((bool)(resources.GetObject("primaryKeyWizardPage.ShowHelp"))));
			this.primaryKeyWizardPage.Tag = "";
			//
			// layoutControl5
			//
			this.layoutControl5.AllowCustomization = false;
			this.layoutControl5.Controls.Add(this.labelControl1);
			this.layoutControl5.Controls.Add(this.calcPrimaryKeySettings);
			this.layoutControl5.Controls.Add(this.pkIsAutoValueCheckEdit);
			this.layoutControl5.Controls.Add(this.tempKeyGridLookUpEdit);
			this.layoutControl5.Controls.Add(this.primaryKeyGridLookUpEdit);
			this.layoutControl5.Controls.Add(this.setDummyAutoValueCheckEdit);
			resources.ApplyResources(this.layoutControl5, "layoutControl5");
			this.layoutControl5.Name = "layoutControl5";
			this.layoutControl5.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1003, 518, 250, 350);
			this.layoutControl5.Root = this.layoutControlGroup5;
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.StyleController = this.layoutControl5;
			// 
			// calcPrimaryKeySettings
			// 
			this.calcPrimaryKeySettings.ImageOptions.ImageIndex = ((int)(resources.GetObject("calcPrimaryKeySettings.ImageOptions.ImageIndex")));
            this.calcPrimaryKeySettings.ImageOptions.ImageList = this.svgImageCollectionLarge;
			resources.ApplyResources(this.calcPrimaryKeySettings, "calcPrimaryKeySettings");
			this.calcPrimaryKeySettings.Name = "calcPrimaryKeySettings";
			this.helpProvider1.SetShowHelp(this.calcPrimaryKeySettings, ((bool)(resources.GetObject("calcPrimaryKeySettings.ShowHelp"))));
			this.calcPrimaryKeySettings.StyleController = this.layoutControl5;
			this.calcPrimaryKeySettings.Click += new System.EventHandler(this.calcPrimaryKeySettings_Click);
			// 
			// pkIsAutoValueCheckEdit
			// 
			this.pkIsAutoValueCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.pkPropertiesBindingSource, "PkIsAutoValue", true));
			resources.ApplyResources(this.pkIsAutoValueCheckEdit, "pkIsAutoValueCheckEdit");
			this.pkIsAutoValueCheckEdit.Name = "pkIsAutoValueCheckEdit";
			this.pkIsAutoValueCheckEdit.Properties.AutoHeight = ((bool)(resources.GetObject("pkIsAutoValueCheckEdit.Properties.AutoHeight")));
			this.pkIsAutoValueCheckEdit.Properties.Caption = resources.GetString("pkIsAutoValueCheckEdit.Properties.Caption");
			this.pkIsAutoValueCheckEdit.Properties.DisplayValueChecked = resources.GetString("pkIsAutoValueCheckEdit.Properties.DisplayValueChecked");
			this.pkIsAutoValueCheckEdit.Properties.DisplayValueGrayed = resources.GetString("pkIsAutoValueCheckEdit.Properties.DisplayValueGrayed");
			this.pkIsAutoValueCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("pkIsAutoValueCheckEdit.Properties.DisplayValueUnchecked");
			this.helpProvider1.SetShowHelp(this.pkIsAutoValueCheckEdit, ((bool)(resources.GetObject("pkIsAutoValueCheckEdit.ShowHelp"))));
			this.pkIsAutoValueCheckEdit.StyleController = this.layoutControl5;
			this.pkIsAutoValueCheckEdit.CheckedChanged += new System.EventHandler(this.pkIsAutoValueCheckEdit_CheckedChanged);
			// 
			// pkPropertiesBindingSource
			// 
			this.pkPropertiesBindingSource.DataSource = typeof(OutlookSyncDb.SynchronizeProfile.PrimaryKeyProperties);
			// 
			// tempKeyGridLookUpEdit
			// 
			this.tempKeyGridLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pkPropertiesBindingSource, "TempKeyField", true));
			resources.ApplyResources(this.tempKeyGridLookUpEdit, "tempKeyGridLookUpEdit");
			this.tempKeyGridLookUpEdit.Name = "tempKeyGridLookUpEdit";
			this.tempKeyGridLookUpEdit.Properties.AutoHeight = ((bool)(resources.GetObject("tempKeyGridLookUpEdit.Properties.AutoHeight")));
			this.tempKeyGridLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tempKeyGridLookUpEdit.Properties.Buttons"))))});
			this.tempKeyGridLookUpEdit.Properties.DataSource = this.tableFieldsBindingSource;
			this.tempKeyGridLookUpEdit.Properties.NullValuePrompt = resources.GetString("tempKeyGridLookUpEdit.Properties.NullValuePrompt");
			this.tempKeyGridLookUpEdit.Properties.PopupView = this.tempFieldGridView;
			this.helpProvider1.SetShowHelp(this.tempKeyGridLookUpEdit, ((bool)(resources.GetObject("tempKeyGridLookUpEdit.ShowHelp"))));
			this.tempKeyGridLookUpEdit.StyleController = this.layoutControl5;
			// 
			// tempFieldGridView
			// 
			this.tempFieldGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName1,
            this.colDataType3});
			this.tempFieldGridView.DetailHeight = 239;
			this.tempFieldGridView.FixedLineWidth = 1;
			this.tempFieldGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.tempFieldGridView.LevelIndent = 0;
			this.tempFieldGridView.Name = "tempFieldGridView";
			this.tempFieldGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.tempFieldGridView.OptionsView.ShowGroupPanel = false;
			this.tempFieldGridView.PreviewIndent = 0;
			// 
			// colName1
			// 
			resources.ApplyResources(this.colName1, "colName1");
			this.colName1.FieldName = "Name";
			this.colName1.MinWidth = 12;
			this.colName1.Name = "colName1";
			// 
			// colDataType3
			// 
			resources.ApplyResources(this.colDataType3, "colDataType3");
			this.colDataType3.FieldName = "DataType";
			this.colDataType3.MinWidth = 12;
			this.colDataType3.Name = "colDataType3";
			// 
			// primaryKeyGridLookUpEdit
			// 
			this.primaryKeyGridLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pkPropertiesBindingSource, "PrimaryKeyField", true));
			resources.ApplyResources(this.primaryKeyGridLookUpEdit, "primaryKeyGridLookUpEdit");
			this.primaryKeyGridLookUpEdit.Name = "primaryKeyGridLookUpEdit";
			this.primaryKeyGridLookUpEdit.Properties.AutoHeight = ((bool)(resources.GetObject("primaryKeyGridLookUpEdit.Properties.AutoHeight")));
			this.primaryKeyGridLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("primaryKeyGridLookUpEdit.Properties.Buttons"))))});
			this.primaryKeyGridLookUpEdit.Properties.DataSource = this.tableFieldsBindingSource;
			this.primaryKeyGridLookUpEdit.Properties.NullValuePrompt = resources.GetString("primaryKeyGridLookUpEdit.Properties.NullValuePrompt");
			this.primaryKeyGridLookUpEdit.Properties.PopupView = this.gridView2;
			this.helpProvider1.SetShowHelp(this.primaryKeyGridLookUpEdit, ((bool)(resources.GetObject("primaryKeyGridLookUpEdit.ShowHelp"))));
			this.primaryKeyGridLookUpEdit.StyleController = this.layoutControl5;
			// 
			// gridView2
			// 
			this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName, this.colDataType2});
			this.gridView2.DetailHeight = 239;
			this.gridView2.FixedLineWidth = 1;
			this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridView2.LevelIndent = 0;
			this.gridView2.Name = "gridView2";
			this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView2.OptionsView.ShowGroupPanel = false;
			this.gridView2.PreviewIndent = 0;
			// 
			// colName
			// 
			resources.ApplyResources(this.colName, "colName");
			this.colName.FieldName = "Name";
			this.colName.MinWidth = 12;
			this.colName.Name = "colName";
			// 
			// colDataType2
			// 
			resources.ApplyResources(this.colDataType2, "colDataType2");
			this.colDataType2.FieldName = "DataType";
			this.colDataType2.MinWidth = 12;
			this.colDataType2.Name = "colDataType2";
			// 
			// setDummyAutoValueCheckEdit
			// 
			this.setDummyAutoValueCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pkPropertiesBindingSource, "SetDummyAutoValue", true));
			resources.ApplyResources(this.setDummyAutoValueCheckEdit, "setDummyAutoValueCheckEdit");
			this.setDummyAutoValueCheckEdit.Name = "setDummyAutoValueCheckEdit";
			this.setDummyAutoValueCheckEdit.Properties.AutoHeight = ((bool)(resources.GetObject("setDummyAutoValueCheckEdit.Properties.AutoHeight")));
			this.setDummyAutoValueCheckEdit.Properties.Caption = resources.GetString("setDummyAutoValueCheckEdit.Properties.Caption");
			this.setDummyAutoValueCheckEdit.Properties.DisplayValueChecked = resources.GetString("setDummyAutoValueCheckEdit.Properties.DisplayValueChecked");
			this.setDummyAutoValueCheckEdit.Properties.DisplayValueGrayed = resources.GetString("setDummyAutoValueCheckEdit.Properties.DisplayValueGrayed");
			this.setDummyAutoValueCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("setDummyAutoValueCheckEdit.Properties.DisplayValueUnchecked");
			this.helpProvider1.SetShowHelp(this.setDummyAutoValueCheckEdit, ((bool)(resources.GetObject("setDummyAutoValueCheckEdit.ShowHelp"))));
		}
	}
}
