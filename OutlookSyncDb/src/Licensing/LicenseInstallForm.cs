/*
 * Takes a LicenseInfo from the caller, shows its current state and enables each install button
 * only while its input box holds non-blank text. Both install buttons trim their input and hand a
 * lambda to install, which runs it under a wait cursor and reports success for Valid or
 * Evaluation, the returned message for any other state, or the text of an exception. Afterwards
 * install always re-reads and shows the state, so the group box reflects whatever is installed
 * now.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.Licensing
{
    /// <summary>
    /// Installs a licence: a licence key goes to the licence server, a licence file is installed through the licence
    /// provider. Shows the state of the installed licence and the outcome.
    /// </summary>
    public partial class LicenseInstallForm : XtraForm
    {
        /// <summary>
        /// Lets both install paths share install(): each returns the resulting state and passes its
        /// explanation out through message.
        /// </summary>
        private delegate LicenseState InstallAction(out string message);

        /// <summary>
        /// Used both for reading the state and for both kinds of install; the form neither creates
        /// nor disposes it.
        /// </summary>
        private readonly LicenseInfo licenseInfo;

        public LicenseInstallForm(LicenseInfo licenseInfo)
        {
            this.licenseInfo = licenseInfo;
            // Must run before showState and updateButtons, since both of them use the controls it
            // creates.
            InitializeComponent();
            showState();
            updateButtons();
        }

        private void showState()
        {
            LicenseState state = licenseInfo.GetState(out string message);
            // Only Valid shows the edition and licensee lines; every other state, Evaluation
            // included, shows the message GetState gave.
            stateLabelControl.Text = state == LicenseState.Valid
                ? string.Format(Resources.InfoDialogProduct, licenseInfo.Edition) + Environment.NewLine + string.Format(Resources.InfoDialogLicFor, licenseInfo.LicensedTo)
                : message;
        }

        private void updateButtons()
        {
            // Whitespace-only input such as "   " keeps the button disabled, so the trimmed value
            // in the click handlers is never empty.
            activateKeyButton.Enabled = !string.IsNullOrWhiteSpace(licenseKeyTextEdit.Text);
            installFileButton.Enabled = !string.IsNullOrWhiteSpace(licenseFileTextEdit.Text);
        }

        /// <summary>
        /// Wired to both text boxes, so the buttons follow each keystroke and a path set by the
        /// browse button.
        /// </summary>
        private void input_EditValueChanged(object sender, EventArgs e)
        {
            updateButtons();
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            var openFileDialog = new XtraOpenFileDialog();
            openFileDialog.Filter = "Licence files (*.lic)|*.lic|All files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Setting Text raises EditValueChanged, which enables the install-file button.
                licenseFileTextEdit.Text = openFileDialog.FileName;
            }
        }

        private void activateKeyButton_Click(object sender, EventArgs e)
        {
            string licenseKey = licenseKeyTextEdit.Text.Trim();
            // The lambda captures the trimmed key; install calls it synchronously on the UI
            // thread.
            install((out string message) => licenseInfo.AuthenticateLicenseKey(licenseKey, out message));
        }

        private void installFileButton_Click(object sender, EventArgs e)
        {
            string fileName = licenseFileTextEdit.Text.Trim();
            install((out string message) => licenseInfo.InstallLicenseFile(fileName, out message));
        }

        private void install(InstallAction installAction)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                LicenseState state = installAction(out string message);
                // Evaluation counts as a successful install here, though showState gives edition
                // and licensee only for Valid.
                if (state == LicenseState.Valid || state == LicenseState.Evaluation)
                {
                    XtraMessageBox.Show(Resources.LicenseUpdated, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    XtraMessageBox.Show(string.Format(Resources.LicenseNotValid, message), Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                // An exception from either action lands here, and its message is put into the
                // error text.
                XtraMessageBox.Show(string.Format(Resources.LicenseUpdateErrorMessageText, ex.Message), Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // In finally, so the cursor is reset and the state re-read after success, refusal
                // or exception alike.
                Cursor = Cursors.Default;
                showState();
            }
        }
    }
}
