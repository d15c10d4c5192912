/*
 * Name and kind of a new mailbox folder (PickEwsFolderDialog creates it). Type is one of the
 * kinds PickEwsFolderDialog knows: Calendar, Contact, Journal, Note, Task or Mail.
 */
namespace OutlookSyncDb.Ews
{
    using DevExpress.XtraEditors;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class FolderPropertiesDialog : XtraForm
    {
        /// <summary>
        /// The order here is the order of the combo box list, and the constructor preselects index
        /// 0, "Mail". These strings are exactly what Type returns.
        /// </summary>
        private static readonly string[] folderTypes = { "Mail", "Calendar", "Contact", "Task", "Note", "Journal" };

        private LabelControl nameLabelControl;
        private TextEdit nameTextEdit;
        private LabelControl typeLabelControl;
        private ComboBoxEdit typeComboBoxEdit;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public FolderPropertiesDialog()
        {
            this.InitializeComponent();
            this.typeComboBoxEdit.Properties.Items.AddRange(folderTypes);
            this.typeComboBoxEdit.SelectedIndex = 0;
        }

        /// <summary>
        /// The display name of the new folder.
        /// </summary>
        public string FolderName
        {
            // The name is trimmed, so a name of only spaces counts as empty: "  " gives "", and
            // the OK button stays disabled.
            get { return this.nameTextEdit.Text.Trim(); }
        }

        /// <summary>
        /// The kind of items the folder holds (Mail, Calendar, Contact, Task, Note or Journal).
        /// </summary>
        public string Type
        {
            // Convert.ToString turns a null SelectedItem into an empty string rather than null.
            get { return Convert.ToString(this.typeComboBoxEdit.SelectedItem); }
        }

        private void nameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // InitializeComponent starts OK disabled, and it stays so until the trimmed name has
            // at least one character.
            this.okButton.Enabled = this.FolderName.Length > 0;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog; this is needed because okButton,
            // unlike cancelButton, has no DialogResult of its own.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.nameLabelControl = new LabelControl();
            this.nameTextEdit = new TextEdit();
            this.typeLabelControl = new LabelControl();
            this.typeComboBoxEdit = new ComboBoxEdit();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();

            this.nameLabelControl.Location = new Point(12, 15);
            this.nameLabelControl.Text = "Folder name:";
            this.nameTextEdit.Location = new Point(110, 12);
            this.nameTextEdit.Size = new Size(258, 22);
            this.nameTextEdit.EditValueChanged += new EventHandler(this.nameTextEdit_EditValueChanged);

            this.typeLabelControl.Location = new Point(12, 43);
            this.typeLabelControl.Text = "Folder contains:";
            this.typeComboBoxEdit.Location = new Point(110, 40);
            this.typeComboBoxEdit.Size = new Size(258, 22);
            this.typeComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            this.okButton.Enabled = false;
            this.okButton.Location = new Point(212, 76);
            this.okButton.Size = new Size(75, 25);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);

            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(293, 76);
            this.cancelButton.Size = new Size(75, 25);
            this.cancelButton.Text = "Cancel";

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(380, 113);
            this.Controls.Add(this.nameLabelControl);
            this.Controls.Add(this.nameTextEdit);
            this.Controls.Add(this.typeLabelControl);
            this.Controls.Add(this.typeComboBoxEdit);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FolderPropertiesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New folder";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
