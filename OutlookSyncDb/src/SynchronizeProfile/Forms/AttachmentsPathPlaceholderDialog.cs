/*
 * Sets the placeholder that stands for a folder in the attachment paths stored in the database
 * (e.g. "%ATTACH%" for "\\server\share\attachments"): paths are written with the placeholder and
 * read back with the folder, so the database stays valid when the folder moves. An empty
 * placeholder name removes it (SelectedPlaceholder is null then).
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Modal dialog: the caller passes the current placeholder or null and reads
    /// SelectedPlaceholder once ShowDialog returns OK.
    /// </summary>
    public class AttachmentsPathPlaceholderDialog : XtraForm
    {
        private LabelControl placeholderLabelControl;
        private TextEdit placeholderTextEdit;
        private LabelControl folderPathLabelControl;
        private ButtonEdit folderPathButtonEdit;
        private LabelControl hintLabelControl;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public AttachmentsPathPlaceholderDialog(AttachmentsPathPlaceholder placeholder)
        {
            InitializeComponent();
            // With null, both fields start empty, and the name box shows its prompt text instead.
            if (placeholder != null)
            {
                placeholderTextEdit.Text = placeholder.PlaceHolderName;
                folderPathButtonEdit.Text = placeholder.FolderPath;
            }
        }

        /// <summary>
        /// The placeholder as entered; null when its name was left empty.
        /// </summary>
        public AttachmentsPathPlaceholder SelectedPlaceholder
        {
            get
            {
                // A name of only spaces counts as empty, so the result is null and the folder is
                // dropped.
                if (string.IsNullOrWhiteSpace(placeholderTextEdit.Text))
                {
                    return null;
                }
                // Returns a new trimmed instance, not the object passed to the constructor.
                return new AttachmentsPathPlaceholder
                {
                    PlaceHolderName = placeholderTextEdit.Text.Trim(),
                    FolderPath = folderPathButtonEdit.Text.Trim()
                };
            }
        }

        private void folderPathButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var dialog = new XtraFolderBrowserDialog();
            // The browser starts at the typed path only when that folder exists; cancelling it
            // leaves the text unchanged.
            if (Directory.Exists(folderPathButtonEdit.Text))
            {
                dialog.SelectedPath = folderPathButtonEdit.Text;
            }
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                folderPathButtonEdit.Text = dialog.SelectedPath;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A name without a folder blocks closing; an empty name with any folder closes and
            // yields null, and the folder is never checked for existence.
            if (!string.IsNullOrWhiteSpace(placeholderTextEdit.Text) && string.IsNullOrWhiteSpace(folderPathButtonEdit.Text))
            {
                XtraMessageBox.Show("Enter the folder that the placeholder stands for.", Properties.Resources.MsgBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            placeholderLabelControl = new LabelControl();
            placeholderTextEdit = new TextEdit();
            folderPathLabelControl = new LabelControl();
            folderPathButtonEdit = new ButtonEdit();
            hintLabelControl = new LabelControl();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            SuspendLayout();

            placeholderLabelControl.Location = new Point(12, 15);
            placeholderLabelControl.Text = "Placeholder:";
            placeholderTextEdit.Location = new Point(110, 12);
            placeholderTextEdit.Size = new Size(338, 22);
            placeholderTextEdit.Properties.NullValuePrompt = "%ATTACHMENTS%";

            folderPathLabelControl.Location = new Point(12, 43);
            folderPathLabelControl.Text = "Folder:";
            folderPathButtonEdit.Location = new Point(110, 40);
            folderPathButtonEdit.Size = new Size(338, 22);
            folderPathButtonEdit.ButtonClick += folderPathButtonEdit_ButtonClick;

            hintLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
            hintLabelControl.Location = new Point(12, 70);
            hintLabelControl.Size = new Size(436, 32);
            hintLabelControl.Text = "Attachment paths in the database hold the placeholder instead of the folder. Leave the placeholder empty to use none.";

            okButton.Location = new Point(292, 110);
            okButton.Size = new Size(75, 25);
            okButton.Text = "OK";
            okButton.Click += okButton_Click;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(373, 110);
            cancelButton.Size = new Size(75, 25);
            cancelButton.Text = "Cancel";

            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(460, 147);
            Controls.Add(placeholderLabelControl);
            Controls.Add(placeholderTextEdit);
            Controls.Add(folderPathLabelControl);
            Controls.Add(folderPathButtonEdit);
            Controls.Add(hintLabelControl);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AttachmentsPathPlaceholderDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Attachment path placeholder";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
