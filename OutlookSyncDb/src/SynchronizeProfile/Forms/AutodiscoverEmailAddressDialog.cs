/*
 * Asks for the SMTP address that Autodiscover is asked about (the wizard reads the public folder
 * X-headers with it). OK stays disabled until the text looks like an address.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Pressing OK sets DialogResult to OK, which closes the modal dialog. The Cancel button closes
    /// it through its own DialogResult.
    /// </summary>
    public class AutodiscoverEmailAddressDialog : XtraForm
    {
        private LabelControl hintLabelControl;
        private TextEdit emailAddressTextEdit;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public AutodiscoverEmailAddressDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The address the user entered, trimmed.
        /// </summary>
        public string EmailAddress
        {
            // The text is trimmed on every read, so the check in the change handler sees the same
            // value that a reader gets.
            get { return emailAddressTextEdit.Text.Trim(); }
        }

        private void emailAddressTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            okButton.Enabled = Regex.IsMatch(EmailAddress, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            hintLabelControl = new LabelControl();
            emailAddressTextEdit = new TextEdit();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            SuspendLayout();

            hintLabelControl.Location = new Point(12, 12);
            hintLabelControl.Text = Properties.Resources.YouMustFillTheAutodiscoverMailAddress;

            emailAddressTextEdit.Location = new Point(12, 36);
            emailAddressTextEdit.Size = new Size(356, 22);
            emailAddressTextEdit.Properties.NullValuePrompt = "user@example.com";
            emailAddressTextEdit.EditValueChanged += emailAddressTextEdit_EditValueChanged;

            okButton.Enabled = false;
            okButton.Location = new Point(212, 72);
            okButton.Size = new Size(75, 25);
            okButton.Text = "OK";
            okButton.Click += okButton_Click;

            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(293, 72);
            cancelButton.Size = new Size(75, 25);
            cancelButton.Text = "Cancel";

            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(380, 109);
            Controls.Add(hintLabelControl);
            Controls.Add(emailAddressTextEdit);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AutodiscoverEmailAddressDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Autodiscover e-mail address";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
