/*
 * Names and shows/hides the columns of the managed control table of a dynamic profile (KeyProperty,
 * Password1/2, Property1..10). The display name becomes the column caption and the #placeholder#
 * of the column. The fields are edited in place when the user presses OK.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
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
    public class EditMgtDynFieldsDialog : XtraForm
    {
        /// <summary>
        /// The caller's array; its entries are written only when OK passes the check.
        /// </summary>
        private readonly MgtDynDataField[] fields;
        /// <summary>
        /// Copies of the fields, so grid edits touch only the copies and Cancel leaves the caller's
        /// array unchanged; rows[i] is matched to fields[i] by index.
        /// </summary>
        private readonly BindingList<MgtDynDataField> rows;

        private GridControl fieldsGridControl;
        private GridView fieldsGridView;
        private GridColumn originalNameGridColumn;
        private GridColumn displayNameGridColumn;
        private GridColumn visibleGridColumn;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public EditMgtDynFieldsDialog(MgtDynDataField[] fields)
        {
            this.fields = fields ?? new MgtDynDataField[0];
            rows = new BindingList<MgtDynDataField>(this.fields
                .Select(x => new MgtDynDataField { OriginalName = x.OriginalName, DisplayName = x.DisplayName, Visible = x.Visible })
                .ToList());
            InitializeComponent();
            fieldsGridControl.DataSource = rows;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, so the check sees its value.
            fieldsGridView.CloseEditor();
            // Only visible rows are compared, by their effective name (OriginalName when blank,
            // else the trimmed display name), ignoring case: visible "Phone" and " phone "
            // collide, while hidden rows may share names.
            var duplicate = rows.Where(x => x.Visible).GroupBy(x => (string.IsNullOrWhiteSpace(x.DisplayName) ? x.OriginalName : x.DisplayName.Trim()), StringComparer.OrdinalIgnoreCase)
                .FirstOrDefault(x => x.Count() > 1);
            if (duplicate != null)
            {
                XtraMessageBox.Show(string.Format("The display name \"{0}\" is used more than once.", duplicate.Key), Properties.Resources.MsgBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Writes back by index; a blank display name is stored as OriginalName, so every field
            // has a name after OK.
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i].DisplayName = string.IsNullOrWhiteSpace(rows[i].DisplayName) ? rows[i].OriginalName : rows[i].DisplayName.Trim();
                fields[i].Visible = rows[i].Visible;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            fieldsGridControl = new GridControl();
            fieldsGridView = new GridView();
            originalNameGridColumn = new GridColumn();
            displayNameGridColumn = new GridColumn();
            visibleGridColumn = new GridColumn();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            ((ISupportInitialize)fieldsGridControl).BeginInit();
            ((ISupportInitialize)fieldsGridView).BeginInit();
            SuspendLayout();

            originalNameGridColumn.Caption = "Column";
            originalNameGridColumn.FieldName = nameof(MgtDynDataField.OriginalName);
            originalNameGridColumn.OptionsColumn.AllowEdit = false;
            originalNameGridColumn.Visible = true;
            originalNameGridColumn.VisibleIndex = 0;
            displayNameGridColumn.Caption = "Display name";
            displayNameGridColumn.FieldName = nameof(MgtDynDataField.DisplayName);
            displayNameGridColumn.Visible = true;
            displayNameGridColumn.VisibleIndex = 1;
            visibleGridColumn.Caption = "Visible";
            visibleGridColumn.FieldName = nameof(MgtDynDataField.Visible);
            visibleGridColumn.ColumnEdit = new RepositoryItemCheckEdit();
            visibleGridColumn.Visible = true;
            visibleGridColumn.VisibleIndex = 2;
            fieldsGridView.Columns.AddRange(new[] { originalNameGridColumn, displayNameGridColumn, visibleGridColumn });
            fieldsGridView.GridControl = fieldsGridControl;
            fieldsGridView.OptionsView.ShowGroupPanel = false;

            fieldsGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            fieldsGridControl.Location = new Point(12, 12);
            fieldsGridControl.Size = new Size(416, 340);
            fieldsGridControl.MainView = fieldsGridView;

            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Location = new Point(272, 362);
            okButton.Size = new Size(75, 25);
            okButton.Text = "OK";
            okButton.Click += okButton_Click;
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(353, 362);
            cancelButton.Size = new Size(75, 25);
            cancelButton.Text = "Cancel";

            CancelButton = cancelButton;
            ClientSize = new Size(440, 399);
            Controls.Add(fieldsGridControl);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            MinimizeBox = false;
            Name = "EditMgtDynFieldsDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Columns of the control table";
            ((ISupportInitialize)fieldsGridView).EndInit();
            ((ISupportInitialize)fieldsGridControl).EndInit();
            ResumeLayout(false);
        }
    }
}
