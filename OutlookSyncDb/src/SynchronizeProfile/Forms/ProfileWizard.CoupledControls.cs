/*
 * Keeps the wizard's controls consistent with the current state of EditProfile. Each set... method
 * reads profile settings and shows, hides, enables or disables layout groups, grid rows and
 * buttons. A few of them also write values back into the profile, such as the settings forced for
 * the EWS connector. setControlsDependentIsAlreadySynchronized computes the lockControls field,
 * and setDynamicProfileVisibility reads it, so the lock has to be computed first for the DB
 * connection button to be right. Dynamic profiles with managed SQLite control tables load their
 * control items through an Entity Framework context. OnClosing asks for confirmation before the
 * form closes without OK.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Microsoft.EntityFrameworkCore;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// The base handler runs first. The question is then asked for every close whose
        /// DialogResult is not OK, including a Cancel button or the window's close box. Answering
        /// No cancels the close and keeps the wizard open.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (DialogResult != DialogResult.OK && XtraMessageBox.Show(Resources.WouldYouLikeCancelWithoutSaving,
                    Resources.MsgBoxQuestion,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Only code inside the form can replace the profile under edit. Every binding and
        /// visibility method reads it.
        /// </summary>
        public Profile EditProfile { get; private set; }

        public bool StateHasReset { get; private set; }

        #region enable / disable coupled controls

        private void setSuppressDependentVisibility()
        {
            // Each web service request group stays editable if suppression is decided dynamically
            // or if its direction is not suppressed. Example: with SuppressUpdateToDb true and
            // HasDynSuppressProperties false, the update group is disabled. The post-insert group
            // follows insert suppression.
            dbWebserviceInsertLayoutControlGroup.Enabled = EditProfile.SyncProperties.HasDynSuppressProperties ||
                                            !EditProfile.SyncProperties.SuppressInsertToDb;
            dbWebserviceUpdateLayoutControlGroup.Enabled = EditProfile.SyncProperties.HasDynSuppressProperties ||
                                            !EditProfile.SyncProperties.SuppressUpdateToDb;
            dbWebserviceDeleteLayoutControlGroup.Enabled = EditProfile.SyncProperties.HasDynSuppressProperties ||
                                            !EditProfile.SyncProperties.SuppressDeleteToDb;
            dbWebServicePostInsertLayoutControlGroup.Enabled = EditProfile.SyncProperties.HasDynSuppressProperties ||
                                            !EditProfile.SyncProperties.SuppressInsertToDb;
        }

        private void setOemVisibility()
        {
            // Both tab groups are hidden every time, whatever the profile contains.
            wiceTabLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            wice2TabLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        private void setAttachmentPropertyGridVisibility()
        {
            // With None every attachment section is hidden. With blob or Base64 storage the table
            // and fields are shown but the folder settings are hidden. Any other sync type shows
            // the folder path as well.
            switch (EditProfile.AttachmentSettings.SyncType)
            {
                case SynchronizeProfile.Attachments.SyncType.None:
                    attachmentTableRow.Visible = false;
                    attachmentSyncBehaviourRow.Visible = false;
                    attachmentFolderCategory.Visible = false;
                    attachmentFieldsCategory.Visible = false;
                    attachmentAdditionalFieldsCategory.Visible = false;
                    suppressDeleteInDbRow.Visible = false;
                    break;
                case SynchronizeProfile.Attachments.SyncType.BinaryBlob:
                case SynchronizeProfile.Attachments.SyncType.Base64Coded:
                    attachmentTableRow.Visible = true;
                    attachmentSyncBehaviourRow.Visible = true;
                    attachmentFolderCategory.Visible = false;
                    attachmentsFolderPathRow.Visible = false;
                    attachmentFieldsCategory.Visible = true;
                    attachmentAdditionalFieldsCategory.Visible = true;
                    suppressDeleteInDbRow.Visible = true;
                    break;
                default:
                    attachmentTableRow.Visible = true;
                    attachmentSyncBehaviourRow.Visible = true;
                    attachmentFolderCategory.Visible = true;
                    attachmentsFolderPathRow.Visible = true;
                    attachmentFieldsCategory.Visible = true;
                    attachmentAdditionalFieldsCategory.Visible = true;
                    suppressDeleteInDbRow.Visible = true;
                    break;
            }
            // These rows depend on other flags, not on the sync type. The web store transfer row
            // is always hidden, while its category is shown whenever TransferFilesToWebStore is
            // set.
            useUncForFilePathRow.Visible = EditProfile.AttachmentSettings.ConvertCidToFilePath;
            transferFilesToWebStoreRow.Visible = false;
            attachmentsWebStorageCategory.Visible = EditProfile.AttachmentSettings.WebStoreSettings.TransferFilesToWebStore;
        }

        private void setDynProfileColumnsVisibility(bool silent)
        {
            // Only parent profiles refresh the key field list. For other types the combo is left
            // exactly as it was.
            if (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
            {
                dynProfileKeyFieldsComboBox.Items.Clear();
                // RefreshColumns returns a success flag. On failure the combo stays empty, and a
                // warning appears unless silent is set.
                var dynamicProfileColumnListResult = EditProfile.DynamicProfileSettings.RefreshColumns();
                if (dynamicProfileColumnListResult) {
                    var colList = EditProfile.DynamicProfileSettings.Columns;
                    if (colList != null) {
                        dynProfileKeyFieldsComboBox.Items.AddRange(colList);
                    }
                }
                else {
                    if (!silent) {
                        XtraMessageBox.Show(Resources.ErrorReadingDynFields, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void fillAttachmentTableColumns()
        {
            attachmentTableFieldsComboBox.Items.Clear();
            // A null column list leaves the combo empty, because it was cleared first.
            var attachmentTableColumnList = EditProfile.AttachmentSettings.GetColumns();
            if (attachmentTableColumnList != null) {
                attachmentTableFieldsComboBox.Items.AddRange(attachmentTableColumnList);
            }
        }

        private void fillTimeZones()
        {
            var zones = TimeZoneInfo.GetSystemTimeZones();
            // The lookup receives anonymous objects with Id and DisplayName for every time zone
            // known to the local system.
            ewsTimeZoneLookUpEdit.DataSource = zones.Select(x => new { x.Id, x.DisplayName }).ToArray();
        }

        private void setDynamicProfileVisibility()
        {
            // The whole update sits in one try block. An exception shows its message and leaves
            // the remaining controls as they were when it happened.
            try {
                isDeactivatedRow.Visible = EditProfile.DynamicProfileSettings.IsDeactivated;
                multiDataSourceItemKeyRow.Visible = !string.IsNullOrEmpty(EditProfile.DynamicProfileSettings.MultiDataSourceItemKey);
                dynProfileDeleteBindingBarButtonItem.Enabled = EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent;
                dynProfileDbDropDownButton.Enabled = EditProfile.DynamicProfileSettings.Type != DynamicProfileType.Child;
                // Taking the connection from the dynamic database is only offered for non-single
                // profiles whose control table is a data source, a multi data source or a linked
                // DB connection.
                useConnectionFromDynDbRow.Enabled = EditProfile.DynamicProfileSettings.Type != DynamicProfileType.Single &&
                                                    (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.DataSource ||
                                                     EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.MultiDataSource ||
                                                     EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.LinkedDbConnection);
                
                // lockControls comes from setControlsDependentIsAlreadySynchronized. While it is
                // set, the pick button stays disabled even if the profile does not take its
                // connection from the dynamic database.
                if (!lockControls) {
                    pickDbConnectionButton.Enabled = !EditProfile.DbConnection.UseConnectionFromDynDb;
                }
                else {
                    pickDbConnectionButton.Enabled = false;
                }

                // Single hides all dynamic rows. Parent shows the parent, contact-link and
                // subfolder sections. Child shows every section but makes the key and folder rows
                // read-only.
                switch (EditProfile.DynamicProfileSettings.Type) {
                    case DynamicProfileType.Single:
                        dynamicProfileParentCategoryRow.Visible = false;
                        dynamicProfileChildCategoryRow.Visible = false;
                        dynamicProfileContactLinkCategoryRow.Visible = false;
                        dynamicProfileSubFolderCategoryRow.Visible = false;
                        dynamicProfileOutlookFolderNameRow.Visible = false;
                        dynamicProfileOutlookFolderIdRow.Visible = false;
                        dynamicProfileOutlookParentFolderIdRow.Visible = false;
                        dynamicProfileOutlookFolderSeparatorRow.Visible = false;
                        break;
                    case DynamicProfileType.Parent:
                        dynamicProfileParentCategoryRow.Visible = true;
                        dynamicProfileChildCategoryRow.Visible = false;
                        dynamicProfileContactLinkCategoryRow.Visible = true;
                        dynamicProfileSubFolderCategoryRow.Visible = true;
                        dynamicProfileGenerateSubFolderProfilesRow.Visible = true;
                        dynamicProfileSubFolderFilterPatternRow.Visible = true;
                        dynamicProfileOutlookFolderNameRow.Visible = false;
                        dynamicProfileOutlookFolderIdRow.Visible = false;
                        dynamicProfileOutlookParentFolderIdRow.Visible = false;
                        dynamicProfileOutlookFolderSeparatorRow.Visible = true;
                        dynamicProfileOutlookFolderSeparatorRow.Enabled = true;

                        // For a parent, ManagedSqlite disables both the select command and the key
                        // field. ManagedSharedSqlite disables only the key field, and all other
                        // control tables enable both.
                        if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSqlite) {
                            dyncamicProfileSelectCommandRow.Enabled = false;
                            dynamicProfileKeyFieldRow.Enabled = false;
                        }
                        else {
                            if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSharedSqlite)
                            {
                                dynamicProfileKeyFieldRow.Enabled = false;
                            }
                            else {
                                dynamicProfileKeyFieldRow.Enabled = true;
                            }
                            dyncamicProfileSelectCommandRow.Enabled = true;
                        }
                        if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.MultiDataSource)
                        {
                            dynamicProfileDatabaseConnectionDisplaytextRow.Visible = false;
                        }
                        else {
                            dynamicProfileDatabaseConnectionDisplaytextRow.Visible = true;
                        }
                        break;
                    case DynamicProfileType.Child:
                        dynamicProfileParentCategoryRow.Visible = true;
                        dynamicProfileChildCategoryRow.Visible = true;
                        dynamicProfileContactLinkCategoryRow.Visible = true;
                        dyncamicProfileSelectCommandRow.Enabled = false;
                        dynamicProfileKeyFieldRow.Enabled = false;
                        dynamicProfileContactLinkKeyFieldRow.Enabled = false;
                        dynamicProfileSubFolderCategoryRow.Visible = true;
                        // For a child, an empty folder id shows the subfolder generation rows and
                        // hides the folder rows. A folder id that is set does the opposite and
                        // shows the folder rows as read-only.
                        var emptyFolderId = string.IsNullOrEmpty(EditProfile.DynamicProfileSettings.OutlookFolderId);
                        dynamicProfileGenerateSubFolderProfilesRow.Visible = emptyFolderId;
                        dynamicProfileSubFolderFilterPatternRow.Visible = emptyFolderId;
                        dynamicProfileOutlookFolderNameRow.Visible = !emptyFolderId;
                        dynamicProfileOutlookFolderNameRow.Enabled = false;
                        dynamicProfileOutlookFolderIdRow.Visible = !emptyFolderId;
                        dynamicProfileOutlookFolderIdRow.Enabled = false;
                        dynamicProfileOutlookParentFolderIdRow.Visible = !emptyFolderId;
                        dynamicProfileOutlookParentFolderIdRow.Enabled = false;
                        dynamicProfileOutlookFolderSeparatorRow.Enabled = false;
                        break;
                }

                // The contact link value row appears only when a value is present.
                if (String.IsNullOrEmpty(EditProfile.DynamicProfileSettings.ContactLinkValue))
                {
                    dynamicProfileContactLinkValueRow.Visible = false;
                }
                else {
                    dynamicProfileContactLinkValueRow.Visible = true;
                }

                // Managed SQLite control tables get a new context on the profile's connection
                // string. The ControlItem set is loaded and its Local view is bound, so grid edits
                // are tracked by that context. If the connection fails, an error is shown and the
                // group visibility is left unchanged.
                if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSqlite || 
                    EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSharedSqlite) {
                    try {
                        dynamicProfileDataContext = new DynDataDbContext(EditProfile.DynamicProfileSettings.ConnectionString);
                        dynamicProfileDataContext.ControlItem.Load();

                        controlItemBindingSource.DataSource = dynamicProfileDataContext.ControlItem.Local.ToBindingList();
                        dynamicProfileLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    }
                    catch (Exception ex) {
                        XtraMessageBox.Show(ex.Message, Resources.ErrorConnectionDynProfileControlData, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else {
                    dynamicProfileLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }

                // This step runs after the type switch and overrides it. Example: a parent with a
                // Webservice control table first has the connection text row shown, and then
                // hidden here.
                if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.AdGroupSearchResult ||
                    EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.Webservice || 
                    EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.Ldap)
                {
                    dyncamicProfileSelectCommandRow.Visible = false;
                    dynamicProfileDatabaseConnectionDisplaytextRow.Visible = false;
                }
                else
                {
                    dyncamicProfileSelectCommandRow.Visible = true;
                }

                // The web service, LDAP and database button groups appear only for parent or child
                // profiles with the matching control table type.
                if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.Webservice && 
                    EditProfile.DynamicProfileSettings.Type != DynamicProfileType.Single)
                {
                    dynWebserviceButtonsLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else
                {
                    dynWebserviceButtonsLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }

                if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.Ldap &&
                    EditProfile.DynamicProfileSettings.Type != DynamicProfileType.Single)
                {
                    dynLdapButtonsLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else
                {
                    dynLdapButtonsLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }

                if ((EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.DataSource ||
                    EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.MultiDataSource) &&
                    EditProfile.DynamicProfileSettings.Type != DynamicProfileType.Single)
                {
                    dynDatabaseLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else
                {
                    dynDatabaseLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }


                if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.AdGroupSearchResult) {
                    dynamicProfileAdGroupCategoryRow.Visible = true;
                }
                else {
                    dynamicProfileAdGroupCategoryRow.Visible = false;
                }

                dynamicProfileLinkedDbConnectionCategory.Visible = (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.LinkedDbConnection);

                // Columns are reread silently, so a read failure during a visibility update
                // produces no warning.
                setDynProfileColumnsVisibility(true);
            }
            catch (Exception ex) {
                XtraMessageBox.Show(ex.Message);
            }
        }


        private void setEwsDelegateAccessVisibility() {
        }

        private void setConnectorDependVisibility()
        {
            // Choosing EWS writes UseICS=true and SetOnlyNamedMapiProperty into the profile and
            // disables those rows. Switching back to another connector re-enables the rows but
            // does not restore the earlier values.
            if (EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews) {
                // EWS-Connector is allways in ICS mode
                EditProfile.SyncProperties.UseICS = true;
                addUserDefinedFolderFieldsButton.Enabled = false;
                loadItemUserFieldsButton.Enabled = false;
                useICSRow.Enabled = false;
                userPropertyAddMethodRow.Enabled = false;
                EditProfile.SyncProperties.UserPropertyAddMethod = UserPropertyAddMethod.SetOnlyNamedMapiProperty;
                setEwsDelegateAccessVisibility();
            }
            else {
                addUserDefinedFolderFieldsButton.Enabled = true;
                loadItemUserFieldsButton.Enabled = true;
                useICSRow.Enabled = true;
                userPropertyAddMethodRow.Enabled = true;
            }
        }

        private void setFolderGridViewVisibility()
        {
            // Both folder tabs are hidden for a categories-only sync or when page 3 shows only the
            // connection. Otherwise the logon method decides which one is shown: the EWS folder
            // tab or the RDO folder group.
            if (EditProfile.SyncProperties.Direction != SyncDirection.OnlyCategoriesSync && !EditProfile.WizardProperties.ShowOnlyConnectionOnPage3)
            {
                if (EditProfile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon) {
                    ewsFolderTabLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    rdoFolderLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
                else {
                    rdoFolderLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    ewsFolderTabLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }
            else
            {
                rdoFolderLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                ewsFolderTabLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Walks the row tree recursively. Every editor row is first set to the opposite of
        /// isLocked, and then the rows listed in IsEditableEwsRow are enabled again. Non-editor
        /// rows such as categories are left unchanged, but their children are still visited.
        /// Example: when locked, the EWS password row is disabled and then re-enabled.
        /// </summary>
        private void disableRowsInOutlookConnectionVGrid(DevExpress.XtraVerticalGrid.Rows.VGridRows rows, Boolean isLocked)
        {
            foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow row in rows) {
                if (row == null) {
                    continue;
                }
                var editorRow = row as DevExpress.XtraVerticalGrid.Rows.EditorRow;
                if (editorRow != null) {
                    editorRow.Enabled = !isLocked;
                }
                if (IsEditableEwsRow(row)) {
                    var editableRow = row as DevExpress.XtraVerticalGrid.Rows.EditorRow;
                    if (editableRow != null) {
                        editableRow.Enabled = true;
                    }
                }
                disableRowsInOutlookConnectionVGrid(row.ChildRows, isLocked);
            }
        }

        private bool IsEditableEwsRow(DevExpress.XtraVerticalGrid.Rows.BaseRow editRow)
        {
            // Compares row references against a fixed set of EWS and Graph rows that stay editable
            // even while the connection is locked.
            return editRow == maxEwsSaveAttachmentSizeInKbRow || 
                editRow == ewsServerVersionEditorRow || 
                editRow == ewsCertificateCheckMethodeditorRow || 
                 editRow == ewsIgnoreRedirectionEditorRow ||
                 editRow == ewsPasswordEditorRow || 
                 editRow == ewsTimeoutEditiorRow || 
                 editRow == ewsAnchorMailboxEditorRow || 
                 editRow == ewsPublicFolderMailboxRow || 
                 editRow == ewsKeepAliveRow || 
                 editRow == ewsOAuthCcAppIdRow || 
                 editRow == graphOAuthAccountRow || 
                 editRow == graphOAuthCcAppIdRow || 
                 editRow == ewsPublicFolderMailboxHierarchicalRow || 
                 editRow == ewsKerioRestrictionsRow;
        }

        private void setControlsDependentIsAlreadySynchronized(Boolean ignoreState)
        {
            // Controls are locked only for an existing, already synchronized profile, and only
            // when ignoreState is false. Passing true unlocks everything that follows.
            lockControls = EditProfile.GetIsAlreadySynchronized() && !isNewProfile && !ignoreState;

            disableRowsInOutlookConnectionVGrid(outlookPropertyGridControl.Rows, lockControls);

            pickDbConnectionButton.Enabled = !lockControls;
            useConnectionFromDynDbRow.Enabled = !lockControls;
            dbProviderEditorRow.Enabled = !lockControls;
            connectionStringEditorRow.Enabled = !lockControls;
            tableNameEditorRow.Enabled = !lockControls;
            primaryKeyGridLookUpEdit.Enabled = !lockControls;
            calcPrimaryKeySettings.Enabled = !lockControls;
            folderMethodEditorRow.Enabled = !lockControls;
            folderMethodEwsEditorRow.Enabled = !lockControls;
            defaultFolderEditorRow.Enabled = !lockControls;
            subFolderNameEditorRow.Enabled = !lockControls;
            subFolderNameEwsRow.Enabled = !lockControls;
            folderPathEditorRow.Enabled = !lockControls;
            useUserdefinedSqlCommandeditorRow.Enabled = !lockControls;
            wellKnowFolderNameEditorRow.Enabled = !lockControls;
            displayNameEditorRow.Enabled = !lockControls;

            attachmentsSyncTypeRow.Enabled = !lockControls;
            attachmentTableRow.Enabled = !lockControls;
            var folderPathIsSet = EditProfile.AttachmentSettings.DataFieldIsSet || EditProfile.AttachmentSettings.FolderPathIsSet;
            // The attachment path rows stay editable while locked if a data field or a folder path
            // is already set.
            rootAttachmentPathRow.Enabled = !lockControls || folderPathIsSet;
            attachmentsPathPlaceholderRow.Enabled = !lockControls || folderPathIsSet;
            pathMethodRow.Enabled = !lockControls || folderPathIsSet;
            itemPrimaryKeyRow.Enabled = !lockControls;
            numberFieldRow.Enabled = !lockControls;
            nameFieldRow.Enabled = !lockControls;
            dataFieldRow.Enabled = !lockControls;

            attachmentsFolderPathRow.Enabled = !lockControls;

            exchangeMailboxSharedRow.Enabled = !lockControls;

            dbConnectionMethodComboBoxEdit.Enabled = !lockControls;
            ewsConnectionWizardButton.Enabled = !lockControls;
            office365OAuthConfigButton.Enabled = !lockControls;

            bodyFieldsLayoutControlGroup.Enabled = !lockControls;


            ewsIcsNumberOfDaysRow.Enabled = !lockControls;
            templateValuesDialogLayoutControlItem.Enabled = !lockControls;
                        
            // A new font is built on every call: regular while locked and italic while unlocked.
            unlockEditingButton.Font = lockControls ? new System.Drawing.Font(unlockEditingButton.Font, System.Drawing.FontStyle.Regular) : 
                new System.Drawing.Font(unlockEditingButton.Font, System.Drawing.FontStyle.Italic);

            // The profile name can only be edited for new profiles, whatever the lock state.
            profileNameTextEdit.Enabled = isNewProfile;

            // The welcome text ignores ignoreState, so after unlocking it still describes
            // restricted editing for a synchronized profile.
            if (EditProfile.GetIsAlreadySynchronized() && !isNewProfile)
            {
                if (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent) {
                    welcomeLabel.Text = Resources.RestrictedParentEditing;
                }
                else {
                    welcomeLabel.Text = Resources.RestrictedProfileEditing;
                }
            }
            else
            {
                welcomeLabel.Text = Resources.NoRestrictedProfileEditing;
            }

            // Reset is offered only for single or child profiles that are existing and already
            // synchronized, again independent of ignoreState.
            resetStateButton.Enabled = (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Single ||
                                        EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Child) &&
                                        EditProfile.GetIsAlreadySynchronized() && !isNewProfile;
        }

        #endregion



        #region Helper

        private Boolean page8MustShown()
        {
            // True when the DB is reached by web service, or by SQL with a user-defined command,
            // and data flows from Outlook to the DB. Example: SQL without a user command gives
            // false whatever the direction.
            return (EditProfile.DbConnectionMethod == DbConnectionMethod.WebService || (
                        EditProfile.DbConnectionMethod == DbConnectionMethod.SQL &&
                        EditProfile.Table.UseUserdefinedSqlCommand)) &&
                        (EditProfile.SyncProperties.Direction == SyncDirection.Both ||
                        EditProfile.SyncProperties.Direction == SyncDirection.FromOutlookToDb);
        }
        #endregion

        private void setQuotesVisibility()
        {
            // The quote prefix and suffix rows are shown together, only when user-defined quoting
            // is turned on.
            quotePrefixEditorRow.Visible = EditProfile.DbConnection.UseUserdefinedQuoteFix;
            quoteSuffixEditorRow.Visible = EditProfile.DbConnection.UseUserdefinedQuoteFix;
        }

        private void setPkPropsVisibility()
        {
            var connectionMethod = EditProfile.DbConnectionMethod;
            // The combo's current value takes priority over the stored method, so visibility
            // follows an unsaved selection. A null or non-enum value falls back to the profile.
            if (dbConnectionMethodComboBoxEdit.EditValue is DbConnectionMethod) {
                connectionMethod = (DbConnectionMethod)dbConnectionMethodComboBoxEdit.EditValue;                
            }
            // The temporary key item needs auto value checked, plain SQL without a user command,
            // and a direction other than DB to Outlook only. The dummy auto value item needs the
            // same conditions apart from the auto value check.
            tempKeyLayoutControlItem.Visibility = pkIsAutoValueCheckEdit.Checked &&
                connectionMethod == DbConnectionMethod.SQL &&
                !EditProfile.Table.UseUserdefinedSqlCommand &&
                EditProfile.SyncProperties.Direction != SyncDirection.FromDbToOutlook ?
                DevExpress.XtraLayout.Utils.LayoutVisibility.Always :
                DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            setDummyAutoValueTabLayoutControlItem.Visibility = connectionMethod == DbConnectionMethod.SQL &&
                !EditProfile.Table.UseUserdefinedSqlCommand &&
                EditProfile.SyncProperties.Direction != SyncDirection.FromDbToOutlook ?
                DevExpress.XtraLayout.Utils.LayoutVisibility.Always :
                DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        private void setUserdefinedSqlCommandsVisibility() {
            // The table name and filter rows and the user-defined select row are mutually
            // exclusive. The primary key visibility is then recomputed because it depends on the
            // same flag.
            tableNameEditorRow.Visible = !EditProfile.Table.UseUserdefinedSqlCommand;
            tableFilterEditorRow.Visible = !EditProfile.Table.UseUserdefinedSqlCommand;
            userdefinedSelectCommandRow.Visible = EditProfile.Table.UseUserdefinedSqlCommand;

            setPkPropsVisibility();
        }
    }
}
