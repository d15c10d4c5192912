/*
 * Edits the SELECT command that reads the control table of a dynamic profile (its rows become
 * the child profiles, its columns the #placeholders#). "Run" executes the text against the
 * profile's control data source and shows the rows; OK stores the command and makes the profile
 * read its columns and values again.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public class DynDataSelectSqlForm : XtraForm
    {
        private readonly Profile profile;

        private LabelControl connectionLabelControl;
        private MemoEdit selectCommandMemoEdit;
        private SimpleButton runButton;
        private GridControl resultGridControl;
        private GridView resultGridView;
        private LabelControl rowCountLabelControl;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        /// <summary>
        /// Keeps a reference to the caller's profile, so the command stored on OK changes that same
        /// object.
        /// </summary>
        public DynDataSelectSqlForm(Profile profile)
        {
            this.profile = profile;
            InitializeComponent();
            connectionLabelControl.Text = "Connection: " + profile.DynamicProfileSettings.DatabaseConnectionDisplaytext;
            // Shows the stored command, which may be null; the memo then shows its example prompt
            // instead of text.
            selectCommandMemoEdit.Text = profile.DynamicProfileSettings.SelectCommand;
        }

        /// <summary>
        /// Runs the memo's current text, not the stored command, so a command can be tried before
        /// OK; nothing is saved here, and Cancel discards every edit.
        /// </summary>
        private void runButton_Click(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var settings = profile.DynamicProfileSettings;
                DataTable dataTable = settings.GetDynamicValuesDataTable(settings.DatabaseProviderResolved, settings.ConnectionString, selectCommandMemoEdit.Text);
                // Clears the old columns so the grid builds its columns from the new table;
                // otherwise columns of an earlier result would stay.
                resultGridView.Columns.Clear();
                resultGridControl.DataSource = dataTable;
                rowCountLabelControl.Text = string.Format("{0} row(s), {1} column(s)", dataTable.Rows.Count, dataTable.Columns.Count);
            }
            catch (Exception ex)
            {
                // On failure only the count is blanked; the grid keeps showing the previous
                // result.
                rowCountLabelControl.Text = string.Empty;
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restores the cursor on both success and failure.
                Cursor.Current = current;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only command is stored as null rather than as spaces.
            profile.DynamicProfileSettings.SelectCommand = string.IsNullOrWhiteSpace(selectCommandMemoEdit.Text) ? null : selectCommandMemoEdit.Text;
            // Runs after the command is stored, so the next resolve reads with the new text.
            profile.DynamicProfileSettings.ResetResolveState();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            connectionLabelControl = new LabelControl();
            selectCommandMemoEdit = new MemoEdit();
            runButton = new SimpleButton();
            resultGridControl = new GridControl();
            resultGridView = new GridView();
            rowCountLabelControl = new LabelControl();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            ((ISupportInitialize)resultGridControl).BeginInit();
            ((ISupportInitialize)resultGridView).BeginInit();
            SuspendLayout();

            connectionLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
            connectionLabelControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            connectionLabelControl.Location = new Point(12, 12);
            connectionLabelControl.Size = new Size(616, 18);

            selectCommandMemoEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            selectCommandMemoEdit.Location = new Point(12, 36);
            selectCommandMemoEdit.Size = new Size(616, 120);
            selectCommandMemoEdit.Properties.ScrollBars = ScrollBars.Vertical;
            selectCommandMemoEdit.Properties.NullValuePrompt = "SELECT KeyColumn, Column1, Column2 FROM ControlTable";

            runButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            runButton.Location = new Point(528, 162);
            runButton.Size = new Size(100, 25);
            runButton.Text = "Run";
            runButton.Click += runButton_Click;

            rowCountLabelControl.Location = new Point(12, 168);

            resultGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            resultGridControl.Location = new Point(12, 193);
            resultGridControl.Size = new Size(616, 220);
            resultGridControl.MainView = resultGridView;
            resultGridView.GridControl = resultGridControl;
            resultGridView.OptionsBehavior.Editable = false;
            resultGridView.OptionsView.ShowGroupPanel = false;
            resultGridView.OptionsView.ColumnAutoWidth = false;

            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Location = new Point(472, 423);
            okButton.Size = new Size(75, 25);
            okButton.Text = "OK";
            okButton.Click += okButton_Click;
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(553, 423);
            cancelButton.Size = new Size(75, 25);
            cancelButton.Text = "Cancel";

            CancelButton = cancelButton;
            ClientSize = new Size(640, 460);
            Controls.Add(connectionLabelControl);
            Controls.Add(selectCommandMemoEdit);
            Controls.Add(runButton);
            Controls.Add(rowCountLabelControl);
            Controls.Add(resultGridControl);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            MinimizeBox = false;
            Name = "DynDataSelectSqlForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select command of the control table";
            ((ISupportInitialize)resultGridView).EndInit();
            ((ISupportInitialize)resultGridControl).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
