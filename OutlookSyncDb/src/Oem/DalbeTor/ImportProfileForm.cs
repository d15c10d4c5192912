/*
 * Lets a user pick database users and turns shared template files into per-user synchronization
 * profiles. The constructor fills the server and database boxes from the current user's registry,
 * then loads the rows of the V_OWEXCON_USER view into a bound checked list. Every database call
 * builds its connection string from those two boxes plus credentials in the application settings.
 * The copy button finds a profiles folder through the machine registry and runs each .sql script
 * there batch by batch. Then, for every template file present and every checked user, it loads,
 * adjusts and saves a profile, setting HasProfilesImported.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using OutlookSyncDb.Common;
using OutlookSyncDb.SynchronizeProfile;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.ViewInfo;
using System.ComponentModel;
using System.Media;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.Oem.DalbeTor
{
    public partial class ImportProfileForm : XtraForm
    {
        /// <summary>
        /// Gets whether this instance has any profiles imported.
        /// </summary>
        /// <value><c>true</c> if this instance has profiles imported; otherwise, <c>false</c>.</value>
        public bool HasProfilesImported { get; private set; }

        /// <summary>
        /// Füllt die Benutzerliste aus den DB-Daten.
        /// </summary>
        private void fillUsersList()
        {
            try
            {
                using (var oDataContext = new DalbeTorDataClassesDataContext(getConnectionString()))
                {
                    // The view is materialized with ToArray inside the using block, so the binding
                    // source holds plain objects after the data context is disposed; if the query
                    // throws, the assignment never happens and the previous list stays bound.
                    vOWEXCONUSERBindingSource.DataSource = oDataContext.V_OWEXCON_USER.ToArray();
                }
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportProfileForm"/> class.
        /// </summary>
        public ImportProfileForm()
        {
            InitializeComponent();
            // Order matters: the controls must exist and the boxes must hold the registry values
            // before fillUsersList builds its connection string from them.
            initDbValues();
            fillUsersList();
        }

        /// <summary>
        /// Initialize the database value using the registry.
        /// </summary>
        private void initDbValues()
        {
            // Each branch reads the Server and Name values under HKEY_CURRENT_USER; a missing key
            // or value yields null, which Convert.ToString turns into an empty box.
            if (Marshal.SizeOf(typeof(IntPtr)) == 8)
            {
                sqlServerTextEdit.Text = Convert.ToString(Registry.GetValue(@"HKEY_CURRENT_USER\Software\DalbeTor Information Systems GmbH\Officew.ini\Database", "Server", null));
                databaseTextEdit.Text = Convert.ToString(Registry.GetValue(@"HKEY_CURRENT_USER\Software\DalbeTor Information Systems GmbH\Officew.ini\Database", "Name", null));
            }
            else
            {
                sqlServerTextEdit.Text = Convert.ToString(Registry.GetValue(@"HKEY_CURRENT_USER\Software\DalbeTor Information Systems GmbH\Officew.ini\Database", "Server", null));
                databaseTextEdit.Text = Convert.ToString(Registry.GetValue(@"HKEY_CURRENT_USER\Software\DalbeTor Information Systems GmbH\Officew.ini\Database", "Name", null));
            }
        }

        /// <summary>
        /// Handles the Click event of the readUsersButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void readUsersButton_Click(object sender, EventArgs e)
        {
            // Re-reading lets the user correct the server or database box and reload the list with
            // the new connection string.
            fillUsersList();
        }

        /// <summary>
        /// Handles the Click event of the cmdCopyProfiles control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdCopyProfiles_Click(object sender, EventArgs e)
        {
            // The previous cursor is restored in the finally block, so the early return below and
            // any error also clear the wait cursor.
            Cursor oldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string oImportPath;
                // A 64-bit process reads through Wow6432Node, the 32-bit registry view, which is
                // where a 32-bit process is redirected on a 64-bit system.
                if (Marshal.SizeOf(typeof(IntPtr)) == 8)
                {
                    oImportPath = Convert.ToString(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\DalbeTor Information Systems GmbH\Settings", "DalbeTor Verzeichnis", null));
                }
                else
                {
                    oImportPath = Convert.ToString(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\DalbeTor Information Systems GmbH\Settings", "DalbeTor Verzeichnis", null));
                }

                if (string.IsNullOrEmpty(oImportPath))
                {
                    XtraMessageBox.Show("Importpfad wurde nicht in der Registrierung gefunden!", Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Scripts and profile templates both come from this OWEXCON\Profiles subfolder of
                // the installation directory.
                oImportPath = Path.Combine(oImportPath, @"OWEXCON\Profiles");
                // Holds the batch being collected; it is emptied after each execution and at the
                // end of every file, so no text carries from one script into the next.
                string sqlCommandText = string.Empty;
                // Set only when every script ran without an exception; it only chooses the final
                // message, while profile copying goes on regardless.
                bool executedSqlScripts = false;

                // A missing folder or a failing batch lands in the inner catch: batches already
                // executed stay applied, the remaining batches and files are skipped, and the
                // profile copy below still runs.
                try
                {
                    string[] sqlFiles = Directory.GetFiles(oImportPath, "*.sql");
                    // Scripts run in sorted path order, so name prefixes such as 01_ and 02_ fix
                    // their sequence.
                    Array.Sort(sqlFiles);
                    foreach (string filePath in sqlFiles)
                    {
                        // Each script gets its own connection and command, opened after the file
                        // is read.
                        using (SqlConnection dbConnection = new SqlConnection(getConnectionString()))
                        using (SqlCommand dbCommand = new SqlCommand())
                        {
                        dbCommand.CommandTimeout = AppSettings.Default.DbCommandTimeout;

                        dbCommand.Connection = dbConnection;
                        string oSqlScript = File.ReadAllText(filePath, Encoding.Default);
                        dbConnection.Open();

                        bool isComment = false;
                        bool isSearchBegin = true;
                        // The loop stops one character early because every step inspects a
                        // two-character window; the final character is appended separately below.
                        for (int i = 0; i < oSqlScript.Length - 1; i++)
                        {
                            if (i < oSqlScript.Length - 1 && oSqlScript.Substring(i, 2) == "/*") // comment begin
                            {
                                isComment = true;
                                i++;
                            }

                            if (!isComment)
                            {
                                // GO separator
                                if (string.Compare(oSqlScript.Substring(i, 2), "GO", true) == 0 && isSearchBegin)
                                {
                                    // GO, in any letter case, splits only when followed by
                                    // whitespace or the script's end: in "SELECT 1\nGO\n" the
                                    // newline before GO set isSearchBegin and the newline after
                                    // completes the match, whereas GOTO or LOGO never match.
                                    if (i == (oSqlScript.Length - 2) || char.IsWhiteSpace(oSqlScript, i + 2))
                                    {
                                        // Leading or repeated GO lines with nothing collected are
                                        // skipped instead of sending an empty command.
                                        if (string.IsNullOrEmpty(sqlCommandText.Trim()))
                                        {
                                            i++;
                                            continue;
                                        }

                                        dbCommand.CommandText = sqlCommandText;
                                        dbCommand.ExecuteNonQuery();

                                        sqlCommandText = string.Empty;
                                        // Steps onto the O; the loop increment then moves past it,
                                        // so the separator never enters the next batch.
                                        i++;
                                        continue;
                                    }
                                }

                                sqlCommandText += oSqlScript.Substring(i, 1);
                                // Records whether the next character starts a word, for the GO
                                // test on the following step.
                                isSearchBegin = char.IsWhiteSpace(oSqlScript, i);

                                // The loop ends after this step, so the final character is added
                                // here and the whole remainder is then run by the block below.
                                if (i == oSqlScript.Length - 2) // last char needed only if no GO
                                {
                                    sqlCommandText += oSqlScript.Substring(i + 1, 1);
                                }
                            }

                            // Runs whatever remains at the end of the file, whether or not a
                            // comment is open, so a script need not end with GO; e.g. "SELECT 1"
                            // alone is executed here as one batch.
                            if (i == oSqlScript.Length - 2) // last command, maybe not terminated by "GO"
                            {
                                if (!string.IsNullOrEmpty(sqlCommandText.Trim()))
                                {
                                    dbCommand.CommandText = sqlCommandText;
                                    dbCommand.ExecuteNonQuery();
                                }
                                sqlCommandText = string.Empty;
                            }


                            // comment end
                            if (oSqlScript.Substring(i, 2) == "*/")
                            {
                                isComment = false;
                                isSearchBegin = true;
                                i++;
                            }

                            if (i < oSqlScript.Length - 1 && char.IsWhiteSpace(oSqlScript, i + 1))
                            {
                                isSearchBegin = true;
                            }
                        }

                        dbConnection.Close();
                        }
                    }

                    executedSqlScripts = true;
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(string.Format("Fehler beim Ausführen der SQL-Skripte: {0}", ex.Message), Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // Each template file pairs with the display name used in the saved profile name;
                // templates missing from the folder are skipped below.
                var profilesToCopy = new[]
                                         {
                                             new {FileName = "OW_Kontakte_OWUser.SyncProfile", DisplayName = "DalbeTor Kontakte"},
                                             new {FileName = "OW_Termine_OWUser.SyncProfile", DisplayName = "DalbeTor Termine"},
                                             new {FileName = "OW_EMAIL_OWUser.SyncProfile", DisplayName = "DalbeTor E-Mails"},
                                             new {FileName = "OW_Notizen_OWUser.SyncProfile", DisplayName = "DalbeTor Notizen"},
                                             new {FileName = "OW_Aufgaben_OWUser.SyncProfile", DisplayName = "DalbeTor Aufgaben"}
                                         };

                foreach (var profileToCopy in profilesToCopy)
                {
                    string profileToCopyPath = Path.Combine(oImportPath, profileToCopy.FileName);
                    if (!File.Exists(profileToCopyPath)) continue;

                    // Only checked users get profiles; with none checked nothing is saved, yet the
                    // completion message still appears.
                    foreach (V_OWEXCON_USER item in this.userListboxControl.CheckedItems)
                    {
                        // The template is reloaded for each user so the user-specific
                        // substitution, name and direction never carry over from the previous
                        // user.
                        Profile oProfile = Profile.LoadProfileFromPath(profileToCopyPath);
                        oProfile.SetDefaultSyncStateDbSettings();
                        // Profiles use the same connection string as this dialog, including the
                        // credentials from the application settings.
                        oProfile.DbConnection.ConnectionStringDecrypted = getConnectionString();
                        // The OWUser placeholder in the template's SQL text becomes this user's
                        // OWUSER value, and a user ABC gets a profile named ABC followed by the
                        // template's display name.
                        oProfile.SetSqlTextSubstitution("OWUser", item.OWUSER);
                        oProfile.ProfileName = string.Format("{0} {1}", item.OWUSER, profileToCopy.DisplayName);

                        // set sync direction based on exo-Export
                        SyncDirection syncDir = SyncDirection.Both;
                        // Direction stays Both unless the user's column for this template type
                        // equals 10, which switches it to FromDbToOutlook.
                        switch (profileToCopy.FileName)
                        {
                            case "OW_Kontakte_OWUser.SyncProfile":
                                if (item.KONTAKTE == 10)
                                    syncDir = SyncDirection.FromDbToOutlook;
                                break;

                            case "OW_Termine_OWUser.SyncProfile":
                                if (item.TERMINE == 10)
                                    syncDir = SyncDirection.FromDbToOutlook;
                                break;

                            case "OW_EMAIL_OWUser.SyncProfile":
                                if (item.EMAILS == 10)
                                    syncDir = SyncDirection.FromDbToOutlook;
                                break;

                            case "OW_Aufgaben_OWUser.SyncProfile":
                                if (item.AUFGABEN == 10)
                                    syncDir = SyncDirection.FromDbToOutlook;
                                break;

                            case "OW_Notizen_OWUser.SyncProfile":
                                if (item.NOTIZEN == 10)
                                    syncDir = SyncDirection.FromDbToOutlook;
                                break;
                        }
                        oProfile.SyncProperties.Direction = syncDir;

                        oProfile.SaveToFile(true, true);
                        // Set after each successful save; an exception here jumps to the outer
                        // catch, leaving later profiles unsaved but earlier ones on disk.
                        this.HasProfilesImported = true;
                    }
                }

                if (executedSqlScripts)
                {
                    XtraMessageBox.Show("Profile kopiert und SQL Befehle ausgeführt!", Properties.Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    XtraMessageBox.Show("Profile kopiert!", Properties.Resources.MsgBoxComplete, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Returns the database connection string used by teh dialog.
        /// </summary>
        /// <returns>The connection string set.</returns>
        private string getConnectionString()
        {
            // Built from the current box contents on every call, so edits take effect on the next
            // read or copy; a missing application settings key gives an empty user ID or password.
            return string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", sqlServerTextEdit.Text, databaseTextEdit.Text,
                ConfigurationManager.AppSettings["DalbeTorUserId"], ConfigurationManager.AppSettings["DalbeTorPassword"]);
        }
    }
}
