/*
 * Event handlers of the profile wizard for three areas: dynamic profiles and their control tables,
 * attachment settings, and the request definitions of a database web service. The dynamic-profile
 * buttons switch the dynamic profile type and control table type on
 * EditProfile.DynamicProfileSettings, then refresh dynamicProfilePropertyGridControl and call
 * setDynamicProfileVisibility so the grid matches the new type. The example-request buttons share
 * one pipeline: getExampleItem reads a sample mail item, and the schema helper and reader helper
 * turn it into XML data. The init request supplies an init result, and the profile's DbWebService
 * builds URL, query string, headers and body from both for RequestExampleDialog. The editor
 * buttons open XmlEditorDialog on one request property and write the text back only on OK. The
 * static GetUserSettings follows Autodiscover redirects up to a hop limit.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using Microsoft.Exchange.WebServices.Autodiscover;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Data;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Licensing;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using OutlookSyncDb.SynchronizeProfile.DbWebService.View;
using Redemption;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;



namespace OutlookSyncDb.SynchronizeProfile.Forms {
  /// <summary>
  /// Represents the wizard for editing a profile.
  /// </summary>
  public partial class ProfileWizard : XtraForm {
    /// <summary>
    /// Turns a dynamic profile back into a single profile, but only after the user confirms with
    /// Yes. Child profiles are deleted, the control table source falls back to DataSource, and
    /// UseConnectionFromDynDb is cleared. The grid refresh and setDynamicProfileVisibility then
    /// show the reset state.
    /// </summary>
    private void dynProfileDeleteBindingBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      if (XtraMessageBox.Show(Resources.DeleteDynStateHint, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
        EditProfile.DeleteChildProfiles();
        EditProfile.DynamicProfileSettings.Type = DynamicProfileType.Single;
        EditProfile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.DataSource;
        EditProfile.DbConnection.UseConnectionFromDynDb = false;
        this.dynamicProfilePropertyGridControl.Refresh();
        this.setDynamicProfileVisibility();
      }
    }

    /// <summary>
    /// Makes the profile a parent dynamic profile whose control table comes from an external data
    /// source. Only the enterprise edition may do this; other editions get a warning and the
    /// settings stay untouched.
    /// </summary>
    private void dynProfileDbBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {

      if (!LicenseInfo.UniqueInstance.IsEnterpriseEdition) {
        XtraMessageBox.Show(Resources.FeatureNotAvailable, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      EditProfile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
      EditProfile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.DataSource;
      // The resolve state is reset here because type and control table source have just changed.
      EditProfile.DynamicProfileSettings.ResetResolveState();
      this.dynamicProfilePropertyGridControl.Refresh();
      this.setDynamicProfileVisibility();
    }

    /// <summary>
    /// Opens the connection picker, prefilled with the current provider and connection string when
    /// one is set, otherwise empty. Reading ConnectionString may throw, and any such failure counts
    /// as no connection string. Provider and connection string are written back only on OK.
    /// </summary>
    private void showDynDataConnectionDialog() {
      string connString = null;
      try {
        connString = EditProfile.DynamicProfileSettings.ConnectionString;
      }
      catch (Exception) {
        // omit
      }
      TelteZa.SharedDb.PickDbConnectionDialog dialog;
      if (!string.IsNullOrEmpty(connString)) {
        dialog = new TelteZa.SharedDb.PickDbConnectionDialog(EditProfile.DynamicProfileSettings.DatabaseProvider, EditProfile.DynamicProfileSettings.ConnectionString);
      }
      else {
        dialog = new TelteZa.SharedDb.PickDbConnectionDialog(true);
      }
      if (dialog.ShowDialog() == DialogResult.OK) {
        EditProfile.DynamicProfileSettings.DatabaseProvider = dialog.DbProvider;
        EditProfile.DynamicProfileSettings.ConnectionString = dialog.ConnString;
        // Closing the active cell editor before Refresh makes the grid show the values just picked
        // rather than an editor's stale text.
        this.dynamicProfilePropertyGridControl.CloseEditor();
        this.dynamicProfilePropertyGridControl.Refresh();
      }
    }

    /// <summary>
    /// Applies the field settings to the control table grid, but only when the control table is a
    /// managed SQLite database, shared or not. A field matches a column by name, so a field with
    /// OriginalName "Subject" matches the column named "colSubject". Columns without a matching
    /// field keep their caption and visibility. When several fields share a name, the first one
    /// wins.
    /// </summary>
    private void updateMgtDynDataGrid() {
      if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSqlite || EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSharedSqlite) {
        foreach (GridColumn column in this.controlTableGridView.Columns) {
          var field = EditProfile.DynamicProfileSettings.MgtDynDataFields.FirstOrDefault(x => String.Format("col{0}", x.OriginalName) == column.Name);
          if (field != null) {
            column.Caption = field.DisplayName;
            column.Visible = field.Visible;
          }
        }
      }
    }

    /// <summary>
    /// Occurs when the user wants to link a managed database to a dynamic profile.
    /// </summary>
    /// <param name="sender">The origine of the event.</param>
    /// <param name="e">Additional information.</param>
    private void dynProfileMgtDbBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      this.linkDynMgtDatabase(false);
    }

    /// <summary>
    /// Occurs when the user wants to link a shared managed database to a dynamic profile.
    /// </summary>
    /// <param name="sender">The origine of the event.</param>
    /// <param name="e">Additional information.</param>
    private void dynProfileSharedMgtDbBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      this.linkDynMgtDatabase(true);
    }

    /// <summary>
    /// Links a managed SQLite control database and is limited to the enterprise edition. The shared
    /// flag picks the shared connection string and ManagedSharedSqlite, otherwise the private
    /// connection string and ManagedSqlite. The database is created before the profile points at
    /// it. The profile then gets fixed settings for reading it: the SQLite provider, KeyProperty as
    /// key field, and all rows of ControlItem.
    /// </summary>
    private void linkDynMgtDatabase(bool shared) {
      if (!LicenseInfo.UniqueInstance.IsEnterpriseEdition) {
        XtraMessageBox.Show(Resources.FeatureNotAvailable, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      string connString;
      DynamicControlTableType type;
      if (shared) {
        connString = EditProfile.DynamicProfileSettings.MgtSharedDynDataConnectionString;
        type = DynamicControlTableType.ManagedSharedSqlite;
      }
      else {
        connString = EditProfile.DynamicProfileSettings.MgtDynDataConnectionString;
        type = DynamicControlTableType.ManagedSqlite;
      }
      using (DynDataDbContext context = new DynDataDbContext(connString)) {
        // EnsureCreated creates the database and its schema when they are missing and leaves an
        // existing database as it is. The context is disposed right after, since it is only needed
        // for this step.
        context.Database.EnsureCreated();
      }
      EditProfile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
      EditProfile.DynamicProfileSettings.ControlTableType = type;
      EditProfile.DynamicProfileSettings.ConnectionString = connString;
      EditProfile.DynamicProfileSettings.DatabaseProvider = "System.Data.SQLite";
      EditProfile.DynamicProfileSettings.KeyField = "KeyProperty";
      EditProfile.DynamicProfileSettings.SelectCommand = "SELECT * FROM [ControlItem]";
      this.dynamicProfilePropertyGridControl.CloseEditor();
      this.dynamicProfilePropertyGridControl.Refresh();
      this.setDynamicProfileVisibility();
    }

    /// <summary>
    /// Writes pending edits of the control table context. On failure the message shows the
    /// exception text plus the inner exception's message; when there is no inner exception, the
    /// null-conditional adds only an empty line.
    /// </summary>
    private void saveControlData() {
      try {
        dynamicProfileDataContext.SaveChanges();
      }
      catch (Exception ex) {
        XtraMessageBox.Show(ex.Message + "\r\n" + ex.InnerException?.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void saveControlTableButton_Click(object sender, EventArgs e) {
      this.saveControlData();
    }



    /// <summary>
    /// The columns form is shown modeless with the wizard as owner, so the wizard stays usable
    /// while it is open.
    /// </summary>
    private void showDynamicFieldsButton_Click(object sender, EventArgs e) {
      DynamicControlColumnsForm form = new DynamicControlColumnsForm(this.EditProfile);
      form.Show(this);
    }

    private void attachmentSettingsPropertyGridControl_CellValueChanged(object sender, CellValueChangedEventArgs e) {
      // Skipped while initInProgress is set, so values filled in during initialisation do not
      // reload columns or change visibility.
      if (!initInProgress) {
        if (e.Row == this.attachmentTableRow) {
          // A different attachment table needs its column list reloaded.
          fillAttachmentTableColumns();
        }
        if (e.Row == this.attachmentsSyncTypeRow || e.Row == this.transferFilesToWebStoreRow) {
          this.setAttachmentPropertyGridVisibility();
        }
        if (e.Row == this.convertCidToFilePathRow) {
          // The UNC option only matters when CID references are converted to file paths, so its
          // row follows that setting.
          this.useUncForFilePathRow.Visible = EditProfile.AttachmentSettings.ConvertCidToFilePath;
        }
      }
    }

    private void attachmentTableGridLookUpEdit_Popup(object sender, EventArgs e) {
      // The table list is loaded lazily when the drop-down opens, and only when it has been marked
      // stale.
      if (this.dbTableListNeedsUpdate) {
        loadTablesToTablesBindingSource();
      }
    }

    /// <summary>
    /// Occurs when a button of the root attachment path editor is clicked.
    /// </summary>
    /// <param name="sender">The origine of the event.</param>
    /// <param name="e">Informationen about the pressed button.</param>
    private void rootAttachmentPathButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
      // Closing the editor first commits typed text to RootAttachmentPath before the handlers
      // below read it.
      this.attachmentSettingsPropertyGridControl.CloseEditor();
      // Button 1 browses for the folder; button 0 shows an example file path.
      if (e.Button.Index == 1) {
        DevExpress.XtraEditors.XtraFolderBrowserDialog f = new DevExpress.XtraEditors.XtraFolderBrowserDialog();
        // The current path is preselected only if it names an existing directory.
        if (!String.IsNullOrEmpty(EditProfile.AttachmentSettings.RootAttachmentPath) && Directory.Exists(EditProfile.AttachmentSettings.RootAttachmentPath)) {
          f.SelectedPath = EditProfile.AttachmentSettings.RootAttachmentPath;
        }
        if (f.ShowDialog() == DialogResult.OK) {
          EditProfile.AttachmentSettings.RootAttachmentPath = f.SelectedPath;
          this.attachmentSettingsPropertyGridControl.Refresh();
        }
      }
      else if (e.Button.Index == 0) {
        try {
          // The example path comes from GetNewFileName with the example key value, example file
          // name and a sample sender address. Any error from building it, such as a bad pattern,
          // is shown instead.
          XtraMessageBox.Show(String.Format(Resources.AttachementFilePathInfo, EditProfile.AttachmentSettings.GetNewFileName(Resources.ExampleKeyValue, Resources.ExampleFileName, "info@domain.com")), Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch (Exception ex) {
          XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    private void attachmentsPathPlaceholderButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
      // The dialog opens on the current placeholder; the editor is closed before it is shown.
      AttachmentsPathPlaceholderDialog dialog = new AttachmentsPathPlaceholderDialog(EditProfile.AttachmentSettings.PathPlaceholder);
      this.attachmentSettingsPropertyGridControl.CloseEditor();
      if (dialog.ShowDialog() == DialogResult.OK) {
        EditProfile.AttachmentSettings.PathPlaceholder = dialog.SelectedPlaceholder;
        if (EditProfile.AttachmentSettings.PathPlaceholder != null && EditProfile.AttachmentSettings.RootAttachmentPath != null) {
          // Every occurrence of the placeholder's folder path in the root path is replaced by the
          // placeholder name. For example, with folder path "D:\Data" and name "P", "D:\Data\Mail"
          // becomes "P\Mail". String.Replace compares ordinally, so a path that differs only in
          // letter case is left unchanged.
          EditProfile.AttachmentSettings.RootAttachmentPath = EditProfile.AttachmentSettings.RootAttachmentPath.Replace(EditProfile.AttachmentSettings.PathPlaceholder.FolderPath, EditProfile.AttachmentSettings.PathPlaceholder.PlaceHolderName);
        }
        this.attachmentSettingsPropertyGridControl.Refresh();
      }
    }

    /// <summary>
    /// Gets the first item that could be found in the current folder.
    /// </summary>
    /// <returns>The item.</returns>
    private IOutlookItem getExampleItem() {
      // Starts from a dummy item, so callers get a non-null item when the folder is empty, when
      // the connector is neither EWS nor RDO, or when reading fails. A failure shows an error
      // first.
      IOutlookItem outlookItem = new OutlookDummyItem();
      Cursor current = Cursor.Current;
      try {
        // The wait cursor covers connecting and reading; the finally block restores the previous
        // cursor even on error.
        Cursor.Current = Cursors.WaitCursor;
        if (EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews) {
          EwsConnector con = new EwsConnector(EditProfile);
          // ItemView(1) limits the search to at most one item in the configured folder.
          Microsoft.Exchange.WebServices.Data.Item outlookMail = Microsoft.Exchange.WebServices.Data.Folder.Bind(con.Service, con.FolderId).FindItems(new ItemView(1)).FirstOrDefault();
          if (outlookMail != null) {
            outlookItem = new EwsItem(outlookMail, EditProfile, con);
          }
        }
        else if (EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Rdo) {
          RdoConnector con = new RdoConnector(EditProfile);
          // GetFirst returns null for an empty folder, and the null check keeps the dummy item in
          // that case.
          RDOMail outlookMail = con.GetFolder().Items.GetFirst();
          if (outlookMail != null) {
            outlookItem = new RdoItem(outlookMail, con);
          }
        }
      }
      catch (Exception ex) {
        XtraMessageBox.Show(String.Format(Resources.ErrorReadExampleData, ex.Message), Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally {
        Cursor.Current = current;
      }
      return outlookItem;
    }

    /// <summary>
    /// Shows the insert request that the current settings would produce for a sample item. A demo
    /// row with every value as a string is turned into XML data together with the item, marked as a
    /// new item. The init result feeds the URL, query string, headers and body. When UseBodyValues
    /// is set, the body is built from body values instead of the body template. Any exception in
    /// this chain is shown as an error.
    /// </summary>
    private void showExampleInsertRequestButton_Click(object sender, EventArgs e) {
      try {
        // Create Defaultvalues for Input.
        byte[] data;
        {
          DbWebServiceSchemaHelper helper = new DbWebServiceSchemaHelper(EditProfile, allStringFormat: true);
          DataRow demoRow = helper.NewRow();

          data = DbWebServiceReaderHelper.GetXmlData(new OutlookItem(getExampleItem(), EditProfile), demoRow, profile: EditProfile, allStringValue: true, isNewItem: true);
        }

        // Get Exampledata for Inputfields.

        XElement initResult = DbWebServiceReaderHelper.GetInitResult(EditProfile.DbWebService.InitRequest);

        string url = EditProfile.DbWebService.GetUrlForInsert(initResult);

        var queryString = EditProfile.DbWebService.GetQueryStringForInsert(initResult, data);

        var headerValues = EditProfile.DbWebService.GetHeadersForInsert(initResult);
        string headersString = DbWebServiceProperties.GetHeaderText(headerValues);

        string bodyString = string.Empty;
        if (!EditProfile.DbWebService.InsertItemRequest.UseBodyValues) {
          bodyString = EditProfile.DbWebService.GetBodyForInsert(initResult, data);
        }
        else {
          var bodyValues = EditProfile.DbWebService.GetBodyValuesForInsert(initResult, data);
          bodyString = bodyValues.GetBodyText();
        }

        string queryStringText = DbWebServiceProperties.GetQueryStringText(url, queryString);

        // Show ExampleMessageBox with Exampleinputs.

        using (var dialog = new RequestExampleDialog(queryStringText, headersString, bodyString)) {
          // The dialog is disposed by the using block once closed.
          dialog.ShowDialog();
        }
      }
      catch (Exception ex) {
        XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Shows the post-insert request for a sample item, built like the insert example with a
    /// new-item demo row. The post-insert builders receive null where the other examples pass no
    /// such argument. The dialog result is not used.
    /// </summary>
    private void showExamplePostInsertRequestButton_Click(object sender, EventArgs e) {
      try {
        // Create Defaultvalues for Input.
        DbWebServiceSchemaHelper helper = new DbWebServiceSchemaHelper(EditProfile, allStringFormat: true);

        DataRow demoRow = helper.NewRow();

        byte[] data = DbWebServiceReaderHelper.GetXmlData(new OutlookItem(getExampleItem(), EditProfile), demoRow, profile: EditProfile, allStringValue: true, isNewItem: true);

        // Get Exampledata for Inputfields.

        XElement initResult = DbWebServiceReaderHelper.GetInitResult(EditProfile.DbWebService.InitRequest);

        if (!string.IsNullOrWhiteSpace(EditProfile.DbWebService.PostInsertItemRequest.Url)) {
          // With a post-insert URL configured, the data is merged with an empty ResponseData
          // element in the profile's data format. The request is therefore built from data shaped
          // like merged insert data.
          data = DbWebServiceReaderHelper.MergeResponseWithData(data, new XElement("ResponseData"), EditProfile.DbWebService.CommonProperties.DataFormat);
        }
        string url = EditProfile.DbWebService.GetUrlForPostInsert(initResult, null);

        var content = EditProfile.DbWebService.GetQueryStringForPostInsert(initResult, null, data);

        var headerValues = EditProfile.DbWebService.GetHeadersForPostInsert(initResult, null);
        string headersText = DbWebServiceProperties.GetHeaderText(headerValues);

        string bodyString = string.Empty;
        if (!EditProfile.DbWebService.PostInsertItemRequest.UseBodyValues) {
          bodyString = EditProfile.DbWebService.GetBodyForPostInsert(initResult, null, data);
        }
        else {
          var bodyValues = EditProfile.DbWebService.GetBodyValuesForPostInsert(initResult, null, data);
          bodyString = bodyValues.GetBodyText();
        }

        string queryStringText = DbWebServiceProperties.GetQueryStringText(url, content);

        // Show ExampleMessageBox with Exampleinputs.

        var dialog = new RequestExampleDialog(queryStringText, headersText, bodyString);
        dialog.ShowDialog();
      }
      catch (Exception ex) {
        XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Shows the update request for a sample item. A demo primary key is made for the key's data
    /// format and turned into a string. That string goes into the URL, query string and body.
    /// </summary>
    private void showExampleUpdateRequestButton_Click(object sender, EventArgs e) {
      try {
        // Get keyValue example.

        DbWebServiceSchemaHelper helper = new DbWebServiceSchemaHelper(EditProfile, allStringFormat: true);
        // GetString formats the demo key with the same data format used to create it, so the text
        // matches what the key field would hold.
        string tempKeyValue = DbWebServiceReaderHelper.GetString(DbWebServiceReaderHelper.GetDemoPkValue(helper.PkDataFormat), helper.PkDataFormat);

        // Create Defaultvalues for Input.

        DataRow demoRow = helper.NewRow();

        // When the key must be sent with the data, the demo row also carries the demo key, so it
        // appears in the XML data as well as in the URL.
        if (this.EditProfile.DbWebService.UpdateItemRequest.SentPkValueWithData) {
          // fill inputparameter with example primary key value.
          demoRow[EditProfile.PkProperties.PrimaryKeyField.Name] = DbWebServiceReaderHelper.GetDemoPkValue(helper.PkDataFormat);
        }

        // isNewItem is false here, unlike the insert examples, because an update concerns an
        // existing item.
        byte[] data = DbWebServiceReaderHelper.GetXmlData(new OutlookItem(getExampleItem(), EditProfile), demoRow, profile: EditProfile, allStringValue: true, isNewItem: false);

        // Get Exampledata for Inputfields.

        XElement initResult = DbWebServiceReaderHelper.GetInitResult(EditProfile.DbWebService.InitRequest);

        string url = EditProfile.DbWebService.GetUrlForUpdate(initResult, tempKeyValue);

        var content = EditProfile.DbWebService.GetQueryStringForUpdate(initResult, data, tempKeyValue);

        var headerValues = EditProfile.DbWebService.GetHeadersForUpdate(initResult);
        string headersText = DbWebServiceProperties.GetHeaderText(headerValues);

        string bodyString = string.Empty;
        if (!EditProfile.DbWebService.UpdateItemRequest.UseBodyValues) {
          bodyString = EditProfile.DbWebService.GetBodyForUpdate(initResult, data, tempKeyValue);
        }
        else {
          var bodyValues = EditProfile.DbWebService.GetBodyValuesForUpdate(initResult, data, tempKeyValue);
          bodyString = bodyValues.GetBodyText();
        }

        string queryStringText = DbWebServiceProperties.GetQueryStringText(url, content);

        // Show ExampleMessageBox with Exampleinputs.

        var dialog = new RequestExampleDialog(queryStringText, headersText, bodyString);
        dialog.ShowDialog();
      }
      catch (Exception ex) {
        XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Shows the delete request. A delete needs only the key, so no sample item is read and no XML
    /// data is built. The helper is created without the all-string option and is used only for the
    /// key's data format.
    /// </summary>
    private void showExampleDeleteRequestButton_Click(object sender, EventArgs e) {
      try {
        // Get keyValue example.

        DbWebServiceSchemaHelper helper = new DbWebServiceSchemaHelper(EditProfile);
        string tempKeyValue = DbWebServiceReaderHelper.GetString(DbWebServiceReaderHelper.GetDemoPkValue(helper.PkDataFormat), helper.PkDataFormat);

        // No Demodata for Delete is needed.

        // Get Exampledata for Inputfields.

        XElement initResult = DbWebServiceReaderHelper.GetInitResult(EditProfile.DbWebService.InitRequest);

        // The URL, query string, headers and body are built from the init result and the demo key
        // alone.
        string url = EditProfile.DbWebService.GetUrlForDelete(initResult, tempKeyValue);

        var content = EditProfile.DbWebService.GetQueryStringForDelete(initResult, tempKeyValue);

        var headerValues = EditProfile.DbWebService.GetHeadersForDelete(initResult);
        string headersText = DbWebServiceProperties.GetHeaderText(headerValues);

        string bodyString = string.Empty;
        if (!EditProfile.DbWebService.DeleteItemRequest.UseBodyValues) {
          bodyString = EditProfile.DbWebService.GetBodyForDelete(initResult, tempKeyValue);
        }
        else {
          var bodyValues = EditProfile.DbWebService.GetBodyValuesForDelete(initResult, tempKeyValue);
          bodyString = bodyValues.GetBodyText();
        }

        string queryStringText = DbWebServiceProperties.GetQueryStringText(url, content);

        // Show ExampleMessageBox with Exampleinputs.

        var dialog = new RequestExampleDialog(queryStringText, headersText, bodyString);
        dialog.ShowDialog();
      }
      catch (Exception ex) {
        XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void webServicePropertyGridControl_Enter(object sender, EventArgs e) {
      // The description panel follows whichever web service grid got focus. The as-cast gives null
      // when the sender is not a PropertyGridControl.
      this.webServiceUpdatingPropertyDescriptionControl.PropertyGrid = sender as PropertyGridControl;
      this.webServiceUpdatingPropertyDescriptionControl.Refresh();
    }


    /// <summary>
    /// The XSLT of the insert request is edited in XSLT mode and replaced only when the dialog
    /// returns OK; the insert grid is then refreshed. The post-insert and update handlers below do
    /// the same for their own request and grid.
    /// </summary>
    private void editInsertXsltButton_Click(object sender, EventArgs e) {
      var dialog = new XmlEditorDialog(this.EditProfile.DbWebService.InsertItemRequest.XslStyleSheet, DbWebService.XmlEditType.Xslt);
      if (dialog.ShowDialog() == DialogResult.OK) {
        this.EditProfile.DbWebService.InsertItemRequest.XslStyleSheet = dialog.XmlText;
        this.webServiceInsertPropertyGridControl.Refresh();
      }
    }

    private void editPostInsertXsltButton_Click(object sender, EventArgs e) {
      var dialog = new XmlEditorDialog(this.EditProfile.DbWebService.PostInsertItemRequest.XslStyleSheet, DbWebService.XmlEditType.Xslt);
      if (dialog.ShowDialog() == DialogResult.OK) {
        this.EditProfile.DbWebService.PostInsertItemRequest.XslStyleSheet = dialog.XmlText;
        this.webServicePostInsertPropertyGridControl.Refresh();
      }
    }

    private void editUpdateXsltButton_Click(object sender, EventArgs e) {
      var dialog = new XmlEditorDialog(this.EditProfile.DbWebService.UpdateItemRequest.XslStyleSheet, DbWebService.XmlEditType.Xslt);
      if (dialog.ShowDialog() == DialogResult.OK) {
        this.EditProfile.DbWebService.UpdateItemRequest.XslStyleSheet = dialog.XmlText;
        this.webServiceUpdatePropertyGridControl.Refresh();
      }
    }

    /// <summary>
    /// The body editor uses the edit type from the common properties and lists the parameters
    /// available to insert requests. The post-insert, update and delete handlers below differ only
    /// in request, parameter list and grid.
    /// </summary>
    private void editInsertBodyButton_Click(object sender, EventArgs e) {
      var dialog = new XmlEditorDialog(this.EditProfile.DbWebService.InsertItemRequest.Body, this.EditProfile.DbWebService.CommonProperties.EditType, this.EditProfile.DbWebService.GetAvailableParametersForInsert());
      if (dialog.ShowDialog() == DialogResult.OK) {
        this.EditProfile.DbWebService.InsertItemRequest.Body = dialog.XmlText;
        this.webServiceInsertPropertyGridControl.Refresh();
      }
    }

    private void editPostInsertBodyButton_Click(object sender, EventArgs e) {
      var dialog = new XmlEditorDialog(this.EditProfile.DbWebService.PostInsertItemRequest.Body, this.EditProfile.DbWebService.CommonProperties.EditType, this.EditProfile.DbWebService.GetAvailableParametersForPostInsert());
      if (dialog.ShowDialog() == DialogResult.OK) {
        this.EditProfile.DbWebService.PostInsertItemRequest.Body = dialog.XmlText;
        this.webServicePostInsertPropertyGridControl.Refresh();
      }
    }

    private void editUpdateBodyButton_Click(object sender, EventArgs e) {
      var dialog = new XmlEditorDialog(this.EditProfile.DbWebService.UpdateItemRequest.Body, this.EditProfile.DbWebService.CommonProperties.EditType, this.EditProfile.DbWebService.GetAvailableParametersForUpdate());
      if (dialog.ShowDialog() == DialogResult.OK) {
        this.EditProfile.DbWebService.UpdateItemRequest.Body = dialog.XmlText;
        this.webServiceUpdatePropertyGridControl.Refresh();
      }
    }

    private void editDeleteBodyButton_Click(object sender, EventArgs e) {
      var dialog = new XmlEditorDialog(this.EditProfile.DbWebService.DeleteItemRequest.Body, this.EditProfile.DbWebService.CommonProperties.EditType, this.EditProfile.DbWebService.GetAvailableParametersForDelete());
      if (dialog.ShowDialog() == DialogResult.OK) {
        this.EditProfile.DbWebService.DeleteItemRequest.Body = dialog.XmlText;
        this.webServiceDeletePropertyGridControl.Refresh();
      }
    }

    /// <summary>
    /// Executes a GetUserSettings command with automatic redirection.
    /// </summary>
    /// <param name="service">Autodiscover service</param>
    /// <param name="emailAddress">Email address to query</param>
    /// <param name="maxHops">Maximum number of redirection that will be followed. 3x redirect catches redirects
    ///                       coming from the root domain (1. autodiscover..., 2. SCP, 3. actual Autodiscover)</param>
    /// <param name="settings">Settings to query for</param>
    /// <returns>Autodiscover response</returns>
    public static GetUserSettingsResponse GetUserSettings(AutodiscoverService service, string emailAddress, int maxHops,
                                                                 params UserSettingName[] settings) {
      // The first pass has no forced URL, so the service locates its endpoint itself. SCP lookup
      // is allowed only on passes 0 and 1.
      Uri forcedRedirect = null;
      GetUserSettingsResponse response = null;

      for (int hop = 0; hop < maxHops; hop++) {
        service.Url = forcedRedirect;
        service.EnableScpLookup = hop < 2; // disable SCP towards the end, it will fail anyway

        // An address redirect restarts discovery for the new address with no forced URL. A URL
        // redirect makes the next pass call that URL. Any other result, success or another error
        // code, is returned unchanged. For example, with maxHops 3, an address redirect on pass 0,
        // a URL redirect on pass 1 and success on pass 2 return the pass-2 response. A third
        // redirect ends the loop.
        response = service.GetUserSettings(emailAddress, settings);

        if (response.ErrorCode == AutodiscoverErrorCode.RedirectAddress) {
          emailAddress = response.RedirectTarget;
          forcedRedirect = null;
        }
        else if (response.ErrorCode == AutodiscoverErrorCode.RedirectUrl) {
          forcedRedirect = new Uri(response.RedirectTarget);
        }
        else {
          return response;
        }
      }
      // Reached when every allowed pass ended in a redirect, and at once when maxHops is zero or
      // less.
      throw new Exception("No suitable Autodiscover endpoint was found.");
    }

    private void showDbWebservicePropertiesButton_Click(object sender, EventArgs e) {
      // The dialog works on the init request object itself; its result is not checked.
      var dialog = new DbWebServicePropertiesDialog(this.EditProfile.DbWebService.InitRequest);
      dialog.ShowDialog();
    }

    private void editGetItemsRequestPropertiesButton_Click(object sender, EventArgs e) {
      // Opens the properties dialog for the get-items request, typed as GetItemsRequest; its
      // result is not checked.
      var dialog = new GetItemsPropertiesDialog(this.EditProfile.DbWebService.GetItemsRequest, WebRequestType.GetItemsRequest);
      dialog.ShowDialog();
    }
  }
}
