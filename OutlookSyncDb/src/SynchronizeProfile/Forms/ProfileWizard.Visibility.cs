/*
 * Keeps the wizard's property grids, grid columns and layout groups in step with the profile being
 * edited. Each setter reads settings from EditProfile, and for the data-source choice also the
 * connection combo box, then shows or hides rows, categories and groups to match. initVisibility
 * runs the setters one after another to refresh the whole form. setSyncPropertiesVisibility also
 * calls the override, reinsertion and contact-group setters itself. The event handlers change
 * EditProfile.DynamicProfileSettings or open configuration dialogs, then close the active grid
 * editor, refresh the grid and rerun the matching setter. Most dynamic-profile sources need the
 * enterprise license.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using OutlookSyncDb.Licensing;
using OutlookSyncDb.Outlook;

using OutlookSyncDb.Properties;
using System.Windows.Forms.Layout;
using MimeKit;
using System.Net.Http;
using Microsoft.Win32.TaskScheduler;
using Microsoft.Identity.Client;
using HtmlAgilityPack;
using System.Security.Policy;
using System.Security.Cryptography;
using System.ComponentModel.DataAnnotations;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Brings the form in line with EditProfile in one pass. setOverrideDestinationVisiblity
        /// runs here directly and again inside setSyncPropertiesVisibility; it only reads the
        /// profile and sets one row, so running it twice gives the same result.
        /// </summary>
        private void initVisibility()
        {
            setOutlookPropertyGridVisibility();
            setOutlookFolderGridVisibility();
            setSyncPropertiesVisibility();
            setSuppressDependentVisibility();
            setOverrideDestinationVisiblity();
            setQuotesVisibility();
            setUserdefinedSqlCommandsVisibility();
            setControlsDependentIsAlreadySynchronized(false);
            setFolderGridViewVisibility();
            setEwsVisibility();
            setEwsFolderVisibility();
            setConnectorDependVisibility();
            setAnnotationImportVisibility();
            setDynamicProfileVisibility();
            setAttachmentPropertyGridVisibility();
            setDbWebOrSqlVisibility();
            setPkPropsVisibility();
            updateMgtDynDataGrid();
            setOemVisibility();
            refreshBodyFields();
        }

        private void setAnnotationImportVisibility()
        {
        }

        /// <summary>
        /// The five credential rows are split by EwsCredentialsType. ExplicitCredentials shows
        /// domain, username and password. OAuthAccount shows only the account row, and
        /// OAuthConfidentialClientApp only the app id row. Any other type hides all five.
        /// </summary>
        private void setEwsVisibility()
        {
            ewsDomainEditorRow.Visible = EditProfile.OutlookConnection.EwsCredentialsType == EwsCredentialsType.ExplicitCredentials;
            ewsUsernameEditorRow.Visible = EditProfile.OutlookConnection.EwsCredentialsType == EwsCredentialsType.ExplicitCredentials;
            ewsPasswordEditorRow.Visible = EditProfile.OutlookConnection.EwsCredentialsType == EwsCredentialsType.ExplicitCredentials;
            ewsOAuthAccountRow.Visible = EditProfile.OutlookConnection.EwsCredentialsType == EwsCredentialsType.OAuthAccount;
            ewsOAuthCcAppIdRow.Visible = EditProfile.OutlookConnection.EwsCredentialsType == EwsCredentialsType.OAuthConfidentialClientApp;

            // The autodiscover address and the service URL depend on the same flag with opposite
            // values, so exactly one of these two rows is shown at any time.
            ewsAutodiscoverEmailAddressEditorRow.Visible = !EditProfile.OutlookConnection.EwsUseServiceUrl;
            ewsServiceUrlEditorRow.Visible = EditProfile.OutlookConnection.EwsUseServiceUrl;

            // Both impersonation rows follow EwsUseImpersonation. The delegate row below follows
            // its own flag, so impersonation and delegate rows can be visible together.
            ewsImpersonationConnectingIdTypeEditorRow.Visible = EditProfile.OutlookConnection.EwsUseImpersonation;
            ewsImpersonationIdEditorRow.Visible = EditProfile.OutlookConnection.EwsUseImpersonation;

            ewsDelegatorsEmailAddressEditorRow.Visible = EditProfile.OutlookConnection.EwsUseDelegateAccess;
        }

        private void setEwsFolderVisibility()
        {
            // Folder rows depend on the resolve method. FolderId shows only the display name, and
            // DefaultFolder only the well-known folder name. SubFolder shows the well-known name
            // plus the sub-folder name, and PublicSubFolder shows all three rows. Any other method
            // hides all three.
            displayNameEditorRow.Visible = EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.FolderId
                || EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.PublicSubFolder;

            wellKnowFolderNameEditorRow.Visible = EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.DefaultFolder
                || EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.SubFolder
                || EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.PublicSubFolder;

            subFolderNameEwsRow.Visible = EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.SubFolder
                || EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.PublicSubFolder;

            // Each filter row belongs to one item type. A journal folder shows only the journal
            // filter, a task folder only the no-completed-tasks filter, a mail folder the
            // converted-message-class row, and a contact folder the customer-id filter.
            journalTypeFilterEditorRow.Visible = EditProfile.EwsFolder.DefaultItemType == OutlookItemType.olJournalItem;
            noCompletedTasksFilterRow.Visible = EditProfile.EwsFolder.DefaultItemType == OutlookItemType.olTaskItem;
            toDeleteConvertedMessageClassesRow.Visible = EditProfile.EwsFolder.DefaultItemType == OutlookItemType.olMailItem;
            customerIdNotNullOrEmptyFilterRow.Visible = EditProfile.EwsFolder.DefaultItemType == OutlookItemType.olContactItem;

            appointmentCategoryRow.Visible = EditProfile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem;

            // Like the category row above, the free/busy filter row only appears for appointment
            // folders.
            freeBusyStatusFilterRow.Visible = EditProfile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem;

            // The five status rows follow only FreeBusyStatusFilter.Active, not the item type.
            // They can therefore stay visible while the filter row above is hidden for a
            // non-appointment folder.
            freeBusyStatusFilterFreeRow.Visible = EditProfile.EwsFolder.FreeBusyStatusFilter.Active;
            freeBusyStatusFilterTentativeRow.Visible = EditProfile.EwsFolder.FreeBusyStatusFilter.Active;
            freeBusyStatusFilterBusyRow.Visible = EditProfile.EwsFolder.FreeBusyStatusFilter.Active;
            freeBusyStatusFilterOOFRow.Visible = EditProfile.EwsFolder.FreeBusyStatusFilter.Active;
            freeBusyStatusFilterWorkingElsewhereRow.Visible = EditProfile.EwsFolder.FreeBusyStatusFilter.Active;

            // AsOneTimeAppointment shows the from, range and to rows. ResolveRecurrencesPattern
            // shows only the update row below. Any other method hides all four.
            ewsRecurrenceFromDateRow.Visible = EditProfile.EwsFolder.RecurrencesMethod == EwsRecurrencesMethod.AsOneTimeAppointment;
            ewsRecurrenceRangeRow.Visible = EditProfile.EwsFolder.RecurrencesMethod == EwsRecurrencesMethod.AsOneTimeAppointment;
            ewsRecurrenceToDateRow.Visible = EditProfile.EwsFolder.RecurrencesMethod == EwsRecurrencesMethod.AsOneTimeAppointment;

            ewsRecurrenceJalnorelRecurrencesUpdateRow.Visible = EditProfile.EwsFolder.RecurrencesMethod == EwsRecurrencesMethod.ResolveRecurrencesPattern;

            sendMailCategoryRow.Visible = EditProfile.EwsFolder.DefaultItemType == OutlookItemType.olMailItem;
        }

        /// <summary>
        /// The keep-new-items row needs a one-way direction with OverrideDestinationChanges set.
        /// For Both, OnlyCategoriesSync and OnlyContactGroupsSync it is hidden whatever that flag
        /// holds.
        /// </summary>
        private void setOverrideDestinationVisiblity()
        {
            if (EditProfile.SyncProperties.Direction == SyncDirection.FromDbToOutlook
                || EditProfile.SyncProperties.Direction == SyncDirection.FromOutlookToDb)
            {
                keepNewItemsOnDestinationeditorRow.Visible = EditProfile.SyncProperties.OverrideDestinationChanges;
            }
            else
            {
                keepNewItemsOnDestinationeditorRow.Visible = false;
            }
        }

        private void setReinsertionVisibility()
        {
            // Each reinsertion row appears only in two-way sync when deletes toward one side are
            // suppressed. For example, Direction Both with SuppressDeleteToOutlook true shows the
            // DB row. The same flag with FromDbToOutlook shows neither row.
            reinsertionDeletesFromDbRow.Visible = EditProfile.SyncProperties.SuppressDeleteToOutlook
                                                  && EditProfile.SyncProperties.Direction == SyncDirection.Both;

            reinsertionDeletesFromOutlookRow.Visible = EditProfile.SyncProperties.SuppressDeleteToDb
                                                       && EditProfile.SyncProperties.Direction == SyncDirection.Both;
        }

        private void setContactGroupSyncVisibility()
        {
            // The nested category and the write-all row both follow ContactGroupSyncEnabled, so
            // they appear and disappear together.
            contactGroupSyncNestedCategory.Visible = EditProfile.SyncProperties.ContactGroupSyncEnabled;

            contactGroupSyncWriteAllNewRow.Visible = EditProfile.SyncProperties.ContactGroupSyncEnabled;
        }

        private void setSyncPropertiesVisibility()
        {
            setOverrideDestinationVisiblity();
            setReinsertionVisibility();
            setContactGroupSyncVisibility();

            // Everything the switch may hide is first reset to visible and the Exchange hint is
            // restored. Without this, rows hidden for an earlier direction would stay hidden after
            // the user picks another one. The switch then hides what the chosen direction leaves
            // out.
            outlookDeleteFlagRow.Visible = true;
            userPropertyAddMethodRow.Visible = true;

            outlookConnectionLabelControl.Text = Resources.ExchangeConnectionHint;
            outlookOptionsLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            tableCategoryRow.Visible = true;
            ewsFilterCategoryRow.Visible = true;
            generalCategoryRow.Visible = true;
            contactGroupSyncCategory.Visible = true;
            categorySyncCategoryRow.Visible = true;

            // A direction not listed here leaves the conflict row, the override row and the four
            // behaviour columns as the previous call set them.
            switch (EditProfile.SyncProperties.Direction)
            {
                // Two-way sync shows the conflict-resolution row instead of the override row, and
                // both pairs of direction columns.
                case SyncDirection.Both:
                    conflictResolveMethodEditorRow.Visible = true;
                    overrideDestinationChangeseditorRow.Visible = false;

                    colToDbBehaviour.Visible = true;
                    colToOutlookBehaviour.Visible = true;
                    colToDbBehaviour1.Visible = true;
                    colToOutlookBehaviour1.Visible = true;

                    break;
                // Only the to-DB columns stay. This case also hides the Outlook delete-flag and
                // user-property-add rows, which stay visible for every other direction.
                case SyncDirection.FromOutlookToDb:
                    conflictResolveMethodEditorRow.Visible = false;
                    overrideDestinationChangeseditorRow.Visible = true;

                    colToDbBehaviour.Visible = true;
                    colToOutlookBehaviour.Visible = false;
                    colToDbBehaviour1.Visible = true;
                    colToOutlookBehaviour1.Visible = false;

                    outlookDeleteFlagRow.Visible = false;
                    userPropertyAddMethodRow.Visible = false;

                    break;
                case SyncDirection.FromDbToOutlook:
                    conflictResolveMethodEditorRow.Visible = false;
                    overrideDestinationChangeseditorRow.Visible = true;

                    colToDbBehaviour.Visible = false;
                    colToOutlookBehaviour.Visible = true;
                    colToDbBehaviour1.Visible = false;
                    colToOutlookBehaviour1.Visible = true;

                    break;
                // Category-only sync hides the Outlook options group and the contact-group
                // category. It also replaces the Exchange connection hint with the general one.
                case SyncDirection.OnlyCategoriesSync:
                    conflictResolveMethodEditorRow.Visible = false;
                    overrideDestinationChangeseditorRow.Visible = false;
                    outlookOptionsLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    outlookConnectionLabelControl.Text = Resources.ConnectionHint;
                    contactGroupSyncCategory.Visible = false;

                    break;
                // Contact-group-only sync hides the options group and the table, EWS filter,
                // general and category-sync rows. Unlike the category-only case, it keeps the
                // Exchange hint and the contact-group category.
                case SyncDirection.OnlyContactGroupsSync:
                    conflictResolveMethodEditorRow.Visible = false;
                    overrideDestinationChangeseditorRow.Visible = false;
                    outlookOptionsLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    tableCategoryRow.Visible = false;
                    ewsFilterCategoryRow.Visible = false;
                    generalCategoryRow.Visible = false;
                    categorySyncCategoryRow.Visible = false;

                    break;
            }

            // Each suppress row is hidden only for the one-way direction that never writes to its
            // side. To-DB rows disappear for FromDbToOutlook, and to-Outlook rows for
            // FromOutlookToDb. All six stay visible for Both and the two only-sync modes.
            suppressDeleteToDbRow.Visible = !(EditProfile.SyncProperties.Direction == SyncDirection.FromDbToOutlook);
            suppressInsertToDbRow.Visible = !(EditProfile.SyncProperties.Direction == SyncDirection.FromDbToOutlook);
            suppressUpdateToDbRow.Visible = !(EditProfile.SyncProperties.Direction == SyncDirection.FromDbToOutlook);

            suppressDeleteToOutlookRow.Visible = !(EditProfile.SyncProperties.Direction == SyncDirection.FromOutlookToDb);
            suppressInsertToOutlookRow.Visible = !(EditProfile.SyncProperties.Direction == SyncDirection.FromOutlookToDb);
            suppressUpdateToOutlookRow.Visible = !(EditProfile.SyncProperties.Direction == SyncDirection.FromOutlookToDb);

            // The category suppress row is hidden for both only-sync modes and shown for the three
            // regular directions.
            suppressToCategoryRow.Visible = EditProfile.SyncProperties.Direction != SyncDirection.OnlyCategoriesSync
                                            && !(EditProfile.SyncProperties.Direction == SyncDirection.OnlyContactGroupsSync);
        }

        /// <summary>
        /// Hides and collapses all three logon categories first, then shows and expands only the
        /// one that matches the logon method. Switching logon therefore never leaves an old
        /// category open. A logon method outside the three leaves all of them hidden.
        /// </summary>
        private void setOutlookPropertyGridVisibility()
        {
            //Outlook
            outlookCategoryRow.Visible = false;
            outlookCategoryRow.Expanded = false;

            //Ews
            ewsCategoryRow.Visible = false;
            ewsCategoryRow.Expanded = false;

            //Outlook en Ews
            exchangeCategoryRow.Visible = false;
            exchangeCategoryRow.Expanded = false;

            //Nooit zichtbaar
            principalNameEditorRow.Visible = false;
            httpProxyServerEditorRow.Expanded = false;

            if (EditProfile.OutlookConnection.Logon == LogonMethod.ExchangeMailboxLogon)
            {
                exchangeCategoryRow.Visible = true;
                exchangeCategoryRow.Expanded = true;
            }

            if (EditProfile.OutlookConnection.Logon == LogonMethod.OutlookProfileLogon)
            {
                outlookCategoryRow.Visible = true;
                outlookCategoryRow.Expanded = true;
            }

            if (EditProfile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon)
            {
                ewsCategoryRow.Visible = true;
                ewsCategoryRow.Expanded = true;
            }
        }

        private void setOutlookFolderGridVisibility()
        {
            // Rows depend on the RDO folder method. DefaultFolder shows only the default folder,
            // and SubFolder adds the sub-folder name. UseSharedFolder adds the shared mailbox row,
            // and FolderId shows only the folder path.
            defaultFolderEditorRow.Visible =
                EditProfile.RdoFolder.FolderMethod == FolderResolveMethod.DefaultFolder
                || EditProfile.RdoFolder.FolderMethod == FolderResolveMethod.SubFolder
                || EditProfile.RdoFolder.FolderMethod == FolderResolveMethod.UseSharedFolder;

            subFolderNameEditorRow.Visible = EditProfile.RdoFolder.FolderMethod == FolderResolveMethod.SubFolder;
            folderPathEditorRow.Visible = EditProfile.RdoFolder.FolderMethod == FolderResolveMethod.FolderId;
            exchangeMailboxSharedRow.Visible = EditProfile.RdoFolder.FolderMethod == FolderResolveMethod.UseSharedFolder;
        }

        private void setDbWebOrSqlVisibility()
        {
            // The combo box value wins over the saved profile setting whenever it holds a
            // DbConnectionMethod. A null or differently typed EditValue fails the is-check, and
            // the profile value is used instead.
            var currentDbConnectionMethod = EditProfile.DbConnectionMethod;
            if (dbConnectionMethodComboBoxEdit.EditValue is DbConnectionMethod)
                currentDbConnectionMethod = (DbConnectionMethod)dbConnectionMethodComboBoxEdit.EditValue;

            // SQL and WebService each show two groups, and SharePoint and Ldap one each. Any other
            // method hides all six groups.
            sqlDataSourceLayoutControlGroup.Visibility = (currentDbConnectionMethod == DbConnectionMethod.SQL) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            sqlUpdatingLayoutControlGroup.Visibility = (currentDbConnectionMethod == DbConnectionMethod.SQL) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            dbWebServiceLayoutControlGroup.Visibility = (currentDbConnectionMethod == DbConnectionMethod.WebService) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            webserviceUpdatingLayoutControlGroup.Visibility = (currentDbConnectionMethod == DbConnectionMethod.WebService) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            dbSharePointLayoutControlGroup.Visibility = (currentDbConnectionMethod == DbConnectionMethod.SharePoint) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            dbLdapLayoutControlGroup.Visibility = (currentDbConnectionMethod == DbConnectionMethod.Ldap) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        private void dynProfileLinkedDbConnectionBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Makes the profile a parent dynamic profile fed by a linked DB connection, then
            // reruns the visibility setter and refreshes the grid. Unlike the other source
            // handlers, this one has no license check and does not call ResetResolveState.
            EditProfile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
            EditProfile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.LinkedDbConnection;

            setDynamicProfileVisibility();
            dynamicProfilePropertyGridControl.CloseEditor();
            dynamicProfilePropertyGridControl.Refresh();
        }

        private void showDynDatabaseConfigButton_Click(object sender, EventArgs e)
        {
            // Only the linked-DB and multi-source types have a dialog here. For any other control
            // table type the click does nothing.
            if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.LinkedDbConnection)
            {
                showDynDataConnectionDialog();
            }
            else if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.MultiDataSource)
            {
                showDynMultiDataConnectionDialog();
            }
        }

        private void showDynLdapConfigButton_Click(object sender, EventArgs e)
        {
            var ldapConnectionDialog = new LdapConnectionDialog(EditProfile, true);
            ldapConnectionDialog.ShowDialog();
        }

        private void showDbWebServiceConfigButton_Click(object sender, EventArgs e)
        {
            // The dialog gets the DynInitRequest object itself, and its result is not read
            // afterwards.
            var webServiceConnectionDialog = new DbWebServicePropertiesDialog(EditProfile.DbWebService.DynInitRequest);
            webServiceConnectionDialog.ShowDialog();
        }

        private void showGetDynamicDataItemsConfigButton_Click(object sender, EventArgs e)
        {
            // Same pattern for the get-items request: the dialog receives the request object
            // together with its WebRequestType and a null third argument.
            GetItemsPropertiesDialog webServiceConfigDialog = new GetItemsPropertiesDialog(EditProfile.DbWebService.DynDataGetItemsRequest, WebRequestType.DynDataGetItemsRequest, null);
            webServiceConfigDialog.ShowDialog();
        }

        private void addMgtDataItemButton_Click(object sender, EventArgs e)
        {
            // Adds a new control item through the binding source behind controlTableGridView.
            controlItemBindingSource.AddNew();
        }

        private void removeMgtDataItemButton_Click(object sender, EventArgs e)
        {
            controlTableGridView.DeleteSelectedRows();
        }

        private void refreshDynDateColumnsButton_Click(object sender, EventArgs e)
        {
            setDynProfileColumnsVisibility(false);
        }

        private void dynProfileLdapRequestBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // LDAP as a dynamic source is an enterprise feature. In other editions a warning is
            // shown and the profile is left unchanged.
            if (!LicenseInfo.UniqueInstance.IsEnterpriseEdition)
            {
                XtraMessageBox.Show(Resources.FeatureNotAvailable, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            EditProfile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
            EditProfile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.Ldap;

            setDynamicProfileVisibility();
            dynamicProfilePropertyGridControl.CloseEditor();
            dynamicProfilePropertyGridControl.Refresh();
        }

        private void dynProfileWebServiceBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!LicenseInfo.UniqueInstance.IsEnterpriseEdition)
            {
                XtraMessageBox.Show(Resources.FeatureNotAvailable, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            EditProfile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
            EditProfile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.Webservice;

            setDynamicProfileVisibility();
            dynamicProfilePropertyGridControl.CloseEditor();
            dynamicProfilePropertyGridControl.Refresh();
        }

        private void dynProfileAdGroupBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (LicenseInfo.UniqueInstance.IsEnterpriseEdition == false)
            {
                XtraMessageBox.Show(Resources.FeatureNotAvailable, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            EditProfile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
            // ResetResolveState is called only here and in the multi-source handler. Here the grid
            // is also closed and refreshed before the visibility setter runs, the reverse of the
            // LDAP and web-service handlers.
            EditProfile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.AdGroupSearchResult;
            EditProfile.DynamicProfileSettings.ResetResolveState();

            dynamicProfilePropertyGridControl.CloseEditor();
            dynamicProfilePropertyGridControl.Refresh();

            setDynamicProfileVisibility();
        }

        private void adGroupButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // Commits any value still being edited in the grid, so the AD group name and
                // options read below are the current ones.
                dynamicProfilePropertyGridControl.CloseEditor();

                // Property names are passed only when AdUseOnlyConfiguredProperties is set;
                // otherwise null is passed. Any exception from the lookup or the preview is shown
                // in an error box and goes no further.
                var menberDataTable = AdHelper.GetGroupMembers(EditProfile.DynamicProfileSettings.AdGroupName, EditProfile.DynamicProfileSettings.AdUseOnlyConfiguredProperties ? EditProfile.DynamicProfileSettings.AdPropertyNames : null, EditProfile.DynamicProfileSettings.AdGroupMemberTextReplacements);

                var previewDataGridDialog = new PreviewDataGridDialog(menberDataTable);
                previewDataGridDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void vGridControl1_RecordUpdated(object sender, DevExpress.XtraVerticalGrid.Events.RecordObjectEventArgs e)
        {
            // Rebuilds the management data grid whenever a record in the vertical grid is updated.
            updateMgtDynDataGrid();
        }

        private void editMgtDynFieldNamesButton_Click(object sender, EventArgs e)
        {
            EditMgtDynFieldsDialog editMgtDynFieldsDialog = new EditMgtDynFieldsDialog(EditProfile.DynamicProfileSettings.MgtDynDataFields);
            editMgtDynFieldsDialog.ShowDialog();
            // Runs whatever the dialog result is, so edits the dialog made to MgtDynDataFields are
            // reflected either way.
            updateMgtDynDataGrid();
        }

        private void dynProfileMultiDbBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!LicenseInfo.UniqueInstance.IsEnterpriseEdition)
            {
                XtraMessageBox.Show(Resources.FeatureNotAvailable, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Needs both the enterprise license and a Yes on the confirmation; No leaves the
            // settings unchanged. Unlike the other handlers, this path refreshes the grid without
            // closing the active editor first.
            if (XtraMessageBox.Show(Resources.DynamicMultiDataSource, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                EditProfile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
                EditProfile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.MultiDataSource;
                EditProfile.DynamicProfileSettings.ResetResolveState();

                dynamicProfilePropertyGridControl.Refresh();

                setDynamicProfileVisibility();
            }
        }

        private void showDynMultiDataConnectionDialog()
        {
            DynamicControlMultiDataSourcesDialog controlMultiDataSourcesDialog = new DynamicControlMultiDataSourcesDialog(EditProfile.DynamicProfileSettings.MultiDataSourceItems);
            controlMultiDataSourcesDialog.ShowDialog();

            // Runs after the dialog closes, whatever its result, so the grid shows the current
            // MultiDataSourceItems.
            dynamicProfilePropertyGridControl.CloseEditor();
            dynamicProfilePropertyGridControl.Refresh();
        }

        private void selectCmdCheckButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // The editor is committed before the SQL form opens, so the form gets the profile
                // with the latest grid value. The grid is refreshed afterwards to show anything
                // the form changed, and any exception is shown in an error box.
                dynamicProfilePropertyGridControl.CloseEditor();
                DynDataSelectSqlForm dataSelectSqlForm = new DynDataSelectSqlForm(EditProfile);
                dataSelectSqlForm.ShowDialog();
                dynamicProfilePropertyGridControl.Refresh();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
