using TelteZa.SharedDb;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Filter;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraVerticalGrid.Rows;
using OutlookSyncDb.SynchronizeProfile.Forms;
using Oracle.ManagedDataAccess.Client;
using System.Text;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    partial class ProfileWizard
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            resources.ApplyResources(this.colOutlookField, "colOutlookField");
            this.colOutlookField.FieldName = "OutlookField";
            this.colOutlookField.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colOutlookField.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colOutlookField.MinWidth = 12;
            this.colOutlookField.Name = "colOutlookField";
            this.colOutlookField.OptionsColumn.AllowEdit = false;
            this.colOutlookField.OptionsColumn.ReadOnly = true;
            this.colOutlookField.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            resources.ApplyResources(this.defaultCheckEdi, "defaultCheckEdi");
            this.defaultCheckEdi.Name = "defaultCheckEdi";

            this.colMarkingIndex.FieldName = "MarkingIndex";
            this.colMarkingIndex.MinWidth = 12;
            this.colMarkingIndex.Name = "colMarkingIndex";
            resources.ApplyResources(this.colMarkingIndex, "colMarkingIndex");

            resources.ApplyResources(this.colToOutlookBehaviour, "colToOutlookBehaviour");
            this.colToOutlookBehaviour.ColumnEdit = this.toOutlookBehaviourItemImageComboBox;
            this.colToOutlookBehaviour.FieldName = "ToOutlookBehaviour";
            this.colToOutlookBehaviour.MinWidth = 12;
            this.colToOutlookBehaviour.Name = "colToOutlookBehaviour";

            // 
            // toOutlookBehaviourItemImageComboBox
            // 
            resources.ApplyResources(this.toOutlookBehaviourItemImageComboBox, "toOutlookBehaviourItemImageComboBox");
            this.toOutlookBehaviourItemImageComboBox.Buttons.AddRange(
                new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("toOutlookBehaviourItemImageComboBox.Buttons"))))});
            this.toOutlookBehaviourItemImageComboBox.Name = "toOutlookBehaviourItemImageComboBox";
            this.toOutlookBehaviourItemImageComboBox.SmallImages = this.svgImageCollectionSmall;

            this.svgImageCollectionSmall.Add("big-data-people", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.big-data-people"))));
            this.svgImageCollectionSmall.Add("button-add", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.button-add"))));
            this.svgImageCollectionSmall.Add("button-remove", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.button-remove"))));
            this.svgImageCollectionSmall.Add("cloud-ok", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.cloud-ok"))));
            this.svgImageCollectionSmall.Add("database-gear", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.database-gear"))));
            this.svgImageCollectionSmall.Add("database-link", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.database-link"))));
            this.svgImageCollectionSmall.Add("database-share", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.database-share"))));

            this.svgImageCollectionSmall.Add("databases-link", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.databases-link"))));
            this.svgImageCollectionSmall.Add("database-user", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.database-user"))));
            this.svgImageCollectionSmall.Add("document", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.document"))));
            this.svgImageCollectionSmall.Add("documents-add", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.documents-add"))));
            this.svgImageCollectionSmall.Add("document-sql-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.document-sql-edit"))));
            this.svgImageCollectionSmall.Add("document-text-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.document-text-edit"))));
            this.svgImageCollectionSmall.Add("folder-open", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.folder-open"))));
            this.svgImageCollectionSmall.Add("gear-execute", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.gear-execute"))));
            this.svgImageCollectionSmall.Add("index", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.index"))));
            this.svgImageCollectionSmall.Add("internet-find", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.internet-find"))));
            this.svgImageCollectionSmall.Add("internet-open", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.internet-open"))));
            this.svgImageCollectionSmall.Add("key-execute", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.key-execute"))));
            this.svgImageCollectionSmall.Add("list-find", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.list-find"))));
            this.svgImageCollectionSmall.Add("padlock-open-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.padlock-open-edit"))));
            this.svgImageCollectionSmall.Add("query-remove", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.query-remove"))));
            this.svgImageCollectionSmall.Add("save", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.save"))));
            this.svgImageCollectionSmall.Add("save-table", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.save-table"))));
            this.svgImageCollectionSmall.Add("script-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.script-edit"))));
            this.svgImageCollectionSmall.Add("script-internet", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.script-internet"))));
            this.svgImageCollectionSmall.Add("symbol-refresh-list", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.symbol-refresh-list"))));
            this.svgImageCollectionSmall.Add("table-column-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.table-column-edit"))));
            this.svgImageCollectionSmall.Add("table-field-add-existing", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.table-field-add-existing"))));
            this.svgImageCollectionSmall.Add("table-internet", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.table-internet"))));
            this.svgImageCollectionSmall.Add("table-row-delete", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.table-row-delete"))));
            this.svgImageCollectionSmall.Add("table-row-new", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.table-row-new"))));
            this.svgImageCollectionSmall.Add("user-id-link", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.user-id-link"))));
            this.svgImageCollectionSmall.Add("folder-open-add2", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.folder-open-add2"))));
            this.svgImageCollectionSmall.Add("cloud-gear", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.cloud-gear"))));
            this.svgImageCollectionSmall.Add("internet-gear", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.internet-gear"))));
            this.svgImageCollectionSmall.Add("table-import-gear", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.table-import-gear"))));
            this.svgImageCollectionSmall.Add("database-internet", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.database-internet"))));

            this.svgImageCollectionSmall.Add("symbol-arrow-right", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.symbol-arrow-right"))));
            this.svgImageCollectionSmall.Add("symbol-arrow-right-add", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.symbol-arrow-right-add"))));
            this.svgImageCollectionSmall.Add("symbol-arrow-right-cancel-2", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.symbol-arrow-right-cancel-2"))));

            this.svgImageCollectionSmall.Add("symbol-arrow-left", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.symbol-arrow-left"))));
            this.svgImageCollectionSmall.Add("symbol-arrow-left-add", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.symbol-arrow-left-add"))));
            this.svgImageCollectionSmall.Add("symbol-arrow-left-cancel-2", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.symbol-arrow-left-cancel-2"))));

            this.svgImageCollectionSmall.Add("refresh-page", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.refresh-page"))));
            this.svgImageCollectionSmall.Add("list-update", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.list-update"))));
            this.svgImageCollectionSmall.Add("tables-update", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.tables-update"))));
            this.svgImageCollectionSmall.Add("internet-gear_1", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.internet-gear_1"))));
            this.svgImageCollectionSmall.Add("table-import-gear_1", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.table-import-gear_1"))));
            this.svgImageCollectionSmall.Add("browse-data", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.browse-data"))));
            this.svgImageCollectionSmall.Add("browse-data-list", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.browse-data-list"))));
            this.svgImageCollectionSmall.Add("big-data-people-find", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.big-data-people-find"))));
            this.svgImageCollectionSmall.Add("database-gear_1", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.database-gear_1"))));
            
            resources.ApplyResources(this.defaultBoolCheckEdit, "defaultBoolCheckEdit");
            this.defaultBoolCheckEdit.Name = "defaultBoolCheckEdit";
            // 
            // multiEditorRowProperties1
            // 
            this.multiEditorRowProperties1.FieldName = "DbProvider";
            this.multiEditorRowProperties1.Name = "multiEditorRowProperties1";
            // 
            // multiEditorRowProperties2
            // 
            this.multiEditorRowProperties2.FieldName = "ConnectionString";
            this.multiEditorRowProperties2.Name = "multiEditorRowProperties2";
            // 
            // dbFieldGridLookUpEdit1
            // 
            resources.ApplyResources(this.dbFieldGridLookUpEdit1, "dbFieldGridLookUpEdit1");
            this.dbFieldGridLookUpEdit1.Buttons.AddRange(
                new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dbFieldGridLookUpEdit1.Buttons"))))});
            this.dbFieldGridLookUpEdit1.DataSource = this.tableFieldsBindingSource;
            this.dbFieldGridLookUpEdit1.Name = "dbFieldGridLookUpEdit1";

            this.tableFieldsBindingSource.DataSource = typeof(TelteZa.SharedDb.DbFieldProperties);
            // 
            // syncProfileWizardControl
            // 
            this.syncProfileWizardControl.Controls.Add(this.labelControl17);
            this.syncProfileWizardControl.Controls.Add(this.welcomeWizardPage);
            this.syncProfileWizardControl.Controls.Add(this.outlookConnectionWizardPage);
            this.syncProfileWizardControl.Controls.Add(this.dbConnectionWizardPage);
            this.syncProfileWizardControl.Controls.Add(this.stdFieldRelWizardPage);
            this.syncProfileWizardControl.Controls.Add(this.userFieldsRelationWizardPage);
            this.syncProfileWizardControl.Controls.Add(this.completionWizardPage1);
            this.syncProfileWizardControl.Controls.Add(this.primaryKeyWizardPage);
            this.syncProfileWizardControl.Controls.Add(this.commonSettingsWizardPage);
            this.syncProfileWizardControl.Controls.Add(this.dynamicProfileWizardPage);
            this.syncProfileWizardControl.Controls.Add(this.attachmentWizardPage);
            this.syncProfileWizardControl.Controls.Add(this.dataUpdatingWizardPage);
            resources.ApplyResources(this.syncProfileWizardControl, "syncProfileWizardControl");
            this.syncProfileWizardControl.HelpVisible = true;
            this.syncProfileWizardControl.ImageOptions.ImageWidth = 92;
            this.syncProfileWizardControl.Name = "syncProfileWizardControl";

            this.syncProfileWizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage,
            this.dynamicProfileWizardPage,
            this.commonSettingsWizardPage,
            this.outlookConnectionWizardPage,
            this.dbConnectionWizardPage,
            this.stdFieldRelWizardPage,
            this.userFieldsRelationWizardPage,
            this.primaryKeyWizardPage,
            this.dataUpdatingWizardPage,
            this.attachmentWizardPage,
            this.completionWizardPage1});

            this.syncProfileWizardControl.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.syncProfileWizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.syncProfileWizardControl_SelectedPageChanging);
            this.syncProfileWizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.syncProfileWizardControl_FinishClick);
            this.syncProfileWizardControl.HelpClick += new DevExpress.XtraWizard.WizardButtonClickEventHandler(this.syncProfileWizardControl_HelpClick);
            // 
            // labelControl17
            // 
            resources.ApplyResources(this.labelControl17, "labelControl17");
            this.labelControl17.Name = "labelControl17";
            // 
            // welcomeWizardPage
            // 
            this.welcomeWizardPage.Controls.Add(this.layoutControl2);
            resources.ApplyResources(this.welcomeWizardPage, "welcomeWizardPage");
            this.welcomeWizardPage.Name = "welcomeWizardPage";
            // 
            // layoutControl2
            // 
            this.layoutControl2.AllowCustomization = false;
            this.layoutControl2.Controls.Add(this.welcomeLabel);
            this.layoutControl2.Controls.Add(this.textEdit1);
            this.layoutControl2.Controls.Add(this.unlockEditingButton);
            this.layoutControl2.Controls.Add(this.resetStateButton);
            this.layoutControl2.Controls.Add(this.memoEdit1);
            this.layoutControl2.Controls.Add(this.hintUrlHyperLinkEdit);
            this.layoutControl2.Controls.Add(this.checkEdit1);
            this.layoutControl2.Controls.Add(this.labelControl18);
            this.layoutControl2.Controls.Add(this.showOnlyTextSubstitutionsOnPage2CheckEdit);
            this.layoutControl2.Controls.Add(this.showOnlyConnectionOnPage3CheckEdit);
            this.layoutControl2.Controls.Add(this.labelControl15);
            this.layoutControl2.Controls.Add(this.showPage9CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage8CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage7CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage6CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage5CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage4CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage3CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage2CheckEdit);
            this.layoutControl2.Controls.Add(this.showPage1CheckEdit);
            this.layoutControl2.Controls.Add(this.setResetFlagButton);
            this.layoutControl2.Controls.Add(this.resetFlagComboBoxEdit);
            this.layoutControl2.Controls.Add(this.deleteAllEwsItemsButton);
            resources.ApplyResources(this.layoutControl2, "layoutControl2");
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Nullable<System.Drawing.Rectangle>(new System.Drawing.Rectangle(1665, 521, 895, 871));
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.helpProvider1.SetShowHelp(this.layoutControl2, ((bool)(resources.GetObject("layoutControl2.ShowHelp"))));
            // 
            // welcomeLabel
            // 
            resources.ApplyResources(this.welcomeLabel, "welcomeLabel");
            this.welcomeLabel.Name = "welcomeLabel";
            this.welcomeLabel.StyleController = this.layoutControl2;
            // 
            // textEdit1
            // 
            this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "Uid", true));
            resources.ApplyResources(this.textEdit1, "textEdit1");
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEdit1.Properties.ReadOnly = true;
            this.textEdit1.StyleController = this.layoutControl2;
            // 
            // profileBindingSource
            // 
            this.profileBindingSource.DataSource = typeof(OutlookSyncDb.SynchronizeProfile.Profile);
            // 
            // unlockEditingButton
            // 
            this.unlockEditingButton.Appearance.Options.UseTextOptions = true;
            this.unlockEditingButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.unlockEditingButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("unlockEditingButton.ImageOptions.ImageIndex")));
            this.unlockEditingButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            this.unlockEditingButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.unlockEditingButton, "unlockEditingButton");
            this.unlockEditingButton.Name = "unlockEditingButton";
            this.helpProvider1.SetShowHelp(this.unlockEditingButton, ((bool)(resources.GetObject("unlockEditingButton.ShowHelp"))));
            this.unlockEditingButton.StyleController = this.layoutControl2;
            this.unlockEditingButton.Click += new System.EventHandler(this.unlockEditingButton_Click);
            this.unlockEditingButton.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.unlockEditingButton_MouseDoubleClick);
            // 
            // resetStateButton
            // 
            this.resetStateButton.Appearance.Options.UseTextOptions = true;
            this.resetStateButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.resetStateButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("resetStateButton.ImageOptions.ImageIndex")));
            this.resetStateButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            this.resetStateButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.resetStateButton, "resetStateButton");
            this.resetStateButton.Name = "resetStateButton";
            this.helpProvider1.SetShowHelp(this.resetStateButton, ((bool)(resources.GetObject("resetStateButton.ShowHelp"))));
            this.resetStateButton.StyleController = this.layoutControl2;
            this.resetStateButton.Click += new System.EventHandler(this.resetStateButton_Click);
            // 
            // memoEdit1
            // 
            resources.ApplyResources(this.memoEdit1, "memoEdit1");
            this.memoEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "Description", true));
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit1.Properties.Appearance.Font")));
            this.memoEdit1.Properties.Appearance.Options.UseFont = true;
            this.memoEdit1.Properties.NullValuePrompt = resources.GetString("memoEdit1.Properties.NullValuePrompt");
            this.helpProvider1.SetShowHelp(this.memoEdit1, ((bool)(resources.GetObject("memoEdit1.ShowHelp"))));
            this.memoEdit1.StyleController = this.layoutControl2;
            // 
            // hintUrlHyperLinkEdit
            // 
            this.hintUrlHyperLinkEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "HintUrl", true));
            resources.ApplyResources(this.hintUrlHyperLinkEdit, "hintUrlHyperLinkEdit");
            this.hintUrlHyperLinkEdit.MenuManager = this.barManager1;
            this.hintUrlHyperLinkEdit.Name = "hintUrlHyperLinkEdit";
            this.hintUrlHyperLinkEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.hintUrlHyperLinkEdit.StyleController = this.layoutControl2;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.svgImageCollectionSmall;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.dynProfileMgtDbBarButtonItem,
            this.dynProfileDbBarButtonItem,
            this.dynProfileDeleteBindingBarButtonItem,
            this.dynProfileMultiDbBarButtonItem,
            this.dynProfileAdGroupBarButtonItem,
            this.dynProfileSharedMgtDbBarButtonItem,
            this.dynProfileWebServiceBarButtonItem,
            this.dynProfileLdapRequestBarButtonItem,
            this.dynProfileLinkedDbConnectionBarButtonItem,
            this.barButtonItem1});
            this.barManager1.LargeImages = this.svgImageCollectionLarge;
            this.barManager1.MaxItemId = 14;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager1;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager1;

            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager1;

            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager1;
            // 
            // dynProfileMgtDbBarButtonItem
            // 
            resources.ApplyResources(this.dynProfileMgtDbBarButtonItem, "dynProfileMgtDbBarButtonItem");
            this.dynProfileMgtDbBarButtonItem.Id = 0;
            this.dynProfileMgtDbBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("dynProfileMgtDbBarButtonItem.ImageOptions.ImageIndex")));
            this.dynProfileMgtDbBarButtonItem.Name = "dynProfileMgtDbBarButtonItem";
            this.dynProfileMgtDbBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileMgtDbBarButtonItem_ItemClick);

            // 
            // dynProfileDbBarButtonItem
            // 
            resources.ApplyResources(this.dynProfileDbBarButtonItem, "dynProfileDbBarButtonItem");
            this.dynProfileDbBarButtonItem.Id = 1;
            this.dynProfileDbBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("dynProfileDbBarButtonItem.ImageOptions.ImageIndex")));
            this.dynProfileDbBarButtonItem.Name = "dynProfileDbBarButtonItem";
            this.dynProfileDbBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileDbBarButtonItem_ItemClick);

            // 
            // dynProfileDeleteBindingBarButtonItem
            // 
            resources.ApplyResources(this.dynProfileDeleteBindingBarButtonItem, "dynProfileDeleteBindingBarButtonItem");
            this.dynProfileDeleteBindingBarButtonItem.Id = 2;
            this.dynProfileDeleteBindingBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("dynProfileDeleteBindingBarButtonItem.ImageOptions.ImageIndex")));
            this.dynProfileDeleteBindingBarButtonItem.Name = "dynProfileDeleteBindingBarButtonItem";
            this.dynProfileDeleteBindingBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileDeleteBindingBarButtonItem_ItemClick);

            // 
            // dynProfileMultiDbBarButtonItem
            // 
            resources.ApplyResources(this.dynProfileMultiDbBarButtonItem, "dynProfileMultiDbBarButtonItem");
            this.dynProfileMultiDbBarButtonItem.Id = 3;
            this.dynProfileMultiDbBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("dynProfileMultiDbBarButtonItem.ImageOptions.ImageIndex")));
            this.dynProfileMultiDbBarButtonItem.Name = "dynProfileMultiDbBarButtonItem";
            this.dynProfileMultiDbBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileMultiDbBarButtonItem_ItemClick);

            // 
            // dynProfileAdGroupBarButtonItem
            // 
            resources.ApplyResources(this.dynProfileAdGroupBarButtonItem, "dynProfileAdGroupBarButtonItem");
            this.dynProfileAdGroupBarButtonItem.Id = 4;
            this.dynProfileAdGroupBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("dynProfileAdGroupBarButtonItem.ImageOptions.ImageIndex")));
            this.dynProfileAdGroupBarButtonItem.Name = "dynProfileAdGroupBarButtonItem";
            this.dynProfileAdGroupBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileAdGroupBarButtonItem_ItemClick);

            // 
            // dynProfileSharedMgtDbBarButtonItem
            // 
            resources.ApplyResources(this.dynProfileSharedMgtDbBarButtonItem, "dynProfileSharedMgtDbBarButtonItem");
            this.dynProfileSharedMgtDbBarButtonItem.Id = 8;
            this.dynProfileSharedMgtDbBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("dynProfileSharedMgtDbBarButtonItem.ImageOptions.ImageIndex")));
            this.dynProfileSharedMgtDbBarButtonItem.Name = "dynProfileSharedMgtDbBarButtonItem";
            this.dynProfileSharedMgtDbBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileSharedMgtDbBarButtonItem_ItemClick);

            // 
            // dynProfileWebServiceBarButtonItem
            // 
            resources.ApplyResources(this.dynProfileWebServiceBarButtonItem, "dynProfileWebServiceBarButtonItem");
            this.dynProfileWebServiceBarButtonItem.Id = 9;
            this.dynProfileWebServiceBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("dynProfileWebServiceBarButtonItem.ImageOptions.ImageIndex")));
            this.dynProfileWebServiceBarButtonItem.Name = "dynProfileWebServiceBarButtonItem";
            this.dynProfileWebServiceBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileWebServiceBarButtonItem_ItemClick);

            // 
            // dynProfileLdapRequestBarButtonItem
            // 
            resources.ApplyResources(this.dynProfileLdapRequestBarButtonItem, "dynProfileLdapRequestBarButtonItem");
            this.dynProfileLdapRequestBarButtonItem.Id = 10;
            this.dynProfileLdapRequestBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("dynProfileLdapRequestBarButtonItem.ImageOptions.ImageIndex")));
            this.dynProfileLdapRequestBarButtonItem.Name = "dynProfileLdapRequestBarButtonItem";
            this.dynProfileLdapRequestBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileLdapRequestBarButtonItem_ItemClick);

            // 
            // dynProfileLinkedDbConnectionBarButtonItem
            // 
            resources.ApplyResources(this.dynProfileLinkedDbConnectionBarButtonItem, "dynProfileLinkedDbConnectionBarButtonItem");
            this.dynProfileLinkedDbConnectionBarButtonItem.Id = 12;
            this.dynProfileLinkedDbConnectionBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("dynProfileLinkedDbConnectionBarButtonItem.ImageOptions.ImageIndex")));
            this.dynProfileLinkedDbConnectionBarButtonItem.Name = "dynProfileLinkedDbConnectionBarButtonItem";
            this.dynProfileLinkedDbConnectionBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.dynProfileLinkedDbConnectionBarButtonItem_ItemClick);

            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 13;
            this.barButtonItem1.Name = "barButtonItem1";
            this.svgImageCollectionLarge.Add("big-data-people", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.big-data-people"))));
            this.svgImageCollectionLarge.Add("button-add", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.button-add"))));
            this.svgImageCollectionLarge.Add("button-remove", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.button-remove"))));
            this.svgImageCollectionLarge.Add("cloud-ok", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.cloud-ok"))));
            this.svgImageCollectionLarge.Add("database-gear", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.database-gear"))));
            this.svgImageCollectionLarge.Add("database-link", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.database-link"))));
            this.svgImageCollectionLarge.Add("database-share", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.database-share"))));
            this.svgImageCollectionLarge.Add("databases-link", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.databases-link"))));
            this.svgImageCollectionLarge.Add("database-user", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.database-user"))));
            this.svgImageCollectionLarge.Add("document", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.document"))));
            this.svgImageCollectionLarge.Add("documents-add", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.documents-add"))));
            this.svgImageCollectionLarge.Add("document-sql-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.document-sql-edit"))));
            this.svgImageCollectionLarge.Add("document-text-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.document-text-edit"))));
            this.svgImageCollectionLarge.Add("folder-open", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.folder-open"))));
            this.svgImageCollectionLarge.Add("gear-execute", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.gear-execute"))));
            this.svgImageCollectionLarge.Add("index", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.index"))));
            this.svgImageCollectionLarge.Add("internet-find", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.internet-find"))));
            this.svgImageCollectionLarge.Add("internet-open", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.internet-open"))));
            this.svgImageCollectionLarge.Add("key-execute", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.key-execute"))));
            this.svgImageCollectionLarge.Add("list-find", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.list-find"))));
            this.svgImageCollectionLarge.Add("padlock-open-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.padlock-open-edit"))));
            this.svgImageCollectionLarge.Add("query-remove", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.query-remove"))));
            this.svgImageCollectionLarge.Add("save", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.save"))));
            this.svgImageCollectionLarge.Add("save-table", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.save-table"))));
            this.svgImageCollectionLarge.Add("script-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.script-edit"))));
            this.svgImageCollectionLarge.Add("script-internet", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.script-internet"))));
            this.svgImageCollectionLarge.Add("symbol-refresh-list", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.symbol-refresh-list"))));
            this.svgImageCollectionLarge.Add("table-column-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.table-column-edit"))));
            this.svgImageCollectionLarge.Add("table-field-add-existing", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.table-field-add-existing"))));
            this.svgImageCollectionLarge.Add("table-internet", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.table-internet"))));
            this.svgImageCollectionLarge.Add("table-row-delete", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.table-row-delete"))));
            this.svgImageCollectionLarge.Add("table-row-new", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.table-row-new"))));
            this.svgImageCollectionLarge.Add("user-id-link", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.user-id-link"))));
            this.svgImageCollectionLarge.Add("folder-open-add1", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.folder-open-add1"))));
            this.svgImageCollectionLarge.Add("cloud-gear", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.cloud-gear"))));
            this.svgImageCollectionLarge.Add("list-update", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.list-update"))));

            this.svgImageCollectionLarge.Add("tables-update", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.tables-update"))));
            this.svgImageCollectionLarge.Add("internet-gear", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.internet-gear"))));
            this.svgImageCollectionLarge.Add("table-import-gear", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.table-import-gear"))));
            this.svgImageCollectionLarge.Add("hierachy-user-gear", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.hierachy-user-gear"))));
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // checkEdit1
            // 
            this.checkEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "Enabled", true));
            resources.ApplyResources(this.checkEdit1, "checkEdit1");
            this.checkEdit1.MenuManager = this.barManager1;
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.OffText = resources.GetString("checkEdit1.Properties.OffText");
            this.checkEdit1.Properties.OnText = resources.GetString("checkEdit1.Properties.OnText");
            this.checkEdit1.StyleController = this.layoutControl2;
            // 
            // labelControl18
            // 
            resources.ApplyResources(this.labelControl18, "labelControl18");
            this.labelControl18.Name = "labelControl18";
            this.helpProvider1.SetShowHelp(this.labelControl18, ((bool)(resources.GetObject("labelControl18.ShowHelp"))));
            this.labelControl18.StyleController = this.layoutControl2;
            // 
            // showOnlyTextSubstitutionsOnPage2CheckEdit
            // 
            this.showOnlyTextSubstitutionsOnPage2CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowOnlyTextSubstitutionsOnPage2", true));
            resources.ApplyResources(this.showOnlyTextSubstitutionsOnPage2CheckEdit, "showOnlyTextSubstitutionsOnPage2CheckEdit");
            this.showOnlyTextSubstitutionsOnPage2CheckEdit.MenuManager = this.barManager1;
            this.showOnlyTextSubstitutionsOnPage2CheckEdit.Name = "showOnlyTextSubstitutionsOnPage2CheckEdit";
            this.showOnlyTextSubstitutionsOnPage2CheckEdit.Properties.Caption = resources.GetString("showOnlyTextSubstitutionsOnPage2CheckEdit.Properties.Caption");
            this.showOnlyTextSubstitutionsOnPage2CheckEdit.StyleController = this.layoutControl2;
            // 
            // showOnlyConnectionOnPage3CheckEdit
            // 
            this.showOnlyConnectionOnPage3CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowOnlyConnectionOnPage3", true));
            resources.ApplyResources(this.showOnlyConnectionOnPage3CheckEdit, "showOnlyConnectionOnPage3CheckEdit");
            this.showOnlyConnectionOnPage3CheckEdit.MenuManager = this.barManager1;
            this.showOnlyConnectionOnPage3CheckEdit.Name = "showOnlyConnectionOnPage3CheckEdit";
            this.showOnlyConnectionOnPage3CheckEdit.Properties.Caption = resources.GetString("showOnlyConnectionOnPage3CheckEdit.Properties.Caption");
            this.showOnlyConnectionOnPage3CheckEdit.StyleController = this.layoutControl2;
            // 
            // labelControl15
            // 
            resources.ApplyResources(this.labelControl15, "labelControl15");
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.StyleController = this.layoutControl2;
            // 
            // showPage9CheckEdit
            // 
            this.showPage9CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage9", true));
            resources.ApplyResources(this.showPage9CheckEdit, "showPage9CheckEdit");
            this.showPage9CheckEdit.MenuManager = this.barManager1;
            this.showPage9CheckEdit.Name = "showPage9CheckEdit";
            this.showPage9CheckEdit.Properties.Caption = resources.GetString("showPage9CheckEdit.Properties.Caption");
            this.showPage9CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage8CheckEdit
            // 
            this.showPage8CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage8", true));
            resources.ApplyResources(this.showPage8CheckEdit, "showPage8CheckEdit");
            this.showPage8CheckEdit.MenuManager = this.barManager1;
            this.showPage8CheckEdit.Name = "showPage8CheckEdit";
            this.showPage8CheckEdit.Properties.Caption = resources.GetString("showPage8CheckEdit.Properties.Caption");
            this.showPage8CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage7CheckEdit
            // 
            this.showPage7CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage7", true));
            resources.ApplyResources(this.showPage7CheckEdit, "showPage7CheckEdit");
            this.showPage7CheckEdit.MenuManager = this.barManager1;
            this.showPage7CheckEdit.Name = "showPage7CheckEdit";
            this.showPage7CheckEdit.Properties.Caption = resources.GetString("showPage7CheckEdit.Properties.Caption");
            this.showPage7CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage6CheckEdit
            // 
            this.showPage6CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage6", true));
            resources.ApplyResources(this.showPage6CheckEdit, "showPage6CheckEdit");
            this.showPage6CheckEdit.MenuManager = this.barManager1;
            this.showPage6CheckEdit.Name = "showPage6CheckEdit";
            this.showPage6CheckEdit.Properties.Caption = resources.GetString("showPage6CheckEdit.Properties.Caption");
            this.showPage6CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage5CheckEdit
            // 
            this.showPage5CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage5", true));
            resources.ApplyResources(this.showPage5CheckEdit, "showPage5CheckEdit");
            this.showPage5CheckEdit.MenuManager = this.barManager1;
            this.showPage5CheckEdit.Name = "showPage5CheckEdit";
            this.showPage5CheckEdit.Properties.Caption = resources.GetString("showPage5CheckEdit.Properties.Caption");
            this.showPage5CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage4CheckEdit
            // 
            this.showPage4CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage4", true));
            resources.ApplyResources(this.showPage4CheckEdit, "showPage4CheckEdit");
            this.showPage4CheckEdit.MenuManager = this.barManager1;
            this.showPage4CheckEdit.Name = "showPage4CheckEdit";
            this.showPage4CheckEdit.Properties.Caption = resources.GetString("showPage4CheckEdit.Properties.Caption");
            this.showPage4CheckEdit.StyleController = this.layoutControl2;
            // 
            // showPage3CheckEdit
            // 
            this.showPage3CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage3", true));
            resources.ApplyResources(this.showPage3CheckEdit, "showPage3CheckEdit");
            this.showPage3CheckEdit.MenuManager = this.barManager1;
            this.showPage3CheckEdit.Name = "showPage3CheckEdit";
            this.showPage3CheckEdit.Properties.Caption = resources.GetString("showPage3CheckEdit.Properties.Caption");
            this.showPage3CheckEdit.StyleController = this.layoutControl2;
            this.showPage3CheckEdit.CheckedChanged += new System.EventHandler(this.showPage3CheckEdit_CheckedChanged);
            // 
            // showPage2CheckEdit
            // 
            this.showPage2CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage2", true));
            resources.ApplyResources(this.showPage2CheckEdit, "showPage2CheckEdit");
            this.showPage2CheckEdit.MenuManager = this.barManager1;
            this.showPage2CheckEdit.Name = "showPage2CheckEdit";
            this.showPage2CheckEdit.Properties.Caption = resources.GetString("showPage2CheckEdit.Properties.Caption");
            this.showPage2CheckEdit.StyleController = this.layoutControl2;
            this.showPage2CheckEdit.CheckedChanged += new System.EventHandler(this.showPage2CheckEdit_CheckedChanged);
            // 
            // showPage1CheckEdit
            // 
            this.showPage1CheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "WizardProperties.ShowPage1", true));
            resources.ApplyResources(this.showPage1CheckEdit, "showPage1CheckEdit");
            this.showPage1CheckEdit.MenuManager = this.barManager1;
            this.showPage1CheckEdit.Name = "showPage1CheckEdit";
            this.showPage1CheckEdit.Properties.Caption = resources.GetString("showPage1CheckEdit.Properties.Caption");
            this.showPage1CheckEdit.StyleController = this.layoutControl2;
        }
    }
}
