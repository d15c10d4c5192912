/*
 * Edits the OEM settings of a profile (hidden: right double-click on the sync options): the OEM
 * type, the version of its field set and its named values. OemFieldsResult is the edited object
 * (the same instance when the profile had one, so an OEM-specific subclass is kept), or null when
 * the type is None and no values are left.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// The dialog edits copies of the OEM rows; the object it was given changes only when OK is
    /// pressed.
    /// </summary>
    public class OemFieldsDialog : XtraForm
    {
        private readonly OemFields oemFields;
        private readonly BindingList<TextSubstitution> rows;

        private LabelControl typeLabelControl;
        private ComboBoxEdit typeComboBoxEdit;
        private LabelControl versionLabelControl;
        private SpinEdit versionSpinEdit;
        private GridControl fieldsGridControl;
        private GridView fieldsGridView;
        private GridColumn nameGridColumn;
        private GridColumn valueGridColumn;
        private GridColumn commentGridColumn;
        private SimpleButton addButton;
        private SimpleButton removeButton;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public OemFieldsDialog(OemFields oemFields)
        {
            this.oemFields = oemFields;
            InitializeComponent();
            foreach (OemFieldsType type in Enum.GetValues(typeof(OemFieldsType)))
            {
                typeComboBoxEdit.Properties.Items.Add(type);
            }
            typeComboBoxEdit.SelectedItem = oemFields?.OemType ?? OemFieldsType.None;
            versionSpinEdit.Value = oemFields?.Version ?? 0;
            // The rows are copied, so edits and removals in the grid leave the given object's
            // Fields untouched, and Cancel keeps it as it was.
            rows = new BindingList<TextSubstitution>((oemFields?.Fields ?? Enumerable.Empty<TextSubstitution>())
                .Select(x => new TextSubstitution { Name = x.Name, Value = x.Value, Comment = x.Comment, ValueChangeIsCritical = x.ValueChangeIsCritical })
                .ToList());
            fieldsGridControl.DataSource = rows;
        }

        /// <summary>
        /// The edited OEM settings; null for no OEM settings.
        /// </summary>
        public OemFields OemFieldsResult { get; private set; }

        private void addButton_Click(object sender, EventArgs e)
        {
            // Default names count on from the row count, so with 2 rows the new one is "Field3";
            // after a removal a name can repeat.
            rows.Add(new TextSubstitution { Name = "Field" + (rows.Count + 1), Value = string.Empty });
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (fieldsGridView.GetFocusedRow() is TextSubstitution row)
            {
                rows.Remove(row);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // CloseEditor commits a cell that is still being edited, so its value is in rows
            // before they are read.
            fieldsGridView.CloseEditor();
            var type = typeComboBoxEdit.SelectedItem is OemFieldsType selected ? selected : OemFieldsType.None;
            // Rows whose name is empty or whitespace are dropped.
            var fields = rows.Where(x => !string.IsNullOrWhiteSpace(x.Name)).ToList();
            if (type == OemFieldsType.None && fields.Count == 0)
            {
                OemFieldsResult = null;
            }
            else
            {
                // Type, version and fields are all overwritten, even when only one of them was
                // changed.
                OemFieldsResult = oemFields ?? new OemFields();
                OemFieldsResult.OemType = type;
                // The SpinEdit allows only whole numbers from 0 to 1000, so the cast loses
                // nothing.
                OemFieldsResult.Version = (int)versionSpinEdit.Value;
                OemFieldsResult.Fields = fields;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            typeLabelControl = new LabelControl();
            typeComboBoxEdit = new ComboBoxEdit();
            versionLabelControl = new LabelControl();
            versionSpinEdit = new SpinEdit();
            fieldsGridControl = new GridControl();
            fieldsGridView = new GridView();
            nameGridColumn = new GridColumn();
            valueGridColumn = new GridColumn();
            commentGridColumn = new GridColumn();
            addButton = new SimpleButton();
            removeButton = new SimpleButton();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            ((ISupportInitialize)fieldsGridControl).BeginInit();
            ((ISupportInitialize)fieldsGridView).BeginInit();
            SuspendLayout();

            typeLabelControl.Location = new Point(12, 15);
            typeLabelControl.Text = "OEM type:";
            typeComboBoxEdit.Location = new Point(90, 12);
            typeComboBoxEdit.Size = new Size(160, 22);
            typeComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            versionLabelControl.Location = new Point(270, 15);
            versionLabelControl.Text = "Version:";
            versionSpinEdit.Location = new Point(330, 12);
            versionSpinEdit.Size = new Size(80, 22);
            versionSpinEdit.Properties.IsFloatValue = false;
            versionSpinEdit.Properties.MinValue = 0;
            versionSpinEdit.Properties.MaxValue = 1000;

            nameGridColumn.Caption = "Name";
            nameGridColumn.FieldName = nameof(TextSubstitution.Name);
            nameGridColumn.Visible = true;
            nameGridColumn.VisibleIndex = 0;
            valueGridColumn.Caption = "Value";
            valueGridColumn.FieldName = nameof(TextSubstitution.Value);
            valueGridColumn.Visible = true;
            valueGridColumn.VisibleIndex = 1;
            commentGridColumn.Caption = "Comment";
            commentGridColumn.FieldName = nameof(TextSubstitution.Comment);
            commentGridColumn.Visible = true;
            commentGridColumn.VisibleIndex = 2;
            fieldsGridView.Columns.AddRange(new[] { nameGridColumn, valueGridColumn, commentGridColumn });
            fieldsGridView.GridControl = fieldsGridControl;
            fieldsGridView.OptionsView.ShowGroupPanel = false;

            fieldsGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            fieldsGridControl.Location = new Point(12, 44);
            fieldsGridControl.Size = new Size(496, 260);
            fieldsGridControl.MainView = fieldsGridView;

            addButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            addButton.Location = new Point(12, 314);
            addButton.Size = new Size(75, 25);
            addButton.Text = "Add";
            addButton.Click += addButton_Click;
            removeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            removeButton.Location = new Point(93, 314);
            removeButton.Size = new Size(75, 25);
            removeButton.Text = "Remove";
            removeButton.Click += removeButton_Click;
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Location = new Point(352, 314);
            okButton.Size = new Size(75, 25);
            okButton.Text = "OK";
            okButton.Click += okButton_Click;
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(433, 314);
            cancelButton.Size = new Size(75, 25);
            cancelButton.Text = "Cancel";

            CancelButton = cancelButton;
            ClientSize = new Size(520, 351);
            Controls.Add(typeLabelControl);
            Controls.Add(typeComboBoxEdit);
            Controls.Add(versionLabelControl);
            Controls.Add(versionSpinEdit);
            Controls.Add(fieldsGridControl);
            Controls.Add(addButton);
            Controls.Add(removeButton);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            MinimizeBox = false;
            Name = "OemFieldsDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "OEM fields";
            ((ISupportInitialize)fieldsGridView).EndInit();
            ((ISupportInitialize)fieldsGridControl).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
