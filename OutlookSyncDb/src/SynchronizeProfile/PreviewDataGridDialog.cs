/*
 * A read-only grid dialog without a group panel. The DataTable constructor first runs
 * InitializeComponent through this(), then binds the table and fills the count and title. Close is
 * the CancelButton, so Esc or Close ends the dialog with DialogResult.Cancel.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Shows a table read for a preview (the control data of a dynamic profile, the members of a
    /// group, the rows of a web service or a SharePoint list), read-only, with its row count.
    /// </summary>
    public class PreviewDataGridDialog : XtraForm
    {
        private GridControl previewGridControl;
        private GridView previewGridView;
        private LabelControl countLabel;
        private SimpleButton closeButton;
        private PanelControl bottomPanel;

        public PreviewDataGridDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A null table leaves the grid unbound, the count label empty and the title "Preview".
        /// </summary>
        public PreviewDataGridDialog(DataTable dataTable)
            : this()
        {
            this.previewGridControl.DataSource = dataTable;
            this.countLabel.Text = dataTable == null ? string.Empty : $"{dataTable.Rows.Count} rows";
            if (!string.IsNullOrEmpty(dataTable?.TableName))
            {
                // A table without a name keeps the title "Preview".
                this.Text = $"Preview - {dataTable.TableName}";
            }
        }

        private void InitializeComponent()
        {
            this.previewGridControl = new GridControl();
            this.previewGridView = new GridView();
            this.countLabel = new LabelControl();
            this.closeButton = new SimpleButton();
            this.bottomPanel = new PanelControl();
            this.SuspendLayout();
            this.previewGridView.OptionsBehavior.Editable = false;
            this.previewGridView.OptionsView.ShowGroupPanel = false;
            this.previewGridView.OptionsView.ColumnAutoWidth = false;
            this.previewGridControl.MainView = this.previewGridView;
            this.previewGridControl.Dock = DockStyle.Fill;
            this.previewGridControl.Name = "previewGridControl";
            this.countLabel.Location = new Point(8, 12);
            this.countLabel.Name = "countLabel";
            this.closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new Point(612, 6);
            this.closeButton.Size = new Size(100, 26);
            this.closeButton.Name = "closeButton";
            this.closeButton.Text = "Close";
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Height = 40;
            this.bottomPanel.Controls.Add(this.countLabel);
            this.bottomPanel.Controls.Add(this.closeButton);
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(720, 460);
            this.Controls.Add(this.previewGridControl);
            this.Controls.Add(this.bottomPanel);
            this.Name = "PreviewDataGridDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Preview";
            this.ResumeLayout(false);
        }
    }
}
