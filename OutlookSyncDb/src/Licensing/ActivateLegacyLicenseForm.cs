/*
 * The activate button stays disabled until the memo holds non-whitespace text, and a loaded file
 * fills the memo with its trimmed content. Activation passes the trimmed code to
 * LicenseInfo.AuthenticateLicenseKey, which reads back the licence the server installs. A state of
 * Valid or Evaluation closes the dialog with OK. Any other state shows the reason and keeps the
 * dialog open, as do exceptions such as a refusal thrown by the server.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.Licensing
{
    /// <summary>
    /// Activates a legacy licence: its licence code (typed in or loaded from the legacy licence file) goes to the licence
    /// server, which exchanges it for a current licence.
    /// </summary>
    public partial class ActivateLegacyLicenseForm : XtraForm
    {
        public ActivateLegacyLicenseForm()
        {
            InitializeComponent();
            // The memo starts empty and no change event has fired yet, so the button is disabled
            // here.
            activateButton.Enabled = false;
        }

        private void licenseCodeMemoEdit_EditValueChanged(object sender, EventArgs e)
        {
            activateButton.Enabled = !string.IsNullOrWhiteSpace(licenseCodeMemoEdit.Text);
        }

        private void loadFileButton_Click(object sender, EventArgs e)
        {
            var openFileDialog = new XtraOpenFileDialog();
            openFileDialog.Filter = "Licence files (*.lic;*.txt)|*.lic;*.txt|All files (*.*)|*.*";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                // Trimming drops the blank lines and spaces around a code read from a file.
                licenseCodeMemoEdit.Text = File.ReadAllText(openFileDialog.FileName).Trim();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void activateButton_Click(object sender, EventArgs e)
        {
            // The server call runs on the UI thread and blocks it. The finally block restores the
            // cursor even when the call throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                LicenseState state = LicenseInfo.UniqueInstance.AuthenticateLicenseKey(licenseCodeMemoEdit.Text.Trim(), out string message);
                if (state == LicenseState.Valid || state == LicenseState.Evaluation)
                {
                    XtraMessageBox.Show(Resources.LicenseUpdated, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Setting DialogResult on the modal dialog closes it and reports success to
                    // the caller.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // The message comes from the licence state check and explains why the
                    // installed licence is not accepted.
                    XtraMessageBox.Show(string.Format(Resources.LicenseNotValid, message), Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(string.Format(Resources.LicenseUpdateErrorMessageText, ex.Message), Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
