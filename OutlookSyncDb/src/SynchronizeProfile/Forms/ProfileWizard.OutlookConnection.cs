/*
 * Builds the profile wizard and handles its Outlook-side connection settings: creating the form
 * for a new or existing profile, unlocking, resetting sync state, and filling EWS, OAuth and RDO
 * connection and folder properties. The constructor sets initInProgress before
 * InitializeComponent, and OnShown clears it, so change handlers that check the flag ignore events
 * raised while the controls are being set up. Handlers write their results directly into
 * EditProfile.OutlookConnection, EwsFolder or RdoFolder, then refresh the property grids so the
 * new values appear. Most network actions report exceptions in a message box instead of throwing.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using Infralution.Licensing;
using Microsoft.Exchange.WebServices.Autodiscover;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Identity.Client;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Rdo;
using Redemption;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Threading.Tasks;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraWizard;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : XtraForm
    {
        /// <summary>
        /// These flags mark the table list and the table field list as needing a reload from the
        /// database. loadTablesToTablesBindingSource clears the first after a successful load, and
        /// the SQL case of the field loader queries only while the second is set.
        /// </summary>
        private bool dbTableListNeedsUpdate = true;
        private bool dbTableFieldsNeedsUpdate = true;

        #region Constructors

        /// <summary>
        /// A null profile starts a new one with the default name and default sync-state settings;
        /// otherwise the given profile is edited in place. Lookup lists are filled before the
        /// bindings are set up. For an existing profile, the table list is seeded from the saved
        /// selection and the attachment columns are filled before visibility is worked out.
        /// </summary>
        public ProfileWizard(Profile profile, string[] groupNames)
        {
            initInProgress = true;
            InitializeComponent();

            svgImageCollectionSmall.ImageSize = new Size(16, 16);
            svgImageCollectionLarge.ImageSize = new Size(32, 32);

            // Recorded once here; it decides the defaults below and whether the saved tables are
            // preloaded.
            isNewProfile = profile == null;

            groupNameTextEdit.Properties.Items.Clear();
            if (groupNames != null && groupNames.Length > 0)
                groupNameTextEdit.Properties.Items.AddRange(groupNames);

            // Confidential-client app ids and cached OAuth accounts are optional. Any failure,
            // including one from the blocking GetAccountsAsync().Result, is ignored and leaves the
            // combos partly or completely empty.
            try
            {
                oAuthCcAppIdComboBox.Items.AddRange(AppSettings.Default.ConfidentialClientAppConfigs.Select(x => x.Id).ToArray());
                graphOAuthAccountComboBox.Items.AddRange(OAuthHelper.GraphPublicClientApp.GetAccountsAsync().Result.Select(x => x.Username).ToArray());
            }
            catch (Exception)
            {
            }

            // The None entry carries the value -1, and the auto-mode entry uses AutoModeIndex; one
            // entry per configured category group follows below.
            categorySyncGroupImageComboBox.Items.Add(Resources.None, -1, 0);
            categorySyncGroupImageComboBox.Items.Add(Resources.CategoriesAutoMode, CategoriesSync.CategoriesSyncProperties.AutoModeIndex, 0);

            timePartBaseImageComboBoxEdit.Properties.Items.AddEnum<TimePartBase>();

            selectedTemplateComboBoxEdit.Properties.Items.AddRange(Enum.GetValues(typeof(ProfileTemplateKind)));

            foreach (var grp in AppSettings.Default.CategoriesSyncProperties.CategoryGroups)
            {
                categorySyncGroupImageComboBox.Items.Add(grp.Name, grp.Index, 0);
            }

            fillTimeZones();
            helpProvider1.HelpNamespace = Constants.HelpFilePath;

            if (isNewProfile)
            {
                EditProfile = new Profile { ProfileName = Resources.NewProfilename };
                syncProfileWizardControl.Text = Resources.WizardHeaderNewProfile;
                EditProfile.SetDefaultSyncStateDbSettings();
                // New profiles start with the second visibility choice selected, existing profiles
                // with the first.
                stdFieldsVisibilityComboBox.SelectedIndex = 1;
            }
            else
            {
                EditProfile = profile;
                syncProfileWizardControl.Text = string.Format(Resources.WizardHeaderProfileName, profile.ProfileName);
                stdFieldsVisibilityComboBox.SelectedIndex = 0;
            }

            // intializePropertiesBinding runs only after EditProfile has been assigned in both
            // branches.
            intializePropertiesBinding();

            if (!isNewProfile)
            {
                loadCurrentTableToTableList();
                fillAttachmentTableColumns();
            }

            initVisibility();
        }

        /// <summary>
        /// Opens the wizard for a new profile, offering the given group names.
        /// </summary>
        public ProfileWizard(string[] groupNames) : this(null, groupNames)
        {
        }

        /// <summary>
        /// Opens the wizard for a new profile with no group names offered.
        /// </summary>
        public ProfileWizard() : this(null, new string[] { })
        {
        }

        /// <summary>
        /// initInProgress is cleared only when the form is first shown, so change events raised by
        /// binding and layout during construction are ignored by handlers that check it.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            initInProgress = false;
        }

        #endregion

        private void unlockEditingButton_Click(object sender, EventArgs e)
        {
            var unlockDialog = new ConfirmUnlockDialog();
            // The confirmation dialog is skipped when NoProfileUnlockWarning is set; in either
            // case the unlock is written to the profile log with the ProfileUnlock event id.
            if (AppSettings.Default.NoProfileUnlockWarning || unlockDialog.ShowDialog() == DialogResult.OK)
            {
                setControlsDependentIsAlreadySynchronized(true);
                EditProfile.LogWriter.WriteWithRef(string.Format(Resources.ProfileUnlock, EditProfile.ProfileName), EventIdType.ProfileUnlock, null);
            }
        }

        private void showPwCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (!initInProgress)
            {
                // A PasswordChar of '\0' shows the text in plain form, and '*' masks it again.
                if (showPwCheckEdit.Checked)
                    passwordTextEdit.Properties.PasswordChar = '\0';
                else
                    passwordTextEdit.Properties.PasswordChar = '*';
            }
        }

        #region state reset
        /// <summary>
        /// After confirmation, deletes the profile's sync state, switches the controls to the
        /// not-yet-synchronized state and sets StateHasReset for the caller; any failure is only
        /// shown to the user.
        /// </summary>
        private void resetStateButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (XtraMessageBox.Show(Resources.ResetProfileQuestion, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    EditProfile.DeleteSyncState(true);
                    setControlsDependentIsAlreadySynchronized(false);
                    StateHasReset = true;
                    XtraMessageBox.Show(Resources.StatusMovedBackSuccessfully,
                        Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region EWS
        private void ewsPublicFolderMailboxButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            getXHeader(true);
        }

        /// <summary>
        /// Uses Autodiscover to fill EWS public folder settings for an address the user enters.
        /// With forContent false, it reads PublicFolderInformation and InternalRpcClientServer into
        /// EwsAnchorMailbox and EwsPublicFolderMailboxHierarchical. With forContent true, it builds
        /// the public folder mailbox address from the stored mailbox GUID and resolves its SMTP
        /// address into EwsPublicFolderMailbox. Certificate validation follows the profile's check
        /// method during the call and is restored in finally.
        /// </summary>
        private void getXHeader(bool forContent)
        {
            var cur = Cursor.Current;

            //public folder search by subfolder name requires that the user has already selected a certain public folder to find the XAnchorMailbox
            if (((EditProfile.EwsFolder.FolderMethod != FolderResolveMethodEws.PublicSubFolder && EditProfile.EwsFolder.FolderMethod != FolderResolveMethodEws.FolderId) || string.IsNullOrEmpty(EditProfile.EwsFolder.PfMailboxServerGuid)) && forContent)
            {
                // Reached when forContent is true and either the folder method is neither
                // PublicSubFolder nor FolderId or no mailbox GUID is stored; the hierarchy lookup
                // never stops here.
                XtraMessageBox.Show(Resources.MsgChoosePublicFolder, Resources.HeaderChoosePublicFolder, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                NetHelper.SetSslCertificateValidation(EditProfile.OutlookConnection.EwsCertificateCheckMethod);
                var autoDE = new AutodiscoverEmailAddressDialog();
                if (autoDE.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    var service = new AutodiscoverService();
                    // Redirections are followed only to absolute https URLs; anything else,
                    // including text that cannot be parsed, is refused.
                    service.RedirectionUrlValidationCallback += x => Uri.TryCreate(x, UriKind.Absolute, out var redirectionUri) && redirectionUri.Scheme == Uri.UriSchemeHttps;
                    // Credentials follow the profile's EWS credential type. For an OAuth account,
                    // a token is taken silently from the MSAL cache, and any failure there is
                    // caught below and shown.
                    switch (EditProfile.OutlookConnection.EwsCredentialsType)
                    {
                        case EwsCredentialsType.CurrentWindowsUser:
                            service.UseDefaultCredentials = true;
                            break;
                        case EwsCredentialsType.ExplicitCredentials:
                            service.Credentials = new WebCredentials(EditProfile.OutlookConnection.EwsUsernameResolved, EditProfile.OutlookConnection.EwsPasswordResolved, EditProfile.OutlookConnection.EwsDomainResolved);
                            break;
                        case EwsCredentialsType.OAuthAccount:
                            var account = OAuthHelper.EwsPublicClientApp.GetAccountAsync(EditProfile.OutlookConnection.EwsOAuthAccountId).Result;
                            var result = OAuthHelper.EwsPublicClientApp.AcquireTokenSilent(OAuthHelper.EwsScopes, account)
                                .WithAuthority(AadAuthorityAudience.AzureAdMultipleOrgs, false)
                                .ExecuteAsync().Result;
                            service.Credentials = new OAuthCredentials(result.AccessToken);
                            break;
                        case EwsCredentialsType.OAuthConfidentialClientApp:
                            service.Credentials = OAuthHelper.GetOAuthCredentialsAsApp(EditProfile.OutlookConnection.EwsOAuthCcAppIdResolved);
                            break;
                    }

                    var primSmtp = autoDE.EmailAddress;

                    if (!forContent)
                    {
                        var xresp = GetUserSettings(service, primSmtp, 3, UserSettingName.PublicFolderInformation,
                            UserSettingName.InternalRpcClientServer);

                        // Both settings are formatted through string interpolation, so a null
                        // value becomes an empty string.
                        EditProfile.OutlookConnection.EwsAnchorMailbox = $"{xresp.Settings[UserSettingName.PublicFolderInformation]}";
                        EditProfile.OutlookConnection.EwsPublicFolderMailboxHierarchical = $"{xresp.Settings[UserSettingName.InternalRpcClientServer]}";
                    }
                    else
                    {
                        var pfMailboxSmtp = EditProfile.EwsFolder.PfMailboxServerGuid + "@" + System.Text.RegularExpressions.Regex.Match(primSmtp, "(?<=@).+").Value;
                        var xresp = GetUserSettings(service, pfMailboxSmtp, 3, UserSettingName.AutoDiscoverSMTPAddress);
                        EditProfile.OutlookConnection.EwsPublicFolderMailbox = $"{xresp.Settings[UserSettingName.AutoDiscoverSMTPAddress]}";
                    }
                }
                // This also runs when the address dialog is cancelled, closing any open editor and
                // redrawing every property.
                outlookPropertyGridControl.CloseEditor();
                outlookPropertyGridControl.RefreshAllProperties();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The default SSL settings are restored after the lookup, whether it succeeded or
                // not.
                NetHelper.SetSslSettings();
                Cursor.Current = cur;
            }
        }

        private void ewsPublicFolderMailboxHierachicalButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            getXHeader(false);
        }

        /// <summary>
        /// On OK, copies the wizard's result into the profile as an EWS logon with explicit
        /// credentials, a service URL and redirection ignored; keep-alive is turned on only for
        /// Exchange 2010 or later. Dependent visibility is recomputed even when the wizard is
        /// cancelled.
        /// </summary>
        private void ewsConnectionWizardButton_Click(object sender, EventArgs e)
        {
            var wizard = new EwsAutodiscoverWizard();
            if (wizard.ShowDialog() == DialogResult.OK)
            {
                var res = wizard.EwsConnectionResult;
                EditProfile.OutlookConnection.Logon = LogonMethod.ExchangeWebServiceLogon;
                EditProfile.OutlookConnection.EwsUseServiceUrl = true;
                EditProfile.OutlookConnection.MyEwsServerVersion = res.EwsServerVersion;
                EditProfile.OutlookConnection.EwsServiceUrl = res.EwsServiceUrl;
                EditProfile.OutlookConnection.EwsPassword = res.EwsPassword;
                EditProfile.OutlookConnection.EwsDomain = res.EwsDomain;
                EditProfile.OutlookConnection.EwsAutodiscoverEmailAddress = res.EwsAutodiscoverEmailAddress;
                EditProfile.OutlookConnection.EwsUsername = res.EwsUsername;
                EditProfile.OutlookConnection.EwsCredentialsType = EwsCredentialsType.ExplicitCredentials;
                EditProfile.OutlookConnection.EwsCertificateCheckMethod = res.SslMethod;
                EditProfile.OutlookConnection.EwsIgnoreRedirection = true;
                EditProfile.OutlookConnection.EwsKeepAlive = res.EwsServerVersion >= MyExchangeVersion.Exchange2010;
            }

            setConnectorDependVisibility();
            setOutlookPropertyGridVisibility();
            setEwsVisibility();
            setFolderGridViewVisibility();
            outlookPropertyGridControl.Refresh();
        }

        /// <summary>
        /// Signs in interactively with account selection. If an account comes back, sets the
        /// profile to EWS with OAuth account credentials, a fixed service URL and Exchange 2013
        /// SP1, stores the account id and uses the account's user name as anchor mailbox.
        /// Visibility is recomputed afterwards in every case.
        /// </summary>
        private async void Office365OAuthConfigButton_Click(object sender, EventArgs e)
        {
            try
            {
                var result = await OAuthHelper.EwsPublicClientApp.AcquireTokenInteractive(OAuthHelper.EwsScopes)
                    .WithAuthority(AadAuthorityAudience.AzureAdMultipleOrgs, false)
                    .WithPrompt(Prompt.SelectAccount)
                    .ExecuteAsync();

                if (result.Account != null)
                {
                    EditProfile.OutlookConnection.Logon = LogonMethod.ExchangeWebServiceLogon;
                    EditProfile.OutlookConnection.EwsUseServiceUrl = true;
                    EditProfile.OutlookConnection.MyEwsServerVersion = MyExchangeVersion.Exchange2013_SP1;
                    EditProfile.OutlookConnection.EwsServiceUrl = "https://outlook.office365.com/ews/exchange.asmx";
                    EditProfile.OutlookConnection.EwsCredentialsType = EwsCredentialsType.OAuthAccount;
                    EditProfile.OutlookConnection.EwsCertificateCheckMethod = SslCheckMethod.Default;
                    EditProfile.OutlookConnection.EwsIgnoreRedirection = true;
                    EditProfile.OutlookConnection.EwsKeepAlive = true;

                    EditProfile.OutlookConnection.EwsOAuthAccountId = result.Account.HomeAccountId.Identifier;
                    EditProfile.OutlookConnection.EwsAnchorMailbox = result.Account.Username;
                }
            }
            catch (Exception ex)
            {
                // A cancelled sign-in is not shown: an MsalClientException with code
                // authentication_canceled, found as the inner exception or as the exception
                // itself. The inner exception is tested when there is one, so the outer one is
                // checked only when it has none.
                if (!((ex.InnerException ?? ex) is MsalClientException inner && inner.ErrorCode == "authentication_canceled"))
                {
                    XtraMessageBox.Show(LogWriter.GetErrorDescription(ex), Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            setConnectorDependVisibility();
            setOutlookPropertyGridVisibility();
            setEwsVisibility();
            setFolderGridViewVisibility();
            outlookPropertyGridControl.Refresh();
        }

        /// <summary>
        /// After an interactive sign-in, replaces only the stored OAuth account id; the open editor
        /// is closed before the sign-in starts, and the grid is refreshed even if the sign-in
        /// fails.
        /// </summary>
        private async void oAuthAccountIdButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            outlookPropertyGridControl.CloseEditor();

            try
            {
                var result = await OAuthHelper.EwsPublicClientApp.AcquireTokenInteractive(OAuthHelper.EwsScopes)
                    .WithAuthority(AadAuthorityAudience.AzureAdMultipleOrgs, false)
                    .WithPrompt(Prompt.SelectAccount)
                    .ExecuteAsync();

                if (result.Account != null)
                {
                    EditProfile.OutlookConnection.EwsOAuthAccountId = result.Account.HomeAccountId.Identifier;
                }
            }
            catch (Exception ex)
            {
                if (!((ex.InnerException ?? ex) is MsalClientException inner && inner.ErrorCode == "authentication_canceled"))
                {
                    XtraMessageBox.Show(LogWriter.GetErrorDescription(ex), Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            outlookPropertyGridControl.Refresh();
        }
        #endregion

        #region outlook connection
        /// <summary>
        /// Tests the configured connector. For RDO it opens a session and, on Exchange 2007 or
        /// later, shows a warning hint instead of the success message. For EWS it syncs at most one
        /// Inbox item id to prove the service answers, then names the user according to the
        /// credential type, with '#' for any type not listed.
        /// </summary>
        private void checkOutlookConnectionButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Rdo)
                {
                    var s = RdoConnector.GetSession(EditProfile.OutlookConnection);
                    if (RdoConnector.IsExchangeVersion2007OrHigher(s))
                    {
                        XtraMessageBox.Show(Resources.Exchange2007OrHigherHint,
                            Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        XtraMessageBox.Show(
                            string.Format(Resources.MAPISessionForX0IsSuccessfullyConnected,
                                s.CurrentUser.Name),
                            Resources.MsgBoxHint, MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                }
                else if (EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews)
                {
                    var service = EwsConnector.GetService(EditProfile.OutlookConnection);
                    // PropertySet.IdOnly with a maximum of one item keeps the test request small;
                    // the result itself is discarded.
                    service.SyncFolderItems(WellKnownFolderName.Inbox, PropertySet.IdOnly, null, 1, SyncFolderItemsScope.NormalItems, null);
                    var username =  EditProfile.OutlookConnection.EwsCredentialsType == EwsCredentialsType.CurrentWindowsUser ? WindowsIdentity.GetCurrent().Name : EditProfile.OutlookConnection.EwsCredentialsType == EwsCredentialsType.ExplicitCredentials ? EditProfile.OutlookConnection.EwsUsernameResolved : EditProfile.OutlookConnection.EwsCredentialsType == EwsCredentialsType.OAuthAccount ? EditProfile.OutlookConnection.EwsOAuthAccountIdDisplay : "#";
                    XtraMessageBox.Show(string.Format(Resources.SuccessfullyConnectedToURLX0, service.Url, username), Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(LogWriter.GetErrorDescription(ex), Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        private void outlookPropertyGridControl_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Outlook profiles are loaded lazily the first time the profile-name row receives
            // focus, not during construction.
            if (!initInProgress && e.Row == outlookProfileNameEditorRow && !outlookProfileListIsFilled)
            {
                fillOutlookProfiles();
            }
        }

        private void ewsFolderPropertyGridControl_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (!initInProgress)
            {
                setEwsFolderVisibility();
            }
        }

        private void displayNameButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ewsFolderPropertyGridControl.CloseEditor();

                // The wait cursor is reset before the modal folder picker opens.
                OutlookSyncDb.Ews.PickEwsFolderDialog dlg = new PickEwsFolderDialog(new EwsConnectionProperties(EditProfile.OutlookConnection));
                Cursor.Current = Cursors.Default;
                if(dlg.ShowDialog() == DialogResult.OK)
                {
                    // The chosen folder is bound through a fresh service to read its display name,
                    // unique id and folder class.
                    var fld = Folder.Bind(EwsConnector.GetService(EditProfile.OutlookConnection), dlg.SelectedFolder);
                    EditProfile.EwsFolder.DisplayName = fld.DisplayName;
                    EditProfile.EwsFolder.UniqueId = fld.Id.UniqueId;
                    EditProfile.EwsFolder.PfMailboxServerGuid = dlg.PfMailboxGuid;
                    EditProfile.OutlookConnection.EwsIsPublicFolder = dlg.IsPublicFolder;
                    // Maps the EWS folder class to the default item type; any other class falls
                    // back to mail items, and matching is exact and case-sensitive.
                    EditProfile.EwsFolder.DefaultItemType = fld.FolderClass switch
                    {
                        "IPF.Contact" => OutlookItemType.olContactItem,
                        "IPF.Appointment" => OutlookItemType.olAppointmentItem,
                        "IPF.Journal" => OutlookItemType.olJournalItem,
                        "IPF.StickyNote" => OutlookItemType.olNoteItem,
                        "IPF.Task" => OutlookItemType.olTaskItem,
                        _ => OutlookItemType.olMailItem
                    };
                }
                setEwsFolderVisibility();
                ewsFolderPropertyGridControl.Refresh();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #region RDO

        /// <summary>
        /// Counts how many items in the RDO folder match the current filter so the user can test
        /// it; an empty filter only shows a hint. The editor is closed first so a value still being
        /// typed is committed before FilterText is read.
        /// </summary>
        private void rdoFilterTextMemoExEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            rdoFolderPropertyGridControl.CloseEditor();
            if (!string.IsNullOrEmpty(EditProfile.RdoFolder.FilterText))
            {
                try
                {
                    var rdoCon = new RdoConnector(EditProfile);
                    var items = rdoCon.GetFolder().Items.Restrict(EditProfile.RdoFolder.GetFilterText());
                    XtraMessageBox.Show(string.Format(Resources.FilterCountHint, items.Count),
                        Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
                XtraMessageBox.Show(Resources.NoFilterString, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void selectOutlookFolderButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                rdoFolderPropertyGridControl.CloseEditor();
                // Type.Missing fills each optional COM argument, and the null check below covers a
                // cancelled pick.
                RDOFolder2 selFolder =
                    (RDOFolder2) RdoConnector.GetSession(EditProfile.OutlookConnection).PickFolder(Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                Cursor.Current = Cursors.Default;
                // Lets pending window messages run after the picker closes, before the folder's
                // properties are read.
                Application.DoEvents();
                if (selFolder != null)
                {
                    EditProfile.RdoFolder.FolderPath = selFolder.FolderPath;
                    EditProfile.RdoFolder.EntryId = selFolder.EntryID;
                    EditProfile.RdoFolder.StoreId = selFolder.StoreID;
                    // The store kind and default item type are cast to the local enums by numeric
                    // value.
                    EditProfile.RdoFolder.StoreKind = (StoreKind)selFolder.Store.StoreKind;
                    EditProfile.RdoFolder.DefaultItemType = (OutlookItemType)selFolder.DefaultItemType;
                    EditProfile.RdoFolder.SourceKey = RdoConnector.GetFolderSourceKey(selFolder);
                }
                rdoFolderPropertyGridControl.Refresh();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void rdoFolderPropertyGridControl_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only a change in the folder-method row, once construction is over, recomputes the
            // folder grid's visibility.
            if (!initInProgress && e.Row == folderMethodEditorRow)
            {
                setOutlookFolderGridVisibility();
            }
        }
        #endregion
    }
}
