/*
 * Builds a SQL Server CREATE TABLE script that matches a sync profile's Outlook folder, then
 * either runs it against the profile's database or saves it as a .sql file. getScriptText chooses
 * a fixed column template from the folder's default item type, read from the RDO or the EWS folder
 * depending on the connector type. It appends one nullable column per user field relation and
 * fills the table name and those extra columns into the template's {0} and {1} placeholders. Both
 * button handlers call this builder with the table name typed into the text box. EditProfile must
 * be assigned before either button is clicked, because every path dereferences it.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TelteZa.SharedDb;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using OutlookSyncDb.Common;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Dialog holding the script templates, the designer-built controls and the profile the script
    /// is generated for. Each template has two placeholders: {0} is the table name, used both in
    /// CREATE TABLE and in the PK_ constraint name, and {1} is the block of user-defined columns.
    /// {1} sits after the last fixed column and before the CONSTRAINT clause.
    /// </summary>
    public class CreateTableForm : XtraForm
    {
        //text in CREATE TABLE Scripts are not translated, we keep old settings
        private const String contactsText = "CREATE TABLE [{0}](\r\n        " + // tablename
                                          "	[Id] [int] IDENTITY(1,1) NOT NULL,\r\n        " +
                                          "	[Body] [nvarchar](max) NULL,\r\n        " +
                                          "	[Categories] [nvarchar](max) NULL,\r\n        " +
                                          "	[Sensitivity] [int] NULL,\r\n        " +
                                          "	[Subject] [nvarchar](255) NULL,\r\n        " +
                                          "	[Anniversary] [datetime] NULL,\r\n        " +
                                          "	[AssistantName] [nvarchar](255) NULL,\r\n        " +
                                          "	[AssistantTelephoneNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[Birthday] [datetime] NULL,\r\n        " +
                                          "	[Business2TelephoneNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[BusinessAddress] [nvarchar](255) NULL,\r\n        " +
                                          "	[BusinessAddressCity] [nvarchar](255) NULL,\r\n        " +
                                          "	[BusinessAddressCountry] [nvarchar](255) NULL,\r\n        " +
                                          "	[BusinessAddressPostalCode] [nvarchar](255) NULL,\r\n        " +
                                          "	[BusinessAddressPostOfficeBox] [nvarchar](255) NULL,\r\n        " +
                                          "	[BusinessAddressState] [nvarchar](255) NULL,\r\n        " +
                                          "	[BusinessAddressStreet] [nvarchar](255) NULL,\r\n        " +
                                          "	[BusinessFaxNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[BusinessHomePage] [nvarchar](255) NULL,\r\n        " +
                                          "	[BusinessTelephoneNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[CallbackTelephoneNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[CarTelephoneNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[Children] [nvarchar](255) NULL,\r\n        " +
                                          "	[CompanyMainTelephoneNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[CompanyName] [nvarchar](255) NULL,\r\n        " +
                                          "	[ComputerNetworkName] [nvarchar](255) NULL,\r\n        " +
                                          "	[ContactAccount] [nvarchar](255) NULL,\r\n        " +
                                          "	[ContactPicture] [image] NULL,\r\n        " +
                                          "	[CustomerID] [nvarchar](255) NULL,\r\n        " +
                                          "	[Department] [nvarchar](255) NULL,\r\n        " +
                                          "	[Email1Address] [nvarchar](255) NULL,\r\n        " +
                                          "	[Email1AddressType] [nvarchar](255) NULL,\r\n        " +
                                          "	[Email1DisplayName] [nvarchar](255) NULL,\r\n        " +
                                          "	[Email2Address] [nvarchar](255) NULL,\r\n        " +
                                          "	[Email2AddressType] [nvarchar](255) NULL,\r\n        " +
                                          "	[Email2DisplayName] [nvarchar](255) NULL,\r\n        " +
                                          "	[Email3Address] [nvarchar](255) NULL,\r\n        " +
                                          "	[Email3AddressType] [nvarchar](255) NULL,\r\n        " +
                                          "	[Email3DisplayName] [nvarchar](255) NULL,\r\n        " +
                                          "	[FileAs] [nvarchar](255) NULL,\r\n        " +
                                          "	[FileUnderId] [int] NULL,\r\n        " +
                                          "	[FirstName] [nvarchar](255) NULL,\r\n        " +
                                          "	[FTPSite] [nvarchar](255) NULL,\r\n        " +
                                          "	[FullName] [nvarchar](255) NULL,\r\n        " +
                                          "	[Gender] [int] NULL,\r\n        " +
                                          "	[Hobby] [nvarchar](255) NULL,\r\n        " +
                                          "	[Home2TelephoneNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[HomeAddress] [nvarchar](255) NULL,\r\n        " +
                                          "	[HomeAddressCity] [nvarchar](255) NULL,\r\n        " +
                                          "	[HomeAddressCountry] [nvarchar](255) NULL,\r\n        " +
                                          "	[HomeAddressPostalCode] [nvarchar](255) NULL,\r\n        " +
                                          "	[HomeAddressPostOfficeBox] [nvarchar](255) NULL,\r\n        " +
                                          "	[HomeAddressState] [nvarchar](255) NULL,\r\n        " +
                                          "	[HomeAddressStreet] [nvarchar](255) NULL,\r\n        " +
                                          "	[HomeFaxNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[HomeTelephoneNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[IMAddress] [nvarchar](255) NULL,\r\n        " +
                                          "	[ISDNNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[JobTitle] [nvarchar](255) NULL,\r\n        " +
                                          "	[LastName] [nvarchar](255) NULL,\r\n        " +
                                          "	[ManagerName] [nvarchar](255) NULL,\r\n        " +
                                          "	[MiddleName] [nvarchar](255) NULL,\r\n        " +
                                          "	[MobileTelephoneNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[OfficeLocation] [nvarchar](255) NULL,\r\n        " +
                                          "	[OtherAddress] [nvarchar](255) NULL,\r\n        " +
                                          "	[OtherAddressCity] [nvarchar](255) NULL,\r\n        " +
                                          "	[OtherAddressCountry] [nvarchar](255) NULL,\r\n        " +
                                          "	[OtherAddressPostalCode] [nvarchar](255) NULL,\r\n        " +
                                          "	[OtherAddressPostOfficeBox] [nvarchar](255) NULL,\r\n        " +
                                          "	[OtherAddressState] [nvarchar](255) NULL,\r\n        " +
                                          "	[OtherAddressStreet] [nvarchar](255) NULL,\r\n        " +
                                          "	[OtherFaxNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[OtherTelephoneNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[PagerNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[PersonalHomePage] [nvarchar](255) NULL,\r\n        " +
                                          "	[PrimaryTelephoneNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[Profession] [nvarchar](255) NULL,\r\n        " +
                                          "	[RadioTelephoneNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[ReferredBy] [nvarchar](255) NULL,\r\n        " +
                                          "	[SelectedMailingAddress] [int] NULL,\r\n        " +
                                          "	[Spouse] [nvarchar](255) NULL,\r\n        " +
                                          "	[Suffix] [nvarchar](255) NULL,\r\n        " +
                                          "	[TelexNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[Title] [nvarchar](255) NULL,\r\n        " +
                                          "	[TTYTDDTelephoneNumber] [nvarchar](255) NULL,\r\n        " +
                                          "	[User1] [nvarchar](255) NULL,\r\n        " +
                                          "	[User2] [nvarchar](255) NULL,\r\n        " +
                                          "	[User3] [nvarchar](255) NULL,\r\n        " +
                                          "	[User4] [nvarchar](255) NULL,\r\n        " +
                                          "	[WebPage] [nvarchar](255) NULL,\r\n            {1}\r\n        " + // new columns
                                          " CONSTRAINT [PK_{0}] PRIMARY KEY CLUSTERED \r\n        (\r\n        " + // tablename
                                          "	[Id] ASC\r\n        " +
                                          ")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]\r\n        " +
                                          ") ON [PRIMARY]";

        //text in CREATE TABLE Scripts are not translated, we keep old settings
        private const String activitysText = "CREATE TABLE [{0}](\r\n        " + // tablename
                                             "	[Id] [int] IDENTITY(1,1) NOT NULL,\r\n        " +
                                             "	[Body] [nvarchar](max) NULL,\r\n        " +
                                             "	[Categories] [nvarchar](max) NULL,\r\n        " +
                                             "	[Subject] [nvarchar](255) NULL,\r\n        " +
                                             "	[Duration] [int] NULL,\r\n        " +
                                             "	[Start] [datetime] NULL,\r\n            {1}\r\n        " + // new columns
                                             " CONSTRAINT [PK_{0}] PRIMARY KEY CLUSTERED \r\n        (\r\n        " + // tablename
                                             "	[Id] ASC\r\n        " +
                                             ")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]\r\n        " +
                                             ") ON [PRIMARY]";

        //text in CREATE TABLE Scripts are not translated, we keep old settings
        private const String notesText = "CREATE TABLE [{0}](\r\n        " + // tablename
                                         "	[Id] [int] IDENTITY(1,1) NOT NULL,\r\n        " +
                                         "	[Body] [nvarchar](max) NULL,\r\n        " +
                                         "	[Categories] [nvarchar](max) NULL,\r\n        " +
                                         "	[InternetCodepage] [int] NULL,\r\n        " +
                                         "	[MessageClass] [nvarchar](255) NULL,\r\n        " +
                                         "	[Sensitivity] [int] NULL,\r\n        " +
                                         "	[Subject] [nvarchar](255) NULL,\r\n        " +
                                         "	[Color] [int] NULL,\r\n        " +
                                         "	[Height] [int] NULL,\r\n        " +
                                         "	[Left] [int] NULL,\r\n        " +
                                         "	[Top] [int] NULL,\r\n        " +
                                         "	[Width] [int] NULL,\r\n            {1}\r\n        " + // new columns
                                         " CONSTRAINT [PK_{0}] PRIMARY KEY CLUSTERED \r\n        (\r\n        " + // tablename
                                         "	[Id] ASC\r\n        " +
                                         ")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]\r\n        " +
                                         ") ON [PRIMARY]";

        //text in CREATE TABLE Scripts are not translated, we keep old settings
        private const String mailsText = "CREATE TABLE [{0}](\r\n        " + // tablename
                                         "	[Id] [int] IDENTITY(1,1) NOT NULL,\r\n        " +
                                         "	[BCC] [nvarchar](255) NULL,\r\n        " +
                                         "	[Categories] [nvarchar](max) NULL,\r\n        " +
                                         "	[CC] [nvarchar](255) NULL,\r\n        " +
                                         "	[FlagDueBy] [datetime] NULL,\r\n        " +
                                         "	[FlagIcon] [int] NULL,\r\n        " +
                                         "	[FlagRequest] [nvarchar](255) NULL,\r\n        " +
                                         "	[FlagStatus] [int] NULL,\r\n        " +
                                         "	[HTMLBody] [nvarchar](max) NULL,\r\n        " +
                                         "	[Importance] [int] NULL,\r\n        " +
                                         "	[InternetCodepage] [int] NULL,\r\n        " +
                                         "	[SenderEmailAddress] [nvarchar](255) NULL,\r\n        " +
                                         "	[SenderEmailType] [nvarchar](255) NULL,\r\n        " +
                                         "	[SenderName] [nvarchar](255) NULL,\r\n        " +
                                         "	[Sensitivity] [int] NULL,\r\n        " +
                                         "	[SentOnBehalfOfName] [nvarchar](255) NULL,\r\n        " +
                                         "	[SentOnBehalfOfEmailAddress] [nvarchar](255) NULL,\r\n        " +
                                         "	[SentOnBehalfOfEmailType] [nvarchar](255) NULL,\r\n        " +
                                         "	[Subject] [nvarchar](255) NULL,\r\n        " +
                                         "	[To] [nvarchar](255) NULL,\r\n        " +
                                         "	[UnRead] [bit] NULL,\r\n            {1}\r\n        " + // new columns
                                         " CONSTRAINT [PK_{0}] PRIMARY KEY CLUSTERED \r\n        (\r\n        " + // tablename
                                         "	[Id] ASC\r\n        " +
                                         ")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]\r\n        " +
                                         ") ON [PRIMARY]";


        //text in CREATE TABLE Scripts are not translated, we keep old settings
        private const String appointmentsText = "CREATE TABLE [{0}](\r\n        " + // tablename
                                                "	[Id] [int] IDENTITY(1,1) NOT NULL,\r\n        " +
                                                "	[Body] [nvarchar](max) NULL,\r\n        " +
                                                "	[Categories] [nvarchar](max) NULL,\r\n        " +
                                                "	[Sensitivity] [int] NULL,\r\n        " +
                                                "	[Subject] [nvarchar](255) NULL,\r\n        " +
                                                "	[BusyStatus] [int] NULL,\r\n        " +
                                                "	[Duration] [int] NULL,\r\n        " +
                                                "	[Location] [nvarchar](255) NULL,\r\n        " +
                                                "	[ReminderMinutesBeforeStart] [int] NULL,\r\n        " +
                                                "	[Start] [datetime] NULL,\r\n        " +
                                                "	[DevExpressRecurrenceInfo] [nvarchar](max) NULL,\r\n            {1}\r\n        " + // new columns
                                                " CONSTRAINT [PK_{0}] PRIMARY KEY CLUSTERED \r\n        (\r\n        " + // tablename
                                                "	[Id] ASC\r\n        " +
                                                ")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]\r\n        " +
                                                ") ON [PRIMARY]";

        //text in CREATE TABLE Scripts are not translated, we keep old settings
        private const String tasksText = "CREATE TABLE [{0}](\r\n        " + // tablename
                                         "	[Id] [int] IDENTITY(1,1) NOT NULL,\r\n        " +
                                         "	[Body] [nvarchar](max) NULL,\r\n        " +
                                         "	[Categories] [nvarchar](max) NULL,\r\n        " +
                                         "	[Subject] [nvarchar](255) NULL,\r\n        " +
                                         "	[ActualWork] [int] NULL,\r\n        " +
                                         "	[Complete] [bit] NULL,\r\n        " +
                                         "	[DateCompleted] [datetime] NULL,\r\n        " +
                                         "	[DueDate] [datetime] NULL,\r\n        " +
                                         "	[PercentComplete] [int] NULL,\r\n        " +
                                         "	[StartDate] [datetime] NULL,\r\n        " +
                                         "	[Status] [int] NULL,\r\n        " +
                                         "	[TotalWork] [int] NULL,\r\n            {1}\r\n        " + // new columns
                                         " CONSTRAINT [PK_{0}] PRIMARY KEY CLUSTERED \r\n        (\r\n        " + // tablename
                                         "	[Id] ASC\r\n        " +
                                         ")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]\r\n        " +
                                         ") ON [PRIMARY]";

        /// <summary>
        /// Container for designer components; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Controls and layout items created and positioned in InitializeComponent; the two buttons
        /// and the text box are the only ones the handlers use.
        /// </summary>
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private SimpleButton createTableButton;
        private TextEdit tablenameTextEdit;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private SimpleButton saveScriptButton;
        private LayoutControlItem layoutControlItem3;
        private LabelControl labelControl1;
        private LayoutControlItem layoutControlItem4;
        private EmptySpaceItem emptySpaceItem1;

        /// <summary>
        /// Profile that supplies the connector type, folder, user field relations and database
        /// connection; getScriptText and createTableButton_Click read it on every click.
        /// </summary>
        public Profile EditProfile { get; set; }

        /// <summary>
        /// Leaves EditProfile unset and the create button in its designer state, so EditProfile
        /// must be assigned before any button click or getScriptText will dereference null.
        /// </summary>
        public CreateTableForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the profile first and builds the controls second; the Enabled assignment must
        /// follow InitializeComponent because createTableButton is null until then.
        /// </summary>
        public CreateTableForm(Profile profile)
        {
            EditProfile = profile;
            InitializeComponent();
            // Direct creation is offered only when the profile has a database connection set;
            // saving the script stays available either way, since it needs no connection.
            createTableButton.Enabled = EditProfile.DbConnection.IsSet;
        }

        /// <summary>
        /// Escapes a name for use inside square brackets by doubling each closing bracket, so the
        /// name cannot end the bracketed identifier early. Example: a]b becomes a]]b, written as
        /// [a]]b]. A null name stays null, and String.Format then renders it as an empty string,
        /// giving [].
        /// </summary>
        private static String quoteIdentifier(String name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }

        /// <summary>
        /// Returns the complete CREATE TABLE statement for the given table name. The result depends
        /// on the profile's current folder item type and user field relations at the moment of the
        /// call, so a script saved and a table created from the same dialog match only if those
        /// settings are unchanged in between.
        /// </summary>
        private String getScriptText(String tablename)
        {
            // The folder that gives the item type depends on the connector: RDO connections read
            // RdoFolder, and every other connector type reads EwsFolder. Whichever folder is read
            // must be set on the profile.
            OutlookItemType itemType;
            if (EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Rdo)
            {
                itemType = EditProfile.RdoFolder.DefaultItemType;
            }
            else
            {
                itemType = EditProfile.EwsFolder.DefaultItemType;
            }

            // The mail template is the fallback, so mail items and any item type not listed in the
            // switch below get the mail columns.
            String templateString = mailsText;

            // Maps each supported Outlook item type to its template; each case only swaps the
            // template string and changes nothing else.
            switch (itemType)
            {
                case OutlookItemType.olContactItem:
                    templateString = contactsText;
                    break;
                case OutlookItemType.olAppointmentItem:
                    templateString = appointmentsText;
                    break;
                case OutlookItemType.olTaskItem:
                    templateString = tasksText;
                    break;
                // Journal items use the activity template, which holds Body, Categories, Subject,
                // Duration and Start.
                case OutlookItemType.olJournalItem:
                    templateString = activitysText;
                    break;
                case OutlookItemType.olNoteItem:
                    templateString = notesText;
                    break;
            }

            // Accumulates one column definition per user field relation, in the order the profile
            // enumerates them; with no relations this stays empty and {1} adds nothing to the
            // script.
            String additionalColumnsString = String.Empty;
            foreach (UserFieldRelation userFieldRelation in EditProfile.UserFieldRelations)
            {
                // Maps the Outlook user property type to a SQL type: text and keywords to
                // nvarchar(255), number, duration and integer to int, date-time to datetime,
                // yes/no to bit, percent to float, and currency to decimal(16, 4). Any other type
                // leaves the string empty.
                String typeString = string.Empty;
                switch (userFieldRelation.OutlookField.Type)
                {
                    case UserPropertyType.olText:
                        typeString = "[nvarchar](255)";
                        break;
                    case UserPropertyType.olNumber:
                        typeString = "[int]";
                        break;
                    case UserPropertyType.olDateTime:
                        typeString = "[datetime]";
                        break;
                    case UserPropertyType.olYesNo:
                        typeString = "[bit]";
                        break;
                    case UserPropertyType.olDuration:
                        typeString = "[int]";
                        break;
                    case UserPropertyType.olKeywords:
                        typeString = "[nvarchar](255)";
                        break;
                    case UserPropertyType.olPercent:
                        typeString = "[float]";
                        break;
                    case UserPropertyType.olCurrency:
                        typeString = @"[decimal](16, 4)";
                        break;
                    case UserPropertyType.olInteger:
                        typeString = "[int]";
                        break;
                }
                // Each definition starts with a line break and tab and ends with a comma, so it
                // continues the comma-separated column list after the template's last fixed
                // column, which is also comma-terminated. The CONSTRAINT clause can then follow
                // directly. Example: a text field named Region adds a line reading [Region]
                // [nvarchar](255) NULL, to the column list.
                additionalColumnsString += String.Format("\r\n\t[{0}] {1} NULL,", quoteIdentifier(userFieldRelation.OutlookField.Name), typeString);
            }

            // The escaped table name fills both uses of {0}. Example: the name Contacts yields
            // CREATE TABLE [Contacts] with primary key constraint [PK_Contacts] on the identity
            // column Id.
            return string.Format(templateString, quoteIdentifier(tablename), additionalColumnsString);
        }

        /// <summary>
        /// Runs the generated script on the profile's database and reports the outcome in a message
        /// box. Success and failure both leave the dialog open.
        /// </summary>
        private void createTableButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The factory is looked up from the profile's resolved provider name, so the
                // command and connection below are created for that provider rather than for a
                // fixed client library.
                DbProviderFactory conFactory = DbProviderFactories.GetFactory(EditProfile.DbConnection.DbProviderResolved);
                using (var con = conFactory.CreateConnection())
                {
                    // The connection uses the decrypted, resolved form of the stored connection
                    // string.
                    con.ConnectionString = EditProfile.DbConnection.ConnectionStringDecryptedResolved;
                    // The command comes from the factory rather than from the connection, which is
                    // why the connection is assigned to it explicitly before execution.
                    DbCommand cmd = conFactory.CreateCommand();
                    // The timeout from application settings is applied only for providers that
                    // Provider reports as supporting a command timeout; others keep their own
                    // default.
                    if (Provider.SupportsCommandTimeout(EditProfile.DbConnection.DbProviderResolved))
                    {
                        cmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                    }
                    cmd.Connection = con;
                    // The script is built before the connection is opened. Errors in building it,
                    // such as a missing folder on the profile, land in the same catch block as
                    // database errors.
                    cmd.CommandText = getScriptText(tablenameTextEdit.Text);

                    // The connection is opened only right before execution, and the using block
                    // closes and disposes it whether or not ExecuteNonQuery throws.
                    con.Open();
                    cmd.ExecuteNonQuery();
                }
                // Reached only after the statement ran without an exception.
                XtraMessageBox.Show(Resources.TableCreated, Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any failure is shown with its message, including an unknown provider, a failed
                // connection, or SQL errors such as the table already existing. Nothing is
                // rethrown.
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the same script that createTableButton_Click would execute into a file the user
        /// picks. No database connection is needed, so this works even when the create button is
        /// disabled.
        /// </summary>
        private void saveScriptButton_Click(object sender, EventArgs e)
        {
            using (var saveFileDialog =
                new XtraSaveFileDialog {Filter = Resources.SQLScript + @"|*.sql"})
            {
                // Nothing is written when the user cancels the dialog.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // File.WriteAllText replaces any existing file at the chosen path.
                    // Encoding.Default makes the file's byte encoding follow the platform default
                    // instead of a fixed encoding, which affects how non-ASCII table or column
                    // names are stored.
                    File.WriteAllText(
                        saveFileDialog.FileName,
                        getScriptText(tablenameTextEdit.Text),
                        Encoding.Default);
                }
            }
        }

        /// <summary>
        /// Releases the designer components container when disposing explicitly, then lets the base
        /// form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and arranges them in a layout control. The label sits on top,
        /// followed by spacing, the table name box, and the save (left) and create (right) buttons
        /// side by side. Texts, the input mask and the null prompt come from the form's resources,
        /// and the two Click handlers are wired here. Each BeginInit is paired with an EndInit at
        /// the end, and layout stays suspended until all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CreateTableForm));
            layoutControl1 = new LayoutControl();
            labelControl1 = new LabelControl();
            saveScriptButton = new SimpleButton();
            createTableButton = new SimpleButton();
            tablenameTextEdit = new TextEdit();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            layoutControlItem2 = new LayoutControlItem();
            layoutControlItem3 = new LayoutControlItem();
            layoutControlItem4 = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)tablenameTextEdit.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)layoutControlItem2).BeginInit();
            ((ISupportInitialize)layoutControlItem3).BeginInit();
            ((ISupportInitialize)layoutControlItem4).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            SuspendLayout();
            // layoutControl1
            layoutControl1.Controls.Add(labelControl1);
            layoutControl1.Controls.Add(saveScriptButton);
            layoutControl1.Controls.Add(createTableButton);
            layoutControl1.Controls.Add(tablenameTextEdit);
            resources.ApplyResources(layoutControl1, "layoutControl1");
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(881, 383, 250, 350);
            layoutControl1.Root = layoutControlGroup1;
            // labelControl1
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            labelControl1.StyleController = layoutControl1;
            // saveScriptButton
            resources.ApplyResources(saveScriptButton, "saveScriptButton");
            saveScriptButton.Name = "saveScriptButton";
            saveScriptButton.StyleController = layoutControl1;
            saveScriptButton.Click += saveScriptButton_Click;
            // createTableButton
            resources.ApplyResources(createTableButton, "createTableButton");
            createTableButton.Name = "createTableButton";
            createTableButton.StyleController = layoutControl1;
            createTableButton.Click += createTableButton_Click;
            // tablenameTextEdit
            resources.ApplyResources(tablenameTextEdit, "tablenameTextEdit");
            tablenameTextEdit.Name = "tablenameTextEdit";
            tablenameTextEdit.Properties.Mask.EditMask = resources.GetString("tablenameTextEdit.Properties.Mask.EditMask");
            tablenameTextEdit.Properties.NullValuePrompt = resources.GetString("tablenameTextEdit.Properties.NullValuePrompt");
            tablenameTextEdit.StyleController = layoutControl1;
            // layoutControlGroup1
            resources.ApplyResources(layoutControlGroup1, "layoutControlGroup1");
            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[]
            {
                layoutControlItem1,
                layoutControlItem2,
                layoutControlItem3,
                layoutControlItem4,
                emptySpaceItem1
            });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new Size(670, 170);
            layoutControlGroup1.TextVisible = false;
            // layoutControlItem1
            layoutControlItem1.Control = tablenameTextEdit;
            resources.ApplyResources(layoutControlItem1, "layoutControlItem1");
            layoutControlItem1.Location = new Point(0, 70);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(640, 32);
            layoutControlItem1.TextSize = new Size(99, 19);
            // layoutControlItem2
            layoutControlItem2.Control = createTableButton;
            resources.ApplyResources(layoutControlItem2, "layoutControlItem2");
            layoutControlItem2.Location = new Point(321, 102);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(319, 38);
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // layoutControlItem3
            layoutControlItem3.Control = saveScriptButton;
            resources.ApplyResources(layoutControlItem3, "layoutControlItem3");
            layoutControlItem3.Location = new Point(0, 102);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new Size(321, 38);
            layoutControlItem3.TextSize = new Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // layoutControlItem4
            layoutControlItem4.Control = labelControl1;
            resources.ApplyResources(layoutControlItem4, "layoutControlItem4");
            layoutControlItem4.Location = new Point(0, 0);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new Size(640, 44);
            layoutControlItem4.TextSize = new Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // emptySpaceItem1
            emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem1, "emptySpaceItem1");
            emptySpaceItem1.Location = new Point(0, 44);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(640, 26);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // CreateTableForm
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CreateTableForm";
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)tablenameTextEdit.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)layoutControlItem2).EndInit();
            ((ISupportInitialize)layoutControlItem3).EndInit();
            ((ISupportInitialize)layoutControlItem4).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ResumeLayout(false);
        }
    }
}
