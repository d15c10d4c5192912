/*
 * Lays out the data-source tabs and the field-mapping page, wiring editors to bindings and click
 * handlers.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Contains a wizard for creating a synchronization profile.
    /// </summary>
    public partial class ProfileWizard : XtraForm
    {
        /// <summary>
        /// Mapping rows with MarkingIndex 1 or 2 get their own resource font in the Outlook field
        /// column.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.loadSharePointFieldsButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.loadSharePointFieldsButton, "loadSharePointFieldsButton");
            this.loadSharePointFieldsButton.Name = "loadSharePointFieldsButton";
            this.loadSharePointFieldsButton.StyleController = this.layoutControl4;
            this.loadSharePointFieldsButton.Click += new System.EventHandler(this.LoadSharePointFieldsButton_Click);
            resources.ApplyResources(this.layoutControlGroup4, "layoutControlGroup4");
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup2,
            this.layoutControlItem15,
            this.layoutControlItem71,
            this.layoutControlItem19});
            this.layoutControlGroup4.Name = "Root";
            this.layoutControlGroup4.Size = new System.Drawing.Size(1058, 555);
            this.layoutControlGroup4.TextVisible = false;
            resources.ApplyResources(this.tabbedControlGroup2, "tabbedControlGroup2");
            this.tabbedControlGroup2.Location = new System.Drawing.Point(0, 30);
            this.tabbedControlGroup2.Name = "tabbedControlGroup2";
            this.tabbedControlGroup2.SelectedTabPage = this.sqlDataSourceLayoutControlGroup;
            this.tabbedControlGroup2.Size = new System.Drawing.Size(793, 525);
            this.tabbedControlGroup2.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.sqlDataSourceLayoutControlGroup,
            this.dbWebServiceLayoutControlGroup,
            this.dbSharePointLayoutControlGroup,
            this.dbLdapLayoutControlGroup});
            resources.ApplyResources(this.sqlDataSourceLayoutControlGroup, "sqlDataSourceLayoutControlGroup");
            this.sqlDataSourceLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.dbConnectionTabbedControlGroup,
            this.layoutControlItem18});
            this.sqlDataSourceLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.sqlDataSourceLayoutControlGroup.Name = "sqlDataSourceLayoutControlGroup";
            this.sqlDataSourceLayoutControlGroup.Size = new System.Drawing.Size(769, 479);
            resources.ApplyResources(this.dbConnectionTabbedControlGroup, "dbConnectionTabbedControlGroup");
            this.dbConnectionTabbedControlGroup.Location = new System.Drawing.Point(0, 26);
            this.dbConnectionTabbedControlGroup.Name = "dbConnectionTabbedControlGroup";
            this.dbConnectionTabbedControlGroup.SelectedTabPage = this.dbConnectionTableLayoutControlGroup;
            this.dbConnectionTabbedControlGroup.Size = new System.Drawing.Size(769, 453);
            this.dbConnectionTabbedControlGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.dbConnectionTableLayoutControlGroup,
            this.dbConnectionOptionsLayoutControlGroup});
            resources.ApplyResources(this.dbConnectionOptionsLayoutControlGroup, "dbConnectionOptionsLayoutControlGroup");
            this.dbConnectionOptionsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem17});
            this.dbConnectionOptionsLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.dbConnectionOptionsLayoutControlGroup.Name = "dbConnectionOptionsLayoutControlGroup";
            this.dbConnectionOptionsLayoutControlGroup.Size = new System.Drawing.Size(745, 407);
            this.layoutControlItem17.Control = this.dbConnectionPropertyGridControl;
            resources.ApplyResources(this.layoutControlItem17, "layoutControlItem17");
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(745, 407);
            this.layoutControlItem17.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextVisible = false;
            resources.ApplyResources(this.dbConnectionTableLayoutControlGroup, "dbConnectionTableLayoutControlGroup");
            this.dbConnectionTableLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem16});
            this.dbConnectionTableLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.dbConnectionTableLayoutControlGroup.Name = "dbConnectionTableLayoutControlGroup";
            this.dbConnectionTableLayoutControlGroup.Size = new System.Drawing.Size(745, 407);
            this.layoutControlItem16.Control = this.tablePropertyGridControl;
            resources.ApplyResources(this.layoutControlItem16, "layoutControlItem16");
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(745, 407);
            this.layoutControlItem16.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            this.layoutControlItem18.Control = this.pickDbConnectionButton;
            resources.ApplyResources(this.layoutControlItem18, "layoutControlItem18");
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(769, 26);
            this.layoutControlItem18.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            resources.ApplyResources(this.dbWebServiceLayoutControlGroup, "dbWebServiceLayoutControlGroup");
            this.dbWebServiceLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem107,
            this.layoutControlItem56,
            this.layoutControlItem79});
            this.dbWebServiceLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.dbWebServiceLayoutControlGroup.Name = "dbWebServiceLayoutControlGroup";
            this.dbWebServiceLayoutControlGroup.Size = new System.Drawing.Size(769, 479);
            this.layoutControlItem107.Control = this.showDbWebservicePropertiesButton;
            this.layoutControlItem107.Location = new System.Drawing.Point(0, 43);
            this.layoutControlItem107.Name = "layoutControlItem107";
            this.layoutControlItem107.Size = new System.Drawing.Size(769, 26);
            this.layoutControlItem107.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem107.TextVisible = false;
            this.layoutControlItem56.Control = this.editGetItemsRequestPropertiesButton;
            this.layoutControlItem56.Location = new System.Drawing.Point(0, 69);
            this.layoutControlItem56.Name = "layoutControlItem56";
            this.layoutControlItem56.Size = new System.Drawing.Size(769, 410);
            this.layoutControlItem56.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem56.TextVisible = false;
            this.layoutControlItem79.Control = this.labelControl13;
            this.layoutControlItem79.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem79.Name = "layoutControlItem79";
            this.layoutControlItem79.Size = new System.Drawing.Size(769, 43);
            this.layoutControlItem79.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem79.TextVisible = false;
            this.dbSharePointLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem95,
            this.layoutControlItem96,
            this.layoutControlItem103,
            this.layoutControlItem127});
            this.dbSharePointLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.dbSharePointLayoutControlGroup.Name = "dbSharePointLayoutControlGroup";
            this.dbSharePointLayoutControlGroup.Size = new System.Drawing.Size(769, 479);
            resources.ApplyResources(this.dbSharePointLayoutControlGroup, "dbSharePointLayoutControlGroup");
            this.layoutControlItem95.Control = this.loadSharePointFieldsButton;
            this.layoutControlItem95.Location = new System.Drawing.Point(256, 0);
            this.layoutControlItem95.Name = "layoutControlItem95";
            this.layoutControlItem95.Size = new System.Drawing.Size(256, 26);
            this.layoutControlItem95.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem95.TextVisible = false;
            this.layoutControlItem96.Control = this.dbSharePointPropertyGridControl;
            this.layoutControlItem96.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem96.Name = "layoutControlItem96";
            this.layoutControlItem96.Size = new System.Drawing.Size(769, 453);
            resources.ApplyResources(this.layoutControlItem96, "layoutControlItem96");
            this.layoutControlItem96.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem103.Control = this.loadSharePointListTitlesButton;
            this.layoutControlItem103.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem103.Name = "layoutControlItem103";
            this.layoutControlItem103.Size = new System.Drawing.Size(256, 26);
            this.layoutControlItem103.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem103.TextVisible = false;
            this.layoutControlItem127.Control = this.showSharePointPreviewButton;
            this.layoutControlItem127.Location = new System.Drawing.Point(512, 0);
            this.layoutControlItem127.Name = "layoutControlItem127";
            this.layoutControlItem127.Size = new System.Drawing.Size(257, 26);
            this.layoutControlItem127.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem127.TextVisible = false;
            this.dbLdapLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem89,
            this.layoutControlItem80});
            this.dbLdapLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.dbLdapLayoutControlGroup.Name = "dbLdapLayoutControlGroup";
            this.dbLdapLayoutControlGroup.Size = new System.Drawing.Size(769, 479);
            resources.ApplyResources(this.dbLdapLayoutControlGroup, "dbLdapLayoutControlGroup");
            this.layoutControlItem89.Control = this.ldapSettingsButton;
            this.layoutControlItem89.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem89.Name = "layoutControlItem89";
            this.layoutControlItem89.Size = new System.Drawing.Size(769, 462);
            this.layoutControlItem89.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem89.TextVisible = false;
            this.layoutControlItem80.Control = this.labelControl16;
            this.layoutControlItem80.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem80.Name = "layoutControlItem80";
            this.layoutControlItem80.Size = new System.Drawing.Size(769, 17);
            this.layoutControlItem80.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem80.TextVisible = false;
            this.layoutControlItem15.Control = this.databasePropertyDescriptionControl;
            resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
            this.layoutControlItem15.Location = new System.Drawing.Point(793, 30);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(265, 525);
            this.layoutControlItem15.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            this.layoutControlItem71.Control = this.dbConnectionMethodComboBoxEdit;
            resources.ApplyResources(this.layoutControlItem71, "layoutControlItem71");
            this.layoutControlItem71.Location = new System.Drawing.Point(529, 0);
            this.layoutControlItem71.Name = "layoutControlItem71";
            this.layoutControlItem71.Size = new System.Drawing.Size(529, 30);
            this.layoutControlItem71.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem71.TextToControlDistance = 5;
            this.layoutControlItem19.Control = this.labelControl4;
            resources.ApplyResources(this.layoutControlItem19, "layoutControlItem19");
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(529, 30);
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextVisible = false;
            this.stdFieldRelWizardPage.Controls.Add(this.layoutControl6);
            this.helpProvider1.SetHelpKeyword(this.stdFieldRelWizardPage, resources.GetString("stdFieldRelWizardPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.stdFieldRelWizardPage, (System.Windows.Forms.HelpNavigator)(resources.GetObject("stdFieldRelWizardPage.HelpNavigator")));
            resources.ApplyResources(this.stdFieldRelWizardPage, "stdFieldRelWizardPage");
            this.stdFieldRelWizardPage.Name = "stdFieldRelWizardPage";
            this.helpProvider1.SetShowHelp(this.stdFieldRelWizardPage, ((bool)(resources.GetObject("stdFieldRelWizardPage.ShowHelp"))));
            this.layoutControl6.AllowCustomization = false;
            this.layoutControl6.Controls.Add(this.refreshBodyFieldsPreviewButton);
            this.layoutControl6.Controls.Add(this.numberedTextFieldsRichEditControl);
            this.layoutControl6.Controls.Add(this.labelControl11);
            this.layoutControl6.Controls.Add(this.vGridControl1);
            this.layoutControl6.Controls.Add(this.stdFieldDescriptionMemoEdit);
            this.layoutControl6.Controls.Add(this.stdFieldRelGridControl);
            this.layoutControl6.Controls.Add(this.openStdFieldRelButton);
            this.layoutControl6.Controls.Add(this.autoStdRelButton);
            this.layoutControl6.Controls.Add(this.saveStdFieldRelButton);
            this.layoutControl6.Controls.Add(this.labelControl6);
            this.layoutControl6.Controls.Add(this.stdFieldsVisibilityComboBox);
            this.layoutControl6.Controls.Add(this.checkEdit7);
            this.layoutControl6.Controls.Add(this.checkEdit6);
            this.layoutControl6.Controls.Add(this.memoEdit2);
            resources.ApplyResources(this.layoutControl6, "layoutControl6");
            this.layoutControl6.Name = "layoutControl6";
            this.layoutControl6.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2337, 504, 250, 350);
            this.layoutControl6.Root = this.layoutControlGroup6;
            this.refreshBodyFieldsPreviewButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("refreshBodyFieldsPreviewButton.ImageOptions.ImageIndex")));
            this.refreshBodyFieldsPreviewButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            this.refreshBodyFieldsPreviewButton.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.refreshBodyFieldsPreviewButton, "refreshBodyFieldsPreviewButton");
            this.refreshBodyFieldsPreviewButton.Name = "refreshBodyFieldsPreviewButton";
            this.refreshBodyFieldsPreviewButton.StyleController = this.layoutControl6;
            this.refreshBodyFieldsPreviewButton.Click += new System.EventHandler(this.refreshBodyFieldsPreviewButton_Click);
            this.numberedTextFieldsRichEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.numberedTextFieldsRichEditControl.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            resources.ApplyResources(this.numberedTextFieldsRichEditControl, "numberedTextFieldsRichEditControl");
            this.numberedTextFieldsRichEditControl.MenuManager = this.barManager1;
            this.numberedTextFieldsRichEditControl.Name = "numberedTextFieldsRichEditControl";
            this.numberedTextFieldsRichEditControl.ReadOnly = true;
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.StyleController = this.layoutControl6;
            resources.ApplyResources(this.vGridControl1, "vGridControl1");
            this.vGridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.vGridControl1.DataSource = this.userDefinedBodyFieldBindingSource;
            this.vGridControl1.MenuManager = this.barManager1;
            this.vGridControl1.Name = "vGridControl1";
            this.vGridControl1.OptionsView.FixedLineWidth = 1;
            this.vGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.tagMemoEdit});
            this.vGridControl1.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowNumber,
            this.rowStartTag,
            this.rowEndTag});
            this.userDefinedBodyFieldBindingSource.DataSource = typeof(UserDefinedBodyField);
            this.tagMemoEdit.LinesCount = 2;
            this.tagMemoEdit.Name = "tagMemoEdit";
            this.rowNumber.AppearanceCell.Font = (System.Drawing.Font)(resources.GetObject("rowNumber.AppearanceCell.Font"));
            this.rowNumber.AppearanceCell.Options.UseFont = true;
            this.rowNumber.Name = "rowNumber";
            this.rowNumber.Properties.Caption = resources.GetString("rowNumber.Properties.Caption");
            this.rowNumber.Properties.FieldName = "Number";
            this.rowNumber.Properties.ReadOnly = true;
            this.rowStartTag.Name = "rowStartTag";
            this.rowStartTag.Properties.Caption = resources.GetString("rowStartTag.Properties.Caption");
            this.rowStartTag.Properties.FieldName = "StartTag";
            this.rowStartTag.Properties.RowEdit = this.tagMemoEdit;
            this.rowEndTag.Name = "rowEndTag";
            this.rowEndTag.Properties.Caption = resources.GetString("rowEndTag.Properties.Caption");
            this.rowEndTag.Properties.FieldName = "EndTag";
            this.rowEndTag.Properties.RowEdit = this.tagMemoEdit;
            resources.ApplyResources(this.stdFieldDescriptionMemoEdit, "stdFieldDescriptionMemoEdit");
            this.stdFieldDescriptionMemoEdit.Name = "stdFieldDescriptionMemoEdit";
            this.stdFieldDescriptionMemoEdit.Properties.NullValuePrompt = resources.GetString("stdFieldDescriptionMemoEdit.Properties.NullValuePrompt");
            this.stdFieldDescriptionMemoEdit.Properties.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.stdFieldDescriptionMemoEdit, ((bool)(resources.GetObject("stdFieldDescriptionMemoEdit.ShowHelp"))));
            this.stdFieldDescriptionMemoEdit.StyleController = this.layoutControl6;
            resources.ApplyResources(this.stdFieldRelGridControl, "stdFieldRelGridControl");
            this.stdFieldRelGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.stdFieldRelGridControl.DataSource = this.stdFieldRelationBindingSource;
            this.stdFieldRelGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("stdFieldRelGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.stdFieldRelGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stdFieldRelGridControl.EmbeddedNavigator.Anchor")));
            this.stdFieldRelGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("stdFieldRelGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.Append.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.First.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.First.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.First.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Last.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.Last.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Next.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.Next.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.NextPage.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.NextPage.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Prev.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.Prev.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.PrevPage.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.PrevPage.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stdFieldRelGridControl.EmbeddedNavigator.ImeMode")));
            this.stdFieldRelGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("stdFieldRelGridControl.EmbeddedNavigator.TextLocation")));
            this.stdFieldRelGridControl.EmbeddedNavigator.ToolTip = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.ToolTip");
            this.stdFieldRelGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("stdFieldRelGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.stdFieldRelGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.ToolTipTitle");
            this.stdFieldRelGridControl.MainView = this.stdFieldRelGridView;
            this.stdFieldRelGridControl.Name = "stdFieldRelGridControl";
            this.stdFieldRelGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dbstdFieldGridLookUpEdit,
            this.transformerStdRelButtonEdit,
            this.toDbBehaviourItemImageComboBox,
            this.toOutlookBehaviourItemImageComboBox,
            this.hashBehaviourComboBox});
            this.helpProvider1.SetShowHelp(this.stdFieldRelGridControl, ((bool)(resources.GetObject("stdFieldRelGridControl.ShowHelp"))));
            this.stdFieldRelGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.stdFieldRelGridView});
            this.stdFieldRelGridControl.EditorKeyDown += new KeyEventHandler(this.stdFieldRelGridControl_EditorKeyDown);
            this.stdFieldRelationBindingSource.DataSource = typeof(StdFieldRelation);
            this.stdFieldRelGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOutlookField,
            this.colDbField,
            this.colTransformer,
            this.colCategory,
            this.colMarkingIndex,
            this.colToDbBehaviour,
            this.colToOutlookBehaviour,
            this.colHashBehaviour});
            this.stdFieldRelGridView.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 509, 0, 136);
            this.stdFieldRelGridView.DetailHeight = 239;
            this.stdFieldRelGridView.FixedLineWidth = 1;
            styleFormatCondition1.Appearance.Font = (System.Drawing.Font)(resources.GetObject("resource.Font"));
            styleFormatCondition1.Appearance.Options.UseFont = true;
            styleFormatCondition1.Column = this.colOutlookField;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition1.Expression = "[MarkingIndex] == 1";
            styleFormatCondition2.Appearance.Font = (System.Drawing.Font)(resources.GetObject("resource.Font1"));
            styleFormatCondition2.Appearance.Options.UseFont = true;
            styleFormatCondition2.Column = this.colOutlookField;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition2.Expression = "[MarkingIndex] == 2";
            this.stdFieldRelGridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.stdFieldRelGridView.GridControl = this.stdFieldRelGridControl;
            this.stdFieldRelGridView.GroupCount = 1;
            this.stdFieldRelGridView.LevelIndent = 0;
            this.stdFieldRelGridView.Name = "stdFieldRelGridView";
            this.stdFieldRelGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.stdFieldRelGridView.OptionsView.ShowAutoFilterRow = true;
            this.stdFieldRelGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.stdFieldRelGridView.OptionsView.ShowGroupPanel = false;
            this.stdFieldRelGridView.PreviewIndent = 0;
            this.stdFieldRelGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCategory, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colOutlookField, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.stdFieldRelGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.stdFieldRelGridView_FocusedRowChanged);
            this.stdFieldRelGridView.KeyDown += new KeyEventHandler(this.stdFieldRelGridView_KeyDown);
            resources.ApplyResources(this.colDbField, "colDbField");
            this.colDbField.ColumnEdit = this.dbstdFieldGridLookUpEdit;
            this.colDbField.FieldName = "DbField";
            this.colDbField.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colDbField.MinWidth = 12;
            this.colDbField.Name = "colDbField";
            this.colDbField.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.dbstdFieldGridLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.dbstdFieldGridLookUpEdit, "dbstdFieldGridLookUpEdit");
            this.dbstdFieldGridLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dbstdFieldGridLookUpEdit.Buttons"))))});
            this.dbstdFieldGridLookUpEdit.DataSource = this.tableFieldsBindingSource;
            this.dbstdFieldGridLookUpEdit.DisplayMember = "DisplayName";
            this.dbstdFieldGridLookUpEdit.Name = "dbstdFieldGridLookUpEdit";
            this.dbstdFieldGridLookUpEdit.PopupView = this.dbFieldsGridLookUpEdit1View;
            this.dbFieldsGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDisplayName,
            this.colDataType});
            this.dbFieldsGridLookUpEdit1View.DetailHeight = 239;
            this.dbFieldsGridLookUpEdit1View.FixedLineWidth = 1;
            this.dbFieldsGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dbFieldsGridLookUpEdit1View.LevelIndent = 0;
            this.dbFieldsGridLookUpEdit1View.Name = "dbFieldsGridLookUpEdit1View";
            this.dbFieldsGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dbFieldsGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.dbFieldsGridLookUpEdit1View.PreviewIndent = 0;
            this.dbFieldsGridLookUpEdit1View.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDisplayName, DevExpress.Data.ColumnSortOrder.Ascending)});
            resources.ApplyResources(this.colDisplayName, "colDisplayName");
            this.colDisplayName.FieldName = "DisplayName";
            this.colDisplayName.Name = "colDisplayName";
            resources.ApplyResources(this.colDataType, "colDataType");
            this.colDataType.FieldName = "DataType";
            this.colDataType.MinWidth = 12;
            this.colDataType.Name = "colDataType";
            resources.ApplyResources(this.colTransformer, "colTransformer");
            this.colTransformer.ColumnEdit = this.transformerStdRelButtonEdit;
            this.colTransformer.FieldName = "Transformer";
            this.colTransformer.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colTransformer.MinWidth = 12;
            this.colTransformer.Name = "colTransformer";
            this.colTransformer.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            resources.ApplyResources(this.transformerStdRelButtonEdit, "transformerStdRelButtonEdit");
            this.transformerStdRelButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.transformerStdRelButtonEdit.Mask.EditMask = resources.GetString("transformerStdRelButtonEdit.Mask.EditMask");
            this.transformerStdRelButtonEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("transformerStdRelButtonEdit.Mask.IgnoreMaskBlank")));
            this.transformerStdRelButtonEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("transformerStdRelButtonEdit.Mask.SaveLiteral")));
            this.transformerStdRelButtonEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("transformerStdRelButtonEdit.Mask.ShowPlaceHolders")));
            this.transformerStdRelButtonEdit.Name = "transformerStdRelButtonEdit";
            this.transformerStdRelButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.transformerStdRelButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.transformerStdRelButtonEdit_ButtonClick);
            resources.ApplyResources(this.colCategory, "colCategory");
            this.colCategory.FieldName = "Category";
            this.colCategory.MinWidth = 12;
            this.colCategory.Name = "colCategory";
            this.colCategory.OptionsColumn.AllowEdit = false;
            this.colCategory.OptionsColumn.ReadOnly = true;
            resources.ApplyResources(this.colToDbBehaviour, "colToDbBehaviour");
            this.colToDbBehaviour.ColumnEdit = this.toDbBehaviourItemImageComboBox;
            this.colToDbBehaviour.FieldName = "ToDbBehaviour";
            this.colToDbBehaviour.MinWidth = 12;
            this.colToDbBehaviour.Name = "colToDbBehaviour";
            resources.ApplyResources(this.toDbBehaviourItemImageComboBox, "toDbBehaviourItemImageComboBox");
            this.toDbBehaviourItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("toDbBehaviourItemImageComboBox.Buttons"))))});
            this.toDbBehaviourItemImageComboBox.Name = "toDbBehaviourItemImageComboBox";
            this.toDbBehaviourItemImageComboBox.SmallImages = this.svgImageCollectionSmall;
            this.colHashBehaviour.AppearanceCell.Options.UseTextOptions = true;
            this.colHashBehaviour.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colHashBehaviour, "colHashBehaviour");
            this.colHashBehaviour.ColumnEdit = this.hashBehaviourComboBox;
            this.colHashBehaviour.FieldName = "HashBehaviour";
            this.colHashBehaviour.MinWidth = 12;
            this.colHashBehaviour.Name = "colHashBehaviour";
            resources.ApplyResources(this.hashBehaviourComboBox, "hashBehaviourComboBox");
            this.hashBehaviourComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("hashBehaviourComboBox.Buttons"))))});
            this.hashBehaviourComboBox.Name = "hashBehaviourComboBox";
            resources.ApplyResources(this.openStdFieldRelButton, "openStdFieldRelButton");
            this.openStdFieldRelButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("openStdFieldRelButton.ImageOptions.ImageIndex")));
            this.openStdFieldRelButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            this.openStdFieldRelButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.openStdFieldRelButton.Name = "openStdFieldRelButton";
            this.helpProvider1.SetShowHelp(this.openStdFieldRelButton, ((bool)(resources.GetObject("openStdFieldRelButton.ShowHelp"))));
            this.openStdFieldRelButton.StyleController = this.layoutControl6;
            this.openStdFieldRelButton.Click += new System.EventHandler(this.openStdFieldRelButton_Click);
            resources.ApplyResources(this.autoStdRelButton, "autoStdRelButton");
            this.autoStdRelButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("autoStdRelButton.ImageOptions.ImageIndex")));
            this.autoStdRelButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            this.autoStdRelButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.autoStdRelButton.Name = "autoStdRelButton";
            this.helpProvider1.SetShowHelp(this.autoStdRelButton, ((bool)(resources.GetObject("autoStdRelButton.ShowHelp"))));
            this.autoStdRelButton.StyleController = this.layoutControl6;
            this.autoStdRelButton.Click += new System.EventHandler(this.autoStdRelButton_Click);
            resources.ApplyResources(this.saveStdFieldRelButton, "saveStdFieldRelButton");
            this.saveStdFieldRelButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("saveStdFieldRelButton.ImageOptions.ImageIndex")));
            this.saveStdFieldRelButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            this.saveStdFieldRelButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.saveStdFieldRelButton.Name = "saveStdFieldRelButton";
            this.helpProvider1.SetShowHelp(this.saveStdFieldRelButton, ((bool)(resources.GetObject("saveStdFieldRelButton.ShowHelp"))));
            this.saveStdFieldRelButton.StyleController = this.layoutControl6;
            this.saveStdFieldRelButton.Click += new System.EventHandler(this.saveStdFieldRelButton_Click);
            this.labelControl6.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            this.helpProvider1.SetShowHelp(this.labelControl6, ((bool)(resources.GetObject("labelControl6.ShowHelp"))));
            this.labelControl6.StyleController = this.layoutControl6;
            resources.ApplyResources(this.stdFieldsVisibilityComboBox, "stdFieldsVisibilityComboBox");
            this.stdFieldsVisibilityComboBox.MenuManager = this.barManager1;
            this.stdFieldsVisibilityComboBox.Name = "stdFieldsVisibilityComboBox";
            this.stdFieldsVisibilityComboBox.Properties.AutoHeight = ((bool)(resources.GetObject("stdFieldsVisibilityComboBox.Properties.AutoHeight")));
            this.stdFieldsVisibilityComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("stdFieldsVisibilityComboBox.Properties.Buttons"))))});
            this.stdFieldsVisibilityComboBox.Properties.Items.AddRange(new object[] {
            resources.GetString("stdFieldsVisibilityComboBox.Properties.Items"),
            resources.GetString("stdFieldsVisibilityComboBox.Properties.Items1"),
            resources.GetString("stdFieldsVisibilityComboBox.Properties.Items2"),
            resources.GetString("stdFieldsVisibilityComboBox.Properties.Items3"),
            resources.GetString("stdFieldsVisibilityComboBox.Properties.Items4")});
            this.stdFieldsVisibilityComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.stdFieldsVisibilityComboBox.StyleController = this.layoutControl6;
            this.stdFieldsVisibilityComboBox.SelectedIndexChanged += new System.EventHandler(this.stdFieldsVisibilityComboBox_SelectedIndexChanged);
            this.checkEdit7.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "BodyFieldSettings.UseHtmlBody", true));
            resources.ApplyResources(this.checkEdit7, "checkEdit7");
            this.checkEdit7.MenuManager = this.barManager1;
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Caption = resources.GetString("checkEdit7.Properties.Caption");
            this.checkEdit7.StyleController = this.layoutControl6;
            this.checkEdit6.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "BodyFieldSettings.WriteOnly", true));
            resources.ApplyResources(this.checkEdit6, "checkEdit6");
            this.checkEdit6.MenuManager = this.barManager1;
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Caption = resources.GetString("checkEdit6.Properties.Caption");
            this.checkEdit6.StyleController = this.layoutControl6;
            this.memoEdit2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.profileBindingSource, "BodyFieldSettings.TemplateText", true));
            resources.ApplyResources(this.memoEdit2, "memoEdit2");
            this.memoEdit2.MenuManager = this.barManager1;
            this.memoEdit2.Name = "memoEdit2";
            this.memoEdit2.StyleController = this.layoutControl6;
            resources.ApplyResources(this.layoutControlGroup6, "layoutControlGroup6");
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup11});
            this.layoutControlGroup6.Name = "Root";
            this.layoutControlGroup6.Size = new System.Drawing.Size(1058, 555);
            this.layoutControlGroup6.TextVisible = false;
            this.tabbedControlGroup11.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup11.Name = "tabbedControlGroup11";
            this.tabbedControlGroup11.SelectedTabPage = this.layoutControlGroup33;
            this.tabbedControlGroup11.Size = new System.Drawing.Size(1058, 555);
            this.tabbedControlGroup11.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup33,
            this.bodyFieldsLayoutControlGroup});
            this.layoutControlGroup33.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem30,
            this.layoutControlItem26,
            this.emptySpaceItem3,
            this.layoutControlItem110,
            this.layoutControlItem27,
            this.layoutControlItem28,
            this.layoutControlItem31,
            this.layoutControlItem29});
            this.layoutControlGroup33.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup33.Name = "layoutControlGroup33";
            this.layoutControlGroup33.Size = new System.Drawing.Size(1034, 509);
            resources.ApplyResources(this.layoutControlGroup33, "layoutControlGroup33");
            this.layoutControlItem30.Control = this.stdFieldRelGridControl;
            resources.ApplyResources(this.layoutControlItem30, "layoutControlItem30");
            this.layoutControlItem30.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(1034, 305);
            this.layoutControlItem30.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem30.TextVisible = false;
            this.layoutControlItem26.Control = this.labelControl6;
            resources.ApplyResources(this.layoutControlItem26, "layoutControlItem26");
            this.layoutControlItem26.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem26.Name = "layoutControlItem26";
            this.layoutControlItem26.Size = new System.Drawing.Size(548, 30);
            this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem26.TextVisible = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(548, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(12, 30);
            this.layoutControlItem110.AllowHtmlStringInCaption = true;
            this.layoutControlItem110.Control = this.stdFieldsVisibilityComboBox;
            this.layoutControlItem110.Location = new System.Drawing.Point(560, 0);
            this.layoutControlItem110.Name = "layoutControlItem110";
            this.layoutControlItem110.Size = new System.Drawing.Size(402, 30);
            resources.ApplyResources(this.layoutControlItem110, "layoutControlItem110");
            this.layoutControlItem110.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem110.TextToControlDistance = 5;
            this.layoutControlItem27.Control = this.autoStdRelButton;
            resources.ApplyResources(this.layoutControlItem27, "layoutControlItem27");
            this.layoutControlItem27.Location = new System.Drawing.Point(962, 0);
            this.layoutControlItem27.MaxSize = new System.Drawing.Size(24, 25);
            this.layoutControlItem27.MinSize = new System.Drawing.Size(24, 25);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(24, 30);
            this.layoutControlItem27.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextVisible = false;
            this.layoutControlItem28.Control = this.saveStdFieldRelButton;
            resources.ApplyResources(this.layoutControlItem28, "layoutControlItem28");
            this.layoutControlItem28.Location = new System.Drawing.Point(1010, 0);
            this.layoutControlItem28.MaxSize = new System.Drawing.Size(24, 25);
            this.layoutControlItem28.MinSize = new System.Drawing.Size(24, 25);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(24, 30);
            this.layoutControlItem28.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem28.TextVisible = false;
            this.layoutControlItem31.Control = this.stdFieldDescriptionMemoEdit;
            resources.ApplyResources(this.layoutControlItem31, "layoutControlItem31");
            this.layoutControlItem31.Location = new System.Drawing.Point(0, 335);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(1034, 174);
            this.layoutControlItem31.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem31.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.OnlyInRuntime;
            this.layoutControlItem29.Control = this.openStdFieldRelButton;
            resources.ApplyResources(this.layoutControlItem29, "layoutControlItem29");
            this.layoutControlItem29.Location = new System.Drawing.Point(986, 0);
            this.layoutControlItem29.MaxSize = new System.Drawing.Size(24, 25);
            this.layoutControlItem29.MinSize = new System.Drawing.Size(24, 25);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(24, 30);
            this.layoutControlItem29.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem29.TextVisible = false;
        }

    }
}
