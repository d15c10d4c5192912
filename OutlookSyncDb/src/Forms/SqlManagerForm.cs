/*
 * Lets the user pick a data provider and connection string, type SQL and run it. The parameterless
 * constructor fills the provider list from the registered provider factories, and the second
 * constructor preselects a provider and connection string. The Execute button and F5 both call
 * execute, which opens a new connection, runs the text through a data reader and binds the result
 * to the grid. Failures are shown in the status label and in a message box.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using OutlookSyncDb.Common;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// Runs SQL on a database connection (the selected profile's, or one entered here) and shows the
    /// rows that a query returns, or the number of rows that a command changed. F5 runs the text.
    /// </summary>
    public class SqlManagerForm : XtraForm
    {
        private ComboBoxEdit providerComboBoxEdit;
        private TextEdit connectionStringTextEdit;
        private MemoEdit sqlMemoEdit;
        private SimpleButton executeButton;
        private GridControl resultGridControl;
        private GridView resultGridView;
        private LabelControl statusLabel;
        private SplitContainer splitContainer;
        private PanelControl topPanel;

        public SqlManagerForm()
        {
            this.InitializeComponent();
            try
            {
                // Each row's InvariantName is the name that GetFactory accepts later in execute.
                foreach (DataRow row in DbProviderFactories.GetFactoryClasses().Rows)
                {
                    this.providerComboBoxEdit.Properties.Items.Add(row["InvariantName"]);
                }
            }
            catch (Exception)
            {
                // no provider list: the provider name can still be typed
            }
        }

        public SqlManagerForm(string dbProvider, string connectionString)
            : this()
        {
            // A provider that is not registered is still added to the list, so the combo can show
            // the preselected value.
            if (!string.IsNullOrEmpty(dbProvider) && !this.providerComboBoxEdit.Properties.Items.Contains(dbProvider))
            {
                this.providerComboBoxEdit.Properties.Items.Add(dbProvider);
            }
            this.providerComboBoxEdit.EditValue = dbProvider;
            this.connectionStringTextEdit.Text = connectionString ?? string.Empty;
        }

        private void execute()
        {
            // Text typed into the combo becomes its value; a non-string value gives null and
            // counts as missing.
            string provider = this.providerComboBoxEdit.EditValue as string;
            string sql = this.sqlMemoEdit.Text;
            // Returns without changing the status label, so a blank run leaves the previous result
            // on screen.
            if (string.IsNullOrWhiteSpace(provider) || string.IsNullOrWhiteSpace(sql))
            {
                return;
            }

            Cursor previousCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DbProviderFactory factory = DbProviderFactories.GetFactory(provider);
                using (DbConnection connection = factory.CreateConnection())
                {
                    connection.ConnectionString = this.connectionStringTextEdit.Text;
                    connection.Open();
                    using (DbCommand command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        // A setting of zero or below falls back to 30 seconds; for example, 0
                        // gives 30 and 90 stays 90.
                        command.CommandTimeout = AppSettings.Default.DbCommandTimeout > 0 ? AppSettings.Default.DbCommandTimeout : 30;
                        using (DbDataReader reader = command.ExecuteReader())
                        {
                            var table = new DataTable("Result");
                            // With no columns there is no result set, as with an UPDATE, so only
                            // the affected count is shown.
                            if (reader.FieldCount > 0)
                            {
                                table.Load(reader);
                                this.statusLabel.Text = $"{table.Rows.Count} rows";
                            }
                            else
                            {
                                // RecordsAffected can be -1, which the clamp shows as 0 rows
                                // affected.
                                this.statusLabel.Text = $"{Math.Max(reader.RecordsAffected, 0)} rows affected";
                            }
                            // Clearing the columns lets the grid build them from the new table's
                            // schema instead of keeping the previous query's.
                            this.resultGridView.Columns.Clear();
                            this.resultGridControl.DataSource = table;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.statusLabel.Text = ex.Message;
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Runs after a failure too, so the wait cursor never stays on.
                Cursor.Current = previousCursor;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // KeyPreview lets F5 reach this method from any focused control, and returning true
            // consumes the key.
            if (keyData == Keys.F5)
            {
                this.execute();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The fill-docked split container is added before the top panel, so the panel, last in the
        /// collection, docks first and the fill takes only the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.providerComboBoxEdit = new ComboBoxEdit();
            this.connectionStringTextEdit = new TextEdit();
            this.sqlMemoEdit = new MemoEdit();
            this.executeButton = new SimpleButton();
            this.resultGridControl = new GridControl();
            this.resultGridView = new GridView();
            this.statusLabel = new LabelControl();
            this.splitContainer = new SplitContainer();
            this.topPanel = new PanelControl();
            this.SuspendLayout();
            var providerLabel = new LabelControl { Text = "Provider", Location = new Point(8, 11) };
            this.providerComboBoxEdit.Location = new Point(120, 8);
            this.providerComboBoxEdit.Size = new Size(300, 22);
            this.providerComboBoxEdit.Name = "providerComboBoxEdit";
            this.providerComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            var connectionLabel = new LabelControl { Text = "Connection string", Location = new Point(8, 41) };
            this.connectionStringTextEdit.Location = new Point(120, 38);
            this.connectionStringTextEdit.Size = new Size(540, 22);
            this.connectionStringTextEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.connectionStringTextEdit.Name = "connectionStringTextEdit";
            this.executeButton.Location = new Point(680, 36);
            this.executeButton.Size = new Size(100, 26);
            this.executeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.executeButton.Name = "executeButton";
            this.executeButton.Text = "Execute (F5)";
            this.executeButton.Click += (sender, e) => this.execute();
            this.statusLabel.Location = new Point(430, 11);
            this.statusLabel.Name = "statusLabel";
            // sized before docking: the anchored controls keep their distance to the panel's right edge
            this.topPanel.Size = new Size(790, 70);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Controls.AddRange(new Control[] { providerLabel, this.providerComboBoxEdit, this.statusLabel, connectionLabel, this.connectionStringTextEdit, this.executeButton });
            this.sqlMemoEdit.Dock = DockStyle.Fill;
            this.sqlMemoEdit.Name = "sqlMemoEdit";
            this.sqlMemoEdit.Font = new Font(FontFamily.GenericMonospace, 10F);
            this.resultGridView.OptionsBehavior.Editable = false;
            this.resultGridView.OptionsView.ShowGroupPanel = false;
            this.resultGridView.OptionsView.ColumnAutoWidth = false;
            this.resultGridControl.MainView = this.resultGridView;
            this.resultGridControl.Dock = DockStyle.Fill;
            this.resultGridControl.Name = "resultGridControl";
            this.splitContainer.Size = new Size(790, 490);
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.sqlMemoEdit);
            this.splitContainer.Panel2.Controls.Add(this.resultGridControl);
            this.splitContainer.SplitterDistance = 160;
            this.ClientSize = new Size(790, 560);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.topPanel);
            this.KeyPreview = true;
            this.Name = "SqlManagerForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SQL";
            this.ResumeLayout(false);
        }
    }
}
