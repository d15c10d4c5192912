/*
 * The designer part of OptionsForm: builds the controls that OptionsForm.cs and OptionsForm.EventHandlers.cs
 * declare, read and bind, in a layout control with one tab per area (general, connection, e-mail,
 * logging, performance, OAuth accounts, app configurations, phone numbers, service, substitutions,
 * OEM). The editors are bound to appSettingsBindingSource, whose data source the constructor sets to
 * AppSettings.Default. Captions are plain English text; there is no .resx.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.Forms
{
    public partial class OptionsForm
    {
        /// <summary>Width of the layout in design units; the form's client area has this size.</summary>
        private const int designWidth = 780;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.helpProvider1 = new HelpProvider();
            this.svgImageCollection1 = new DevExpress.Utils.SvgImageCollection(this.components);
            this.appSettingsBindingSource = new BindingSource(this.components);
            this.textSubstitutionsBindingSource = new BindingSource(this.components);
            this.oAuthEwsDisplayAccountBindingSource = new BindingSource(this.components);
            this.oAuthGraphDisplayAccountBindingSource = new BindingSource(this.components);
            this.confidentialClientAppConfigsBindingSource = new BindingSource(this.components);
            this.moveSyncStateBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(MigrationWaitForm), true, true);
            this.layoutControl1 = new LayoutControl();
            this.SuspendLayout();

            this.appSettingsBindingSource.DataSource = typeof(AppSettings);
            this.textSubstitutionsBindingSource.DataSource = typeof(OutlookSyncDb.SynchronizeProfile.TextSubstitutions);
            this.oAuthEwsDisplayAccountBindingSource.DataSource = typeof(OutlookSyncDb.Ews.OAuthDisplayAccount);
            this.oAuthGraphDisplayAccountBindingSource.DataSource = typeof(OutlookSyncDb.Ews.OAuthDisplayAccount);
            this.confidentialClientAppConfigsBindingSource.DataSource = AppSettings.Default.ConfidentialClientAppConfigs;
            this.confidentialClientAppConfigsBindingSource.CurrentChanged += this.confidentialClientAppConfigsBindingSource_CurrentChanged;

            this.moveSyncStateBackgroundWorker.DoWork += this.moveSyncStateBackgroundWorker_DoWork;
            this.moveSyncStateBackgroundWorker.RunWorkerCompleted += this.moveSyncStateBackgroundWorker_RunWorkerCompleted;

            //
            // General: profile folder
            //
            this.profilePathButtonEdit = new ButtonEdit();
            this.profilePathButtonEdit.Name = "profilePathButtonEdit";
            this.profilePathButtonEdit.Properties.Buttons[0].Kind = ButtonPredefines.Ellipsis;
            this.profilePathButtonEdit.DataBindings.Add("EditValue", this.appSettingsBindingSource, "ProfilesPath", true, DataSourceUpdateMode.OnPropertyChanged);
            this.profilePathButtonEdit.Properties.ButtonClick += this.profilePathButtonEdit_Properties_ButtonClick;
            this.profilePathButtonEdit.EditValueChanged += this.profilePathButtonEdit_EditValueChanged;
            this.resetFolderButton = button("resetFolderButton", "Default folder", this.resetFolderButton_Click);
            this.setToSharedFolderButton = button("setToSharedFolderButton", "Shared folder", this.setToSharedFolderButton_Click);
            this.moveProfilesButton = button("moveProfilesButton", "Move profiles to this folder", this.moveProfilesButton_Click);
            this.moveProfilesButton.Enabled = false;

            //
            // General: where the settings are kept
            //
            this.useCommonSettings = new ToggleSwitch();
            this.useCommonSettings.Name = "useCommonSettings";
            this.useCommonSettings.Properties.OnText = "Settings shared by all users of this computer";
            this.useCommonSettings.Properties.OffText = "Settings of the current user";
            this.useCommonSettings.Checked = SettingsBehavior.Default.UseCommonSettings;
            this.useCommonSettings.EditValueChanged += (sender, e) => SettingsBehavior.Default.UseCommonSettings = this.useCommonSettings.Checked;
            this.useCommonSettings.EditValueChanged += this.useCommonSettings_Toggled;
            this.copySettingsAndToggleButton = button("copySettingsAndToggleButton", "Copy my settings to the shared settings and use them", this.copySettingsAndToggleButton_Click);
            this.copySettingsAndToggleButton.Enabled = !AppSettings.UseCommonSettings;
            this.labelControl1 = label("labelControl1", "Shared settings are kept in the program data folder and also used by the service.");

            //
            // General: sync state database
            //
            this.labelControl3 = label("labelControl3", "The synchronization state of each profile is kept in a SQLite file beside the profile, in one common database or on a SQL Server.");
            this.configureSyncStateConnectionButton = button("configureSyncStateConnectionButton", "Configure state database...", this.configureSyncStateConnectionButton_Click);
            this.moveSyncStateDbsButton = button("moveSyncStateDbsButton", "Move the states of all profiles there", this.moveSyncStateDbsButton_Click);
            this.labelControl4 = label("labelControl4", "Moving saves the settings first.");
            CheckEdit useCommonSyncStateDbCheckEdit = check("useCommonSyncStateDbCheckEdit", "Keep the states of all profiles in one common database", "UseCommonSyncStateDb");
            LayoutControlItem useCommonSyncStateDbLayoutControlItem = null;

            //
            // General: analysis and database
            //
            this.analyseValidPastTimeThresholdSpinEdit = spin("analyseValidPastTimeThresholdSpinEdit", "AnalyseValidPastTimeThreshold", 0, 100000);
            this.spinEdit1 = spin("spinEdit1", "DbCommandTimeout", 0, 100000);
            this.recurrenceFindDayChuckCountSpinEdit = spin("recurrenceFindDayChuckCountSpinEdit", "RecurrenceFindDayChuckCount", 0, 100000);
            this.timePartBaseImageComboBoxEdit = new ImageComboBoxEdit();
            this.timePartBaseImageComboBoxEdit.Name = "timePartBaseImageComboBoxEdit";
            this.timePartBaseImageComboBoxEdit.Properties.Items.AddEnum(typeof(TimePartBase));
            this.timePartBaseImageComboBoxEdit.DataBindings.Add("EditValue", this.appSettingsBindingSource, "TimePartBaseDate", true, DataSourceUpdateMode.OnPropertyChanged);
            this.checkEdit3 = check("checkEdit3", "Show legacy Outlook fields", "ShowLegacyOutlookFields");

            //
            // Connection: proxy and security
            //
            this.checkEdit1 = check("checkEdit1", "Use a proxy server", "UseProxy");
            this.checkEdit1.EditValueChanged += this.checkEdit1_CheckStateChanged;
            this.textEdit1 = text("textEdit1", "ProxyHost");
            this.textEdit2 = text("textEdit2", "ProxyPort");
            this.textEdit3 = text("textEdit3", "ProxyCredentialUsername");
            this.textEdit4 = text("textEdit4", "ProxyCredentialPassword");
            this.textEdit4.Properties.PasswordChar = '*';
            this.checkEdit4 = check("checkEdit4", "Do not check server certificates", "OverrideSslCertificateValidationToNoCheck");
            this.checkEdit6 = check("checkEdit6", "Force TLS 1.2", "ForceSecurityProtocolTypeTls12");
            this.checkEdit7 = check("checkEdit7", "Force TLS 1.1", "ForceSecurityProtocolTypeTls11");
            this.checkEdit8 = check("checkEdit8", "Force TLS 1.0", "ForceSecurityProtocolTypeTls10");
            this.checkEdit9 = check("checkEdit9", "Force SSL 3", "ForceSecurityProtocolTypeSsl3");
            this.labelControl5 = label("labelControl5", "The protocol settings apply to the connections to Exchange and web services.");

            //
            // E-mail notification
            //
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Size = new Size(400, 100);
            string[] smtpOptions = { "Send no e-mail", "Send an e-mail on errors", "Send an e-mail on errors and warnings", "Send an e-mail after every synchronization" };
            for (int i = smtpOptions.Length - 1; i >= 0; i--)
            {
                int option = i;
                var radioButton = new RadioButton { Text = smtpOptions[i], Dock = DockStyle.Top, Height = 24 };
                var binding = new Binding("Checked", this.appSettingsBindingSource, "SmtpOption", true, DataSourceUpdateMode.Never);
                binding.Format += (sender, e) => e.Value = e.Value is int value && value == option;
                radioButton.DataBindings.Add(binding);
                radioButton.CheckedChanged += (sender, e) =>
                {
                    if (radioButton.Checked)
                    {
                        AppSettings.Default.SmtpOption = option;
                    }
                };
                this.radioGroup1.Controls.Add(radioButton);
            }
            this.textEdit6 = text("textEdit6", "SmtpServer");
            this.textEdit7 = text("textEdit7", "SmtpUser");
            this.textEdit8 = text("textEdit8", "SmtpPassword");
            this.textEdit8.Properties.PasswordChar = '*';
            this.textEdit9 = text("textEdit9", "SmtpFromMailAddress");
            this.textEdit10 = text("textEdit10", "SmtpSenderName");
            this.textEdit11 = text("textEdit11", "SmtpToMailAddress");
            this.smtpEnableSslCheckEdit = check("smtpEnableSslCheckEdit", "Use SSL", "SmtpEnableSsl");
            this.sendTestMailButton = button("sendTestMailButton", "Send a test e-mail", this.sendTestMailButton_Click);

            //
            // Logging and updates
            //
            this.logLevelSpinEdit = new ImageComboBoxEdit();
            this.logLevelSpinEdit.Name = "logLevelSpinEdit";
            this.logLevelSpinEdit.Properties.Items.AddRange(new[]
            {
                new ImageComboBoxItem("0 - Errors and results", 0, -1),
                new ImageComboBoxItem("1 - With stack traces", 1, -1),
                new ImageComboBoxItem("2 - With inner errors", 2, -1),
                new ImageComboBoxItem("3 - With item details", 3, -1),
                new ImageComboBoxItem("4 - Everything (debug log)", 4, -1),
            });
            this.logLevelSpinEdit.DataBindings.Add("EditValue", this.appSettingsBindingSource, "LogLevel", true, DataSourceUpdateMode.OnPropertyChanged);
            this.logLevelSpinEdit.EditValueChanged += this.logLevelSpinEdit_EditValueChanged;
            this.logDbItemTextEdit = text("logDbItemTextEdit", "LogDbItem");
            this.logOutlookItemTextEdit = text("logOutlookItemTextEdit", "LogOutlookItem");
            this.logViewerButton = button("logViewerButton", "Debug log viewer...", this.logViewerButton_Click);
            this.checkEdit2 = check("checkEdit2", "Trace the Exchange web service calls", "TraceEws");
            this.autoUpdateButton = button("autoUpdateButton", "Configure automatic updates...", this.autoUpdateButton_Click);
            this.labelControl2 = label("labelControl2", "Updates are checked by the updater beside the program.");

            //
            // Performance and contact pictures
            //
            this.spinEdit2 = spin("spinEdit2", "MaxConcurrentProcessesAll", 0, 1000);
            this.spinEdit3 = spin("spinEdit3", "MaxTotalRamUsageInMb", 0, 1000000);
            this.checkEdit5 = check("checkEdit5", "Resize contact pictures", "ResizeContactPicture");
            this.spinEdit5 = spin("spinEdit5", "MaxContactPictureHeight", 0, 10000);
            this.spinEdit6 = spin("spinEdit6", "MaxContactPictureWidth", 0, 10000);

            //
            // OAuth accounts
            //
            this.oAuthEwsDisplayAccountGridControl = accountGrid("oAuthEwsDisplayAccountGridControl", this.oAuthEwsDisplayAccountBindingSource, out this.oAuthEwsDisplayAccountGridView,
                out this.colUsername, out this.colValid, out this.colIdentifier, out this.colErrorMessage);
            this.oAuthGraphDisplayAccountGridControl = accountGrid("oAuthGraphDisplayAccountGridControl", this.oAuthGraphDisplayAccountBindingSource, out this.oAuthGraphDisplayAccountGridView,
                out this.gridColumn1, out this.gridColumn2, out this.gridColumn3, out this.gridColumn4);
            this.addNewOAuthAccountButton = button("addNewOAuthAccountButton", "Add account...", this.AddNewOAuthAccountButton_Click);
            this.editOAuthAccountLoginButton = button("editOAuthAccountLoginButton", "Sign in again", this.EditOAuthAccountLoginButton_Click);
            this.editOAuthAccountConsentButton = button("editOAuthAccountConsentButton", "Grant consent", this.editOAuthAccountConsentButton_Click);
            this.deleteOAuthAccountButton = button("deleteOAuthAccountButton", "Remove account", this.DeleteOAuthAccountButton_Click);

            //
            // App configurations (client credentials)
            //
            this.dataNavigator1 = new DataNavigator();
            this.dataNavigator1.Name = "dataNavigator1";
            this.dataNavigator1.DataSource = this.confidentialClientAppConfigsBindingSource;
            this.oauthAppConfigPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.oauthAppConfigPropertyGridControl.Name = "oauthAppConfigPropertyGridControl";
            this.oauthAppConfigPropertyGridControl.Size = new Size(400, 260);
            this.propertyDescriptionControl3 = description("propertyDescriptionControl3", this.oauthAppConfigPropertyGridControl);
            this.labelControl7 = label("labelControl7", "App registrations that sign in without a user (client credentials) for Exchange and Graph.");

            //
            // Phone numbers
            //
            this.telFixPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.telFixPropertyGridControl.Name = "telFixPropertyGridControl";
            this.telFixPropertyGridControl.Size = new Size(400, 330);
            this.telFixPropertyGridControl.Enter += this.telFixPropertyGridControl_Enter;
            this.propertyDescriptionControl1 = description("propertyDescriptionControl1", this.telFixPropertyGridControl);
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.telFixPropertyGridControl.RepositoryItems.Add(this.repositoryItemCheckEdit1);

            //
            // Service settings
            //
            this.liveSyncPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.liveSyncPropertyGridControl.Name = "liveSyncPropertyGridControl";
            this.liveSyncPropertyGridControl.Size = new Size(400, 330);
            this.liveSyncPropertyGridControl.AutoGenerateRows = false;
            this.webServiceUrlPrefixTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.webServiceUrlPrefixTextEdit.Name = "webServiceUrlPrefixTextEdit";
            this.boolCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.boolCheckEdit.Name = "boolCheckEdit";
            this.liveSyncPropertyGridControl.RepositoryItems.Add(this.webServiceUrlPrefixTextEdit);
            this.liveSyncPropertyGridControl.RepositoryItems.Add(this.boolCheckEdit);
            this.category1 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow("Live synchronization");
            this.liveSyncActivatedRow = row("liveSyncActivatedRow", "LiveSyncActivated", "Live synchronization on", this.boolCheckEdit);
            this.secondsRunSyncTimerIntervallRow = row("secondsRunSyncTimerIntervallRow", "SecondsRunSyncTimerIntervall", "Synchronization timer (seconds)", null);
            this.minutesConnectionLivetimeRow = row("minutesConnectionLivetimeRow", "MinutesConnectionLivetime", "Connection lifetime (minutes)", null);
            this.minutesWaitToRunTimeoutRow = row("minutesWaitToRunTimeoutRow", "MinutesWaitToRunTimeout", "Wait to run timeout (minutes)", null);
            this.maxProcessCountRow = row("maxProcessCountRow", "MaxProcessCount", "Maximum processes", null);
            this.minutesRunRefreshProfilesIntervallRow = row("minutesRunRefreshProfilesIntervallRow", "MinutesRunRefreshProfilesIntervall", "Refresh profiles every (minutes)", null);
            this.forceSyncDuringRefreshProfilesRow = row("forceSyncDuringRefreshProfilesRow", "ForceSyncDuringRefreshProfiles", "Synchronize while refreshing profiles", this.boolCheckEdit);
            this.secondsWaitOnErrorReconnectRow = row("secondsWaitOnErrorReconnectRow", "SecondsWaitOnErrorReconnect", "Wait before reconnecting after an error (seconds)", null);
            this.verboseLoggingRow = row("verboseLoggingRow", "VerboseLogging", "Verbose logging", this.boolCheckEdit);
            this.category1.ChildRows.Add(this.liveSyncActivatedRow);
            this.category1.ChildRows.Add(this.secondsRunSyncTimerIntervallRow);
            this.category1.ChildRows.Add(this.minutesConnectionLivetimeRow);
            this.category1.ChildRows.Add(this.minutesWaitToRunTimeoutRow);
            this.category1.ChildRows.Add(this.maxProcessCountRow);
            this.category1.ChildRows.Add(this.minutesRunRefreshProfilesIntervallRow);
            this.category1.ChildRows.Add(this.forceSyncDuringRefreshProfilesRow);
            this.category1.ChildRows.Add(this.secondsWaitOnErrorReconnectRow);
            this.category1.ChildRows.Add(this.verboseLoggingRow);
            this.category = new DevExpress.XtraVerticalGrid.Rows.CategoryRow("Remote start");
            this.remoteStartActivatedRow = row("remoteStartActivatedRow", "RemoteStartActivated", "Remote start on", this.boolCheckEdit);
            this.webServiceUrlPrefixRow = row("webServiceUrlPrefixRow", "WebServiceUrlPrefix", "Web server prefix (http://host:port/)", this.webServiceUrlPrefixTextEdit);
            this.category.ChildRows.Add(this.remoteStartActivatedRow);
            this.category.ChildRows.Add(this.webServiceUrlPrefixRow);
            this.liveSyncPropertyGridControl.Rows.Add(this.category1);
            this.liveSyncPropertyGridControl.Rows.Add(this.category);
            this.propertyDescriptionControl2 = description("propertyDescriptionControl2", this.liveSyncPropertyGridControl);

            //
            // Global text substitutions
            //
            this.sqlTextSubstitutesGridControl = new DevExpress.XtraGrid.GridControl();
            this.sqlTextSubstitutesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sqlTextSubstitutesGridControl.Name = "sqlTextSubstitutesGridControl";
            this.sqlTextSubstitutesGridControl.Size = new Size(400, 330);
            this.sqlTextSubstitutesGridControl.MainView = this.sqlTextSubstitutesGridView;
            this.sqlTextSubstitutesGridView.OptionsView.ShowGroupPanel = false;
            this.colName = column("colName", "Name", "Name");
            this.colValue = column("colValue", "Value", "Value");
            this.colComment = column("colComment", "Comment", "Comment");
            this.sqlTextSubstitutesGridView.Columns.AddRange(new[] { this.colName, this.colValue, this.colComment });
            this.sqlTextSubstitutesGridControl.DataSource = this.textSubstitutionsBindingSource;

            //
            // OEM settings (hidden by the constructor)
            //
            this.unlockJalnorelSettingsButton = button("unlockJalnorelSettingsButton", "Unlock...", this.unlockJalnorelSettingsButton_Click);
            this.textEdit12 = text("textEdit12", "LicenseUrl");
            this.spinEdit4 = spin("spinEdit4", "LicenseCheckTimeout", 0, 100000);
            this.editJalnorelDataSourceButton = button("editJalnorelDataSourceButton", "Data sources...", this.editJalnorelDataSourceButton_Click);
            this.labelControl6 = label("labelControl6", "These settings are locked; unlock them with the service password.");

            //
            // OK, Cancel, Set
            //
            this.okButton = button("okButton", "OK", this.okButton_Click);
            this.cancelButton = button("cancelButton", "Cancel", this.cancelButton_Click);
            this.setButton = button("setButton", "Apply", this.setButton_Click);

            //
            // Layout
            //
            int pageWidth = designWidth - 20;
            this.layoutControlGroup1 = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false };
            this.tabbedControlGroup = new TabbedControlGroup { Name = "tabbedControlGroup" };

            this.layoutControlGroup2 = page("layoutControlGroup2", "General",
                group("layoutControlGroup6", "Profile folder",
                    item(ref this.layoutControlItem4, "Folder", this.profilePathButtonEdit),
                    row(item(ref this.layoutControlItem5, null, this.resetFolderButton), item(ref this.layoutControlItem7, null, this.setToSharedFolderButton), item(ref this.layoutControlItem43, null, this.moveProfilesButton))),
                group("layoutControlGroup15", "Settings",
                    item(ref this.layoutControlItem13, null, this.useCommonSettings),
                    item(ref this.layoutControlItem58, null, this.copySettingsAndToggleButton),
                    item(ref this.layoutControlItem10, null, this.labelControl1)),
                group("layoutControlGroup17", "Synchronization state",
                    item(ref this.layoutControlItem34, null, this.labelControl3),
                    item(ref useCommonSyncStateDbLayoutControlItem, null, useCommonSyncStateDbCheckEdit),
                    row(item(ref this.layoutControlItem35, null, this.configureSyncStateConnectionButton), item(ref this.layoutControlItem36, null, this.moveSyncStateDbsButton)),
                    item(ref this.layoutControlItem37, null, this.labelControl4)),
                group("layoutControlGroup18", "Analysis and database",
                    item(ref this.layoutControlItem6, "Analysis valid for (minutes)", this.analyseValidPastTimeThresholdSpinEdit),
                    item(ref this.layoutControlItem23, "Database command timeout (seconds)", this.spinEdit1),
                    item(ref this.layoutControlItem40, "Days searched per recurrence step", this.recurrenceFindDayChuckCountSpinEdit),
                    item(ref this.layoutControlItem20, "Base of time-only values", this.timePartBaseImageComboBoxEdit),
                    item(ref this.layoutControlItem22, null, this.checkEdit3)));

            this.proxyServerLayoutControlGroup = page("proxyServerLayoutControlGroup", "Connection",
                group("layoutControlGroup8", "Proxy server",
                    item(ref this.layoutControlItem24, null, this.checkEdit1),
                    item(ref this.layoutControlItem25, "Host", this.textEdit1),
                    item(ref this.layoutControlItem26, "Port", this.textEdit2),
                    item(ref this.layoutControlItem27, "User", this.textEdit3),
                    item(ref this.layoutControlItem28, "Password", this.textEdit4)),
                group("layoutControlGroup4", "Security",
                    item(ref this.layoutControlItem44, null, this.checkEdit4),
                    row(item(ref this.layoutControlItem45, null, this.checkEdit6), item(ref this.layoutControlItem46, null, this.checkEdit7)),
                    row(item(ref this.layoutControlItem47, null, this.checkEdit8), item(ref this.layoutControlItem48, null, this.checkEdit9)),
                    item(ref this.layoutControlItem49, null, this.labelControl5)));

            this.layoutControlGroup9 = page("layoutControlGroup9", "E-mail",
                item(ref this.layoutControlItem29, null, this.radioGroup1),
                item(ref this.layoutControlItem30, "SMTP server", this.textEdit6),
                item(ref this.layoutControlItem31, "User", this.textEdit7),
                item(ref this.layoutControlItem32, "Password", this.textEdit8),
                item(ref this.layoutControlItem33, "Sender address", this.textEdit9),
                item(ref this.layoutControlItem50, "Sender name", this.textEdit10),
                item(ref this.layoutControlItem51, "Recipients (separated by ;)", this.textEdit11),
                item(ref this.layoutControlItem41, null, this.smtpEnableSslCheckEdit),
                item(ref this.layoutControlItem38, null, this.sendTestMailButton));

            this.layoutControlGroup3 = page("layoutControlGroup3", "Logging",
                item(ref this.layoutControlItem8, "Log level", this.logLevelSpinEdit),
                item(ref this.logDbItemLayoutControlItem, "Log database item (primary key)", this.logDbItemTextEdit),
                item(ref this.logOutlookItemLayoutControlItem, "Log Outlook item (subject)", this.logOutlookItemTextEdit),
                item(ref this.logViewerButtonLayoutControlItem, null, this.logViewerButton),
                item(ref this.layoutControlItem39, null, this.checkEdit2),
                this.autoUpdateLayoutControlGroup = group("autoUpdateLayoutControlGroup", "Updates",
                    item(ref this.layoutControlItem52, null, this.autoUpdateButton),
                    item(ref this.layoutControlItem53, null, this.labelControl2)));

            this.performanceOptimizingLayoutControlGroup = page("performanceOptimizingLayoutControlGroup", "Performance",
                item(ref this.layoutControlItem54, "Maximum concurrent processes (0 = no limit)", this.spinEdit2),
                item(ref this.layoutControlItem55, "Maximum total memory in MB (0 = no limit)", this.spinEdit3),
                group("layoutControlGroup5", "Contact pictures",
                    item(ref this.layoutControlItem56, null, this.checkEdit5),
                    item(ref this.layoutControlItem57, "Maximum height", this.spinEdit5),
                    item(ref this.layoutControlItem59, "Maximum width", this.spinEdit6)));

            this.oAuthAccountsTabbedControlGroup = new TabbedControlGroup { Name = "oAuthAccountsTabbedControlGroup" };
            this.ewsOAuthLayoutControlGroup = page("ewsOAuthLayoutControlGroup", "Exchange (EWS)", item(ref this.layoutControlItem60, null, this.oAuthEwsDisplayAccountGridControl));
            this.graphOAuthLayoutControlGroup = page("graphOAuthLayoutControlGroup", "Microsoft Graph", item(ref this.layoutControlItem61, null, this.oAuthGraphDisplayAccountGridControl));
            this.oAuthAccountsTabbedControlGroup.TabPages.Add(this.ewsOAuthLayoutControlGroup);
            this.oAuthAccountsTabbedControlGroup.TabPages.Add(this.graphOAuthLayoutControlGroup);
            this.oAuthUserLayoutControlGroup = page("oAuthUserLayoutControlGroup", "OAuth accounts",
                this.oAuthAccountsTabbedControlGroup,
                row(item(ref this.layoutControlItem62, null, this.addNewOAuthAccountButton), item(ref this.layoutControlItem63, null, this.editOAuthAccountLoginButton),
                    item(ref this.layoutControlItem9, null, this.editOAuthAccountConsentButton), item(ref this.layoutControlItem11, null, this.deleteOAuthAccountButton)));

            this.layoutControlGroup7 = page("layoutControlGroup7", "App configurations",
                item(ref this.layoutControlItem12, null, this.labelControl7),
                item(ref this.layoutControlItem14, null, this.dataNavigator1),
                item(ref this.layoutControlItem15, null, this.oauthAppConfigPropertyGridControl),
                item(ref this.layoutControlItem16, null, this.propertyDescriptionControl3));

            this.telfixPropertiesLayoutControlGroup = page("telfixPropertiesLayoutControlGroup", "Phone numbers",
                item(ref this.telFixPropertyGridlayoutControlItem, "Phone number settings", this.telFixPropertyGridControl),
                item(ref this.layoutControlItem17, null, this.propertyDescriptionControl1));
            this.telFixPropertyGridlayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;

            this.webServiceControlGroup = page("webServiceControlGroup", "Service",
                item(ref this.layoutControlItem18, null, this.liveSyncPropertyGridControl),
                item(ref this.layoutControlItem19, null, this.propertyDescriptionControl2));

            this.layoutControlGroup10 = page("layoutControlGroup10", "Substitutions",
                item(ref this.layoutControlItem21, "Global substitutions (%name% in SQL texts)", this.sqlTextSubstitutesGridControl));
            this.layoutControlItem21.TextLocation = DevExpress.Utils.Locations.Top;

            this.jalnorelLayoutControlGroup = page("jalnorelLayoutControlGroup", "OEM",
                item(ref this.layoutControlItem42, null, this.labelControl6),
                item(ref this.layoutControlItem1, null, this.unlockJalnorelSettingsButton),
                item(ref this.jalnorelLicServerUrlLayoutControlItem, "Licence server URL", this.textEdit12),
                item(ref this.jalnorelTimeOutLayoutControlItem, "Licence check timeout (seconds)", this.spinEdit4),
                item(ref this.dynDataSourcesLayoutControlItem, null, this.editJalnorelDataSourceButton));
            this.jalnorelTextSubstitutesGridLayoutControlItem = this.dynDataSourcesLayoutControlItem;
            this.jalnorelLicServerUrlLayoutControlItem.Enabled = false;
            this.jalnorelTimeOutLayoutControlItem.Enabled = false;
            this.jalnorelTextSubstitutesGridLayoutControlItem.Enabled = false;

            LayoutControlGroup[] pages =
            {
                this.layoutControlGroup2, this.proxyServerLayoutControlGroup, this.layoutControlGroup9, this.layoutControlGroup3,
                this.performanceOptimizingLayoutControlGroup, this.oAuthUserLayoutControlGroup, this.layoutControlGroup7,
                this.telfixPropertiesLayoutControlGroup, this.webServiceControlGroup, this.layoutControlGroup10, this.jalnorelLayoutControlGroup,
            };
            this.tabbedControlGroup.TabPages.AddRange(pages);
            int tabsHeight = arrangeTabs(this.tabbedControlGroup, designWidth);
            this.tabbedControlGroup.Location = new Point(0, 0);
            this.tabbedControlGroup.Size = new Size(designWidth, tabsHeight);

            LayoutControlItem setButtonLayoutControlItem = null;
            LayoutControlGroup buttonRow = row(item(ref this.layoutControlItem2, null, this.okButton), item(ref this.layoutControlItem3, null, this.cancelButton), item(ref setButtonLayoutControlItem, null, this.setButton));
            arrange(buttonRow, designWidth / 2);
            buttonRow.Location = new Point(designWidth / 2, tabsHeight);
            buttonRow.Size = new Size(designWidth / 2, 36);
            this.layoutControlGroup1.Items.Add(this.tabbedControlGroup);
            this.layoutControlGroup1.Items.Add(buttonRow);
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Size = new Size(designWidth, tabsHeight + 36);

            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Root = this.layoutControlGroup1;

            //
            // OptionsForm
            //
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(designWidth, tabsHeight + 36);
            this.MinimumSize = new Size(640, 480);
            this.Controls.Add(this.layoutControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
            this.helpProvider1.SetShowHelp(this, true);
            this.ResumeLayout(false);
        }

        #endregion

        #region Designer helpers

        private SimpleButton button(string name, string caption, EventHandler click)
        {
            var simpleButton = new SimpleButton { Name = name, Text = caption, Size = new Size(180, 26) };
            simpleButton.Click += click;
            return simpleButton;
        }

        private static LabelControl label(string name, string caption)
        {
            return new LabelControl { Name = name, Text = caption, AutoSize = false, Size = new Size(400, 20) };
        }

        private TextEdit text(string name, string settingName)
        {
            var textEdit = new TextEdit { Name = name };
            textEdit.DataBindings.Add("EditValue", this.appSettingsBindingSource, settingName, true, DataSourceUpdateMode.OnPropertyChanged);
            return textEdit;
        }

        private SpinEdit spin(string name, string settingName, int minimum, int maximum)
        {
            var spinEdit = new SpinEdit { Name = name };
            spinEdit.Properties.MinValue = minimum;
            spinEdit.Properties.MaxValue = maximum;
            spinEdit.DataBindings.Add("EditValue", this.appSettingsBindingSource, settingName, true, DataSourceUpdateMode.OnPropertyChanged);
            return spinEdit;
        }

        private CheckEdit check(string name, string caption, string settingName)
        {
            var checkEdit = new CheckEdit { Name = name };
            checkEdit.Properties.Caption = caption;
            checkEdit.DataBindings.Add("EditValue", this.appSettingsBindingSource, settingName, true, DataSourceUpdateMode.OnPropertyChanged);
            return checkEdit;
        }

        private static DevExpress.XtraVerticalGrid.PropertyDescriptionControl description(string name, DevExpress.XtraVerticalGrid.PropertyGridControl grid)
        {
            return new DevExpress.XtraVerticalGrid.PropertyDescriptionControl { Name = name, PropertyGrid = grid, Size = new Size(400, 50) };
        }

        private static DevExpress.XtraVerticalGrid.Rows.PGridEditorRow row(string name, string fieldName, string caption, DevExpress.XtraEditors.Repository.RepositoryItem edit)
        {
            var editorRow = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow { Name = name };
            editorRow.Properties.FieldName = fieldName;
            editorRow.Properties.Caption = caption;
            editorRow.Properties.RowEdit = edit;
            return editorRow;
        }

        private static DevExpress.XtraGrid.Columns.GridColumn column(string name, string fieldName, string caption)
        {
            return new DevExpress.XtraGrid.Columns.GridColumn { Name = name, FieldName = fieldName, Caption = caption, Visible = true };
        }

        private static DevExpress.XtraGrid.GridControl accountGrid(string name, BindingSource source, out DevExpress.XtraGrid.Views.Grid.GridView view,
            out DevExpress.XtraGrid.Columns.GridColumn username, out DevExpress.XtraGrid.Columns.GridColumn valid,
            out DevExpress.XtraGrid.Columns.GridColumn identifier, out DevExpress.XtraGrid.Columns.GridColumn errorMessage)
        {
            var grid = new DevExpress.XtraGrid.GridControl { Name = name, Size = new Size(400, 250) };
            view = new DevExpress.XtraGrid.Views.Grid.GridView();
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsBehavior.Editable = false;
            username = column("colUsername", "Username", "User");
            valid = column("colValid", "Valid", "Signed in");
            valid.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            identifier = column("colIdentifier", "Identifier", "Identifier");
            errorMessage = column("colErrorMessage", "ErrorMessage", "Error");
            view.Columns.AddRange(new[] { username, valid, identifier, errorMessage });
            grid.MainView = view;
            grid.DataSource = source;
            return grid;
        }

        /// <summary>A layout item for a control (the field is set when the caller passes one).</summary>
        private static LayoutControlItem item(ref LayoutControlItem field, string caption, Control control)
        {
            var layoutItem = new LayoutControlItem { Control = control, Name = control.Name + "Item" };
            if (caption == null)
            {
                layoutItem.TextVisible = false;
            }
            else
            {
                layoutItem.Text = caption;
                layoutItem.TextSize = new Size(230, 20);
                layoutItem.TextAlignMode = TextAlignModeItem.CustomSize;
            }
            field = layoutItem;
            return layoutItem;
        }

        private static LayoutControlGroup group(string name, string caption, params BaseLayoutItem[] items)
        {
            var layoutGroup = new LayoutControlGroup { Name = name, Text = caption };
            layoutGroup.Items.AddRange(items);
            return layoutGroup;
        }

        private static LayoutControlGroup page(string name, string caption, params BaseLayoutItem[] items)
        {
            var layoutGroup = group(name, caption, items);
            layoutGroup.GroupBordersVisible = false;
            return layoutGroup;
        }

        /// <summary>Items side by side, in a group without borders.</summary>
        private static LayoutControlGroup row(params BaseLayoutItem[] items)
        {
            var layoutGroup = new LayoutControlGroup { GroupBordersVisible = false, Tag = "row" };
            layoutGroup.Items.AddRange(items);
            return layoutGroup;
        }

        /// <summary>The design height of an item of the given width (groups are arranged on the way).</summary>
        private static int heightOf(BaseLayoutItem layoutItem, int width)
        {
            switch (layoutItem)
            {
                case TabbedControlGroup tabs:
                    return arrangeTabs(tabs, width);
                case LayoutControlGroup layoutGroup:
                    return arrange(layoutGroup, width);
                case LayoutControlItem controlItem:
                    return Math.Max(30, (controlItem.Control?.Height ?? 20) + 8);
                case SimpleSeparator _:
                    return 8;
                default:
                    return 12;
            }
        }

        /// <summary>
        /// Gives the children of a group their places: one under another, or side by side for a row;
        /// returns the group's height.
        /// </summary>
        private static int arrange(LayoutControlGroup layoutGroup, int width)
        {
            var children = layoutGroup.Items.ToList();
            int height;
            if (Equals(layoutGroup.Tag, "row"))
            {
                int childWidth = width / Math.Max(1, children.Count);
                height = children.Select(x => heightOf(x, childWidth)).DefaultIfEmpty(30).Max();
                for (int i = 0; i < children.Count; i++)
                {
                    children[i].Location = new Point(i * childWidth, 0);
                    children[i].Size = new Size(childWidth, height);
                }
            }
            else
            {
                bool bordered = layoutGroup.GroupBordersVisible;
                int innerWidth = bordered ? width - 16 : width;
                int y = 0;
                foreach (BaseLayoutItem child in children)
                {
                    int childHeight = heightOf(child, innerWidth);
                    child.Location = new Point(0, y);
                    child.Size = new Size(innerWidth, childHeight);
                    y += childHeight;
                }
                height = bordered ? y + 28 : y;
            }
            layoutGroup.Size = new Size(width, height);
            return height;
        }

        /// <summary>All pages of a tabbed group at the same place, as high as the highest; returns the group's height.</summary>
        private static int arrangeTabs(TabbedControlGroup tabs, int width)
        {
            var tabPages = tabs.TabPages.OfType<LayoutControlGroup>().ToList();
            int pageHeight = tabPages.Select(x => arrange(x, width - 8)).DefaultIfEmpty(0).Max();
            foreach (LayoutControlGroup tabPage in tabPages)
            {
                tabPage.Location = new Point(0, 0);
                tabPage.Size = new Size(width - 8, pageHeight);
            }
            tabs.Size = new Size(width, pageHeight + 32);
            return pageHeight + 32;
        }

        #endregion
    }
}
