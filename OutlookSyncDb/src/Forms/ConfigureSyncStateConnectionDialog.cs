/*
 * Collects where synchronization states are kept and hands the choice back through four read-only
 * properties. These read the controls directly, so the caller reads them after ShowDialog returns
 * OK. The radio buttons switch the three SQL Server fields and the test button on and off together
 * through setEnabledState. Test connection opens a connection with the string of the kind in use,
 * and OK only checks that both strings parse before closing.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// Chooses on what the synchronization states are kept: SQLite (a file beside each profile, or the
    /// common file of the profile folder) or a SQL Server (UseMdf): there a database per profile (the
    /// connection string's catalog extended by the profile ID, its file in DbFilePath) or the common
    /// database (CommonConnString). Whether the common database is used is set in the options; the
    /// connection of the kind in use can be tried.
    /// </summary>
    public class ConfigureSyncStateConnectionDialog : XtraForm
    {
        /// <summary>
        /// Set by the caller and not editable here; it chooses which string the test uses.
        /// </summary>
        private readonly bool useCommonDb;
        private RadioButton sqliteRadioButton;
        private RadioButton mdfRadioButton;
        private TextEdit connStringTextEdit;
        private ButtonEdit dbFilePathButtonEdit;
        private TextEdit commonConnStringTextEdit;
        private SimpleButton testButton;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        /// <summary>
        /// Null strings become empty. setEnabledState runs once more at the end so the fields match
        /// the chosen kind from the start.
        /// </summary>
        public ConfigureSyncStateConnectionDialog(string commonConnString, string connString, string dbFilePath, bool useMdf, bool useCommonDb)
        {
            this.useCommonDb = useCommonDb;
            this.InitializeComponent();
            this.commonConnStringTextEdit.Text = commonConnString ?? string.Empty;
            this.connStringTextEdit.Text = connString ?? string.Empty;
            this.dbFilePathButtonEdit.Text = dbFilePath ?? string.Empty;
            if (useMdf)
            {
                this.mdfRadioButton.Checked = true;
            }
            else
            {
                this.sqliteRadioButton.Checked = true;
            }
            this.setEnabledState();
        }

        /// <summary>Connection string of the server for the databases per profile.</summary>
        public string ConnString => this.connStringTextEdit.Text;

        /// <summary>Connection string of the common SQL Server database.</summary>
        public string CommonConnString => this.commonConnStringTextEdit.Text;

        /// <summary>Whether the states are kept on a SQL Server (per profile or common).</summary>
        public bool UseMdf => !this.sqliteRadioButton.Checked;

        /// <summary>Folder of the database files per profile.</summary>
        public string DbFilePath => this.dbFilePathButtonEdit.Text;

        /// <summary>
        /// Only Enabled changes, so the text typed into a disabled field is kept and still returned
        /// by the properties.
        /// </summary>
        private void setEnabledState()
        {
            this.connStringTextEdit.Enabled = this.mdfRadioButton.Checked;
            this.dbFilePathButtonEdit.Enabled = this.mdfRadioButton.Checked;
            this.commonConnStringTextEdit.Enabled = this.mdfRadioButton.Checked;
            this.testButton.Enabled = this.mdfRadioButton.Checked;
        }

        private void testButton_Click(object sender, EventArgs e)
        {
            Cursor previousCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A malformed string throws here and is reported the same way as a failed
                // connection.
                var builder = new SqlConnectionStringBuilder(this.useCommonDb ? this.CommonConnString : this.ConnString);
                if (!this.useCommonDb)
                {
                    // The databases per profile are created later; the server is tried through master.
                    builder.InitialCatalog = "master";
                    // The attached file is cleared as well, so the test opens no database file and
                    // only reaches the server.
                    builder.AttachDBFilename = string.Empty;
                }
                // The connection is closed again straight away; only a successful Open matters.
                using (var connection = new SqlConnection(builder.ConnectionString))
                {
                    connection.Open();
                }
                XtraMessageBox.Show(Resources.IsConnected, Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor.Current = previousCursor;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.mdfRadioButton.Checked)
                {
                    // The builders are only parsed to see whether they throw. Whenever SQL Server
                    // is chosen, both strings are checked, and choosing SQLite skips the check; a
                    // failure keeps the dialog open.
                    new SqlConnectionStringBuilder(this.ConnString);
                    new SqlConnectionStringBuilder(this.CommonConnString);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Setting DialogResult makes ShowDialog return OK; Cancel comes from cancelButton's
            // own DialogResult.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.sqliteRadioButton = new RadioButton();
            this.mdfRadioButton = new RadioButton();
            this.connStringTextEdit = new TextEdit();
            this.dbFilePathButtonEdit = new ButtonEdit();
            this.commonConnStringTextEdit = new TextEdit();
            this.testButton = new SimpleButton();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            this.sqliteRadioButton.Text = "SQLite files in the profile folder";
            this.sqliteRadioButton.Location = new Point(12, 12);
            this.sqliteRadioButton.Size = new Size(500, 22);
            this.mdfRadioButton.Text = "A SQL Server";
            this.mdfRadioButton.Location = new Point(12, 40);
            this.mdfRadioButton.Size = new Size(500, 22);
            var connLabel = new LabelControl { Text = "Server (per profile)", Location = new Point(32, 70) };
            this.connStringTextEdit.Location = new Point(170, 67);
            this.connStringTextEdit.Size = new Size(400, 22);
            this.connStringTextEdit.Name = "connStringTextEdit";
            var pathLabel = new LabelControl { Text = "Folder of the database files", Location = new Point(32, 100) };
            this.dbFilePathButtonEdit.Location = new Point(170, 97);
            this.dbFilePathButtonEdit.Size = new Size(400, 22);
            this.dbFilePathButtonEdit.Name = "dbFilePathButtonEdit";
            this.dbFilePathButtonEdit.Properties.ButtonClick += (sender, e) =>
            {
                var dialog = new XtraFolderBrowserDialog();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.dbFilePathButtonEdit.Text = dialog.SelectedPath;
                }
            };
            var commonLabel = new LabelControl { Text = "Common database", Location = new Point(32, 160) };
            this.commonConnStringTextEdit.Location = new Point(170, 157);
            this.commonConnStringTextEdit.Size = new Size(400, 22);
            this.commonConnStringTextEdit.Name = "commonConnStringTextEdit";
            foreach (RadioButton radioButton in new[] { this.sqliteRadioButton, this.mdfRadioButton })
            {
                radioButton.CheckedChanged += (sender, e) => this.setEnabledState();
            }
            this.testButton.Location = new Point(12, 200);
            this.testButton.Size = new Size(140, 26);
            this.testButton.Text = "Test connection";
            this.testButton.Click += this.testButton_Click;
            this.okButton.Location = new Point(384, 200);
            this.okButton.Size = new Size(90, 26);
            this.okButton.Text = "OK";
            this.okButton.Click += this.okButton_Click;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(480, 200);
            this.cancelButton.Size = new Size(90, 26);
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(584, 240);
            this.Controls.AddRange(new Control[]
            {
                this.sqliteRadioButton, this.mdfRadioButton, connLabel, this.connStringTextEdit, pathLabel, this.dbFilePathButtonEdit,
                commonLabel, this.commonConnStringTextEdit, this.testButton, this.okButton, this.cancelButton,
            });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureSyncStateConnectionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Synchronization state database";
            this.ResumeLayout(false);
        }
    }
}
