/*
 * Binds the attachment web-storage grid rows to settings fields, lays out that page, and builds
 * the page of delete, insert, update and post-insert request grids with their button handlers.
 */
namespace OutlookSyncDb.SynchronizeProfile.Forms {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTab;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.XtraVerticalGrid.Rows;
    using System.IO.Compression;
    using System.Linq.Expressions;
    using System.Xml.Xsl;
    using DevExpress.XtraEditors.Drawing;

    public partial class ProfileWizard : XtraForm {
        /// <summary>
        /// Every control used here must already exist, since this only sets properties on them. All
        /// four request grids share one Enter handler.
        /// </summary>
        private void InitializeComponentPart11() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            this.attachmentsWebStorageCategory.Properties.Caption = resources.GetString("attachmentsWebStorageCategory.Properties.Caption");
            this.attachFileUrlRow.Name = "attachFileUrlRow";
            this.attachFileUrlRow.Properties.Caption = resources.GetString("attachFileUrlRow.Properties.Caption");
            this.attachFileUrlRow.Properties.FieldName = "WebStoreSettings.AttachFileUrl";
            this.deleteFileUrlRow.Name = "deleteFileUrlRow";
            this.deleteFileUrlRow.Properties.Caption = resources.GetString("deleteFileUrlRow.Properties.Caption");
            this.deleteFileUrlRow.Properties.FieldName = "WebStoreSettings.DeleteFileUrl";
            this.idParameterRow.Name = "idParameterRow";
            this.idParameterRow.Properties.Caption = resources.GetString("idParameterRow.Properties.Caption");
            this.idParameterRow.Properties.FieldName = "WebStoreSettings.IdParameter";
            this.fileNameParameterRow.Name = "fileNameParameterRow";
            this.fileNameParameterRow.Properties.Caption = resources.GetString("fileNameParameterRow.Properties.Caption");
            this.fileNameParameterRow.Properties.FieldName = "WebStoreSettings.FileNameParameter";
            this.UrlFieldRow.Name = "UrlFieldRow";
            this.UrlFieldRow.Properties.Caption = resources.GetString("UrlFieldRow.Properties.Caption");
            this.UrlFieldRow.Properties.FieldName = "WebStoreSettings.UrlField";
            this.LinkNameFieldRow.Name = "LinkNameFieldRow";
            this.LinkNameFieldRow.Properties.Caption = resources.GetString("LinkNameFieldRow.Properties.Caption");
            this.LinkNameFieldRow.Properties.FieldName = "WebStoreSettings.LinkNameField";
            this.attachmentWebStorageUserNameRow.Name = "attachmentWebStorageUserNameRow";
            this.attachmentWebStorageUserNameRow.Properties.Caption = resources.GetString("attachmentWebStorageUserNameRow.Properties.Caption");
            this.attachmentWebStorageUserNameRow.Properties.FieldName = "WebStoreSettings.UserName";
            this.attachmentWebStoragePasswordRow.Name = "attachmentWebStoragePasswordRow";
            this.attachmentWebStoragePasswordRow.Properties.Caption = resources.GetString("attachmentWebStoragePasswordRow.Properties.Caption");
            this.attachmentWebStoragePasswordRow.Properties.FieldName = "WebStoreSettings.Password";
            this.certificateCheckMethodRow.Name = "certificateCheckMethodRow";
            this.certificateCheckMethodRow.Properties.Caption = resources.GetString("certificateCheckMethodRow.Properties.Caption");
            this.certificateCheckMethodRow.Properties.FieldName = "WebStoreSettings.CertificateCheckMethod";
            this.attachmentRegionTemplateRow.Name = "attachmentRegionTemplateRow";
            this.attachmentRegionTemplateRow.Properties.Caption = resources.GetString("attachmentRegionTemplateRow.Properties.Caption");
            this.attachmentRegionTemplateRow.Properties.FieldName = "WebStoreSettings.AttachmentRegionTemplate";
            this.attachmentLinkTemplateRow.Name = "attachmentLinkTemplateRow";
            this.attachmentLinkTemplateRow.Properties.Caption = resources.GetString("attachmentLinkTemplateRow.Properties.Caption");
            this.attachmentLinkTemplateRow.Properties.FieldName = "WebStoreSettings.AttachmentLinkTemplate";
            // 
            // propertyDescriptionControl1
            // 
            resources.ApplyResources(this.propertyDescriptionControl1, "propertyDescriptionControl1");
            this.propertyDescriptionControl1.Name = "propertyDescriptionControl1";
            this.propertyDescriptionControl1.PropertyGrid = this.attachmentSettingsPropertyGridControl;
            this.propertyDescriptionControl1.StyleController = this.layoutControl11;
            this.propertyDescriptionControl1.TabStop = false;
            // 
            // labelControl9
            // 
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.StyleController = this.layoutControl11;
            // 
            // layoutControlGroup11
            // 
            resources.ApplyResources(this.layoutControlGroup11, "layoutControlGroup11");
            this.layoutControlGroup11.GroupBordersVisible = false;
            this.layoutControlGroup11.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem46,
            this.layoutControlItem52,
            this.layoutControlItem53});
            this.layoutControlGroup11.Name = "Root";
            this.layoutControlGroup11.Size = new System.Drawing.Size(1058, 555);
            this.layoutControlGroup11.TextVisible = false;
            // 
            // layoutControlItem46
            // 
            this.layoutControlItem46.Control = this.labelControl9;
            resources.ApplyResources(this.layoutControlItem46, "layoutControlItem46");
            this.layoutControlItem46.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem46.Name = "layoutControlItem46";
            this.layoutControlItem46.Size = new System.Drawing.Size(1058, 17);
            this.layoutControlItem46.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem46.TextVisible = false;
            // 
            // layoutControlItem52
            // 
            this.layoutControlItem52.Control = this.attachmentSettingsPropertyGridControl;
            resources.ApplyResources(this.layoutControlItem52, "layoutControlItem52");
            this.layoutControlItem52.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem52.Name = "layoutControlItem52";
            this.layoutControlItem52.Size = new System.Drawing.Size(803, 538);
            this.layoutControlItem52.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem52.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem52.TextVisible = false;
            // 
            // layoutControlItem53
            // 
            this.layoutControlItem53.Control = this.propertyDescriptionControl1;
            resources.ApplyResources(this.layoutControlItem53, "layoutControlItem53");
            this.layoutControlItem53.Location = new System.Drawing.Point(803, 17);
            this.layoutControlItem53.Name = "layoutControlItem53";
            this.layoutControlItem53.Size = new System.Drawing.Size(255, 538);
            this.layoutControlItem53.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem53.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem53.TextVisible = false;
            // 
            // dataUpdatingWizardPage
            // 
            this.dataUpdatingWizardPage.Controls.Add(this.layoutControl8);
            this.helpProvider1.SetHelpKeyword(this.dataUpdatingWizardPage, resources.GetString("dataUpdatingWizardPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.dataUpdatingWizardPage, (System.Windows.Forms.HelpNavigator)(resources.GetObject("dataUpdatingWizardPage.HelpNavigator")));
            resources.ApplyResources(this.dataUpdatingWizardPage, "dataUpdatingWizardPage");
            this.dataUpdatingWizardPage.Name = "dataUpdatingWizardPage";
            this.helpProvider1.SetShowHelp(this.dataUpdatingWizardPage, ((bool)(resources.GetObject("dataUpdatingWizardPage.ShowHelp"))));
            // 
            // layoutControl8
            // 
            this.layoutControl8.Controls.Add(this.webServicePropertyGridControl2);
            this.layoutControl8.Controls.Add(this.labelControl12);
            this.layoutControl8.Controls.Add(this.labelControl7);
            this.layoutControl8.Controls.Add(this.editSqlCmdsButton);
            this.layoutControl8.Controls.Add(this.annotationImportPropertyGridControl);
            this.layoutControl8.Controls.Add(this.editDeleteBodyButton);
            this.layoutControl8.Controls.Add(this.showExampleDeleteRequestButton);
            this.layoutControl8.Controls.Add(this.webServiceDeletePropertyGridControl);
            this.layoutControl8.Controls.Add(this.editInsertBodyButton);
            this.layoutControl8.Controls.Add(this.editInsertXsltButton);
            this.layoutControl8.Controls.Add(this.showExampleInsertRequestButton);
            this.layoutControl8.Controls.Add(this.webServiceInsertPropertyGridControl);
            this.layoutControl8.Controls.Add(this.editUpdateBodyButton);
            this.layoutControl8.Controls.Add(this.editUpdateXsltButton);
            this.layoutControl8.Controls.Add(this.showExampleUpdateRequestButton);
            this.layoutControl8.Controls.Add(this.webServiceUpdatePropertyGridControl);
            this.layoutControl8.Controls.Add(this.labelControl14);
            this.layoutControl8.Controls.Add(this.editPostInsertBodyButton);
            this.layoutControl8.Controls.Add(this.editPostInsertXsltButton);
            this.layoutControl8.Controls.Add(this.showExamplePostInsertRequestButton);
            this.layoutControl8.Controls.Add(this.webServicePostInsertPropertyGridControl);
            this.layoutControl8.Controls.Add(this.webServiceUpdatingPropertyDescriptionControl);
            resources.ApplyResources(this.layoutControl8, "layoutControl8");
            this.layoutControl8.Name = "layoutControl8";
            this.layoutControl8.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2029, 617, 1032, 695);
            this.layoutControl8.Root = this.layoutControlGroup21;
            // 
            // webServicePropertyGridControl2
            // 
            this.webServicePropertyGridControl2.AutoGenerateRows = false;
            resources.ApplyResources(this.webServicePropertyGridControl2, "webServicePropertyGridControl2");
            this.webServicePropertyGridControl2.Cursor = System.Windows.Forms.Cursors.Default;
            this.webServicePropertyGridControl2.Name = "webServicePropertyGridControl2";
            this.webServicePropertyGridControl2.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.webServicePropertyGridControl2.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
            this.webServicePropertyGridControl2.OptionsView.FixedLineWidth = 1;
            this.webServicePropertyGridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit6,
            this.repositoryItemTextEdit8});
            this.webServicePropertyGridControl2.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow9,
            this.categoryRow12});
            this.helpProvider1.SetShowHelp(this.webServicePropertyGridControl2, ((bool)(resources.GetObject("webServicePropertyGridControl2.ShowHelp"))));
            this.webServicePropertyGridControl2.Enter += new System.EventHandler(this.webServicePropertyGridControl_Enter);
            // 
            // repositoryItemMemoEdit6
            // 
            this.repositoryItemMemoEdit6.Name = "repositoryItemMemoEdit6";
            // 
            // repositoryItemTextEdit8
            // 
            resources.ApplyResources(this.repositoryItemTextEdit8, "repositoryItemTextEdit8");
            this.repositoryItemTextEdit8.Name = "repositoryItemTextEdit8";
            this.repositoryItemTextEdit8.PasswordChar = '*';
            // 
            // categoryRow9
            // 
            this.categoryRow9.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceWaitTimeAfterRequestInMillisecondsRow});
            this.categoryRow9.Name = "categoryRow9";
            this.categoryRow9.Properties.Caption = resources.GetString("categoryRow9.Properties.Caption");
            // 
            // dbWebServiceWaitTimeAfterRequestInMillisecondsRow
            // 
            this.dbWebServiceWaitTimeAfterRequestInMillisecondsRow.Name = "dbWebServiceWaitTimeAfterRequestInMillisecondsRow";
            this.dbWebServiceWaitTimeAfterRequestInMillisecondsRow.Properties.Caption = resources.GetString("dbWebServiceWaitTimeAfterRequestInMillisecondsRow.Properties.Caption");
            this.dbWebServiceWaitTimeAfterRequestInMillisecondsRow.Properties.FieldName = "WaitTimeAfterRequestInMilliseconds";
            // 
            // categoryRow12
            // 
            this.categoryRow12.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceRootTagNameRow});
            this.categoryRow12.Name = "categoryRow12";
            this.categoryRow12.Properties.Caption = resources.GetString("categoryRow12.Properties.Caption");
            // 
            // dbWebServiceRootTagNameRow
            // 
            this.dbWebServiceRootTagNameRow.Name = "dbWebServiceRootTagNameRow";
            this.dbWebServiceRootTagNameRow.Properties.Caption = resources.GetString("dbWebServiceRootTagNameRow.Properties.Caption");
            this.dbWebServiceRootTagNameRow.Properties.FieldName = "RootTagName";
            // 
            // labelControl12
            // 
            resources.ApplyResources(this.labelControl12, "labelControl12");
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.StyleController = this.layoutControl8;
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.StyleController = this.layoutControl8;
            // 
            // editSqlCmdsButton
            // 
            this.editSqlCmdsButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("editSqlCmdsButton.ImageOptions.ImageIndex")));
            this.editSqlCmdsButton.ImageOptions.ImageList = this.svgImageCollectionLarge;
            resources.ApplyResources(this.editSqlCmdsButton, "editSqlCmdsButton");
            this.editSqlCmdsButton.Name = "editSqlCmdsButton";
            this.editSqlCmdsButton.StyleController = this.layoutControl8;
            this.editSqlCmdsButton.Click += new System.EventHandler(this.editSqlCmdsButton_Click);
            // 
            // annotationImportPropertyGridControl
            // 
            resources.ApplyResources(this.annotationImportPropertyGridControl, "annotationImportPropertyGridControl");
            this.annotationImportPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.annotationImportPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.booleanCheckEdit)});
            this.annotationImportPropertyGridControl.Name = "annotationImportPropertyGridControl";
            this.annotationImportPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
            this.annotationImportPropertyGridControl.OptionsView.FixedLineWidth = 0;
            this.annotationImportPropertyGridControl.OptionsView.ShowRootCategories = false;
            this.annotationImportPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.booleanCheckEdit});
            this.helpProvider1.SetShowHelp(this.annotationImportPropertyGridControl, ((bool)(resources.GetObject("annotationImportPropertyGridControl.ShowHelp"))));
            // 
            // booleanCheckEdit
            // 
            resources.ApplyResources(this.booleanCheckEdit, "booleanCheckEdit");
            this.booleanCheckEdit.Name = "booleanCheckEdit";
            // 
            // editDeleteBodyButton
            // 
            this.editDeleteBodyButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("editDeleteBodyButton.ImageOptions.ImageIndex")));
            this.editDeleteBodyButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.editDeleteBodyButton, "editDeleteBodyButton");
            this.editDeleteBodyButton.Name = "editDeleteBodyButton";
            this.editDeleteBodyButton.StyleController = this.layoutControl8;
            this.editDeleteBodyButton.Click += new System.EventHandler(this.editDeleteBodyButton_Click);
            // 
            // showExampleDeleteRequestButton
            // 
            this.showExampleDeleteRequestButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("showExampleDeleteRequestButton.ImageOptions.ImageIndex")));
            this.showExampleDeleteRequestButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.showExampleDeleteRequestButton, "showExampleDeleteRequestButton");
            this.showExampleDeleteRequestButton.Name = "showExampleDeleteRequestButton";
            this.showExampleDeleteRequestButton.StyleController = this.layoutControl8;
            this.showExampleDeleteRequestButton.Click += new System.EventHandler(this.showExampleDeleteRequestButton_Click);
            // 
            // webServiceDeletePropertyGridControl
            // 
            this.webServiceDeletePropertyGridControl.AutoGenerateRows = false;
            resources.ApplyResources(this.webServiceDeletePropertyGridControl, "webServiceDeletePropertyGridControl");
            this.webServiceDeletePropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.webServiceDeletePropertyGridControl.Name = "webServiceDeletePropertyGridControl";
            this.webServiceDeletePropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.webServiceDeletePropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
            this.webServiceDeletePropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.webServiceDeletePropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit4,
            this.repositoryItemComboBox4,
            this.repositoryItemTextEdit4,
            this.repositoryItemCheckEdit12});
            this.webServiceDeletePropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow8});
            this.webServiceDeletePropertyGridControl.Enter += new System.EventHandler(this.webServicePropertyGridControl_Enter);
            // 
            // repositoryItemMemoExEdit4
            // 
            resources.ApplyResources(this.repositoryItemMemoExEdit4, "repositoryItemMemoExEdit4");
            this.repositoryItemMemoExEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit4.Buttons"))))});
            this.repositoryItemMemoExEdit4.Name = "repositoryItemMemoExEdit4";
            // 
            // repositoryItemComboBox4
            // 
            resources.ApplyResources(this.repositoryItemComboBox4, "repositoryItemComboBox4");
            this.repositoryItemComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox4.Buttons"))))});
            this.repositoryItemComboBox4.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox4.Items"),
            resources.GetString("repositoryItemComboBox4.Items1"),
            resources.GetString("repositoryItemComboBox4.Items2"),
            resources.GetString("repositoryItemComboBox4.Items3")});
            this.repositoryItemComboBox4.Name = "repositoryItemComboBox4";
            // 
            // repositoryItemTextEdit4
            // 
            resources.ApplyResources(this.repositoryItemTextEdit4, "repositoryItemTextEdit4");
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            this.repositoryItemTextEdit4.PasswordChar = '*';
            // 
            // repositoryItemCheckEdit12
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit12, "repositoryItemCheckEdit12");
            this.repositoryItemCheckEdit12.Name = "repositoryItemCheckEdit12";
            // 
            // categoryRow8
            // 
            this.categoryRow8.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow22,
            this.pGridEditorRow23,
            this.pGridEditorRow24,
            this.pGridEditorRow25,
            this.pGridEditorRow26,
            this.row9});
            this.categoryRow8.Name = "categoryRow8";
            this.categoryRow8.Properties.Caption = resources.GetString("categoryRow8.Properties.Caption");
            // 
            // pGridEditorRow22
            // 
            this.pGridEditorRow22.Name = "pGridEditorRow22";
            this.pGridEditorRow22.Properties.Caption = resources.GetString("pGridEditorRow22.Properties.Caption");
            this.pGridEditorRow22.Properties.FieldName = "Url";
            // 
            // pGridEditorRow23
            // 
            this.pGridEditorRow23.Name = "pGridEditorRow23";
            this.pGridEditorRow23.Properties.Caption = resources.GetString("pGridEditorRow23.Properties.Caption");
            this.pGridEditorRow23.Properties.FieldName = "HttpMethod";
            this.pGridEditorRow23.Properties.RowEdit = this.repositoryItemComboBox4;
            // 
            // pGridEditorRow24
            // 
            this.pGridEditorRow24.Name = "pGridEditorRow24";
            this.pGridEditorRow24.Properties.Caption = resources.GetString("pGridEditorRow24.Properties.Caption");
            this.pGridEditorRow24.Properties.FieldName = "QueryString";
            // 
            // pGridEditorRow25
            // 
            this.pGridEditorRow25.Name = "pGridEditorRow25";
            this.pGridEditorRow25.Properties.Caption = resources.GetString("pGridEditorRow25.Properties.Caption");
            this.pGridEditorRow25.Properties.FieldName = "Headers";
            // 
            // pGridEditorRow26
            // 
            this.pGridEditorRow26.Name = "pGridEditorRow26";
            this.pGridEditorRow26.Properties.Caption = resources.GetString("pGridEditorRow26.Properties.Caption");
            this.pGridEditorRow26.Properties.FieldName = "Body";
            this.pGridEditorRow26.Properties.RowEdit = this.repositoryItemMemoExEdit4;
            // 
            // row9
            // 
            this.row9.Name = "row9";
            this.row9.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties25,
            this.multiEditorRowProperties26});
            // 
            // multiEditorRowProperties25
            // 
            resources.ApplyResources(this.multiEditorRowProperties25, "multiEditorRowProperties25");
            this.multiEditorRowProperties25.FieldName = "UseBodyValues";
            this.multiEditorRowProperties25.Name = "multiEditorRowProperties25";
            this.multiEditorRowProperties25.RowEdit = this.repositoryItemCheckEdit12;
            // 
            // multiEditorRowProperties26
            // 
            resources.ApplyResources(this.multiEditorRowProperties26, "multiEditorRowProperties26");
            this.multiEditorRowProperties26.FieldName = "BodyValues";
            this.multiEditorRowProperties26.Name = "multiEditorRowProperties26";
            // 
            // editInsertBodyButton
            // 
            this.editInsertBodyButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("editInsertBodyButton.ImageOptions.ImageIndex")));
            this.editInsertBodyButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.editInsertBodyButton, "editInsertBodyButton");
            this.editInsertBodyButton.Name = "editInsertBodyButton";
            this.editInsertBodyButton.StyleController = this.layoutControl8;
            this.editInsertBodyButton.Click += new System.EventHandler(this.editInsertBodyButton_Click);
            // 
            // editInsertXsltButton
            // 
            this.editInsertXsltButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("editInsertXsltButton.ImageOptions.ImageIndex")));
            this.editInsertXsltButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.editInsertXsltButton, "editInsertXsltButton");
            this.editInsertXsltButton.Name = "editInsertXsltButton";
            this.editInsertXsltButton.StyleController = this.layoutControl8;
            this.editInsertXsltButton.Click += new System.EventHandler(this.editInsertXsltButton_Click);
            // 
            // showExampleInsertRequestButton
            // 
            this.showExampleInsertRequestButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("showExampleInsertRequestButton.ImageOptions.ImageIndex")));
            this.showExampleInsertRequestButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.showExampleInsertRequestButton, "showExampleInsertRequestButton");
            this.showExampleInsertRequestButton.Name = "showExampleInsertRequestButton";
            this.showExampleInsertRequestButton.StyleController = this.layoutControl8;
            this.showExampleInsertRequestButton.Click += new System.EventHandler(this.showExampleInsertRequestButton_Click);
            // 
            // webServiceInsertPropertyGridControl
            // 
            this.webServiceInsertPropertyGridControl.AutoGenerateRows = false;
            resources.ApplyResources(this.webServiceInsertPropertyGridControl, "webServiceInsertPropertyGridControl");
            this.webServiceInsertPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.webServiceInsertPropertyGridControl.Name = "webServiceInsertPropertyGridControl";
            this.webServiceInsertPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.webServiceInsertPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
            this.webServiceInsertPropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.webServiceInsertPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit2,
            this.repositoryItemComboBox2,
            this.repositoryItemTextEdit2,
            this.repositoryItemMemoEdit2,
            this.repositoryItemCheckEdit9});
            this.webServiceInsertPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow4,
            this.category3,
            this.category4});
            this.webServiceInsertPropertyGridControl.Enter += new System.EventHandler(this.webServicePropertyGridControl_Enter);
            // 
            // repositoryItemMemoExEdit2
            // 
            resources.ApplyResources(this.repositoryItemMemoExEdit2, "repositoryItemMemoExEdit2");
            this.repositoryItemMemoExEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit2.Buttons"))))});
            this.repositoryItemMemoExEdit2.Name = "repositoryItemMemoExEdit2";
            // 
            // repositoryItemComboBox2
            // 
            resources.ApplyResources(this.repositoryItemComboBox2, "repositoryItemComboBox2");
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox2.Buttons"))))});
            this.repositoryItemComboBox2.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox2.Items"),
            resources.GetString("repositoryItemComboBox2.Items1"),
            resources.GetString("repositoryItemComboBox2.Items2"),
            resources.GetString("repositoryItemComboBox2.Items3")});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.PasswordChar = '*';
            // 
            // repositoryItemMemoEdit2
            // 
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // repositoryItemCheckEdit9
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit9, "repositoryItemCheckEdit9");
            this.repositoryItemCheckEdit9.Name = "repositoryItemCheckEdit9";
            // 
            // categoryRow4
            // 
            this.categoryRow4.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow8,
            this.pGridEditorRow9,
            this.pGridEditorRow10,
            this.pGridEditorRow11,
            this.pGridEditorRow12,
            this.row6});
            this.categoryRow4.Name = "categoryRow4";
            this.categoryRow4.Properties.Caption = resources.GetString("categoryRow4.Properties.Caption");
            // 
            // pGridEditorRow8
            // 
            this.pGridEditorRow8.Name = "pGridEditorRow8";
            this.pGridEditorRow8.Properties.Caption = resources.GetString("pGridEditorRow8.Properties.Caption");
            this.pGridEditorRow8.Properties.FieldName = "Url";
            // 
            // pGridEditorRow9
            // 
            this.pGridEditorRow9.Name = "pGridEditorRow9";
            this.pGridEditorRow9.Properties.Caption = resources.GetString("pGridEditorRow9.Properties.Caption");
            this.pGridEditorRow9.Properties.FieldName = "HttpMethod";
            this.pGridEditorRow9.Properties.RowEdit = this.repositoryItemComboBox2;
            // 
            // pGridEditorRow10
            // 
            this.pGridEditorRow10.Name = "pGridEditorRow10";
            this.pGridEditorRow10.Properties.Caption = resources.GetString("pGridEditorRow10.Properties.Caption");
            this.pGridEditorRow10.Properties.FieldName = "QueryString";
            // 
            // pGridEditorRow11
            // 
            this.pGridEditorRow11.Name = "pGridEditorRow11";
            this.pGridEditorRow11.Properties.Caption = resources.GetString("pGridEditorRow11.Properties.Caption");
            this.pGridEditorRow11.Properties.FieldName = "Headers";
            // 
            // pGridEditorRow12
            // 
            this.pGridEditorRow12.Name = "pGridEditorRow12";
            this.pGridEditorRow12.Properties.Caption = resources.GetString("pGridEditorRow12.Properties.Caption");
            this.pGridEditorRow12.Properties.FieldName = "Body";
            this.pGridEditorRow12.Properties.RowEdit = this.repositoryItemMemoExEdit2;
            // 
            // row6
            // 
            this.row6.Name = "row6";
            this.row6.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties19,
            this.multiEditorRowProperties20});
            // 
            // multiEditorRowProperties19
            // 
            resources.ApplyResources(this.multiEditorRowProperties19, "multiEditorRowProperties19");
            this.multiEditorRowProperties19.FieldName = "UseBodyValues";
            this.multiEditorRowProperties19.Name = "multiEditorRowProperties19";
            this.multiEditorRowProperties19.RowEdit = this.repositoryItemCheckEdit9;
            // 
            // multiEditorRowProperties20
            // 
            resources.ApplyResources(this.multiEditorRowProperties20, "multiEditorRowProperties20");
            this.multiEditorRowProperties20.FieldName = "BodyValues";
            this.multiEditorRowProperties20.Name = "multiEditorRowProperties20";
            // 
            // category3
            // 
            this.category3.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceInsertPkRequestPathRow});
            this.category3.Name = "category3";
            this.category3.Properties.Caption = resources.GetString("category3.Properties.Caption");
            // 
            // dbWebServiceInsertPkRequestPathRow
            // 
            this.dbWebServiceInsertPkRequestPathRow.Name = "dbWebServiceInsertPkRequestPathRow";
            this.dbWebServiceInsertPkRequestPathRow.Properties.Caption = resources.GetString("dbWebServiceInsertPkRequestPathRow.Properties.Caption");
            this.dbWebServiceInsertPkRequestPathRow.Properties.FieldName = "PkRequestXPath";
            this.dbWebServiceInsertPkRequestPathRow.Properties.RowEdit = this.repositoryItemMemoEdit2;
            // 
            // category4
            // 
            this.category4.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceInsertXslStyleSheetRow});
            this.category4.Name = "category4";
            this.category4.Properties.Caption = resources.GetString("category4.Properties.Caption");
            // 
            // dbWebServiceInsertXslStyleSheetRow
            // 
            this.dbWebServiceInsertXslStyleSheetRow.Name = "dbWebServiceInsertXslStyleSheetRow";
            this.dbWebServiceInsertXslStyleSheetRow.Properties.Caption = resources.GetString("dbWebServiceInsertXslStyleSheetRow.Properties.Caption");
            this.dbWebServiceInsertXslStyleSheetRow.Properties.FieldName = "XslStyleSheet";
            this.dbWebServiceInsertXslStyleSheetRow.Properties.RowEdit = this.repositoryItemMemoExEdit2;
            // 
            // editUpdateBodyButton
            // 
            this.editUpdateBodyButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("editUpdateBodyButton.ImageOptions.ImageIndex")));
            this.editUpdateBodyButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.editUpdateBodyButton, "editUpdateBodyButton");
            this.editUpdateBodyButton.Name = "editUpdateBodyButton";
            this.editUpdateBodyButton.StyleController = this.layoutControl8;
            this.editUpdateBodyButton.Click += new System.EventHandler(this.editUpdateBodyButton_Click);
            // 
            // editUpdateXsltButton
            // 
            this.editUpdateXsltButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("editUpdateXsltButton.ImageOptions.ImageIndex")));
            this.editUpdateXsltButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.editUpdateXsltButton, "editUpdateXsltButton");
            this.editUpdateXsltButton.Name = "editUpdateXsltButton";
            this.editUpdateXsltButton.StyleController = this.layoutControl8;
            this.editUpdateXsltButton.Click += new System.EventHandler(this.editUpdateXsltButton_Click);
            // 
            // showExampleUpdateRequestButton
            // 
            this.showExampleUpdateRequestButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("showExampleUpdateRequestButton.ImageOptions.ImageIndex")));
            this.showExampleUpdateRequestButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.showExampleUpdateRequestButton, "showExampleUpdateRequestButton");
            this.showExampleUpdateRequestButton.Name = "showExampleUpdateRequestButton";
            this.showExampleUpdateRequestButton.StyleController = this.layoutControl8;
            this.showExampleUpdateRequestButton.Click += new System.EventHandler(this.showExampleUpdateRequestButton_Click);
            // 
            // webServiceUpdatePropertyGridControl
            // 
            this.webServiceUpdatePropertyGridControl.AutoGenerateRows = false;
            resources.ApplyResources(this.webServiceUpdatePropertyGridControl, "webServiceUpdatePropertyGridControl");
            this.webServiceUpdatePropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.webServiceUpdatePropertyGridControl.Name = "webServiceUpdatePropertyGridControl";
            this.webServiceUpdatePropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.webServiceUpdatePropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
            this.webServiceUpdatePropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.webServiceUpdatePropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit3,
            this.repositoryItemComboBox3,
            this.repositoryItemTextEdit3,
            this.repositoryItemMemoEdit3,
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit11});
            this.webServiceUpdatePropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow6,
            this.categoryRow11,
            this.category8});
            this.webServiceUpdatePropertyGridControl.Enter += new System.EventHandler(this.webServicePropertyGridControl_Enter);
            // 
            // repositoryItemMemoExEdit3
            // 
            resources.ApplyResources(this.repositoryItemMemoExEdit3, "repositoryItemMemoExEdit3");
            this.repositoryItemMemoExEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit3.Buttons"))))});
            this.repositoryItemMemoExEdit3.Name = "repositoryItemMemoExEdit3";
            // 
            // repositoryItemComboBox3
            // 
            resources.ApplyResources(this.repositoryItemComboBox3, "repositoryItemComboBox3");
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox3.Buttons"))))});
            this.repositoryItemComboBox3.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox3.Items"),
            resources.GetString("repositoryItemComboBox3.Items1"),
            resources.GetString("repositoryItemComboBox3.Items2"),
            resources.GetString("repositoryItemComboBox3.Items3")});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            // 
            // repositoryItemTextEdit3
            // 
            resources.ApplyResources(this.repositoryItemTextEdit3, "repositoryItemTextEdit3");
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            this.repositoryItemTextEdit3.PasswordChar = '*';
            // 
            // repositoryItemMemoEdit3
            // 
            this.repositoryItemMemoEdit3.Name = "repositoryItemMemoEdit3";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // repositoryItemCheckEdit11
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit11, "repositoryItemCheckEdit11");
            this.repositoryItemCheckEdit11.Name = "repositoryItemCheckEdit11";
            // 
            // categoryRow6
            // 
            this.categoryRow6.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow15,
            this.pGridEditorRow16,
            this.pGridEditorRow17,
            this.pGridEditorRow18,
            this.pGridEditorRow19,
            this.row8});
            this.categoryRow6.Name = "categoryRow6";
            this.categoryRow6.Properties.Caption = resources.GetString("categoryRow6.Properties.Caption");
            // 
            // pGridEditorRow15
            // 
            this.pGridEditorRow15.Name = "pGridEditorRow15";
            this.pGridEditorRow15.Properties.Caption = resources.GetString("pGridEditorRow15.Properties.Caption");
            this.pGridEditorRow15.Properties.FieldName = "Url";
            // 
            // pGridEditorRow16
            // 
            this.pGridEditorRow16.Name = "pGridEditorRow16";
            this.pGridEditorRow16.Properties.Caption = resources.GetString("pGridEditorRow16.Properties.Caption");
            this.pGridEditorRow16.Properties.FieldName = "HttpMethod";
            this.pGridEditorRow16.Properties.RowEdit = this.repositoryItemComboBox3;
            // 
            // pGridEditorRow17
            // 
            this.pGridEditorRow17.Name = "pGridEditorRow17";
            this.pGridEditorRow17.Properties.Caption = resources.GetString("pGridEditorRow17.Properties.Caption");
            this.pGridEditorRow17.Properties.FieldName = "QueryString";
            // 
            // pGridEditorRow18
            // 
            this.pGridEditorRow18.Name = "pGridEditorRow18";
            this.pGridEditorRow18.Properties.Caption = resources.GetString("pGridEditorRow18.Properties.Caption");
            this.pGridEditorRow18.Properties.FieldName = "Headers";
            // 
            // pGridEditorRow19
            // 
            this.pGridEditorRow19.Name = "pGridEditorRow19";
            this.pGridEditorRow19.Properties.Caption = resources.GetString("pGridEditorRow19.Properties.Caption");
            this.pGridEditorRow19.Properties.FieldName = "Body";
            this.pGridEditorRow19.Properties.RowEdit = this.repositoryItemMemoExEdit3;
            // 
            // row8
            // 
            this.row8.Name = "row8";
            this.row8.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties23,
            this.multiEditorRowProperties24});
            // 
            // multiEditorRowProperties23
            // 
            resources.ApplyResources(this.multiEditorRowProperties23, "multiEditorRowProperties23");
            this.multiEditorRowProperties23.FieldName = "UseBodyValues";
            this.multiEditorRowProperties23.Name = "multiEditorRowProperties23";
            this.multiEditorRowProperties23.RowEdit = this.repositoryItemCheckEdit11;
            // 
            // multiEditorRowProperties24
            // 
            resources.ApplyResources(this.multiEditorRowProperties24, "multiEditorRowProperties24");
            this.multiEditorRowProperties24.FieldName = "BodyValues";
            this.multiEditorRowProperties24.Name = "multiEditorRowProperties24";
            // 
            // categoryRow11
            // 
            this.categoryRow11.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow30});
            this.categoryRow11.Name = "categoryRow11";
            this.categoryRow11.Properties.Caption = resources.GetString("categoryRow11.Properties.Caption");
            // 
            // pGridEditorRow30
            // 
            this.pGridEditorRow30.Name = "pGridEditorRow30";
            this.pGridEditorRow30.Properties.Caption = resources.GetString("pGridEditorRow30.Properties.Caption");
            this.pGridEditorRow30.Properties.FieldName = "XslStyleSheet";
            this.pGridEditorRow30.Properties.RowEdit = this.repositoryItemMemoExEdit3;
            // 
            // category8
            // 
            this.category8.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.sentPkValueWithDataRow});
            this.category8.Name = "category8";
            this.category8.Properties.Caption = resources.GetString("category8.Properties.Caption");
            // 
            // sentPkValueWithDataRow
            // 
            this.sentPkValueWithDataRow.Name = "sentPkValueWithDataRow";
            this.sentPkValueWithDataRow.Properties.Caption = resources.GetString("sentPkValueWithDataRow.Properties.Caption");
            this.sentPkValueWithDataRow.Properties.FieldName = "SentPkValueWithData";
            this.sentPkValueWithDataRow.Properties.RowEdit = this.repositoryItemCheckEdit2;
            // 
            // labelControl14
            // 
            resources.ApplyResources(this.labelControl14, "labelControl14");
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.StyleController = this.layoutControl8;
            // 
            // editPostInsertBodyButton
            // 
            this.editPostInsertBodyButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("editPostInsertBodyButton.ImageOptions.ImageIndex")));
            this.editPostInsertBodyButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.editPostInsertBodyButton, "editPostInsertBodyButton");
            this.editPostInsertBodyButton.Name = "editPostInsertBodyButton";
            this.editPostInsertBodyButton.StyleController = this.layoutControl8;
            this.editPostInsertBodyButton.Click += new System.EventHandler(this.editPostInsertBodyButton_Click);
            // 
            // editPostInsertXsltButton
            // 
            this.editPostInsertXsltButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("editPostInsertXsltButton.ImageOptions.ImageIndex")));
            this.editPostInsertXsltButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.editPostInsertXsltButton, "editPostInsertXsltButton");
            this.editPostInsertXsltButton.Name = "editPostInsertXsltButton";
            this.editPostInsertXsltButton.StyleController = this.layoutControl8;
            this.editPostInsertXsltButton.Click += new System.EventHandler(this.editPostInsertXsltButton_Click);
            // 
            // showExamplePostInsertRequestButton
            // 
            this.showExamplePostInsertRequestButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("showExamplePostInsertRequestButton.ImageOptions.ImageIndex")));
            this.showExamplePostInsertRequestButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.showExamplePostInsertRequestButton, "showExamplePostInsertRequestButton");
            this.showExamplePostInsertRequestButton.Name = "showExamplePostInsertRequestButton";
            this.showExamplePostInsertRequestButton.StyleController = this.layoutControl8;
            this.showExamplePostInsertRequestButton.Click += new System.EventHandler(this.showExamplePostInsertRequestButton_Click);
            // 
            // webServicePostInsertPropertyGridControl
            // 
            this.webServicePostInsertPropertyGridControl.AutoGenerateRows = false;
            resources.ApplyResources(this.webServicePostInsertPropertyGridControl, "webServicePostInsertPropertyGridControl");
            this.webServicePostInsertPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.webServicePostInsertPropertyGridControl.Name = "webServicePostInsertPropertyGridControl";
            this.webServicePostInsertPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.webServicePostInsertPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
            this.webServicePostInsertPropertyGridControl.OptionsView.FixedLineWidth = 1;
            this.webServicePostInsertPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit6,
            this.repositoryItemComboBox6,
            this.repositoryItemCheckEdit5,
            this.repositoryItemCheckEdit10});
            this.webServicePostInsertPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow5,
            this.categoryRow10,
            this.category1});
            this.webServicePostInsertPropertyGridControl.Enter += new System.EventHandler(this.webServicePropertyGridControl_Enter);
            // 
            // repositoryItemMemoExEdit6
            // 
            resources.ApplyResources(this.repositoryItemMemoExEdit6, "repositoryItemMemoExEdit6");
            this.repositoryItemMemoExEdit6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit6.Buttons"))))});
            this.repositoryItemMemoExEdit6.Name = "repositoryItemMemoExEdit6";
            // 
            // repositoryItemComboBox6
            // 
            resources.ApplyResources(this.repositoryItemComboBox6, "repositoryItemComboBox6");
            this.repositoryItemComboBox6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox6.Buttons"))))});
            this.repositoryItemComboBox6.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox6.Items"),
            resources.GetString("repositoryItemComboBox6.Items1"),
            resources.GetString("repositoryItemComboBox6.Items2"),
            resources.GetString("repositoryItemComboBox6.Items3")});
            this.repositoryItemComboBox6.Name = "repositoryItemComboBox6";
            // 
            // repositoryItemCheckEdit5
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            // 
            // repositoryItemCheckEdit10
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit10, "repositoryItemCheckEdit10");
            this.repositoryItemCheckEdit10.Name = "repositoryItemCheckEdit10";
            // 
            // categoryRow5
            // 
            this.categoryRow5.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow21,
            this.pGridEditorRow27,
            this.pGridEditorRow29,
            this.pGridEditorRow32,
            this.pGridEditorRow33,
            this.row7});
            this.categoryRow5.Name = "categoryRow5";
            this.categoryRow5.Properties.Caption = resources.GetString("categoryRow5.Properties.Caption");
            // 
            // pGridEditorRow21
            // 
            this.pGridEditorRow21.Name = "pGridEditorRow21";
            this.pGridEditorRow21.Properties.Caption = resources.GetString("pGridEditorRow21.Properties.Caption");
            this.pGridEditorRow21.Properties.FieldName = "Url";
            // 
            // pGridEditorRow27
            // 
            this.pGridEditorRow27.Name = "pGridEditorRow27";
            this.pGridEditorRow27.Properties.Caption = resources.GetString("pGridEditorRow27.Properties.Caption");
            this.pGridEditorRow27.Properties.FieldName = "HttpMethod";
            this.pGridEditorRow27.Properties.RowEdit = this.repositoryItemComboBox6;
            // 
            // pGridEditorRow29
            // 
            this.pGridEditorRow29.Name = "pGridEditorRow29";
            this.pGridEditorRow29.Properties.Caption = resources.GetString("pGridEditorRow29.Properties.Caption");
            this.pGridEditorRow29.Properties.FieldName = "QueryString";
            // 
            // pGridEditorRow32
            // 
            this.pGridEditorRow32.Name = "pGridEditorRow32";
            this.pGridEditorRow32.Properties.Caption = resources.GetString("pGridEditorRow32.Properties.Caption");
            this.pGridEditorRow32.Properties.FieldName = "Headers";
            // 
            // pGridEditorRow33
            // 
            this.pGridEditorRow33.Name = "pGridEditorRow33";
            this.pGridEditorRow33.Properties.Caption = resources.GetString("pGridEditorRow33.Properties.Caption");
        }
    }
}
