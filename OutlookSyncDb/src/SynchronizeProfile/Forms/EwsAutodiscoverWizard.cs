/*
 * Finds the EWS service URL of a mailbox through Autodiscover and tests a logon with explicit
 * credentials. The wizard page copies EwsConnectionResult into the profile's Outlook connection
 * (ProfileWizard.OutlookConnection.cs, ewsConnectionWizardButton_Click). The URL and the server version can also
 * be typed when Autodiscover is not available.
 */
using DevExpress.XtraEditors;
using Microsoft.Exchange.WebServices.Autodiscover;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// The connection settings that the Autodiscover wizard found or the user entered.
    /// </summary>
    public class EwsConnectionResult
    {
        /// <summary>
        /// Cast by number to the library's ExchangeVersion when the connection is tested.
        /// </summary>
        public MyExchangeVersion EwsServerVersion { get; set; }

        public string EwsServiceUrl { get; set; }

        public string EwsAutodiscoverEmailAddress { get; set; }

        /// <summary>
        /// Holds the e-mail address when no user name was typed.
        /// </summary>
        public string EwsUsername { get; set; }

        /// <summary>
        /// Kept exactly as typed, without trimming.
        /// </summary>
        public string EwsPassword { get; set; }

        /// <summary>
        /// Null when the domain field was blank.
        /// </summary>
        public string EwsDomain { get; set; }

        public SslCheckMethod SslMethod { get; set; }
    }

    public class EwsAutodiscoverWizard : XtraForm
    {
        private LabelControl emailAddressLabelControl;
        private TextEdit emailAddressTextEdit;
        private LabelControl userNameLabelControl;
        private TextEdit userNameTextEdit;
        private LabelControl passwordLabelControl;
        private TextEdit passwordTextEdit;
        private LabelControl domainLabelControl;
        private TextEdit domainTextEdit;
        private LabelControl sslLabelControl;
        private ComboBoxEdit sslComboBoxEdit;
        private SimpleButton discoverButton;
        private LabelControl serviceUrlLabelControl;
        private TextEdit serviceUrlTextEdit;
        private LabelControl versionLabelControl;
        private ComboBoxEdit versionComboBoxEdit;
        private SimpleButton testButton;
        private LabelControl statusLabelControl;
        private SimpleButton finishButton;
        private SimpleButton cancelButton;

        /// <summary>
        /// Fills both lists from their enums and selects the defaults; updateButtons then disables
        /// Discover, Test and Finish while the fields are empty.
        /// </summary>
        public EwsAutodiscoverWizard()
        {
            InitializeComponent();
            foreach (SslCheckMethod method in Enum.GetValues(typeof(SslCheckMethod)))
            {
                sslComboBoxEdit.Properties.Items.Add(method);
            }
            sslComboBoxEdit.SelectedItem = SslCheckMethod.Default;
            foreach (MyExchangeVersion version in Enum.GetValues(typeof(MyExchangeVersion)))
            {
                versionComboBoxEdit.Properties.Items.Add(version);
            }
            versionComboBoxEdit.SelectedItem = MyExchangeVersion.Exchange2013_SP1;
            updateButtons();
        }

        /// <summary>
        /// The settings shown when the user pressed Finish.
        /// </summary>
        public EwsConnectionResult EwsConnectionResult { get; private set; }

        /// <summary>
        /// Falls back to Default when nothing is selected.
        /// </summary>
        private SslCheckMethod sslMethod
        {
            get { return sslComboBoxEdit.SelectedItem is SslCheckMethod method ? method : SslCheckMethod.Default; }
        }

        private MyExchangeVersion serverVersion
        {
            // Falls back to Exchange2013_SP1 when nothing is selected, the same default the
            // constructor selects.
            get { return versionComboBoxEdit.SelectedItem is MyExchangeVersion version ? version : MyExchangeVersion.Exchange2013_SP1; }
        }

        private string userName
        {
            // A blank user name falls back to the trimmed e-mail address.
            get { return string.IsNullOrWhiteSpace(userNameTextEdit.Text) ? emailAddressTextEdit.Text.Trim() : userNameTextEdit.Text.Trim(); }
        }

        private WebCredentials getCredentials()
        {
            // The domain overload is used only when a domain was typed; the password is passed
            // untrimmed.
            if (string.IsNullOrWhiteSpace(domainTextEdit.Text))
            {
                return new WebCredentials(userName, passwordTextEdit.Text);
            }
            return new WebCredentials(userName, passwordTextEdit.Text, domainTextEdit.Text.Trim());
        }

        /// <summary>
        /// Discover needs an '@' in the e-mail address; Test and Finish need a URL that parses as
        /// absolute, so "mail.example.com" without a scheme keeps both disabled.
        /// </summary>
        private void updateButtons()
        {
            discoverButton.Enabled = emailAddressTextEdit.Text.Contains("@");
            bool hasUrl = Uri.TryCreate(serviceUrlTextEdit.Text.Trim(), UriKind.Absolute, out _);
            testButton.Enabled = hasUrl;
            finishButton.Enabled = hasUrl;
        }

        private void input_EditValueChanged(object sender, EventArgs e)
        {
            updateButtons();
        }

        /// <summary>
        /// Asks Autodiscover for the EWS URL and supported schemas, fills the URL field and picks a
        /// version; any failure is shown as a message and leaves the fields as they were.
        /// </summary>
        private void discoverButton_Click(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                statusLabelControl.Text = "Searching the Autodiscover service ...";
                statusLabelControl.Refresh();
                // Applies the selected certificate check only for this call; the finally block
                // restores the settings on success and failure.
                NetHelper.SetSslCertificateValidation(sslMethod);

                var service = new AutodiscoverService();
                // Accepts a redirection only to an absolute https URL; http or malformed targets
                // are refused.
                service.RedirectionUrlValidationCallback += x => Uri.TryCreate(x, UriKind.Absolute, out var redirectionUri) && redirectionUri.Scheme == Uri.UriSchemeHttps;
                service.Credentials = getCredentials();

                var response = ProfileWizard.GetUserSettings(service, emailAddressTextEdit.Text.Trim(), 3,
                    UserSettingName.ExternalEwsUrl, UserSettingName.InternalEwsUrl, UserSettingName.EwsSupportedSchemas);
                if (response.ErrorCode != AutodiscoverErrorCode.NoError)
                {
                    // Uses the error code's name when the response has no message; the catch below
                    // shows it.
                    throw new Exception(string.IsNullOrEmpty(response.ErrorMessage) ? response.ErrorCode.ToString() : response.ErrorMessage);
                }

                object url;
                // Prefers the external URL and falls back to the internal one when the external is
                // missing or empty; a missing setting leaves url null, which Convert.ToString
                // turns into an empty string, so with both missing the next check throws.
                if (!response.Settings.TryGetValue(UserSettingName.ExternalEwsUrl, out url) || string.IsNullOrEmpty(Convert.ToString(url)))
                {
                    response.Settings.TryGetValue(UserSettingName.InternalEwsUrl, out url);
                }
                if (string.IsNullOrEmpty(Convert.ToString(url)))
                {
                    throw new Exception("Autodiscover returned no EWS URL for " + emailAddressTextEdit.Text.Trim() + ".");
                }
                serviceUrlTextEdit.Text = Convert.ToString(url);

                if (response.Settings.TryGetValue(UserSettingName.EwsSupportedSchemas, out object schemas))
                {
                    // Splits the schema list at commas and spaces and keeps the enum members whose
                    // names match, ignoring case; the highest of them is selected, and with no
                    // match the current selection stays.
                    var names = Convert.ToString(schemas).Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    var supported = Enum.GetValues(typeof(MyExchangeVersion)).Cast<MyExchangeVersion>()
                        .Where(x => names.Contains(x.ToString(), StringComparer.OrdinalIgnoreCase)).ToArray();
                    if (supported.Length > 0)
                    {
                        versionComboBoxEdit.SelectedItem = supported.Max();
                    }
                }
                statusLabelControl.Text = "The EWS URL was found. Test the connection or press Finish.";
            }
            catch (Exception ex)
            {
                statusLabelControl.Text = "Autodiscover failed.";
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                NetHelper.SetSslSettings();
                Cursor.Current = current;
                // Runs on failure too, so the buttons always match the URL field after discovery.
                updateButtons();
            }
        }

        /// <summary>
        /// Tries one authenticated request against the typed URL with the typed credentials and
        /// reports success or the error.
        /// </summary>
        private void testButton_Click(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                NetHelper.SetSslCertificateValidation(sslMethod);
                // The cast through int requires MyExchangeVersion to use the same numbers as
                // ExchangeVersion.
                var service = new ExchangeService((ExchangeVersion)(int)serverVersion)
                {
                    Url = new Uri(serviceUrlTextEdit.Text.Trim()),
                    Credentials = getCredentials()
                };
                // A small request, ids only and at most one change from the Inbox, that still
                // needs a successful logon; any exception counts as a failed connection.
                service.SyncFolderItems(WellKnownFolderName.Inbox, PropertySet.IdOnly, null, 1, SyncFolderItemsScope.NormalItems, null);
                statusLabelControl.Text = "The connection was successful.";
                XtraMessageBox.Show(string.Format(Properties.Resources.SuccessfullyConnectedToURLX0, service.Url, userName), Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                statusLabelControl.Text = "The connection failed.";
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                NetHelper.SetSslSettings();
                Cursor.Current = current;
            }
        }

        private void finishButton_Click(object sender, EventArgs e)
        {
            // Built from the current fields without requiring a test; Cancel closes without
            // setting the result, so it stays null.
            EwsConnectionResult = new EwsConnectionResult
            {
                EwsServerVersion = serverVersion,
                EwsServiceUrl = serviceUrlTextEdit.Text.Trim(),
                EwsAutodiscoverEmailAddress = emailAddressTextEdit.Text.Trim(),
                EwsUsername = userName,
                EwsPassword = passwordTextEdit.Text,
                EwsDomain = string.IsNullOrWhiteSpace(domainTextEdit.Text) ? null : domainTextEdit.Text.Trim(),
                SslMethod = sslMethod
            };
            DialogResult = DialogResult.OK;
        }

        private static LabelControl newLabel(string text, int y)
        {
            // Places the label at the left margin, 3 pixels below the row's y.
            return new LabelControl { Text = text, Location = new Point(12, y + 3) };
        }

        private void InitializeComponent()
        {
            emailAddressLabelControl = newLabel("E-mail address:", 12);
            emailAddressTextEdit = new TextEdit { Location = new Point(150, 12), Size = new Size(318, 22) };
            userNameLabelControl = newLabel("User name:", 40);
            userNameTextEdit = new TextEdit { Location = new Point(150, 40), Size = new Size(318, 22) };
            userNameTextEdit.Properties.NullValuePrompt = "(the e-mail address)";
            passwordLabelControl = newLabel("Password:", 68);
            passwordTextEdit = new TextEdit { Location = new Point(150, 68), Size = new Size(318, 22) };
            passwordTextEdit.Properties.PasswordChar = '*';
            domainLabelControl = newLabel("Domain:", 96);
            domainTextEdit = new TextEdit { Location = new Point(150, 96), Size = new Size(318, 22) };
            sslLabelControl = newLabel("Certificate check:", 124);
            sslComboBoxEdit = new ComboBoxEdit { Location = new Point(150, 124), Size = new Size(318, 22) };
            sslComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            discoverButton = new SimpleButton { Text = "Discover", Location = new Point(348, 152), Size = new Size(120, 25) };
            serviceUrlLabelControl = newLabel("EWS service URL:", 190);
            serviceUrlTextEdit = new TextEdit { Location = new Point(150, 190), Size = new Size(318, 22) };
            serviceUrlTextEdit.Properties.NullValuePrompt = "https://mail.example.com/EWS/Exchange.asmx";
            versionLabelControl = newLabel("Exchange version:", 218);
            versionComboBoxEdit = new ComboBoxEdit { Location = new Point(150, 218), Size = new Size(318, 22) };
            versionComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            testButton = new SimpleButton { Text = "Test connection", Location = new Point(348, 246), Size = new Size(120, 25) };
            statusLabelControl = new LabelControl { Location = new Point(12, 284), Text = "Enter the mailbox and press Discover, or type the EWS URL." };
            finishButton = new SimpleButton { Text = "Finish", Location = new Point(312, 312), Size = new Size(75, 25) };
            cancelButton = new SimpleButton { Text = "Cancel", Location = new Point(393, 312), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            SuspendLayout();

            emailAddressTextEdit.EditValueChanged += input_EditValueChanged;
            serviceUrlTextEdit.EditValueChanged += input_EditValueChanged;
            discoverButton.Click += discoverButton_Click;
            testButton.Click += testButton_Click;
            finishButton.Click += finishButton_Click;

            CancelButton = cancelButton;
            ClientSize = new Size(480, 349);
            Controls.AddRange(new Control[]
            {
                emailAddressLabelControl, emailAddressTextEdit, userNameLabelControl, userNameTextEdit,
                passwordLabelControl, passwordTextEdit, domainLabelControl, domainTextEdit, sslLabelControl, sslComboBoxEdit,
                discoverButton, serviceUrlLabelControl, serviceUrlTextEdit, versionLabelControl, versionComboBoxEdit,
                testButton, statusLabelControl, finishButton, cancelButton
            });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EwsAutodiscoverWizard";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Exchange Web Services connection";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
