/*
 * Declares a user-defined Outlook field by hand (name, property type, display format) when it is
 * not yet in the folder; the wizard adds a relation for it to the user field relations.
 */
using DevExpress.XtraEditors;
using OutlookSyncDb.Outlook;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Modal dialog: the caller reads FieldProperties once ShowDialog returns OK, and Add stays
    /// disabled until a non-blank name is typed.
    /// </summary>
    public class AddUserDefinedLinkForm : XtraForm
    {
        private LabelControl nameLabelControl;
        private TextEdit nameTextEdit;
        private LabelControl typeLabelControl;
        private ComboBoxEdit typeComboBoxEdit;
        private LabelControl displayFormatLabelControl;
        private SpinEdit displayFormatSpinEdit;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public AddUserDefinedLinkForm()
        {
            InitializeComponent();
            // The combo is filled only after InitializeComponent has created it; every
            // UserPropertyType value is offered, and olText is preselected so a type is always
            // chosen.
            foreach (UserPropertyType type in Enum.GetValues(typeof(UserPropertyType)))
            {
                typeComboBoxEdit.Properties.Items.Add(type);
            }
            typeComboBoxEdit.SelectedItem = UserPropertyType.olText;
        }

        /// <summary>
        /// The field the user described.
        /// </summary>
        public UserFieldProperties FieldProperties
        {
            get
            {
                // Builds a new object on each read; the type falls back to olText if the selection
                // is not a UserPropertyType, and the spin edit allows only whole numbers from 0 to
                // 100, so the int cast loses nothing.
                return new UserFieldProperties
                {
                    Name = nameTextEdit.Text.Trim(),
                    Type = typeComboBoxEdit.SelectedItem is UserPropertyType type ? type : UserPropertyType.olText,
                    DisplayFormat = (int)displayFormatSpinEdit.Value
                };
            }
        }

        private void nameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The name is trimmed first, so a name of only spaces keeps Add disabled.
            okButton.Enabled = nameTextEdit.Text.Trim().Length > 0;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            nameLabelControl = new LabelControl();
            nameTextEdit = new TextEdit();
            typeLabelControl = new LabelControl();
            typeComboBoxEdit = new ComboBoxEdit();
            displayFormatLabelControl = new LabelControl();
            displayFormatSpinEdit = new SpinEdit();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            SuspendLayout();

            nameLabelControl.Location = new Point(12, 15);
            nameLabelControl.Text = "Field name:";
            nameTextEdit.Location = new Point(120, 12);
            nameTextEdit.Size = new Size(248, 22);
            nameTextEdit.EditValueChanged += nameTextEdit_EditValueChanged;

            typeLabelControl.Location = new Point(12, 43);
            typeLabelControl.Text = "Type:";
            typeComboBoxEdit.Location = new Point(120, 40);
            typeComboBoxEdit.Size = new Size(248, 22);
            typeComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            displayFormatLabelControl.Location = new Point(12, 71);
            displayFormatLabelControl.Text = "Display format:";
            displayFormatSpinEdit.Location = new Point(120, 68);
            displayFormatSpinEdit.Size = new Size(80, 22);
            displayFormatSpinEdit.Properties.IsFloatValue = false;
            displayFormatSpinEdit.Properties.MinValue = 0;
            displayFormatSpinEdit.Properties.MaxValue = 100;

            okButton.Enabled = false;
            okButton.Location = new Point(212, 104);
            okButton.Size = new Size(75, 25);
            okButton.Text = "Add";
            okButton.Click += okButton_Click;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(293, 104);
            cancelButton.Size = new Size(75, 25);
            cancelButton.Text = "Cancel";

            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(380, 141);
            Controls.Add(nameLabelControl);
            Controls.Add(nameTextEdit);
            Controls.Add(typeLabelControl);
            Controls.Add(typeComboBoxEdit);
            Controls.Add(displayFormatLabelControl);
            Controls.Add(displayFormatSpinEdit);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddUserDefinedLinkForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add user-defined field";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
