/*
 * Edits the application's settings in place. The form binds its editors and property grids
 * directly to AppSettings.Default and its nested settings objects, so each change lands in memory
 * at once. Changes are persisted only when the OK or Set button runs acceptSettings, and they are
 * dropped by the reload in OnClosed when the dialog ends without OK. The constructor sets up the
 * bindings and decides, once, which groups are visible: this depends on whether the background
 * service is installed, on the stored log level and on any OEM phone settings. OnLoad then reads
 * the signed-in accounts of the two MSAL public client apps into display lists that feed their
 * grids. The profile folder is tracked separately in lastProfilePath, so moveProfiles can tell
 * whether the chosen folder differs from where the profile and state files currently are.
 */
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraScheduler;
using OutlookSyncDb.Common;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Oem;
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using OutlookSyncDb.Properties;
using Microsoft.Identity.Client;

namespace OutlookSyncDb.Forms
{
    public partial class OptionsForm : XtraForm
    {
        /// <summary>
        /// Folder where the profile and state files currently are. It is taken from ProfilesPath at
        /// construction and changes only after a successful move, so editing the path editor alone
        /// leaves it behind and moveProfiles sees a difference.
        /// </summary>
        string lastProfilePath;
        /// <summary>
        /// True only if a Windows service whose name matches Constants.ServiceName, ignoring case,
        /// was found at construction; it decides whether the web service group is shown.
        /// </summary>
        bool outlookSyncDbServicePresent;
        /// <summary>
        /// Set at the end of OnLoad, whether loading the accounts succeeded or failed.
        /// </summary>
        bool onLoadComplete;

        /// <summary>
        /// Display wrappers for the accounts cached by the EWS public client app; rebuilt as a new
        /// list on each load and used as that grid's data source.
        /// </summary>
        List<OAuthDisplayAccount> displayEwsAccounts;
        /// <summary>
        /// Display wrappers for the Graph public client app's cached accounts, rebuilt on every
        /// load in the same way as the EWS list.
        /// </summary>
        List<OAuthDisplayAccount> displayGraphAccounts;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SpinEdit analyseValidPastTimeThresholdSpinEdit;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton setButton;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevExpress.XtraEditors.ButtonEdit profilePathButtonEdit;
        private DevExpress.XtraEditors.TextEdit textEdit3;
        private DevExpress.XtraEditors.TextEdit textEdit2;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.TextEdit textEdit4;
        private DevExpress.XtraEditors.SimpleButton resetFolderButton;
        private DevExpress.XtraVerticalGrid.PropertyGridControl telFixPropertyGridControl;
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.TextEdit logDbItemTextEdit;
        private DevExpress.XtraEditors.TextEdit logOutlookItemTextEdit;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup;
        private DevExpress.XtraLayout.LayoutControlGroup proxyServerLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem logDbItemLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem logOutlookItemLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlGroup telfixPropertiesLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup9;
        private DevExpress.XtraEditors.SimpleButton autoUpdateButton;
        private DevExpress.XtraLayout.LayoutControlGroup autoUpdateLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.SimpleButton setToSharedFolderButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraEditors.SpinEdit spinEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup15;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraEditors.TextEdit textEdit11;
        private DevExpress.XtraEditors.TextEdit textEdit10;
        private DevExpress.XtraEditors.TextEdit textEdit9;
        private DevExpress.XtraEditors.TextEdit textEdit8;
        private DevExpress.XtraEditors.TextEdit textEdit7;
        private DevExpress.XtraEditors.TextEdit textEdit6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator2;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator3;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinEdit3;
        private DevExpress.XtraEditors.SpinEdit spinEdit2;
        private DevExpress.XtraLayout.LayoutControlGroup performanceOptimizingLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraEditors.SimpleButton configureSyncStateConnectionButton;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup17;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
        private DevExpress.XtraEditors.SimpleButton moveSyncStateDbsButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem37;
        private System.ComponentModel.BackgroundWorker moveSyncStateBackgroundWorker;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.SimpleButton sendTestMailButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem38;
        private DevExpress.XtraEditors.TextEdit textEdit12;
        private DevExpress.XtraLayout.LayoutControlGroup jalnorelLayoutControlGroup;
        private DevExpress.XtraGrid.GridControl sqlTextSubstitutesGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView sqlTextSubstitutesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraGrid.Columns.GridColumn colComment;
        /// <summary>
        /// Holds the global text substitutions object, which acceptSettings writes back into
        /// AppSettings before saving.
        /// </summary>
        private System.Windows.Forms.BindingSource textSubstitutionsBindingSource;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraEditors.SpinEdit spinEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem42;
        /// <summary>
        /// Points at AppSettings.Default itself, so bound editors write straight into the shared
        /// settings instance; after code sets a property, ResetBindings is called so the editors
        /// re-read it.
        /// </summary>
        private System.Windows.Forms.BindingSource appSettingsBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraVerticalGrid.PropertyGridControl liveSyncPropertyGridControl;
        private DevExpress.XtraEditors.ToggleSwitch useCommonSettings;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category1;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow secondsRunSyncTimerIntervallRow;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow minutesConnectionLivetimeRow;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow minutesWaitToRunTimeoutRow;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow maxProcessCountRow;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow minutesRunRefreshProfilesIntervallRow;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow secondsWaitOnErrorReconnectRow;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow verboseLoggingRow;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow webServiceUrlPrefixRow;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit webServiceUrlPrefixTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit boolCheckEdit;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow remoteStartActivatedRow;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow liveSyncActivatedRow;
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl2;
        private DevExpress.XtraLayout.LayoutControlGroup webServiceControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem telFixPropertyGridlayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private DevExpress.XtraEditors.ImageComboBoxEdit timePartBaseImageComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraEditors.SimpleButton moveProfilesButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem43;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator5;
        private DevExpress.XtraEditors.SimpleButton unlockJalnorelSettingsButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem jalnorelTextSubstitutesGridLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem jalnorelTimeOutLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem jalnorelLicServerUrlLayoutControlItem;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem39;
        private DevExpress.XtraEditors.SimpleButton logViewerButton;
        private DevExpress.XtraEditors.ImageComboBoxEdit logLevelSpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem logViewerButtonLayoutControlItem;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator7;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator6;
        private DevExpress.XtraEditors.SpinEdit recurrenceFindDayChuckCountSpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem40;
        private DevExpress.XtraEditors.CheckEdit smtpEnableSslCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem41;
        private DevExpress.Utils.SvgImageCollection svgImageCollection1;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem44;
        private DevExpress.XtraEditors.SpinEdit spinEdit5;
        private DevExpress.XtraEditors.SpinEdit spinEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem45;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem47;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem46;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.CheckEdit checkEdit9;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator8;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem51;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem48;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem49;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem50;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
        private DevExpress.XtraLayout.LayoutControlGroup oAuthUserLayoutControlGroup;
        private System.Windows.Forms.BindingSource oAuthEwsDisplayAccountBindingSource;
        private DevExpress.XtraEditors.SimpleButton deleteOAuthAccountButton;
        private DevExpress.XtraEditors.SimpleButton editOAuthAccountConsentButton;
        private DevExpress.XtraGrid.GridControl oAuthEwsDisplayAccountGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView oAuthEwsDisplayAccountGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colUsername;
        private DevExpress.XtraGrid.Columns.GridColumn colValid;
        private DevExpress.XtraGrid.Columns.GridColumn colIdentifier;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorMessage;
        private DevExpress.XtraEditors.SimpleButton addNewOAuthAccountButton;
        private DevExpress.XtraEditors.SimpleButton editOAuthAccountLoginButton;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton editJalnorelDataSourceButton;
        private DevExpress.XtraLayout.LayoutControlItem dynDataSourcesLayoutControlItem;
        private DevExpress.XtraEditors.SimpleButton copySettingsAndToggleButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem58;
        private DevExpress.XtraGrid.GridControl oAuthGraphDisplayAccountGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView oAuthGraphDisplayAccountGridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private System.Windows.Forms.BindingSource oAuthGraphDisplayAccountBindingSource;
        private DevExpress.XtraVerticalGrid.PropertyGridControl oauthAppConfigPropertyGridControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem60;
        private DevExpress.XtraEditors.DataNavigator dataNavigator1;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem61;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem52;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem56;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem53;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem54;
        private DevExpress.XtraLayout.TabbedControlGroup oAuthAccountsTabbedControlGroup;
        private DevExpress.XtraLayout.LayoutControlGroup ewsOAuthLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem55;
        private DevExpress.XtraLayout.LayoutControlGroup graphOAuthLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem59;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem57;
        private System.Windows.Forms.BindingSource confidentialClientAppConfigsBindingSource;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem62;
        private DevExpress.XtraLayout.SplitterItem splitterItem3;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem63;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow forceSyncDuringRefreshProfilesRow;

        /// <summary>
        /// Builds the controls, binds the editors to the live settings and sets the visibility that
        /// depends on the machine and on stored settings; all of this happens before the form is
        /// shown, while account loading waits for OnLoad.
        /// </summary>
        public OptionsForm()
        {
            InitializeComponent();
            // Set after InitializeComponent, which creates the collection, so images taken from it
            // are drawn at 16 by 16 pixels.
            svgImageCollection1.ImageSize = new System.Drawing.Size(16, 16);
            // Because editors bound here change the live settings object, OnClosed has to reload
            // it when the dialog is not confirmed.
            appSettingsBindingSource.DataSource = AppSettings.Default;
            
            // Hidden unconditionally here, whatever the settings say.
            jalnorelLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            try
            {
                // GetServices can throw; the empty catch then leaves the flag false, so the dialog
                // opens with the web service group hidden instead of failing.
                outlookSyncDbServicePresent = (from x in ServiceController.GetServices()
                                               where string.Compare(x.ServiceName, Constants.ServiceName, true) == 0
                                               select x).FirstOrDefault() != null;
            }
            catch (Exception) { }

            // Attached in code to the repository item editor, so every value typed into it must
            // pass the URL pattern check before it is accepted.
            webServiceUrlPrefixTextEdit.Validating += WebServiceUrlPrefixTextEdit_Validating;

            // Service options appear only when the service was found; an error while looking for
            // it counts as absent.
            webServiceControlGroup.Visibility = outlookSyncDbServicePresent ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // Visibility is computed from the log level in effect when the form is built; the same
            // threshold of 3 triggers the warning in okButton_Click and setButton_Click.
            if (AppSettings.Default.LogLevel >= 3)
            {
                logDbItemLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                logOutlookItemLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                logDbItemLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                logOutlookItemLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            // Must run before the OEM check below, because that branch replaces the phone settings
            // grid's object; in the reverse order the user's own parse settings would overwrite
            // the OEM ones.
            bindPropertyGrids();

            setProxySettingsEnabledState();

            helpProvider1.HelpNamespace = Constants.HelpFilePath;

            // Records the folder the profiles are in now, before the user changes ProfilesPath
            // through the bound editor.
            lastProfilePath = AppSettings.Default.ProfilesPath;

            // Im Falle eines OEM Auftrags mit TelFixSettings
            if(OemHelpers.Settings.TelFixSettings != null)
            {
                // The grid is disabled so the OEM phone parsing settings are shown read-only, and
                // the caption names their source file instead of the user settings.
                telFixPropertyGridControl.Enabled = false;
                telFixPropertyGridControl.SelectedObject = OemHelpers.Settings.TelFixSettings;
                telFixPropertyGridlayoutControlItem.Text = "(OemSettings.xml)";
            }

            // Runs before the dialog is shown, so the substitutions grid always has an object to
            // bind to.
            bindGlobalTextSubstitutions();
            // Fills the time part combo box with one item per TimePartBase enum value.
            timePartBaseImageComboBoxEdit.Properties.Items.AddEnum<TimePartBase>();
        }

        /// <summary>
        /// Replaces a null GlobalTextSubstitutions with an empty instance so the grid can bind and
        /// new rows can be added; the new instance reaches storage only through acceptSettings.
        /// </summary>
        private void bindGlobalTextSubstitutions()
        {
            if(AppSettings.Default.GlobalTextSubstitutions == null)
            {
                AppSettings.Default.GlobalTextSubstitutions = new TextSubstitutions();
            }
            textSubstitutionsBindingSource.DataSource = AppSettings.Default.GlobalTextSubstitutions;
        }

        private void WebServiceUrlPrefixTextEdit_Validating(object sender, CancelEventArgs e)
        {
            if(Regex.Match(((TextEdit)sender).Text, @"^http://.+:[\d]+/((.*/)|)$").Success == false)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// An override of OnLoad must return void, so awaiting here needs async void. base.OnLoad
        /// runs first, so the Load event fires before the first await. The continuations resume on
        /// the UI thread, which lets the loaders update their grids directly.
        /// </summary>
        protected async override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Any exception from either loader ends up in the message box below; because the
                // EWS accounts load first, a failure there leaves the Graph grid unloaded.
                await loadAccounts();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached in both cases; on failure, only after the message box has been closed.
            onLoadComplete = true;
        }

        /// <summary>
        /// Runs the two loaders one after the other, not in parallel, so each finishes binding its
        /// grid before the next starts.
        /// </summary>
        private async Task loadAccounts()
        {
            await loadEwsAccounts();
            await loadGraphAccounts();
        }
        private async Task loadEwsAccounts()
        {
            // GetAccountsAsync lists the accounts held in the app's token cache; when no one is
            // signed in, the list is empty and the grid shows no rows.
            var accounts = await OAuthHelper.EwsPublicClientApp.GetAccountsAsync();

            // A fresh list on each call, so loading again after accounts change does not duplicate
            // rows.
            displayEwsAccounts = new List<OAuthDisplayAccount>();

            foreach (var account in accounts)
            {
                // Each account is converted in turn, and one finishes before the next starts.
                var displayAccount = await OAuthDisplayAccount.GetEwsDisplayAccount(account);
                displayEwsAccounts.Add(displayAccount);
            }

            oAuthEwsDisplayAccountBindingSource.DataSource = displayEwsAccounts;
            // Makes the grid re-read its rows from the newly assigned list.
            oAuthEwsDisplayAccountGridControl.RefreshDataSource();
        }

        private async Task loadGraphAccounts()
        {
            // Same flow as loadEwsAccounts, using the Graph public client app and its own binding
            // source and grid.
            var accounts = await OAuthHelper.GraphPublicClientApp.GetAccountsAsync();

            displayGraphAccounts = new List<OAuthDisplayAccount>();

            foreach (var account in accounts)
            {
                var displayAccount = await OAuthDisplayAccount.GetGraphDisplayAccount(account);
                displayGraphAccounts.Add(displayAccount);
            }

            oAuthGraphDisplayAccountBindingSource.DataSource = displayGraphAccounts;
            oAuthGraphDisplayAccountGridControl.RefreshDataSource();
        }

        /// <summary>
        /// The binding source's object is written back first so the list edited in the grid is part
        /// of what Save stores; then both settings objects are persisted.
        /// </summary>
        void acceptSettings()
        {
            AppSettings.Default.GlobalTextSubstitutions = textSubstitutionsBindingSource.DataSource as TextSubstitutions;
            AppSettings.Default.Save();
            SettingsBehavior.Default.Save();
        }

        /// <summary>
        /// Points the phone parsing grid and the service settings grid at the matching objects held
        /// by AppSettings.Default.
        /// </summary>
        private void bindPropertyGrids()
        {
            // Telfix
            telFixPropertyGridControl.SelectedObject = AppSettings.Default.TelFixParseSettings;
            liveSyncPropertyGridControl.SelectedObject = AppSettings.Default.ServiceSettings;
        }

        /// <summary>
        /// Moves the profile and state files from lastProfilePath to the folder now in the path
        /// editor, keeping the two in step so the move is done once per change.
        /// </summary>
        void moveProfiles(bool silent=false)
        {
            // Does nothing while the editor still shows the folder the files are in, so calling it
            // again after a move has no effect.
            if (lastProfilePath != profilePathButtonEdit.EditValue.ToString())
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // The old and new folder strings go through the same conversion before any
                    // files are moved.
                    var oldPath = Profile.GetFolderPathFromFolderString(lastProfilePath);
                    var newPath = Profile.GetFolderPathFromFolderString(profilePathButtonEdit.EditValue.ToString());
                    FileHelpers.MoveProfileAndStateFiles(oldPath, newPath);

                    // Updated only after MoveProfileAndStateFiles has returned, so after a failure
                    // the old folder is still the source for the next attempt.
                    lastProfilePath = profilePathButtonEdit.EditValue.ToString();
                    // Disabled because the editor and lastProfilePath now agree and there is
                    // nothing left to move.
                    moveProfilesButton.Enabled = false;

                    // silent suppresses only this success message; errors are still shown.
                    if(!silent)
                    {
                        XtraMessageBox.Show(Resources.ProfileMoveSuccess, Resources.MsgInfoHeader,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
                catch (Exception ex)
                {
                    // The exception message is shown and the exception is not rethrown;
                    // lastProfilePath and the button keep their earlier state, so the move can be
                    // retried.
                    XtraMessageBox.Show(ex.Message, Resources.MoveProfileFolderError,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Runs after both success and failure, so the wait cursor does not stay on.
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        #region Event Handlers
        /// <summary>
        /// Only the setting changes here; the files stay where they are, and lastProfilePath still
        /// names the old folder for moveProfiles.
        /// </summary>
        private void profilePathButtonEdit_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var ofd = new XtraFolderBrowserDialog();

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                AppSettings.Default.ProfilesPath = ofd.SelectedPath;
                // The property was set in code rather than through the editor, so the binding must
                // push the new value into the editors.
                appSettingsBindingSource.ResetBindings(false);
            }
        }
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult to OK, so OnClosed reloads the settings and
            // drops unsaved edits.
            Close();
        }
        protected override void OnClosed(EventArgs e)
        {
            // Any close with a result other than OK reloads both settings objects and discards the
            // edits made through the bindings; okButton_Click sets OK only after saving.
            if (DialogResult != DialogResult.OK)
            {
                AppSettings.Default.Reload();
                SettingsBehavior.Default.Reload();
            }

            // Called after the reload, so Closed handlers see the restored settings.
            base.OnClosed(e);
        }
        /// <summary>
        /// Saves without closing, so the dialog stays open for further edits.
        /// </summary>
        private void setButton_Click(object sender, EventArgs e)
        {
            // Each warning lets the user back out; Cancel returns before anything is saved,
            // leaving the edits in memory and the dialog open.
            if(AppSettings.Default.TraceEws == true)
            {
                if(XtraMessageBox.Show(Properties.Resources.EwsTraceWarning, Properties.Resources.MsgBoxAttention, MessageBoxButtons.OKCancel, 
                    MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Same threshold that shows the item logging editors in the constructor.
            if (AppSettings.Default.LogLevel >= 3)
            {
                if (XtraMessageBox.Show(Properties.Resources.LogLevelGreater3Warning, Properties.Resources.MsgBoxAttention, MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return;
                }
            }

            acceptSettings();
        }

        private void okButton_Click(object sender, EventArgs e)
        {

            // Same two warnings as setButton_Click; the result is set and the form closed only
            // after both pass and the settings are saved.
            if (AppSettings.Default.TraceEws == true)
            {
                if (XtraMessageBox.Show(Properties.Resources.EwsTraceWarning, Properties.Resources.MsgBoxAttention, MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return;
                }
            }

            if (AppSettings.Default.LogLevel >= 3)
            {
                if (XtraMessageBox.Show(Properties.Resources.LogLevelGreater3Warning, Properties.Resources.MsgBoxAttention, MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return;
                }
            }

            acceptSettings();

            // Must be set before Close, because OnClosed reads it to decide whether to reload.
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Changes only ProfilesPath; no files are moved here, and lastProfilePath keeps the old
        /// folder, so moveProfiles still sees the difference.
        /// </summary>
        private void resetFolderButton_Click(object sender, EventArgs e)
        {
            // With UseCommonSettings false the folder becomes Constants.InitialProfileFolder;
            // otherwise it becomes the shared profile folder.
            if (AppSettings.UseCommonSettings == false)
            {
                AppSettings.Default.ProfilesPath = Constants.InitialProfileFolder;
            } else
            {
                AppSettings.Default.ProfilesPath = Profile.SharedProfileFolder;
            }
            // Pushes the value set in code into the bound path editor.
            appSettingsBindingSource.ResetBindings(false);
        }
        #endregion
    }
}
