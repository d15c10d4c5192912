/*
 * Lets the user choose a database provider and enter its connection settings, then returns the
 * provider's invariant name, a connection string and the identifier quote characters through the
 * public properties once OK is pressed. Each provider has its own connection string builder field.
 * Some are edited through plain text boxes whose change handlers write into the builder; others
 * through property grids bound directly to the builder, or, for MySqlConnector, to a small
 * property holder that is copied into it. The constructor lists the registered providers, selects
 * the one passed in and parses the passed string into that provider's builder. Choosing a provider
 * swaps which group control is visible and resets the quote defaults, and okButton_Click reads the
 * selected builder's ConnectionString.
 */
#pragma warning disable CA1303 // Do not pass literals as localized parameters

using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TelteZa.SharedDb
{
    public partial class PickDbConnectionDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Lazy-load flags: the ODBC DSN list and the SQL Server database list are fetched on the
        /// first Enter of their combo boxes, not at startup. The database flag is cleared again
        /// whenever the server text changes.
        /// </summary>
        bool odbcDsnHasLoaded = false;
        bool sqlDatabasesHasLoaded = false;

        /// <summary>
        /// Invariant name of the chosen provider, such as "System.Data.SqlClient". It is set from
        /// the constructor argument and replaced on OK, with an empty string when nothing was
        /// selected.
        /// </summary>
        public string DbProvider { get; private set; }
        /// <summary>
        /// On OK this is rebuilt from the selected provider's builder only. It is emptied first, so
        /// an unknown provider yields an empty string.
        /// </summary>
        public string ConnString { get; private set; }
        /// <summary>
        /// Characters that wrap identifiers. The provider switch sets defaults: "[" "]" for most,
        /// double quotes for both Oracle clients and Firebird, backticks for MySql.Data and
        /// MySqlConnector, and empty strings for ODBC. OK takes whatever is in the two text boxes.
        /// </summary>
        public string QuotePrefix { get; private set; }
        public string QuoteSuffix { get; private set; }

        private readonly Point propertyGroupBoxLocation = new Point(13, 107);
        /// <summary>
        /// There is one builder per provider, all alive at once, so settings typed for one provider
        /// survive switching to another and back. Only the builder of the provider selected at OK
        /// time is read.
        /// </summary>
        private readonly OdbcConnectionStringBuilder odbcConnStringBuilder = new OdbcConnectionStringBuilder();
        // Made on first use: Mono has no OleDb (Access and Excel files), and the dialog serves the other providers without it.
        private OleDbConnectionStringBuilder oleDbConnStringBuilderValue;
        private OleDbConnectionStringBuilder oleDbConnStringBuilder => oleDbConnStringBuilderValue ??= new OleDbConnectionStringBuilder();
        private readonly OracleConnectionStringBuilder oracleMsConnStringBuilder = new OracleConnectionStringBuilder();
        private readonly Oracle.ManagedDataAccess.Client.OracleConnectionStringBuilder oracleConnStringBuilder = new Oracle.ManagedDataAccess.Client.OracleConnectionStringBuilder();
        private readonly SqlConnectionStringBuilder sqlConnStringBuilder = new SqlConnectionStringBuilder();
        private readonly FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder fbConnStringBuilder = new FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder();
        private readonly MySql.Data.MySqlClient.MySqlConnectionStringBuilder mySqlConnstringBuilder = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder();
        /// <summary>
        /// A plain DbConnectionStringBuilder with no fixed keys. The grid's rows bind by key name,
        /// so fillKeysToSqlCeConnectionStringBuilder must add "data source", "password" and "max
        /// database size" before binding and again after each parse.
        /// </summary>
        private readonly DbConnectionStringBuilder sqlCeConnstringBuilder = new DbConnectionStringBuilder();
        private readonly System.Data.SQLite.SQLiteConnectionStringBuilder sqliteConnstringBuilder = new System.Data.SQLite.SQLiteConnectionStringBuilder();

        /// <summary>
        /// This builder is not bound to a grid; the grid edits mariaDbProperties instead.
        /// loadMariaDbPropertiesToConnstringBuilder copies grid to builder before the string is
        /// read or edited, and loadMariaDbConnstringToProperties copies builder to grid after
        /// parsing or editing.
        /// </summary>
        private readonly MySqlConnector.MySqlConnectionStringBuilder mariaDbConnstringBuilder = new MySqlConnector.MySqlConnectionStringBuilder();
        private MariaDbProperties mariaDbProperties = new MariaDbProperties();
        /// <summary>
        /// The property names match the grid rows' FieldName values (Database, Server, Password,
        /// UserID), which is how the rows find their values.
        /// </summary>
        class MariaDbProperties
        {
            public string Password { get; set; }
            public string Server { get; set; }
            public string UserID { get; set; }
            public string Database { get; set; }
        }

        /// <summary>
        /// Item type of the provider combo. The display text comes from resources, while every
        /// switch in the form keys on InvariantName.
        /// </summary>
        private class ProviderName
        {
            public string DisplayName { get; set; }
            public string InvariantName { get; set; }

            /// <summary>
            /// The combo box shows items by ToString, so this yields the localized name.
            /// </summary>
            public override string ToString()
            {
                return this.DisplayName;
            }
        }

        /// <summary>
        /// Opens with no provider preselected and no saved quotes, so the first provider the user
        /// selects supplies the default quotes.
        /// </summary>
        public PickDbConnectionDialog() : this(null, null, null, null)
        {
            
        }

        /// <summary>
        /// Same empty start as the parameterless constructor, with the quote group hidden.
        /// </summary>
        public PickDbConnectionDialog(bool hideQuotes) : this(null, null, null, null)
        {
            this.quotesGroupControl.Visible = false;
        }

        public PickDbConnectionDialog(string dbProvider, string connString, string quotePrefix, string quoteSuffix)
        {
            // Must run first, since everything below reads or writes designer controls.
            this.InitializeComponent();

            this.DbProvider = dbProvider;
            this.ConnString = connString;
            QuotePrefix = quotePrefix;
            QuoteSuffix = quoteSuffix;
            // These texts are not final. fillProviderComboBox below selects a provider, whose
            // handler overwrites them, and then puts the passed values back when they are
            // non-null.
            this.quotePrefixTextEdit.Text = QuotePrefix;
            this.quoteSuffixTextEdit.Text = QuoteSuffix;

            // The grids edit these objects in place, so values typed in a grid land in the builder
            // or property holder without any change handler.
            this.firebirdPropertyGridControl.SelectedObject = this.fbConnStringBuilder;
            this.mySqlPropertyGridControl.SelectedObject = this.mySqlConnstringBuilder;
            this.mariaDbPropertyGridControl.SelectedObject = this.mariaDbProperties;

            // Keys are added before binding so the SQL CE grid rows have properties to show even
            // when no SQL CE string was passed.
            this.fillKeysToSqlCeConnectionStringBuilder();
            this.sqlCeGridControl.SelectedObject = this.sqlCeConnstringBuilder;
            
            try
            {
                // A failure while listing providers or parsing the passed connection string is
                // shown in a message box. The dialog still opens, possibly with no provider
                // selected.
                this.fillProviderComboBox();
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Used when the caller has no quote settings. Null quotes let the provider defaults stay,
        /// and the quote group is hidden.
        /// </summary>
        public PickDbConnectionDialog(string dbProvider, string connString) : this(dbProvider, connString, null, null)
        {
            this.quotesGroupControl.Visible = false;
        }

        /// <summary>
        /// The provider groups share one area of the form, so only one may be visible. The
        /// selection handler hides all of them and then shows the chosen one.
        /// </summary>
        private void hideAllProviderGroupControls()
        {
            this.oleDbGroupBox.Visible = false;
            this.odbcGroupBox.Visible = false;
            this.oracleMsGroupBox.Visible = false;
            this.sqlGroupBox.Visible = false;
            this.firebirdGroupControl.Visible = false;
            this.mySqlGroupControl.Visible = false;
            this.sqlCeGroupControl.Visible = false;
            this.sqliteGroupControl.Visible = false;
            this.oracleGroupBox.Visible = false;
            this.mariaDbGroupControl.Visible = false;
        }

        /// <summary>
        /// Runs on each selection change, including the one made in code by fillProviderComboBox.
        /// It re-enables OK and resets the quotes to square brackets; each case then shows its
        /// group and overrides the quotes where needed. Example: choosing
        /// "System.Data.OracleClient" shows oracleMsGroupBox and puts a double quote in both quote
        /// boxes.
        /// </summary>
        private void providerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string invariantName = ((ProviderName)this.providerComboBoxEdit.SelectedItem).InvariantName;
                this.hideAllProviderGroupControls();
                // Re-enabled on every change because the OleDb case below may have disabled it for
                // an earlier selection.
                this.okButton.Enabled = true;

                // Defaults for every provider not overridden below: SQL Server, SQL CE, OleDb and
                // SQLite.
                this.QuotePrefix = "[";
                this.QuoteSuffix = "]";

                switch (invariantName)
                {
                    case "System.Data.OleDb":
                        this.oleDbGroupBox.Visible = true;
                        // Mono has no OleDb: its error shows in place of the file, and nothing can be picked
                        try { _ = this.oleDbConnStringBuilder; }
                        catch (NotImplementedException ex)
                        {
                            // OK is disabled as well, so no OleDb string can be returned while the
                            // builder cannot be created.
                            this.accessFilenameTextBox.Enabled = this.accessBrowseFileButton.Enabled = this.okButton.Enabled = false;
                            this.warningOleDbLabelControl.Text = ex.Message;
                        }
                        break;
                    case "System.Data.SqlServerCe.3.5":
                        this.sqlCeGroupControl.Visible = true;
                        break;
                    case "System.Data.SqlClient":
                        this.sqlGroupBox.Visible = true;
                        break;
                    case "System.Data.OracleClient":
                        this.oracleMsGroupBox.Visible = true;
                        this.QuotePrefix = "\"";
                        this.QuoteSuffix = "\"";
                        break;
                    case "Oracle.ManagedDataAccess.Client":
                        this.oracleGroupBox.Visible = true;
                        this.QuotePrefix = "\"";
                        this.QuoteSuffix = "\"";
                        break;
                    case "FirebirdSql.Data.FirebirdClient":
                        this.firebirdGroupControl.Visible = true;
                        this.QuotePrefix = "\"";
                        this.QuoteSuffix = "\"";
                        // Redraws the description panel now that its grid is visible.
                        this.firebirdPropertyDescriptionControl.Refresh();
                        break;
                    case "MySql.Data.MySqlClient":
                        this.mySqlGroupControl.Visible = true;
                        this.QuotePrefix = "`";
                        this.QuoteSuffix = "`";
                        this.mySqlPropertyDescriptionControl.Refresh();
                        break;
                    case "MySqlConnector":
                        this.mariaDbGroupControl.Visible = true;
                        QuotePrefix = "`";
                        QuoteSuffix = "`";
                        break;
                    case "System.Data.SQLite":
                        this.sqliteGroupControl.Visible = true;
                        break;
                    case "System.Data.Odbc":
                        // ODBC gets empty quote strings rather than the bracket default.
                        this.QuotePrefix = string.Empty;
                        this.QuoteSuffix = string.Empty;
                        this.odbcGroupBox.Visible = true;
                        break;
                }

                // OK reads the text boxes, so the defaults only take effect once they are copied
                // here.
                this.quotePrefixTextEdit.Text = QuotePrefix;
                this.quoteSuffixTextEdit.Text = QuoteSuffix;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the provider list, selects the provider passed to the constructor, and parses the
        /// passed connection string into that provider's builder and its controls.
        /// </summary>
        private void fillProviderComboBox()
        {
            List<ProviderName> providers = new List<ProviderName>();
            providers.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.MSSQLServerProvider, InvariantName = "System.Data.SqlClient" });
            providers.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.SqlCeProvider, InvariantName = "System.Data.SqlServerCe.3.5" });
            providers.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.OleDbProvider, InvariantName = "System.Data.OleDb" });
            providers.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.OracleProvider, InvariantName = "System.Data.OracleClient" });
            providers.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.FirebirdProvider, InvariantName = "FirebirdSql.Data.FirebirdClient" });
            providers.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.MySqlProvider, InvariantName = "MySql.Data.MySqlClient" });
            providers.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.OdbcProvider, InvariantName = "System.Data.Odbc" });
            providers.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.SQLiteProvider, InvariantName = "System.Data.SQLite" });
            providers.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.OracleManagedDataAccessClientProvider, InvariantName = "Oracle.ManagedDataAccess.Client" });
            providers.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.MariaDbProvider, InvariantName = "MySqlConnector" });

            // The join keeps only providers registered with DbProviderFactories, matched on the
            // InvariantName column. A provider whose library is not registered never appears, and
            // the list is sorted by display name.
            DataTable factories = System.Data.Common.DbProviderFactories.GetFactoryClasses();
            var enabledproviders = from p in providers
                                    join fc in factories.AsEnumerable() on p.InvariantName equals fc.Field<string>("InvariantName")
                                    select p;

            this.providerComboBoxEdit.Properties.Items.Clear();
            this.providerComboBoxEdit.Properties.Items.AddRange(enabledproviders.OrderBy(x=> x.DisplayName).ToArray());
            // Saved before selecting, because selecting fires
            // providerComboBox_SelectedIndexChanged, which replaces both quotes with the
            // provider's defaults.
            string savedQuotePrefix = this.QuotePrefix;
            string savedQuoteSuffix = this.QuoteSuffix;
            // Looked up in the full list by invariant name. With a null or unmatched DbProvider
            // the result is null and no provider is selected.
            this.providerComboBoxEdit.SelectedItem = providers.Find(delegate(ProviderName x) { return (x.InvariantName == this.DbProvider ); });

            // Only the builder of the passed provider is loaded. Text-box providers then copy the
            // builder back into their controls; grid providers show it through their binding.
            switch (DbProvider)
            {
                case "System.Data.OleDb":
                    this.oleDbConnStringBuilder.ConnectionString = this.ConnString;
                    this.accessFilenameTextBox.Text = this.oleDbConnStringBuilder.DataSource;
                    break;
                case "System.Data.SQLite":
                    this.sqliteConnstringBuilder.ConnectionString = this.ConnString;
                    this.sqliteDbButtonEdit.Text = this.sqliteConnstringBuilder.DataSource;
                    break;
                case "System.Data.SqlClient":
                    this.sqlConnStringBuilder.ConnectionString = this.ConnString;
                    // loadSqlSettingsToForm fills the edits, and their change handlers write the
                    // same values back into the builder.
                    this.loadSqlSettingsToForm();
                    break;
                case "System.Data.OracleClient":
                    this.oracleMsConnStringBuilder.ConnectionString = this.ConnString;
                    this.loadOracleMsSettingsToForm();
                    break;
                case "Oracle.ManagedDataAccess.Client":
                    this.oracleConnStringBuilder.ConnectionString = this.ConnString;
                    this.loadOracleSettingsToForm();
                    break;
                case "System.Data.Odbc":
                    this.odbcConnStringBuilder.ConnectionString = this.ConnString;
                    this.odbcDsnComboBox.Text = this.odbcConnStringBuilder.Dsn;
                    break;
                case "FirebirdSql.Data.FirebirdClient":
                    this.fbConnStringBuilder.ConnectionString = this.ConnString;
                    break;
                case "MySql.Data.MySqlClient":
                    this.mySqlConnstringBuilder.ConnectionString = this.ConnString;
                    break;
                case "System.Data.SqlServerCe.3.5":
                    // Assigning ConnectionString replaces all keys with those parsed from the
                    // string. The three keys the grid binds to are therefore added again if the
                    // string lacked them.
                    this.sqlCeConnstringBuilder.ConnectionString = this.ConnString;
                    this.fillKeysToSqlCeConnectionStringBuilder();
                    break;
                case "MySqlConnector":
                    this.mariaDbConnstringBuilder.ConnectionString = ConnString;
                    // Copies the parsed server, database, user and password into the grid's
                    // property holder.
                    loadMariaDbConnstringToProperties();
                    break;
            }

            // Non-null saved quotes win over the defaults set by the selection. Null ones, from
            // the constructors without quotes, leave the provider defaults in place.
            if (savedQuotePrefix != null)
            {
                this.QuotePrefix = savedQuotePrefix;
                this.quotePrefixTextEdit.Text = savedQuotePrefix;
            }

            if (savedQuoteSuffix != null)
            {
                this.QuoteSuffix = savedQuoteSuffix;
                this.quoteSuffixTextEdit.Text = savedQuoteSuffix;
            }
        }

        /// <summary>
        /// Lets the user pick an Access or Excel file. Writing the name into the text box runs
        /// accessFilenameTextBox_TextChanged, which builds the OleDb settings.
        /// </summary>
        private void accessBrowseFileButton_Click(object sender, EventArgs e)
        {
            var ofd = new DevExpress.XtraEditors.XtraOpenFileDialog();
            // The first filter entry covers every supported extension; the next four cover
            // .mdb/.mde, .accdb/.accde, .xls and .xlsx/.xlsm/.xlsb, each labelled from resources.
            ofd.Filter = string.Format("{0}|*.mdb;*.accdb;*.mde;*.accde;*.xls;*.xlsx;*.xlsm;*.xlsb|{1}|*.mdb;*.mde|{2}|*.accdb;*.accde|{3}|*.xls|{4}|*.xlsx;*.xlsm;*.xlsb",
                OutlookSyncDb.Properties.Resources.ExcelOrAccess,
                OutlookSyncDb.Properties.Resources.Access2003,
                OutlookSyncDb.Properties.Resources.Access2007,
                OutlookSyncDb.Properties.Resources.Excel2003,
                OutlookSyncDb.Properties.Resources.Excel2007);
            ofd.Title = OutlookSyncDb.Properties.Resources.OpenAccessOrExcelTitle;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                this.accessFilenameTextBox.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Derives the OleDb provider and Excel options from the file extension on every edit.
        /// Example: "book.xlsx" gives Provider "Microsoft.ACE.OLEDB.12.0", Extended Properties
        /// "Excel 12.0", the Excel warning and quotes "[" "]". "sales.mdb" gives
        /// "Microsoft.Jet.OLEDB.4.0" with Extended Properties removed. Extensions are compared
        /// exactly, so an unlisted or upper-case extension leaves Provider, Extended Properties and
        /// the quotes as they were.
        /// </summary>
        private void accessFilenameTextBox_TextChanged(object sender, EventArgs e)
        {
            string filename = this.accessFilenameTextBox.Text;
            string ext = Path.GetExtension(filename);
            // Cleared first, so the warning is only shown while an Excel extension is present.
            this.warningOleDbLabelControl.Text = string.Empty;

            bool defaultQuotes = false;

            this.oleDbConnStringBuilder.DataSource = filename;

            if (ext == ".accdb" || ext == ".xlsx" || ext == ".accde" || ext == ".xlsm" || ext == ".xlsb")
            {
                this.oleDbConnStringBuilder.Provider = "Microsoft.ACE.OLEDB.12.0";
                defaultQuotes = true;
            }
            else if (ext == ".mdb" || ext == ".xls" || ext == ".mde")
            {
                this.oleDbConnStringBuilder.Provider = "Microsoft.Jet.OLEDB.4.0";
                defaultQuotes = true;
            }

            if (ext == ".mdb" || ext == ".mde" || ext == ".accdb" || ext == ".accde")
            {
                // Access database files take no Excel option, so a value left over from an earlier
                // Excel file is removed.
                this.oleDbConnStringBuilder.Remove("Extended Properties");
            }

            if (ext == ".xls")
            {
                this.oleDbConnStringBuilder.Add("Extended Properties", "Excel 8.0");
                this.warningOleDbLabelControl.Text = OutlookSyncDb.Properties.Resources.WarningExcelOleDb;
                defaultQuotes = true;
            }

            if (ext == ".xlsx" || ext == ".xlsm" || ext == ".xlsb")
            {
                this.oleDbConnStringBuilder.Add("Extended Properties", "Excel 12.0");
                this.warningOleDbLabelControl.Text = OutlookSyncDb.Properties.Resources.WarningExcelOleDb;
                defaultQuotes = true;
            }

            // Any recognized extension resets the quote boxes to square brackets, replacing quotes
            // the user typed earlier.
            if (defaultQuotes)
            {
                this.QuotePrefix = "[";
                this.QuoteSuffix = "]";

                this.quotePrefixTextEdit.Text = QuotePrefix;
                this.quoteSuffixTextEdit.Text = QuoteSuffix;
            }

            this.oleDbConnStringBuilder.DataSource = filename;
        }

        /// <summary> Shows a connection string builder's settings to edit; the builder keeps what is changed. </summary>
        private static void showPropertiesDialog(DbConnectionStringBuilder connStringBuilder)
        {
            using (DbConnectionPropertiesDialog dlg = new DbConnectionPropertiesDialog(connStringBuilder))
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// After editing, the data source is written back into the text box. That reruns the
        /// extension rules in accessFilenameTextBox_TextChanged and can reset Provider and Extended
        /// Properties chosen in the dialog.
        /// </summary>
        private void showAccessPropertiesDialog()
        {
            showPropertiesDialog((DbConnectionStringBuilder)this.oleDbConnStringBuilder);
            this.accessFilenameTextBox.Text = this.oleDbConnStringBuilder.DataSource;
        }

        /// <summary>
        /// Fills the server combo with SQL Server instances found by SqlDataSourceEnumerator. The
        /// search can take a while, hence the wait cursor, which the finally block restores even on
        /// failure.
        /// </summary>
        private void fillSqlServerComboBox()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.sqlServerComboBox.Properties.Items.Clear();

                foreach (DataRow row in SqlDataSourceEnumerator.Instance.GetDataSources().Rows)
                {
                    // Named instances are shown as server\instance: ServerName "DBHOST" with
                    // InstanceName "SQLEXPRESS" gives "DBHOST\SQLEXPRESS". A default instance has
                    // an empty InstanceName and shows only "DBHOST". Convert.ToString turns a
                    // DBNull InstanceName into an empty string, so it counts as a default
                    // instance.
                    if (Convert.ToString(row["InstanceName"]) != string.Empty)
                    {
                        this.sqlServerComboBox.Properties.Items.Add(Convert.ToString(row["ServerName"]) + @"\" + Convert.ToString(row["InstanceName"]));
                    }
                    else
                    {
                        this.sqlServerComboBox.Properties.Items.Add(Convert.ToString(row["ServerName"]));
                    }
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies every SQL Server edit into the builder at once, so the builder matches the form
        /// before discovery or the properties dialog reads it. A checked login box means SQL login,
        /// so IntegratedSecurity is its inverse.
        /// </summary>
        private void loadSqlSettingsToStringBuilder()
        {
            this.sqlConnStringBuilder.DataSource = this.sqlServerComboBox.Text;
            this.sqlConnStringBuilder.IntegratedSecurity = !this.sqlLoginCheckEdit.Checked;
            this.sqlConnStringBuilder.UserID = this.sqlUsernameTextBox.Text;
            this.sqlConnStringBuilder.Password = this.sqlPasswordTextBox.Text;
            this.sqlConnStringBuilder.InitialCatalog = this.sqlDatabasesComboBox.Text;
        }

        /// <summary>
        /// Reverse of loadSqlSettingsToStringBuilder. The database name is read first because
        /// setting the server text fires sqlServerComboBox_TextChanged, which clears the database
        /// combo and, through that combo's handler, the builder's InitialCatalog.
        /// </summary>
        private void loadSqlSettingsToForm()
        {
            string db = this.sqlConnStringBuilder.InitialCatalog;
            this.sqlServerComboBox.Text = this.sqlConnStringBuilder.DataSource;
            this.sqlDatabasesComboBox.Text = db;
            // Setting Checked fires sqlLoginCheckEdit_CheckedChanged, which also enables or
            // disables the user and password boxes.
            this.sqlLoginCheckEdit.Checked = !this.sqlConnStringBuilder.IntegratedSecurity;
            this.sqlUsernameTextBox.Text = this.sqlConnStringBuilder.UserID;
            this.sqlPasswordTextBox.Text = this.sqlConnStringBuilder.Password;
        }

        /// <summary>
        /// Lists the databases on the server typed in the form. The builder is refreshed from the
        /// form, copied, and pointed at "master", so the connection can open even when the chosen
        /// database is empty or unknown. Failures show a DiscoverSqlError message box and leave the
        /// list unchanged.
        /// </summary>
        private void loadSqlDatabases()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.loadSqlSettingsToStringBuilder();

                // Working on a copy leaves the user's InitialCatalog in sqlConnStringBuilder
                // untouched.
                SqlConnectionStringBuilder connStringBuilder = new SqlConnectionStringBuilder(this.sqlConnStringBuilder.ConnectionString);
                connStringBuilder.InitialCatalog = "master";

                using (SqlConnection conn = new SqlConnection(connStringBuilder.ConnectionString))
                {
                    conn.Open();
                    // GetSchema("DATABASES") returns one row per database; only its database_name
                    // column is kept.
                    var dbs = from d in conn.GetSchema("DATABASES").AsEnumerable() select d.Field<string>("database_name");
                    this.sqlDatabasesComboBox.Properties.Items.Clear();
                    this.sqlDatabasesComboBox.Properties.Items.AddRange(dbs.ToArray());
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.DiscoverSqlError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void loadSqlDbsButton_Click(object sender, EventArgs e)
        {
            this.loadSqlDatabases();
        }

        private void loadSqlServerListButton_Click(object sender, EventArgs e)
        {
            this.fillSqlServerComboBox();
        }

        private void updateConnStringAndCheckView()
        {
            this.sqlPasswordTextBox.Enabled = this.sqlLoginCheckEdit.Checked;
            this.sqlUsernameTextBox.Enabled = this.sqlLoginCheckEdit.Checked;

                this.sqlConnStringBuilder.IntegratedSecurity = !this.sqlLoginCheckEdit.Checked;

        }

        private void sqlAuthRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.updateConnStringAndCheckView();
        }

        private void showSqlPropertiesDialog()
        {
            this.loadSqlSettingsToStringBuilder();

            showPropertiesDialog((DbConnectionStringBuilder)this.sqlConnStringBuilder);
            this.loadSqlSettingsToForm();
        }

        /// <summary>
        /// Each SQL Server edit writes straight into the builder, so the builder is current
        /// whenever OK or the properties dialog reads it.
        /// </summary>
        private void sqlDatabasesComboBox_TextChanged(object sender, EventArgs e)
        {
            this.sqlConnStringBuilder.InitialCatalog = this.sqlDatabasesComboBox.Text;
        }

        private void sqlUsernameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.sqlConnStringBuilder.UserID = this.sqlUsernameTextBox.Text;
        }

        private void sqlPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            this.sqlConnStringBuilder.Password = this.sqlPasswordTextBox.Text;
        }

        private void windowsAuthRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.updateConnStringAndCheckView();
        }

        /// <summary>
        /// A new server invalidates the database list. Clearing the flag makes the next Enter on
        /// the database combo reload it, and clearing the database value resets InitialCatalog
        /// through sqlDatabasesComboBox_TextChanged.
        /// </summary>
        private void sqlServerComboBox_TextChanged(object sender, EventArgs e)
        {
            this.sqlConnStringBuilder.DataSource = this.sqlServerComboBox.Text;
            this.sqlDatabasesHasLoaded = false;
            this.sqlDatabasesComboBox.EditValue = string.Empty;
        }

        /// <summary>
        /// These handlers mirror the SQL Server ones. System.Data.OracleClient edits go to
        /// oracleMsConnStringBuilder; the managed Oracle client's edits go to
        /// oracleConnStringBuilder.
        /// </summary>
        private void oracleMsServerTextBox_TextChanged(object sender, EventArgs e)
        {
            this.oracleMsConnStringBuilder.DataSource = this.oracleMsServerTextBox.Text;
        }

        private void oracleMsUsernameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.oracleMsConnStringBuilder.UserID = this.oracleMsUsernameTextBox.Text;
        }

        private void oracleMsPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            this.oracleMsConnStringBuilder.Password = this.oracleMsPasswordTextBox.Text;
        }

        private void oracleServerTextBox_TextChanged(object sender, EventArgs e)
        {
            oracleConnStringBuilder.DataSource = oracleServerTextBox.Text;
        }

        private void oracleUsernameTextBox_TextChanged(object sender, EventArgs e)
        {
            oracleConnStringBuilder.UserID = oracleUsernameTextBox.Text;
        }

        private void oraclePasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            oracleConnStringBuilder.Password = oraclePasswordTextBox.Text;
        }

        /// <summary>
        /// Full copy of the three Oracle edits into the builder, run before the properties dialog
        /// so it starts from what is on screen.
        /// </summary>
        private void loadOracleMsSettingsToStringBuilder()
        {
            this.oracleMsConnStringBuilder.DataSource = this.oracleMsServerTextBox.Text;
            this.oracleMsConnStringBuilder.UserID = this.oracleMsUsernameTextBox.Text;
            this.oracleMsConnStringBuilder.Password = this.oracleMsPasswordTextBox.Text;
        }

        private void loadOracleSettingsToStringBuilder()
        {
            this.oracleConnStringBuilder.DataSource = oracleServerTextBox.Text;
            this.oracleConnStringBuilder.UserID = oracleUsernameTextBox.Text;
            this.oracleConnStringBuilder.Password = oraclePasswordTextBox.Text;
        }

        /// <summary>
        /// Setting each text fires its change handler, which writes the same value back into the
        /// builder.
        /// </summary>
        private void loadOracleMsSettingsToForm()
        {
            this.oracleMsServerTextBox.Text = this.oracleMsConnStringBuilder.DataSource;
            this.oracleMsUsernameTextBox.Text = this.oracleMsConnStringBuilder.UserID;
            this.oracleMsPasswordTextBox.Text = this.oracleMsConnStringBuilder.Password;
        }

        private void loadOracleSettingsToForm()
        {
            oracleServerTextBox.Text = oracleConnStringBuilder.DataSource;
            oracleUsernameTextBox.Text = oracleConnStringBuilder.UserID;
            oraclePasswordTextBox.Text = oracleConnStringBuilder.Password;
        }

        /// <summary>
        /// Form to builder, dialog, builder to form: the same three steps every text-box provider
        /// uses, so edits made in either place are kept.
        /// </summary>
        private void showOracleMsPropertiesDialog()
        {
            this.loadOracleMsSettingsToStringBuilder();

            showPropertiesDialog((DbConnectionStringBuilder)this.oracleMsConnStringBuilder);
            this.loadOracleMsSettingsToForm();
        }

        private void showOraclePropertiesDialog()
        {
            loadOracleSettingsToStringBuilder();

            showPropertiesDialog(oracleConnStringBuilder);
            loadOracleSettingsToForm();
        }

        /// <summary>
        /// The DSN is the only ODBC setting on the form; other keys can be set only in the
        /// properties dialog.
        /// </summary>
        private void odbcDsnComboBox_TextChanged(object sender, EventArgs e)
        {
            this.odbcConnStringBuilder.Dsn = this.odbcDsnComboBox.Text;
        }

        private void showOdbcPropertiesDialog()
        {
            this.odbcConnStringBuilder.Dsn = this.odbcDsnComboBox.Text;
            showPropertiesDialog((DbConnectionStringBuilder)this.odbcConnStringBuilder);
            this.odbcDsnComboBox.Text = this.odbcConnStringBuilder.Dsn;
        }

        /// <summary>
        /// Replaces the DSN list with what NativeMethods.GetOdbcDataSources returns. The list is
        /// cleared first, so an error is shown and the list is left empty.
        /// </summary>
        private void reloadOdbcDataSources()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                odbcDsnComboBox.Properties.Items.Clear();
                odbcDsnComboBox.Properties.Items.AddRange(NativeMethods.GetOdbcDataSources().ToArray());
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void loadOdbcButton_Click(object sender, EventArgs e)
        {
            this.reloadOdbcDataSources();
        }

        /// <summary>
        /// Picks the Firebird client library file. After ClientLibrary is set, "client library=" in
        /// the string is rewritten to "clientlibrary=" and the string is parsed again. The grid is
        /// refreshed to show the new value. The replacement is case-sensitive and only matches the
        /// lower-case form.
        /// </summary>
        private void fbClientLibraryButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var ofd = new DevExpress.XtraEditors.XtraOpenFileDialog();
            ofd.Filter = string.Format("{0}|*.dll", OutlookSyncDb.Properties.Resources.FirebirdClientFiles);
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                this.fbConnStringBuilder.ClientLibrary = ofd.FileName;
                this.fbConnStringBuilder.ConnectionString = this.fbConnStringBuilder.ConnectionString.Replace("client library=", "clientlibrary=");
                this.firebirdPropertyGridControl.Refresh();
            }
        }

        /// <summary>
        /// Same pattern for the database file: "initial catalog=" becomes "database=", the string
        /// is parsed again and the grid is refreshed.
        /// </summary>
        private void fbDatabaseButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var ofd = new DevExpress.XtraEditors.XtraOpenFileDialog();
            ofd.Filter = string.Format("{0}|*.fdb;*.gdb", OutlookSyncDb.Properties.Resources.FirebirdDatebaseFiles);
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                this.fbConnStringBuilder.Database = ofd.FileName;
                this.fbConnStringBuilder.ConnectionString = this.fbConnStringBuilder.ConnectionString.Replace("initial catalog=", "database=");
                this.firebirdPropertyGridControl.Refresh();

            }
        }

        /// <summary>
        /// The grid is bound to the same builder, so a refresh is all it takes to show the dialog's
        /// edits.
        /// </summary>
        private void showFbPropertiesDialog()
        {
            showPropertiesDialog(this.fbConnStringBuilder);
            this.firebirdPropertyGridControl.Refresh();
        }

        private void showMySqlPropertiesDialog()
        {
            showPropertiesDialog(this.mySqlConnstringBuilder);
            this.mySqlPropertyGridControl.Refresh();
        }

        /// <summary>
        /// Copies grid values into the builder. It must run before any read of
        /// mariaDbConnstringBuilder.ConnectionString, as the OK handler and
        /// currentConnectionStringBuilder do.
        /// </summary>
        private void loadMariaDbPropertiesToConnstringBuilder()
        {
            this.mariaDbConnstringBuilder.UserID = mariaDbProperties.UserID;
            this.mariaDbConnstringBuilder.Password = mariaDbProperties.Password;
            this.mariaDbConnstringBuilder.Database = mariaDbProperties.Database;
            this.mariaDbConnstringBuilder.Server = mariaDbProperties.Server;
        }

        /// <summary>
        /// Syncs both ways around the dialog. The holder goes into the builder so the dialog sees
        /// grid edits; the builder goes back into the holder so the grid shows dialog edits.
        /// </summary>
        private void showMariaDblPropertiesDialog()
        {
            loadMariaDbPropertiesToConnstringBuilder();
            showPropertiesDialog(this.mariaDbConnstringBuilder);
            loadMariaDbConnstringToProperties();
            mariaDbPropertyGridControl.Refresh();
        }

        /// <summary>
        /// Copies the builder into the grid holder. Keys other than these four stay only in the
        /// builder.
        /// </summary>
        private void loadMariaDbConnstringToProperties()
        {
            this.mariaDbProperties.Database = this.mariaDbConnstringBuilder.Database;
            this.mariaDbProperties.Password = this.mariaDbConnstringBuilder.Password;
            this.mariaDbProperties.Server = this.mariaDbConnstringBuilder.Server;
            this.mariaDbProperties.UserID = this.mariaDbConnstringBuilder.UserID;
        }

        /// <summary>
        /// Adds each key only when it is missing, so parsed values are kept. The defaults are an
        /// empty data source, an empty password and a max database size of 256.
        /// </summary>
        private void fillKeysToSqlCeConnectionStringBuilder()
        {
            if (!this.sqlCeConnstringBuilder.ContainsKey("data source"))
            {
                this.sqlCeConnstringBuilder.Add("data source", string.Empty);
            }

            if (!this.sqlCeConnstringBuilder.ContainsKey("password"))
            {
                this.sqlCeConnstringBuilder.Add("password", string.Empty);
            }

            if (!this.sqlCeConnstringBuilder.ContainsKey("max database size"))
            {
                this.sqlCeConnstringBuilder.Add("max database size", 256);
            }
        }

        private void sqlCeDataSourceButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var ofd = new DevExpress.XtraEditors.XtraOpenFileDialog();
            ofd.Filter = string.Format("{0}|*.sdf", OutlookSyncDb.Properties.Resources.SQLServerCompactFiles);

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // "Data Source" reaches the grid's "data source" row because
                // DbConnectionStringBuilder keys are case-insensitive.
                this.sqlCeConnstringBuilder["Data Source"] = ofd.FileName;
                this.sqlCeGridControl.Refresh();
            }
        }
        private void showSqlCePropertiesDialog()
        {
            showPropertiesDialog(this.sqlCeConnstringBuilder);
            this.sqlCeGridControl.Refresh();
        }

        /// <summary>
        /// The dialog edits the SQLite builder directly. Its data source is copied back into the
        /// button edit, whose change handler sets it on the builder again.
        /// </summary>
        private void showSqlitePropertiesDialog()
        {
            showPropertiesDialog(sqliteConnstringBuilder);
            this.sqliteDbButtonEdit.Text = this.sqliteConnstringBuilder.DataSource;
        }


        /// <summary>
        /// Typing and picking a file both end here, so the builder always holds the box's text.
        /// </summary>
        private void sqliteDbButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.sqliteConnstringBuilder.DataSource = this.sqliteDbButtonEdit.Text;
        }

        private void sqliteDbButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var ofd = new DevExpress.XtraEditors.XtraOpenFileDialog();
            ofd.Filter = 
                string.Format("{0} (*.sqlite *.db *.sqlite3 *.db3)|*.sqlite;*.db;*.sqlite3;*.db3|{1}|*.*",
                OutlookSyncDb.Properties.Resources.SQLiteDatabaseFiles,
                OutlookSyncDb.Properties.Resources.AllFiles);

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                this.sqliteDbButtonEdit.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Checked means SQL login: the user and password boxes are enabled and integrated security
        /// is turned off. Unchecked turns integrated security on and disables the boxes, but their
        /// values stay in the builder.
        /// </summary>
        private void sqlLoginCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.sqlPasswordTextBox.Enabled = this.sqlLoginCheckEdit.Checked;
            this.sqlUsernameTextBox.Enabled = this.sqlLoginCheckEdit.Checked;
            this.sqlConnStringBuilder.IntegratedSecurity = !this.sqlLoginCheckEdit.Checked;
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel, so the caller sees Cancel.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Dispatches to the provider's properties routine. Each routine syncs the form into its
        /// builder, shows the shared dialog and syncs back.
        /// </summary>
        private void showPropertiesDialog()
        {
            // A provider is selected here: propertiesButton_Click only calls this after
            // currentConnectionStringBuilder returned a non-null builder.
            string invariantName = ((ProviderName)this.providerComboBoxEdit.SelectedItem).InvariantName;

            switch (invariantName)
            {
                case "System.Data.OleDb":
                    this.showAccessPropertiesDialog();
                    break;
                case "System.Data.SqlClient":
                    this.showSqlPropertiesDialog();
                    break;
                case "System.Data.OracleClient":
                    this.showOracleMsPropertiesDialog();
                    break;
                case "Oracle.ManagedDataAccess.Client":
                    showOraclePropertiesDialog();
                    break;
                case "System.Data.Odbc":
                    showOdbcPropertiesDialog();
                    break;
                case "FirebirdSql.Data.FirebirdClient":
                    this.showFbPropertiesDialog();
                    break;
                case "MySql.Data.MySqlClient":
                    this.showMySqlPropertiesDialog();
                    break;
                case "System.Data.SqlServerCe.3.5":
                    this.showSqlCePropertiesDialog();
                    break;
                case "System.Data.SQLite":
                    this.showSqlitePropertiesDialog();
                    break;
                case "MySqlConnector":
                    this.showMariaDblPropertiesDialog();
                    break;
            }
        }

        /// <summary>
        /// The builder of the selected provider, or null when nothing or an unknown name is
        /// selected. For MySqlConnector, each read also copies the grid holder into the builder, so
        /// every read gets current values.
        /// </summary>
        private DbConnectionStringBuilder currentConnectionStringBuilder
        {
            get
            {
                ProviderName currentProvider = this.providerComboBoxEdit.SelectedItem as ProviderName;
                if (currentProvider != null)
                {
                    switch (currentProvider.InvariantName)
                    {
                        case "System.Data.OleDb":
                            return this.oleDbConnStringBuilder;
                        case "System.Data.SqlClient":
                            return this.sqlConnStringBuilder;
                        case "System.Data.OracleClient":
                            return this.oracleMsConnStringBuilder;
                        case "Oracle.ManagedDataAccess.Client":
                            return oracleConnStringBuilder;
                        case "System.Data.Odbc":
                            return this.odbcConnStringBuilder;
                        case "FirebirdSql.Data.FirebirdClient":
                            return this.fbConnStringBuilder;
                        case "MySql.Data.MySqlClient":
                            return this.mySqlConnstringBuilder;
                        case "System.Data.SqlServerCe.3.5":
                            return this.sqlCeConnstringBuilder;
                        case "System.Data.SQLite":
                            return this.sqliteConnstringBuilder;
                        case "MySqlConnector":
                            this.loadMariaDbPropertiesToConnstringBuilder();
                            return this.mariaDbConnstringBuilder;
                        default:
                            return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Guards the properties dialog. When the helper returns no password for the current
        /// string, the dialog opens directly. Otherwise the user must type the same password in
        /// ConnectionPasswordDialog; a mismatch or cancel closes without opening anything.
        /// </summary>
        private void propertiesButton_Click(object sender, EventArgs e)
        {
            using (ConnectionPasswordDialog connPwdDlg = new ConnectionPasswordDialog())
            {
                if (this.currentConnectionStringBuilder != null)
                {
                    if (string.IsNullOrEmpty(ConnectionStringHelper.GetPassword(this.currentConnectionStringBuilder.ConnectionString)))
                    {
                        showPropertiesDialog();
                    }
                    else
                    {
                        if (connPwdDlg.ShowDialog() == DialogResult.OK)
                        {
                            if (connPwdDlg.Password == ConnectionStringHelper.GetPassword(this.currentConnectionStringBuilder.ConnectionString))
                            {
                                showPropertiesDialog();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects the result: the provider name from the selection, the connection string from
        /// that provider's builder and the quotes from the text boxes. Setting DialogResult closes
        /// the modal dialog with OK.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            ProviderName currentProvider = this.providerComboBoxEdit.SelectedItem as ProviderName;
            string provider = string.Empty;
            this.ConnString = string.Empty;

            if (currentProvider != null)
            {
                provider = currentProvider.InvariantName;
            }

            switch (provider)
            {
                case "System.Data.OleDb":
                    this.ConnString = this.oleDbConnStringBuilder.ConnectionString;
                    break;
                case "System.Data.SqlClient":
                    this.ConnString = this.sqlConnStringBuilder.ConnectionString;
                    break;
                case "System.Data.OracleClient":
                    this.ConnString = this.oracleMsConnStringBuilder.ConnectionString;
                    break;
                case "Oracle.ManagedDataAccess.Client":
                    this.ConnString = this.oracleConnStringBuilder.ConnectionString;
                    break;
                case "System.Data.Odbc":
                    this.ConnString = this.odbcConnStringBuilder.ConnectionString;
                    break;
                case "FirebirdSql.Data.FirebirdClient":
                    this.ConnString = this.fbConnStringBuilder.ConnectionString;
                    break;
                case "MySql.Data.MySqlClient":
                    this.ConnString = this.mySqlConnstringBuilder.ConnectionString;
                    break;
                case "System.Data.SqlServerCe.3.5":
                    this.ConnString = this.sqlCeConnstringBuilder.ConnectionString;
                    break;
                case "System.Data.SQLite":
                    this.ConnString = this.sqliteConnstringBuilder.ConnectionString;
                    break;
                case "MySqlConnector":
                    // The grid holder is copied in first; without it the string would miss the
                    // latest grid edits.
                    this.loadMariaDbPropertiesToConnstringBuilder();
                    this.ConnString = this.mariaDbConnstringBuilder.ConnectionString;
                    break;
            }


            this.DbProvider = provider;
            // The text box values win, so quotes typed by the user override the provider defaults.
            this.QuotePrefix = this.quotePrefixTextEdit.Text;
            this.QuoteSuffix = this.quoteSuffixTextEdit.Text;

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The DSN list is loaded on first entry only. The flag is set even when loading fails, so
        /// later entries do not retry, but loadOdbcButton still reloads.
        /// </summary>
        private void odbcDsnComboBox_Enter(object sender, EventArgs e)
        {
            if (!this.odbcDsnHasLoaded)
            {
                this.reloadOdbcDataSources();
                this.odbcDsnHasLoaded = true;
            }
        }

        private void sqlServerComboBox_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same first-entry loading for the database list. sqlServerComboBox_TextChanged clears the
        /// flag, so a new server triggers a fresh load.
        /// </summary>
        private void sqlDatabasesComboBox_Enter(object sender, EventArgs e)
        {
            if (!this.sqlDatabasesHasLoaded)
            {
                this.loadSqlDatabases();
                this.sqlDatabasesHasLoaded = true;
            }
        }
    }
}
