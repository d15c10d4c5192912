/*
 * Event handlers for a settings form that edits AppSettings.Default through
 * appSettingsBindingSource and reacts to user changes. Simple handlers switch editors or layout
 * items on and off as other values change. Heavier actions, such as moving sync-state databases or
 * migrating to shared settings, run behind a wait form or wait cursor, and the database move saves
 * the settings first. The OAuth handlers pick the MSAL public client app and scopes that belong to
 * the selected tab, run interactive sign-in or account removal, and then reload the account grids.
 * Errors are shown in message boxes, and a sign-in the user cancels is ignored silently.
 */
using TelteZa.Shared;
using TelteZa.SynchronizeProfile.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using Microsoft.Identity.Client;
using OutlookSyncDb.Common;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Log;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// Diese Form enthält die verschiedenen einstellbaren Optionen zu Synchronizer
    /// </summary>
    public partial class OptionsForm : XtraForm
    {
        /// <summary>
        /// Enables the four proxy text editors exactly when checkEdit1 is checked, so they are
        /// greyed out while no proxy is used.
        /// </summary>
        private void setProxySettingsEnabledState()
        {
            if (this.checkEdit1.Checked)
            {   // Proxy
                this.textEdit1.Enabled = true;
                this.textEdit2.Enabled = true;
                this.textEdit3.Enabled = true;
                this.textEdit4.Enabled = true;
            }
            else
            {
                this.textEdit1.Enabled = false;
                this.textEdit2.Enabled = false;
                this.textEdit3.Enabled = false;
                this.textEdit4.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps the proxy editors in step with every change of the check box.
        /// </summary>
        private void checkEdit1_CheckStateChanged(object sender, EventArgs e)
        {
            this.setProxySettingsEnabledState();
        }

        private void logLevelSpinEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Log level 3 or higher shows the database and Outlook item logging options and the
            // log viewer button, while an empty editor (DBNull) or a lower level, e.g. 2, hides
            // all three. The DBNull test must come first, because Convert.ToInt32 throws on
            // DBNull.
            if ((this.logLevelSpinEdit.EditValue != System.DBNull.Value) && (Convert.ToInt32(this.logLevelSpinEdit.EditValue) >= 3))
            {
                this.logDbItemLayoutControlItem.Visibility = LayoutVisibility.Always;
                this.logOutlookItemLayoutControlItem.Visibility = LayoutVisibility.Always;
                this.logViewerButtonLayoutControlItem.Visibility = LayoutVisibility.Always;
            }
            else
            {
                this.logDbItemLayoutControlItem.Visibility = LayoutVisibility.Never;
                this.logOutlookItemLayoutControlItem.Visibility = LayoutVisibility.Never;
                this.logViewerButtonLayoutControlItem.Visibility = LayoutVisibility.Never;
            }
        }

        private void autoUpdateButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the updater with "/configure" followed by this form's window handle. The
                // using block only releases the returned Process object and does not wait for the
                // updater to exit, and a null return from Process.Start is simply skipped.
                using (Process.Start(Constants.UpdaterPath, string.Format("/configure {0}", this.Handle)))
                {
                }
            }
            catch (Exception ex)
            {
                // A failure to start the updater, for example a missing executable, is reported to
                // the user and nothing else happens.
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void setToSharedFolderButton_Click(object sender, EventArgs e)
        {
            // Points the profile folder at the shared profile folder. ResetBindings then makes
            // the bound editors show the changed value.
            AppSettings.Default.ProfilesPath = OutlookSyncDb.SynchronizeProfile.Profile.SharedProfileFolder;
            this.appSettingsBindingSource.ResetBindings(false);
        }
        private void configureSyncStateConnectionButton_Click(object sender, EventArgs e)
        {
            // Both stored connection strings are decrypted with the same key before they go to the
            // dialog, together with the MDF path and the two flags.
            ConfigureSyncStateConnectionDialog dialog = new ConfigureSyncStateConnectionDialog(TelteZa.Shared.Serializer.Decrypt(AppSettings.Default.CommonSyncStateConnectionStringEncrypted, Profile.SyncStateConnStringPw),
                                                                                                TelteZa.Shared.Serializer.Decrypt(AppSettings.Default.SyncStateConnectionStringEncrypted, Profile.SyncStateConnStringPw),
                                                                                                AppSettings.Default.MdfFilePath,
                                                                                                AppSettings.Default.UseMdfForSyncState,
                                                                                                AppSettings.Default.UseCommonSyncStateDb);
            // Values are written back only on OK, and the connection strings are encrypted again
            // with the same key used for reading. Nothing is saved to disk here.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                AppSettings.Default.SyncStateConnectionStringEncrypted = TelteZa.Shared.Serializer.Encrypt(dialog.ConnString, Profile.SyncStateConnStringPw);
                AppSettings.Default.CommonSyncStateConnectionStringEncrypted = TelteZa.Shared.Serializer.Encrypt(dialog.CommonConnString, Profile.SyncStateConnStringPw);
                AppSettings.Default.UseMdfForSyncState = dialog.UseMdf;
                AppSettings.Default.MdfFilePath = dialog.DbFilePath;
            }
            dialog.Dispose();
        }

        private void moveSyncStateDbsButton_Click(object sender, EventArgs e)
        {
            // After the user agrees, the settings are saved on the UI thread before the worker
            // starts.
            if (XtraMessageBox.Show(Resources.ReadyToMoveQuestion, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                AppSettings.Default.Save();
                this.splashScreenManager1.ShowWaitForm();
                // The form stays disabled until the completed handler runs. This keeps the user
                // from starting the worker a second time, which would throw because RunWorkerAsync
                // does not allow overlapping runs.
                this.Enabled = false;
                this.moveSyncStateBackgroundWorker.RunWorkerAsync();
            }
        }

        private void moveSyncStateBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. The profile list is fetched with the arguments true, false,
            // false, and the mover's count result reaches RunWorkerCompleted through e.Result.
            SyncStateDbMoveCountResult result = SyncStateMover.MoveSyncStateDbs(OutlookSyncDb.SynchronizeProfile.Profile.GetProfileList(true, false, false));
            e.Result = result;
        }

        private void moveSyncStateBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The wait form is closed only if it is still shown, and the form is re-enabled
            // whether the move succeeded or failed.
            if (this.splashScreenManager1.IsSplashFormVisible)
            {
                this.splashScreenManager1.CloseWaitForm();
            }
            this.Enabled = true;
            // An exception thrown in DoWork arrives as e.Error. e.Result is read only on the
            // success path, because reading it after an error re-throws.
            if (e.Error == null)
            {
                XtraMessageBox.Show(((SyncStateDbMoveCountResult)e.Result).ResultText, Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                XtraMessageBox.Show(e.Error.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void sendTestMailButton_Click(object sender, EventArgs e)
        {
            // The previous cursor is restored in finally, even if SendMail throws.
            Cursor currentCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // SendMail reports success as a bool. The body is the test mail text with the
                // application name filled in.
                if (LogWriter.SendMail(string.Format(Resources.TestMailBody, Constants.AppName), Resources.TestMailSubject))
                {
                    XtraMessageBox.Show(Resources.TestMailSuccessMessage, Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    XtraMessageBox.Show(Resources.TestMailNoSuccessMessage, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }
        /// <summary>
        /// As an async void handler, it needs the catch below so that failures after the await are
        /// shown to the user instead of being lost.
        /// </summary>
        private async void useCommonSettings_Toggled(object sender, EventArgs e)
        {
            // Setting wird eventuell durch gesetztes HKey_CURRENT_USER nicht verwendet
            this.copySettingsAndToggleButton.Enabled = !AppSettings.UseCommonSettings;

            if (this.onLoadComplete)
            {   // Wurde der CheckedButton vom Benutzer betätigt?
                // Settings müssen neu geladen werden, da der Pfad geändert wurde

                Cursor currentCursor = Cursor.Current;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Order matters here. Settings are loaded from the new location first, then
                    // the bindings, property grids and text substitutions are refreshed from them,
                    // and the MSAL client apps are rebuilt before loadAccounts reads accounts from
                    // them.
                    AppSettings.Default.Load();
                    this.appSettingsBindingSource.ResetBindings(false);
                    this.bindPropertyGrids();
                    this.bindGlobalTextSubstitutions();
                    OAuthHelper.InitPublicClientApp();
                    await this.loadAccounts();
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = currentCursor;
                }
            }
        }
        private void moveProfilesButton_Click(object sender, EventArgs e)
        {
            this.moveProfiles(false);
        }

        private void profilePathButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The move button is enabled only while the text differs from lastProfilePath, so
            // changing the path back to its previous value disables the button again.
            if (this.lastProfilePath != this.profilePathButtonEdit.Text)
            {   // Benutzer hat Pfad geändert
                this.moveProfilesButton.Enabled = true;
            }
            else
            {
                this.moveProfilesButton.Enabled = false;
            }
        }

        private void unlockJalnorelSettingsButton_Click(object sender, EventArgs e)
        {
            ProfilePasswordDialog dialog = new ProfilePasswordDialog(Resources.UnlockPasswordHint);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Only a matching password enables the three jalnorel layout items. A wrong password
                // or a cancelled dialog leaves them disabled and shows no message.
                if (dialog.Password == "<unlock-password>")
                {
                    this.jalnorelLicServerUrlLayoutControlItem.Enabled = true;
                    this.jalnorelTextSubstitutesGridLayoutControlItem.Enabled = true;
                    this.jalnorelTimeOutLayoutControlItem.Enabled = true;
                }
            }
        }

        private void logViewerButton_Click(object sender, EventArgs e)
        {
            // Opens the log viewer modally and discards its result.
            DebugLogViewerDialog viewerDialog = new DebugLogViewerDialog();
            viewerDialog.ShowDialog();
        }

        private async void editOAuthAccountConsentButton_Click(object sender, EventArgs e)
        {
            await this.acquireTokenAsyncForFocusedUser(true);
        }

        private async void EditOAuthAccountLoginButton_Click(object sender, EventArgs e)
        {
            await this.acquireTokenAsyncForFocusedUser(false);
        }

        /// <summary>
        /// Signs in again the account focused in the grid of the selected tab. If consent is true,
        /// MSAL forces the consent prompt; if false, it forces a fresh login. The username is
        /// passed as login hint so the sign-in starts with that account. The grids are reloaded
        /// only when MSAL returns an account. A cancelled sign-in (authentication_canceled) is
        /// ignored, other MSAL client errors are shown as warnings, and any other exception is
        /// shown as an error.
        /// </summary>
        private async Task acquireTokenAsyncForFocusedUser(bool consent = false)
        {
            try
            {
                GetSelectedAccount(out OAuthDisplayAccount displayAccount, out IPublicClientApplication publicClientApp, out string[] scopes);
                // If no row is focused, or the selected tab is neither OAuth tab, the account is
                // null and nothing happens.
                if (displayAccount != null)
                {
                    AuthenticationResult result = null;
                    if (consent)
                    {
                        result = await publicClientApp.AcquireTokenInteractive(scopes).WithLoginHint(displayAccount.Username).WithPrompt(Prompt.Consent).ExecuteAsync();
                    }
                    else
                    {
                        result = await publicClientApp.AcquireTokenInteractive(scopes).WithLoginHint(displayAccount.Username).WithPrompt(Prompt.ForceLogin).ExecuteAsync();
                    }
                    if (result?.Account != null)
                    {
                        await this.loadAccounts();
                    }
                }
            }
            catch (MsalClientException exception)
            {
                if (exception.ErrorCode != "authentication_canceled")
                {
                    XtraMessageBox.Show(exception.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets all three outputs to null unless the selected tab is the EWS tab or the Graph tab.
        /// For those tabs it pairs the focused grid row with the matching client app and scopes.
        /// The row is cast with "as", so a focused row of another type also yields a null account.
        /// </summary>
        private void GetSelectedAccount(out OAuthDisplayAccount displayAccount, out IPublicClientApplication publicClientApp, out string[] scopes)
        {
            displayAccount = null;
            publicClientApp = null;
            scopes = null;

            if (this.oAuthAccountsTabbedControlGroup.SelectedTabPage == this.ewsOAuthLayoutControlGroup)
            {
                displayAccount = this.oAuthEwsDisplayAccountGridView.GetFocusedRow() as OAuthDisplayAccount;
                publicClientApp = OAuthHelper.EwsPublicClientApp;
                scopes = OAuthHelper.EwsScopes;
            }
            else
            {
                if (this.oAuthAccountsTabbedControlGroup.SelectedTabPage == this.graphOAuthLayoutControlGroup)
                {
                    displayAccount = this.oAuthGraphDisplayAccountGridView.GetFocusedRow() as OAuthDisplayAccount;
                    publicClientApp = OAuthHelper.GraphPublicClientApp;
                    scopes = OAuthHelper.GraphScopes;
                }
            }
        }

        private async void DeleteOAuthAccountButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (XtraMessageBox.Show(Resources.DeleteOAuthAccountQuestion, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    GetSelectedAccount(out OAuthDisplayAccount displayAccount, out IPublicClientApplication publicClientApp, out string[] scopes);
                    if (displayAccount != null)
                    {
                        // The account is looked up by its identifier in the client app.
                        // RemoveAsync then removes it from that app's token cache before both
                        // grids are reloaded.
                        IAccount account = await publicClientApp.GetAccountAsync(displayAccount.Identifier);
                        await publicClientApp.RemoveAsync(account);

                        await this.loadAccounts();
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private async void AddNewOAuthAccountButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.oAuthAccountsTabbedControlGroup.SelectedTabPage == this.ewsOAuthLayoutControlGroup)
                {
                    // A new account signs in with ForceLogin and no login hint, so the user can
                    // pick any account. Only the grid of the current tab is reloaded afterwards.
                    AuthenticationResult result = await OAuthHelper.EwsPublicClientApp.AcquireTokenInteractive(OAuthHelper.EwsScopes).WithPrompt(Prompt.ForceLogin).ExecuteAsync();
                    if (result.Account != null)
                    {
                        await this.loadEwsAccounts();
                    }
                }
                else
                {
                    if (this.oAuthAccountsTabbedControlGroup.SelectedTabPage == this.graphOAuthLayoutControlGroup)
                    {
                        AuthenticationResult result = await OAuthHelper.GraphPublicClientApp.AcquireTokenInteractive(OAuthHelper.GraphScopes).WithPrompt(Prompt.ForceLogin).ExecuteAsync();
                        if (result.Account != null)
                        {
                            await this.loadGraphAccounts();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A cancelled sign-in stays silent. Every other failure, including other MSAL
                // client errors, is shown as an error.
                if (!(ex is MsalClientException && (ex as MsalClientException).ErrorCode == "authentication_canceled"))
                {
                    XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void telFixPropertyGridControl_Enter(object sender, EventArgs e)
        {
            // Refreshes the description control when the grid gets focus.
            this.propertyDescriptionControl1.Refresh();
        }

        private void editJalnorelDataSourceButton_Click(object sender, EventArgs e)
        {
            // Hands the data source collection from the settings to the dialog as it is. The
            // dialog result is not checked.
            DynamicControlMultiDataSourcesDialog dialog = new DynamicControlMultiDataSourcesDialog(AppSettings.Default.DynDataSources);
            dialog.ShowDialog();
        }

        /// <summary>
        /// Migration runs in this order. The user is asked about OAuth tokens only if accounts are
        /// shown. Accounts are read from the current client apps, the settings are copied to shared
        /// ones, the client apps are rebuilt, and each old account is signed into the new apps.
        /// Finally the profiles are moved and the settings saved.
        /// </summary>
        private async void copySettingsAndToggleButton_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show(Resources.MigrateToCommonQuestion, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor currentCursor = Cursor.Current;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    bool migrateOAuthTokenCache = false;
                    // A null list makes its comparison false, because the lifted count is null. So
                    // if both lists are null or empty, no OAuth question is asked and no tokens
                    // are migrated.
                    if ((this.displayEwsAccounts?.Count() > 0) || (this.displayGraphAccounts?.Count() > 0))
                    {   // Es sind OAuth Accounts vorhanden
                        migrateOAuthTokenCache = XtraMessageBox.Show(Resources.MigrateToCommonOAuthQuestion, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                    }
                    // The accounts are read before CopyUserToCommonSettings and
                    // InitPublicClientApp run, so they come from the client apps in use up to now.
                    IEnumerable<IAccount> ewsAccounts = await OAuthHelper.EwsPublicClientApp.GetAccountsAsync();
                    IEnumerable<IAccount> graphAccounts = await OAuthHelper.GraphPublicClientApp.GetAccountsAsync();

                    AppSettings.CopyUserToCommonSettings();
                    OAuthHelper.InitPublicClientApp();

                    if (migrateOAuthTokenCache)
                    {   // Accounts neu laden
                        if (ewsAccounts != null)
                        {
                            foreach (IAccount account in ewsAccounts)
                            {
                                try
                                {
                                    // Uses Prompt.NoPrompt with each old account to sign it into
                                    // the rebuilt client app. A failure for one account is
                                    // reported, and the loop goes on with the next account.
                                    await OAuthHelper.EwsPublicClientApp.AcquireTokenInteractive(OAuthHelper.EwsScopes).WithAccount(account).WithPrompt(Prompt.NoPrompt).ExecuteAsync();
                                }
                                catch (Exception exception)
                                {
                                    if (!(exception is MsalClientException && (exception as MsalClientException).ErrorCode == "authentication_canceled"))
                                    {
                                        XtraMessageBox.Show(exception.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                        }
                        if (graphAccounts != null)
                        {
                            foreach (IAccount account in graphAccounts)
                            {
                                try
                                {
                                    await OAuthHelper.GraphPublicClientApp.AcquireTokenInteractive(OAuthHelper.GraphScopes).WithAccount(account).WithPrompt(Prompt.NoPrompt).ExecuteAsync();
                                }
                                catch (Exception exception)
                                {
                                    if (!(exception is MsalClientException && (exception as MsalClientException).ErrorCode == "authentication_canceled"))
                                    {
                                        XtraMessageBox.Show(exception.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                        }

                        // The account grids are reloaded only when tokens were migrated.
                        await this.loadAccounts();
                    }
                    // Here moveProfiles gets true, while the move button passes false. The
                    // settings are saved only after the profiles have been moved.
                    this.moveProfiles(true);
                    AppSettings.Default.Save();
                    XtraMessageBox.Show(Resources.MigrationToCommonSettingsSuccess, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = currentCursor;
                }
            }
        }

        private void confidentialClientAppConfigsBindingSource_CurrentChanged(object sender, System.EventArgs e)
        {
            // Shows the binding source's current OAuth app configuration in the property grid.
            // When the list is empty, Current is null and the grid gets no object.
            this.oauthAppConfigPropertyGridControl.SelectedObject = this.confidentialClientAppConfigsBindingSource.Current;
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose, not from a
            // finalizer, and the base form is disposed in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
