/*
 * Asks the user to confirm that an already synchronised profile may be edited. Changing the
 * folder, the table or the key of such a profile makes the stored sync state describe other
 * items, so the next run may duplicate or delete items. "Do not warn again" sets
 * AppSettings.NoProfileUnlockWarning, which the wizard checks before it opens this dialog.
 */
using DevExpress.XtraEditors;
using OutlookSyncDb.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public class ConfirmUnlockDialog : XtraForm
    {
        private LabelControl warningLabelControl;
        private CheckEdit understoodCheckEdit;
        private CheckEdit noMoreWarningCheckEdit;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public ConfirmUnlockDialog()
        {
            InitializeComponent();
        }

        private void understoodCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The Unlock button starts disabled in InitializeComponent and is enabled only while
            // the confirmation box is checked.
            okButton.Enabled = understoodCheckEdit.Checked;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The setting is written only when the box is checked; leaving it unchecked never
            // resets a stored true.
            if (noMoreWarningCheckEdit.Checked)
            {
                try
                {
                    AppSettings.Default.NoProfileUnlockWarning = true;
                    AppSettings.Default.Save();
                }
                catch (Exception ex)
                {
                    // A failed save is reported, but the dialog still closes with OK. The unlock
                    // goes ahead even though the setting may not have been stored.
                    XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            warningLabelControl = new LabelControl();
            understoodCheckEdit = new CheckEdit();
            noMoreWarningCheckEdit = new CheckEdit();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            SuspendLayout();

            warningLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
            warningLabelControl.Location = new Point(12, 12);
            warningLabelControl.Size = new Size(436, 96);
            warningLabelControl.Text =
                "This profile has already been synchronised. If you change the Outlook folder, the database table, " +
                "the primary key or the field relations, the stored synchronisation state no longer matches the items: " +
                "the next run may create duplicates or delete items on either side.\r\n\r\n" +
                "Reset the synchronisation state afterwards if you change what the profile connects.";

            understoodCheckEdit.Location = new Point(12, 116);
            understoodCheckEdit.Size = new Size(436, 22);
            understoodCheckEdit.Properties.Caption = "I understand the risk and want to edit this profile";
            understoodCheckEdit.CheckedChanged += understoodCheckEdit_CheckedChanged;

            noMoreWarningCheckEdit.Location = new Point(12, 142);
            noMoreWarningCheckEdit.Size = new Size(436, 22);
            noMoreWarningCheckEdit.Properties.Caption = "Do not show this warning again";

            okButton.Enabled = false;
            okButton.Location = new Point(292, 176);
            okButton.Size = new Size(75, 25);
            okButton.Text = "Unlock";
            okButton.Click += okButton_Click;

            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(373, 176);
            cancelButton.Size = new Size(75, 25);
            cancelButton.Text = "Cancel";

            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(460, 213);
            Controls.Add(warningLabelControl);
            Controls.Add(understoodCheckEdit);
            Controls.Add(noMoreWarningCheckEdit);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfirmUnlockDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Unlock profile editing";
            ResumeLayout(false);
        }
    }
}
