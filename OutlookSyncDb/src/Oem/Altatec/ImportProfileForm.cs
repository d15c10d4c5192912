/*
 * Builds new synchronization profiles from template .SyncProfile files in a folder the user picks,
 * with MySQL connection settings taken from the current user's registry key at
 * AltatecHelpers.RegistryKeyPath. The constructor reads that key into one
 * MySqlConnectionStringBuilder, binds it to the property grid and lists user names from the s_user
 * table. The import first runs an optional SQL script from the folder. It then writes profiles in
 * one of two ways: one dynamic parent profile per template whose SQLite control table holds the
 * checked users, or one single profile per checked user. The grid edits the shared builder
 * directly, so the user list and the import always use the connection shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Oem.Altatec
{
    public class ImportProfileForm : XtraForm
    {

        #region Members

            IContainer components; 
            /// <summary>
            /// Shared state: the property grid edits this object in place, and loadUsers and
            /// importButton_Click both read its ConnectionString, so changes in the grid apply to
            /// the next refresh or import without any copy step.
            /// </summary>
            MySqlConnectionStringBuilder connectionStringBuilder = new MySqlConnectionStringBuilder();

        #endregion

        #region Constructor

            /// <summary>
            /// InitializeComponent must run first because the registry values are written into
            /// controls it creates. The builder is filled before being bound to the grid and before
            /// loadUsers queries the database with it.
            /// </summary>
            public ImportProfileForm()
            {
                InitializeComponent();

                // Opened read-only; every setting below is read from this one key.
                RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(AltatecHelpers.RegistryKeyPath);
                     
                // utf8 is the character set on every connection made from this builder.
                // AllowZeroDateTime lets MySQL zero dates be read rather than fail conversion.
                connectionStringBuilder.CharacterSet = "utf8";
                connectionStringBuilder.AllowZeroDateTime = true;

                connectionStringBuilder.Database = (string)regKey.GetValue("ODBCDBName", string.Empty);
                // The port is stored as a string value, so a missing value gives "0" and port 0.
                // The cast and Convert.ToUInt32 throw if the value is not a string of digits, and
                // nothing in the constructor catches that.
                connectionStringBuilder.Port = Convert.ToUInt32((string)regKey.GetValue("ODBCPORT", "0"));
                connectionStringBuilder.UserID = (string)regKey.GetValue("ODBCUser", string.Empty);
                connectionStringBuilder.Server = (string)regKey.GetValue("ODBCSERVER", string.Empty);
                // GetPassword trims the stored value and turns null into an empty string.
                connectionStringBuilder.Password = AltatecHelpers.GetPassword((string)regKey.GetValue("ODBCKennwort", string.Empty));

                // The picture directory is prefilled from the registry. The import combines it
                // with "{0}" to build the contact picture format string.
                this.picturePathTextEdit.Text = (string)regKey.GetValue("Pfad_WAV", string.Empty);
                mySqlPropertyGridControl.SelectedObject = connectionStringBuilder;
                this.loadUsers();
            }

        #endregion

        #region Methods

            /// <summary>
            /// Only an OK result changes the import folder; a cancelled dialog keeps the current
            /// text.
            /// </summary>
            private void folderButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
            {

                XtraFolderBrowserDialog folderBrowserDialog = new XtraFolderBrowserDialog();
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    this.folderButtonEdit.Text = folderBrowserDialog.SelectedPath;
                }

            }

            /// <summary>
            /// Runs the whole import. Each template is loaded from disk, changed, and saved as a
            /// new profile. Missing files produce a hint and are skipped. Any other exception
            /// outside the script step ends the import at that point, and the profiles already
            /// saved stay on disk.
            /// </summary>
            private void importButton_Click(object sender, EventArgs e)
            {

                 // The previous cursor is restored in the finally block, whether the import
                 // completes or throws.
                 var previousCursor = Cursor.Current;

                 try
                 {
                    Cursor.Current = Cursors.WaitCursor;

                    // Every profile written by this import gets this same value as its Password.
                    const string CE_PASSWORD = "altatec.";

                    // Contact, appointment and follow-up templates. In dynamic mode each gives one
                    // profile; otherwise each gives one profile per checked user.
                    var profilesE = new[] { new { FileName = "altatec_asp.SyncProfile", DisplayName = "altatec Ansprechparnter" },
                                            new { FileName = "altatec_termine.SyncProfile", DisplayName = "altatec Termine" },
                                            new { FileName = "altatec_wiedervorlage.SyncProfile", DisplayName = "altatec Wiedervorlage" }};

                    // All three entries load the same template file. They differ only in Path
                    // (substituted for ePfad), Kz (substituted for KZ) and the Outlook default
                    // folder. Path also decides which check box enables the entry.
                    var profilesM = new[] { new { FileName = "altatec_email.SyncProfile", DisplayName = "altatec E-Mail Posteingang"  , Path = "Posteingang", Kz = "EE", OutlookDefaultFolderType = OutlookSyncDb.Outlook.DefaultFolderType.Inbox},
                                            new { FileName = "altatec_email.SyncProfile", DisplayName = "altatec E-Mail privat", Path = @"Posteingang\privat", Kz = "EE", OutlookDefaultFolderType = OutlookSyncDb.Outlook.DefaultFolderType.Inbox},
                                            new { FileName = "altatec_email.SyncProfile", DisplayName = "altatec E-Mail Gesendete Objekte", Path = "Gesendete Objekte", Kz = "EA",OutlookDefaultFolderType = OutlookSyncDb.Outlook.DefaultFolderType.SentMail}};

   

                 
                     // This inner try keeps a failing SQL script from stopping the profile import:
                     // its catch only shows the error, and the template loops below still run.
                     try
                     {
                        #region Tabellen anlegen
                        {
                            // The script has a fixed name and is looked up in the chosen import
                            // folder. If it is missing, only a hint is shown.
                            string sqlFileName = System.IO.Path.Combine(this.folderButtonEdit.Text, "altatec_outlooksyncdb.sql");
                            if (System.IO.File.Exists(sqlFileName))
                            {
                                // The provider factory is resolved by invariant name, so the MySQL
                                // provider has to be registered for DbProviderFactories.
                                var providerFactory = DbProviderFactories.GetFactory("MySql.Data.MySqlClient");

                                DbConnection connection = providerFactory.CreateConnection();
                                connection.ConnectionString = connectionStringBuilder.ConnectionString;
                                DbCommand command = providerFactory.CreateCommand();
                                
                                command.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                                command.Connection = connection;

                                // DELIMITER lines are directives for the mysql command-line
                                // client, not SQL. They are removed, and "END//" becomes "END;",
                                // so that, for example, "CREATE PROCEDURE p() BEGIN ... END//"
                                // reaches the server as ordinary SQL. The whole file is then sent
                                // as one command text.
                                var sqlCode = System.IO.File.ReadAllText(sqlFileName, System.Text.Encoding.UTF8);  
                                sqlCode =  sqlCode.Replace("DELIMITER ;", string.Empty);
                                sqlCode =  sqlCode.Replace("DELIMITER //", string.Empty);
                                sqlCode =  sqlCode.Replace("END//", "END;");

                                command.CommandText = sqlCode;   
                                // The finally block closes the connection even when the script
                                // fails. The exception then reaches the inner catch.
                                connection.Open();
                                try
                                {
                                    command.ExecuteNonQuery();
                                }
                                finally
                                {
                                    connection.Close();
                                }
                            }
                            else
                            {
                                //Mitteilung, dass sich die angegebene Datei nicht im Ordner befindet wird nicht verarbeitet
                                XtraMessageBox.Show(string.Format("Die Datei {0} ist nicht im Ordner vorhanden und wird nicht verarbeitet!", sqlFileName), Resources.MsgBoxHint, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

                            }
                        } 
                        #endregion
                     }
                     catch (Exception ex)
                     {
                        XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                     }

                     #region ALTATEC E-Mail

                     // One pass per contact, appointment or follow-up template, each resolved
                     // against the import folder.
                     foreach (var item in profilesE)
                     {
                         string profilePath = System.IO.Path.Combine(this.folderButtonEdit.Text, item.FileName);

                         if (System.IO.File.Exists(profilePath))
                         {
                             // Checked means one dynamic parent profile whose users come from a
                             // control table. Unchecked means a separate profile for each checked
                             // user.
                             if (this.dynProfileCheckEdit.Checked)
                             {
                                 // In dynamic mode the template is loaded once, no matter how many
                                 // users are checked.
                                 var profile = Profile.LoadProfileFromPath(profilePath);
                                 profile.Password = CE_PASSWORD;
                                 profile.SetDefaultSyncStateDbSettings();
                                 profile.DbConnection.ConnectionStringDecrypted = this.connectionStringBuilder.ConnectionString;
                                 profile.ProfileName = item.DisplayName;

                                 // The field relation for ContactPicturePath is changed only if it
                                 // exists and has a FormatStringParameter. With picture path
                                 // C:\Bilder the format becomes "C:\Bilder\{0}"; an empty picture
                                 // path leaves just "{0}".
                                 var fieldRelation = profile.StdFieldRelations.Find(x => x.OutlookField.FieldName == "ContactPicturePath");
                                 if (fieldRelation != null)
                                 {
                                     if (fieldRelation.Transformer != null)
                                     {
                                         var parameter = fieldRelation.Transformer.Parameter as OutlookSyncDb.Data.FormatStringParameter;
                                         if (parameter != null)
                                         {
                                             parameter.FormatString = Path.Combine(this.picturePathTextEdit.Text, "{0}");
                                         }
                                     }
                                 }

                                 // The first save writes a new file with a new Guid. The second
                                 // save further down overwrites that same file in place, with
                                 // renaming and Guid generation turned off.
                                 profile.SaveToFile(renameIfExits: true, generateNewGuid: true);

                                 //Benutzer in die Provile eintragen
                                 var mgtDynDataContext = new DynDataDbContext(profile.DynamicProfileSettings.MgtDynDataConnectionString);
                                 // EnsureCreated creates the SQLite database and its tables when
                                 // they do not exist yet, so the ControlItem rows below can be
                                 // added.
                                 mgtDynDataContext.Database.EnsureCreated();
                                 // The profile's control data source is pointed at that same
                                 // managed SQLite database. The query reads every ControlItem row,
                                 // and KeyField names the column whose value identifies each row.
                                 profile.DynamicProfileSettings.ConnectionString = profile.DynamicProfileSettings.MgtDynDataConnectionString;
                                 profile.DynamicProfileSettings.DatabaseProvider = "System.Data.SQLite";
                                 profile.DynamicProfileSettings.KeyField = "KeyProperty";
                                 profile.DynamicProfileSettings.SelectCommand = "SELECT * FROM [ControlItem]"; 
                                 profile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
                                 profile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.ManagedSqlite;

                                 // Each checked user becomes one control row whose KeyProperty is
                                 // the user name. With no user checked, the table gets no new
                                 // rows.
                                 foreach (CheckedListBoxItem user in this.usersCheckedListBox.CheckedItems)
                                 {
                                     mgtDynDataContext.ControlItem.Add(new OutlookSyncDb.SynchronizeProfile.ControlItem(){KeyProperty = user.Value.ToString()});
                                 }
                                 // The rows are written before the profile is saved again, so the
                                 // control table is filled by the time the profile file is
                                 // complete.
                                 mgtDynDataContext.SaveChanges();

                                 //Ersetzungen für Benutzer anpassen
                                 profile.UserdefinedSqlCommands.InsertCommand = profile.UserdefinedSqlCommands.InsertCommand.Replace("%ALTATECAnwender%", "#KeyProperty#");
                                 // Together with the insert command just above, the user
                                 // placeholder in all four SQL texts becomes "#KeyProperty#", so
                                 // the user value comes from the control row's KeyProperty rather
                                 // than a fixed substitution.
                                 profile.UserdefinedSqlCommands.UpdateCommand = profile.UserdefinedSqlCommands.UpdateCommand.Replace("%ALTATECAnwender%", "#KeyProperty#");
                                 profile.UserdefinedSqlCommands.DeleteCommand = profile.UserdefinedSqlCommands.DeleteCommand.Replace("%ALTATECAnwender%", "#KeyProperty#");
                                 profile.Table.UserdefinedSelectCommand = profile.Table.UserdefinedSelectCommand.Replace("%ALTATECAnwender%", "#KeyProperty#");

                                 // Overwrites the file written by the first save and keeps its
                                 // Guid.
                                 profile.SaveToFile(renameIfExits: false, generateNewGuid: false);
                             }
                             else
                             {
                                // The template is reloaded from disk for each user, so one user's
                                // changes never carry into the next. With no user checked, this
                                // template writes no profile.
                                foreach (CheckedListBoxItem user in this.usersCheckedListBox.CheckedItems)
                                {
                                    string username = user.Value.ToString();
                                    var profile = Profile.LoadProfileFromPath(profilePath);

                                    profile.Password = CE_PASSWORD;
                                    profile.SetDefaultSyncStateDbSettings();
                                    profile.DbConnection.ConnectionStringDecrypted = this.connectionStringBuilder.ConnectionString;

                                    #region Ersetzungen

                                    // The ALTATECAnwender substitution is set to this user's name,
                                    // so each profile's SQL is bound to one user.
                                    profile.SetSqlTextSubstitution("ALTATECAnwender", username);

                                    #endregion

                                    // For display name "altatec Termine" and user "user1", the
                                    // profile is named "altatec Termine user1".
                                    profile.ProfileName = string.Format("{0} {1}", item.DisplayName, username);                                    

                                    var fieldRelation = profile.StdFieldRelations.Find(x => x.OutlookField.FieldName == "ContactPicturePath");
                                    if (fieldRelation != null)
                                    {
                                        if (fieldRelation.Transformer != null)
                                        {
                                            var parameter = fieldRelation.Transformer.Parameter as OutlookSyncDb.Data.FormatStringParameter;
                                            if (parameter != null)
                                            {
                                                parameter.FormatString = Path.Combine(this.picturePathTextEdit.Text, "{0}");
                                            }
                                        }
                                    }

                                    //Ersetzungen von dynamischem Profil zurück ersetzen...
                                    profile.UserdefinedSqlCommands.InsertCommand = profile.UserdefinedSqlCommands.InsertCommand.Replace("#KeyProperty#", "%ALTATECAnwender%");
                                    // This is the reverse of the dynamic mode. Together with the
                                    // insert command above, any "#KeyProperty#" left in the
                                    // template becomes "%ALTATECAnwender%", which the substitution
                                    // set above then fills.
                                    profile.UserdefinedSqlCommands.UpdateCommand = profile.UserdefinedSqlCommands.UpdateCommand.Replace("#KeyProperty#", "%ALTATECAnwender%");
                                    profile.UserdefinedSqlCommands.DeleteCommand = profile.UserdefinedSqlCommands.DeleteCommand.Replace("#KeyProperty#", "%ALTATECAnwender%");
                                    profile.Table.UserdefinedSelectCommand = profile.Table.UserdefinedSelectCommand.Replace("#KeyProperty#", "%ALTATECAnwender%");
                                    
                                    // The positional arguments are renameIfExits and
                                    // generateNewGuid, both true, so each user's profile gets its
                                    // own new Guid.
                                    profile.SaveToFile(true, true);
                                }
                            }
                         }
                         else
                         {
                             // A missing template only produces a hint; the loop continues with
                             // the next template.
                             XtraMessageBox.Show(string.Format("Die Datei {0} ist nicht im Ordner vorhanden und wird nicht importiert!", profilePath), Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                         }
                     }

                     #endregion
                    
                     // Mail templates, written only for folders whose check box is ticked.
                     foreach (var item in profilesM)
                     {
                         string profilePath = System.IO.Path.Combine(this.folderButtonEdit.Text, item.FileName);

                         // The entry is chosen by its Path text. Changing a Path value in
                         // profilesM without changing this condition means that entry is never
                         // imported.
                         if((item.Path == @"Posteingang" && this.importPosteingangCheckEdit.Checked) || 
                            (item.Path == @"Posteingang\privat" && this.importPosteingangPrivatCheckEdit.Checked) ||
                            (item.Path == @"Gesendete Objekte" && this.importGesendeteObjekteCheckEdit.Checked))
                         {
                             if (System.IO.File.Exists(profilePath))
                             {
                                 if (this.dynProfileCheckEdit.Checked)
                                 {
                                     var profile = Profile.LoadProfileFromPath(profilePath);
                                     profile.Password = CE_PASSWORD;
                                     profile.SetDefaultSyncStateDbSettings();
                                     profile.DbConnection.ConnectionStringDecrypted = this.connectionStringBuilder.ConnectionString;
                                     
                                     #region Oultook Folder 

                                     // Both the RDO and the EWS folder settings get the same
                                     // default folder, so either access method targets the same
                                     // mailbox folder.
                                     profile.RdoFolder.DefaultFolder = item.OutlookDefaultFolderType;
                                     profile.EwsFolder.WellKnowFolderName = item.OutlookDefaultFolderType;
                                     
                                     // The private entry is recognised by its display name. It
                                     // resolves to the subfolder "altatec privat" below the
                                     // default folder. The other entries use the default folder
                                     // itself.
                                     if(item.DisplayName == "altatec E-Mail privat")
                                     {
                                         profile.EwsFolder.FolderMethod = FolderResolveMethodEws.SubFolder;
                                         profile.RdoFolder.FolderMethod = FolderResolveMethod.SubFolder;

                                         profile.EwsFolder.SubFolderName = "altatec privat";
                                         profile.RdoFolder.SubFolderName = "altatec privat";
                                     }
                                     else
                                     {
                                         profile.EwsFolder.FolderMethod = FolderResolveMethodEws.DefaultFolder;
                                         profile.RdoFolder.FolderMethod = FolderResolveMethod.DefaultFolder;
                                     }
                                     
                                     #endregion

                                     #region Ersetzungen

                                     // For the sent-items entry, ePfad becomes "Gesendete Objekte"
                                     // and KZ becomes "EA".
                                     profile.SetSqlTextSubstitution("ePfad", item.Path);
                                     profile.SetSqlTextSubstitution("KZ", item.Kz);

                                     #endregion


                                     profile.ProfileName = item.DisplayName;

                                     // The same two-step save as in the contact loop: first a new
                                     // file with a new Guid, later an in-place overwrite.
                                     profile.SaveToFile(renameIfExits: true, generateNewGuid: true);

                                     //Benutzer in die Provile eintragen
                                     var mgtDynDataContext = new DynDataDbContext(profile.DynamicProfileSettings.MgtDynDataConnectionString);
                                     // Creates the managed SQLite control database when it does
                                     // not exist yet.
                                     mgtDynDataContext.Database.EnsureCreated();
                                     profile.DynamicProfileSettings.ConnectionString = profile.DynamicProfileSettings.MgtDynDataConnectionString;
                                     profile.DynamicProfileSettings.DatabaseProvider = "System.Data.SQLite";
                                     profile.DynamicProfileSettings.KeyField = "KeyProperty";
                                     profile.DynamicProfileSettings.SelectCommand = "SELECT * FROM [ControlItem]";     
                                     profile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
                                     profile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.ManagedSqlite;

                                     // One control row per checked user, keyed by user name.
                                     foreach (CheckedListBoxItem user in this.usersCheckedListBox.CheckedItems)
                                     {
                                         mgtDynDataContext.ControlItem.Add(new OutlookSyncDb.SynchronizeProfile.ControlItem(){KeyProperty = user.Value.ToString()});
                                     }
                                     mgtDynDataContext.SaveChanges();

                                     //Ersetzungen für Benutzer anpassen
                                     profile.UserdefinedSqlCommands.InsertCommand = profile.UserdefinedSqlCommands.InsertCommand.Replace("%ALTATECAnwender%", "#KeyProperty#");
                                     // Together with the insert command above, the user
                                     // placeholder in all four SQL texts becomes "#KeyProperty#".
                                     profile.UserdefinedSqlCommands.UpdateCommand = profile.UserdefinedSqlCommands.UpdateCommand.Replace("%ALTATECAnwender%", "#KeyProperty#");
                                     profile.UserdefinedSqlCommands.DeleteCommand = profile.UserdefinedSqlCommands.DeleteCommand.Replace("%ALTATECAnwender%", "#KeyProperty#");
                                     profile.Table.UserdefinedSelectCommand = profile.Table.UserdefinedSelectCommand.Replace("%ALTATECAnwender%", "#KeyProperty#");

                                     // Overwrites the file from the first save and keeps its Guid.
                                     profile.SaveToFile(renameIfExits: false, generateNewGuid: false);
                                 }
                                 else
                                 {
                                     // Per-user mode: the template is reloaded for each user, so
                                     // the substitutions start fresh every time.
                                     foreach (CheckedListBoxItem user in this.usersCheckedListBox.CheckedItems)
                                     {
                                         string username = user.Value.ToString();

                                         var profile = Profile.LoadProfileFromPath(profilePath);

                                         #region Oultook Folder 

                                         // Folder settings are applied the same way as in dynamic
                                         // mode.
                                         profile.RdoFolder.DefaultFolder = item.OutlookDefaultFolderType;
                                         profile.EwsFolder.WellKnowFolderName = item.OutlookDefaultFolderType;

                                         if(item.DisplayName == "altatec E-Mail privat")
                                         {
                                             profile.EwsFolder.FolderMethod = FolderResolveMethodEws.SubFolder;
                                             profile.RdoFolder.FolderMethod = FolderResolveMethod.SubFolder;
                                        
                                             profile.EwsFolder.SubFolderName = "altatec privat";
                                             profile.RdoFolder.SubFolderName = "altatec privat";
                                         }
                                         else
                                         {
                                             profile.EwsFolder.FolderMethod = FolderResolveMethodEws.DefaultFolder;
                                             profile.RdoFolder.FolderMethod = FolderResolveMethod.DefaultFolder;
                                         }
                                     
                                         #endregion
                             
                                         // Password and connection are set the same way as in
                                         // every other branch.
                                         profile.Password = CE_PASSWORD;
                                         profile.SetDefaultSyncStateDbSettings();
                                         profile.DbConnection.ConnectionStringDecrypted = this.connectionStringBuilder.ConnectionString;

                                         #region Ersetzungen

                                         // All three substitutions are set: the user, the mail
                                         // path and the direction code.
                                         profile.SetSqlTextSubstitution("ALTATECAnwender", username);
                                         profile.SetSqlTextSubstitution("ePfad", item.Path);
                                         profile.SetSqlTextSubstitution("KZ", item.Kz);

                                         #endregion

                                         profile.ProfileName = string.Format("{0} {1}", item.DisplayName, username);

                                         #region Wieder von DynamicProfile genere auf einfaches Profil umstellen

                                         // Only this branch turns the profile into a standalone
                                         // Single profile and clears ParentUid, so a template
                                         // stored as a dynamic parent or child is written as an
                                         // independent profile.
                                         profile.DynamicProfileSettings.Type = DynamicProfileType.Single;
                                         profile.DynamicProfileSettings.ParentUid = null;

                                         //Ersetzungen von dynamischem Profil zurück ersetzen...
                                         profile.UserdefinedSqlCommands.InsertCommand = profile.UserdefinedSqlCommands.InsertCommand.Replace("#KeyProperty#", "%ALTATECAnwender%");
                                         // Together with the insert command above, "#KeyProperty#"
                                         // left in the template becomes the user placeholder that
                                         // the substitution fills.
                                         profile.UserdefinedSqlCommands.UpdateCommand = profile.UserdefinedSqlCommands.UpdateCommand.Replace("#KeyProperty#", "%ALTATECAnwender%");
                                         profile.UserdefinedSqlCommands.DeleteCommand = profile.UserdefinedSqlCommands.DeleteCommand.Replace("#KeyProperty#", "%ALTATECAnwender%");
                                         profile.Table.UserdefinedSelectCommand = profile.Table.UserdefinedSelectCommand.Replace("#KeyProperty#", "%ALTATECAnwender%");

                                         #endregion

                                         // Each user's profile is written with a new Guid.
                                         profile.SaveToFile(renameIfExits: true, generateNewGuid: true);
                                     }
                                 }
                             }
                             else
                             {
                                 XtraMessageBox.Show(string.Format("Die Datei {0} ist nicht im Ordner vorhanden und wird nicht importiert!", profilePath), Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                             }
                         }
                     }



                     // Setting DialogResult closes the modal form with OK. It is reached even
                     // after a script error or missing templates, because both of those are only
                     // reported.
                     this.DialogResult = DialogResult.OK;
                 }
                 catch (Exception ex)
                 {
                     // Any exception that escapes the loops ends here. Templates not yet processed
                     // are skipped, and the form stays open.
                     XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                 }
                 finally
                 {
                     // Restores the cursor saved before the import.
                     Cursor.Current = previousCursor;
                 }
            }

            /// <summary>
            /// Reads every Username from s_user with the current builder settings. Fill opens and
            /// closes the connection itself. On failure an error box appears and the list keeps its
            /// old entries, because Clear only runs after a successful Fill.
            /// </summary>
            private void loadUsers()
            {
                try
                {
                    var providerFactory = DbProviderFactories.GetFactory("MySql.Data.MySqlClient");

                    DbConnection connection = providerFactory.CreateConnection();
                    connection.ConnectionString = connectionStringBuilder.ConnectionString;
                    DbCommand command = providerFactory.CreateCommand();
                                
                    command.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                    command.Connection = connection;
                    command.CommandText = "SELECT Username FROM s_user";

                    DataTable dt = new DataTable();
                    DbDataAdapter dataAdapter = providerFactory.CreateDataAdapter();
                    dataAdapter.SelectCommand = command;
                    dataAdapter.Fill(dt);

                    // Clearing only after Fill succeeds keeps the previous list when the query
                    // throws.
                    this.usersCheckedListBox.Items.Clear();
                    foreach (DataRow row in dt.Rows)
                    {
                        // Each name is added as a string. The import later reads each checked
                        // entry's Value back as the user name.
                        this.usersCheckedListBox.Items.Add(row["Username"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            /// <summary>
            /// Lets the user reload the list after changing connection values in the grid.
            /// </summary>
            private void loadUsersButton_Click(object sender, EventArgs e)
            {
                this.loadUsers();
            }

        #endregion

        #region Protected Members

            /// <summary>
            /// components is disposed only when it has been assigned. The base class disposes the
            /// controls.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

        #endregion

        #region Windows Form Designer generated code

            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this.mySqlPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
                this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                this.editorRow2 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
                this.editorRow1 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
                this.editorRow5 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
                this.editorRow4 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
                this.editorRow3 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
                this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
                this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
                this.folderButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
                this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
                this.importButton = new DevExpress.XtraEditors.SimpleButton();
                this.usersCheckedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
                this.picturePathTextEdit = new DevExpress.XtraEditors.TextEdit();
                this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
                this.loadUsersButton = new DevExpress.XtraEditors.SimpleButton();
                this.importPosteingangCheckEdit = new DevExpress.XtraEditors.CheckEdit();
                this.importGesendeteObjekteCheckEdit = new DevExpress.XtraEditors.CheckEdit();
                this.importPosteingangPrivatCheckEdit = new DevExpress.XtraEditors.CheckEdit();
                this.dynProfileCheckEdit = new DevExpress.XtraEditors.CheckEdit();

                ((System.ComponentModel.ISupportInitialize)(this.mySqlPropertyGridControl)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
                this.groupControl1.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.folderButtonEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.usersCheckedListBox)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.picturePathTextEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.importPosteingangCheckEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.importGesendeteObjekteCheckEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.importPosteingangPrivatCheckEdit.Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.dynProfileCheckEdit.Properties)).BeginInit();

                this.SuspendLayout();
       
                // 
                // mySqlPropertyGridControl
                // 
                this.mySqlPropertyGridControl.Location = new System.Drawing.Point(5, 25);
                this.mySqlPropertyGridControl.Name = "mySqlPropertyGridControl";
                this.mySqlPropertyGridControl.RecordWidth = 140;
                this.mySqlPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
                this.mySqlPropertyGridControl.RowHeaderWidth = 60;
                this.mySqlPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.editorRow2,
            this.editorRow1,
            this.editorRow5,
            this.editorRow4,
            this.editorRow3});
                this.mySqlPropertyGridControl.Size = new System.Drawing.Size(358, 98);
                this.mySqlPropertyGridControl.TabIndex = 1;
                // 
                // repositoryItemTextEdit1
                // 
                this.repositoryItemTextEdit1.AutoHeight = false;
                this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
                this.repositoryItemTextEdit1.PasswordChar = '*';
                // 
                // editorRow2
                // 
                this.editorRow2.Name = "editorRow2";
                this.editorRow2.Properties.Caption = "Server";
                this.editorRow2.Properties.FieldName = "Server";
                // 
                // editorRow1
                // 
                this.editorRow1.Name = "editorRow1";
                this.editorRow1.Properties.Caption = "Datenbank";
                this.editorRow1.Properties.FieldName = "Database";
                // 
                // editorRow5
                // 
                this.editorRow5.Name = "editorRow5";
                this.editorRow5.Properties.Caption = "Port";
                this.editorRow5.Properties.FieldName = "Port";
                // 
                // editorRow4
                // 
                this.editorRow4.Name = "editorRow4";
                this.editorRow4.Properties.Caption = "Benutzername";
                this.editorRow4.Properties.FieldName = "UserID";
                // 
                // editorRow3
                // 
                this.editorRow3.Name = "editorRow3";
                this.editorRow3.Properties.Caption = "Kennwort";
                this.editorRow3.Properties.FieldName = "Password";
                this.editorRow3.Properties.RowEdit = this.repositoryItemTextEdit1;
                // 
                // groupControl1
                // 
                this.groupControl1.Controls.Add(this.mySqlPropertyGridControl);
                this.groupControl1.Location = new System.Drawing.Point(12, 37);
                this.groupControl1.Name = "groupControl1";
                this.groupControl1.Size = new System.Drawing.Size(368, 132);
                this.groupControl1.TabIndex = 2;
                this.groupControl1.Text = "Datenbank";
                // 
                // labelControl1
                // 
                this.labelControl1.Location = new System.Drawing.Point(17, 175);
                this.labelControl1.Name = "labelControl1";
                this.labelControl1.Size = new System.Drawing.Size(76, 13);
                this.labelControl1.TabIndex = 4;
                this.labelControl1.Text = "ALTATEC Anwender";
                // 
                // folderButtonEdit
                // 
                this.folderButtonEdit.Location = new System.Drawing.Point(12, 405);
                this.folderButtonEdit.Name = "folderButtonEdit";
                this.folderButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
                this.folderButtonEdit.Size = new System.Drawing.Size(368, 20);
                this.folderButtonEdit.TabIndex = 5;
                this.folderButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.folderButtonEdit_ButtonClick);
                // 
                // labelControl2
                // 
                this.labelControl2.Location = new System.Drawing.Point(12, 385);
                this.labelControl2.Name = "labelControl2";
                this.labelControl2.Size = new System.Drawing.Size(58, 13);
                this.labelControl2.TabIndex = 6;
                this.labelControl2.Text = "Import-Pfad";
                // 
                // importButton
                // 
                this.importButton.Location = new System.Drawing.Point(12, 431);
                this.importButton.Name = "importButton";
                this.importButton.Size = new System.Drawing.Size(368, 23);
                this.importButton.TabIndex = 7;
                this.importButton.Text = "Import starten";
                this.importButton.Click += new System.EventHandler(this.importButton_Click);
                // 
                // usersCheckedListBox
                // 
                this.usersCheckedListBox.Location = new System.Drawing.Point(12, 194);
                this.usersCheckedListBox.Name = "usersCheckedListBox";
                this.usersCheckedListBox.Size = new System.Drawing.Size(189, 111);
                this.usersCheckedListBox.TabIndex = 8;
                // 
                // picturePathTextEdit
                // 
                this.picturePathTextEdit.Location = new System.Drawing.Point(12, 359);
                this.picturePathTextEdit.Name = "picturePathTextEdit";
                this.picturePathTextEdit.Size = new System.Drawing.Size(368, 20);
                this.picturePathTextEdit.TabIndex = 9;
                // 
                // labelControl3
                // 
                this.labelControl3.Location = new System.Drawing.Point(12, 340);
                this.labelControl3.Name = "labelControl3";
                this.labelControl3.Size = new System.Drawing.Size(68, 13);
                this.labelControl3.TabIndex = 10;
                this.labelControl3.Text = "Pfad für Bilder";
                // 
                // loadUsersButton
                // 
                this.loadUsersButton.Location = new System.Drawing.Point(12, 311);
                this.loadUsersButton.Name = "loadUsersButton";
                this.loadUsersButton.Size = new System.Drawing.Size(114, 23);
                this.loadUsersButton.TabIndex = 11;
                this.loadUsersButton.Text = "Liste aktualisieren";
                this.loadUsersButton.Click += new EventHandler(loadUsersButton_Click);
                // 
                // importPosteingangCheckEdit
                // 
                this.importPosteingangCheckEdit.EditValue = true;
                this.importPosteingangCheckEdit.Location = new System.Drawing.Point(237, 192);
                this.importPosteingangCheckEdit.Name = "importPosteingangCheckEdit";
                this.importPosteingangCheckEdit.Properties.Caption = "Posteingang";
                this.importPosteingangCheckEdit.Size = new System.Drawing.Size(148, 19);
                this.importPosteingangCheckEdit.TabIndex = 12;
                // 
                // importGesendeteObjekteCheckEdit
                // 
                this.importGesendeteObjekteCheckEdit.EditValue = true;
                this.importGesendeteObjekteCheckEdit.Location = new System.Drawing.Point(237, 217);
                this.importGesendeteObjekteCheckEdit.Name = "importGesendeteObjekteCheckEdit";
                this.importGesendeteObjekteCheckEdit.Properties.Caption = "Gesendete Objekte";
                this.importGesendeteObjekteCheckEdit.Size = new System.Drawing.Size(143, 19);
                this.importGesendeteObjekteCheckEdit.TabIndex = 13;
                // 
                // importPosteingangPrivatCheckEdit
                // 
                this.importPosteingangPrivatCheckEdit.EditValue = true;
                this.importPosteingangPrivatCheckEdit.Location = new System.Drawing.Point(237, 242);
                this.importPosteingangPrivatCheckEdit.Name = "importPosteingangPrivatCheckEdit";
                this.importPosteingangPrivatCheckEdit.Properties.Caption = "Posteingang\\privat";
                this.importPosteingangPrivatCheckEdit.Size = new System.Drawing.Size(143, 19);
                this.importPosteingangPrivatCheckEdit.TabIndex = 14;
                // 
                // dynProfileCheckEdit
                // 
                this.dynProfileCheckEdit.Location = new System.Drawing.Point(10, 12);
                this.dynProfileCheckEdit.Name = "dynProfileCheckEdit";
                this.dynProfileCheckEdit.Properties.Caption = "Dynamische Profile erstellen";
                this.dynProfileCheckEdit.Size = new System.Drawing.Size(370, 19);
                this.dynProfileCheckEdit.TabIndex = 15;
                // 
                // ImportProfileForm
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(394, 466);
                this.Controls.Add(this.dynProfileCheckEdit);
                this.Controls.Add(this.importPosteingangPrivatCheckEdit);
                this.Controls.Add(this.importGesendeteObjekteCheckEdit);
                this.Controls.Add(this.importPosteingangCheckEdit);
                this.Controls.Add(this.loadUsersButton);
                this.Controls.Add(this.labelControl3);
                this.Controls.Add(this.picturePathTextEdit);
                this.Controls.Add(this.usersCheckedListBox);
                this.Controls.Add(this.importButton);
                this.Controls.Add(this.labelControl2);
                this.Controls.Add(this.folderButtonEdit);
                this.Controls.Add(this.labelControl1);
                this.Controls.Add(this.groupControl1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "ImportProfileForm";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "altatec Import";
                ((System.ComponentModel.ISupportInitialize)(this.mySqlPropertyGridControl)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
                this.groupControl1.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.folderButtonEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.usersCheckedListBox)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.picturePathTextEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.importPosteingangCheckEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.importGesendeteObjekteCheckEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.importPosteingangPrivatCheckEdit.Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.dynProfileCheckEdit.Properties)).EndInit();

                this.ResumeLayout(false);
                this.PerformLayout();
            }

            /// <summary>
            /// Edits the shared connectionStringBuilder through the five editor rows. The password
            /// row shows its text masked.
            /// </summary>
            private DevExpress.XtraVerticalGrid.PropertyGridControl mySqlPropertyGridControl;
            private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow1;
            private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow2;
            private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow3;
            private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow4;
            private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow5;
            private GroupControl groupControl1;
            private LabelControl labelControl1;
            /// <summary>
            /// The import folder. The SQL script and every template are looked up in it.
            /// </summary>
            private ButtonEdit folderButtonEdit;
            private LabelControl labelControl2;
            private SimpleButton importButton;
            private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
            /// <summary>
            /// The user names to import. Their checked entries drive both the control rows and the
            /// per-user profiles.
            /// </summary>
            private CheckedListBoxControl usersCheckedListBox;
            /// <summary>
            /// The base directory for contact pictures, combined with "{0}" during import.
            /// </summary>
            private TextEdit picturePathTextEdit;
            private LabelControl labelControl3;
            private SimpleButton loadUsersButton;
            /// <summary>
            /// Enables the inbox mail entry; initially checked.
            /// </summary>
            private CheckEdit importPosteingangCheckEdit;
            /// <summary>
            /// Enables the sent-items mail entry; initially checked.
            /// </summary>
            private CheckEdit importGesendeteObjekteCheckEdit;
            /// <summary>
            /// Enables the private inbox subfolder entry; initially checked.
            /// </summary>
            private CheckEdit importPosteingangPrivatCheckEdit;
            /// <summary>
            /// Chooses between dynamic parent profiles and one profile per user. It is unchecked
            /// initially, so per-user profiles are the default.
            /// </summary>
            private CheckEdit dynProfileCheckEdit;

        #endregion
    }
}
