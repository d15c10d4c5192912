/*
 * Describes one named placeholder: a Name, its Value and a Comment, plus the %Name% token that
 * other text uses to refer to it. The string constants are predefined placeholder names for
 * settings of external services, grouped by a shared prefix per service, so code and profiles can
 * look them up under one fixed spelling. Value, DisplayValue and ShouldSerializeValue are virtual,
 * so derived substitutions can change how the value is held, shown or written out, while Name and
 * PlaceholderText work the same way for all of them. Every new instance starts with
 * ValueChangeIsCritical set, and callers must clear it explicitly for values whose change does not
 * matter.
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Provides configuration settings and constants for text substitution in SyncApp, including default folders, 
    /// resource files, templates, filters, and API integration parameters
    /// </summary>
    /// <remarks>
    /// The <see cref="TextSubstitution"/> class includes a comprehensive set of properties 
    /// and constants that can be used to customize the behavior of the application.These settings 
    /// enable integration with various services and databases, such as CentralStationCRM, Act!, and Ninox, while 
    /// also supporting filtering and resource management
    /// </remarks>
    public class TextSubstitution
    {
        /// <summary>
        /// Specifies the name identifier for the Ninox database.
        /// </summary>
        /// <remarks>
        /// This constant is used to specify or retrieve the DatabaseId name within the Ninox, 
        /// which can be useful for identifying or referencing the database in various contexts.
        /// </remarks>
        public const string NinoxDatabaseName = "Ninox-DatabaseId";

        /// <summary>
        /// Specifies the name of the Ninox team.
        /// </summary>
        /// <remarks>
        /// This constant is used to store the name of the team associated with Ninox. It can be useful 
        /// for identifying the specific team in contexts where multiple teams are managed or referenced.
        /// </remarks>
        public const string NinoxTeamName = "Ninox-TeamId";

        /// <summary>
        /// Specifies the name of the Ninox table.
        /// </summary>
        /// <remarks>
        /// This constant is used to store the TableId name for Ninox.
        /// </remarks>
        public const string NinoxTableName = "Ninox-TableId";

        /// <summary>
        /// Specifies the name of the Ninox access token.
        /// </summary>
        public const string NinoxAccessTokenName = "Ninox-AccessToken";

        /// <summary>
        /// Specifies the name of the URL for the Ninox API.  
        /// </summary>
        public const string NinoxApiUrl = "Ninox-APIUrl";

        /// <summary>
        /// Specifies the name of the account for CentralStationCrm.
        /// </summary>
        public const string CentralStationCrmAccountName = "CS-AccountName";

        /// <summary>
        /// Specifies the name of the API key for accessing CentralStationCrm.
        /// </summary>
        public const string CentralStationCrmApiKey = "CS-ApiKey";

        /// <summary>
        /// Specifies the name of the user identifier for the CentralStationCrm.
        /// </summary>
        public const string CentralStationCrmUserId = "CS-UserId";

        /// <summary>
        /// Specifies the name of the unique identifier for the group calendar in CentralStationCrm.
        /// </summary>
        public const string CentralStationCrmGroupCalendarId = "CS-GroupCalendarId";

        /// <summary>
        /// Specifies the name of the base URL for the Act! application.
        /// </summary>
        public const string ActUrl = "Act-Url";

        /// <summary>
        /// Specifies the name of the password used for authenticating access to Act!.
        /// </summary>
        public const string ActPassword = "Act-Password";

        /// <summary>
        /// Specifies the name of the username used for authenticating access to Act!.
        /// </summary>
        public const string ActUsername = "Act-UserName";

        /// <summary>
        /// Specifies the name of the database used for storing Act! related data.
        /// </summary>
        public const string ActDatabaseName = "Act-DatabaseName";

        /// <summary>
        /// Specifies the name of the identifier of the user whose contacts are stored within ACT!.
        /// </summary>
        public const string ActContactsUserId = "Act-ContactsUserId";

        /// <summary>
        /// Specifies the name of the identifier for the type of the task in ACT!.
        /// </summary>
        public const string ActTaskTypeId = "Act-TaskTypeId";

        /// <summary>
        /// Specifies the name of the type filter in Act!.
        /// </summary>
        public const string ActTypeFilter = "Act-TypeFilter";

        /// <summary>
        /// Specifies the name of the API path used for accessing Act! functionality.
        /// </summary>
        public const string ActApiPath = "Act-ApiPath";

        /// <summary>
        /// Specifies the name of the identifier for filtering by group in Act!.
        /// </summary>
        public const string ActGroupFilterId = "Act-GroupFilterId";

        /// <summary>
        /// Specifies the name of the history filter in Act!.
        /// </summary>
        public const string ActHistoryFilter = "Act-HistoryFilter";

        /// <summary>
        /// Initializes a new instance of the TextSubstitution class and sets the ValueChangeIsCritical property 
        /// to true.
        /// </summary>
        public TextSubstitution()
        {
            // Defaults to true, so a substitution counts as critical unless something opts out.
            // XmlSerializer runs this constructor before it assigns elements, so a deserialized
            // instance keeps true unless its XML carries the property with another value.
            ValueChangeIsCritical = true;
        }

        /// <summary>
        /// Gets or sets the name associated with this instance.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value associated with this instance.
        /// </summary>
        public virtual string Value { get; set; }

        /// <summary>
        /// Determines whether the Value property should be serialized.
        /// </summary>
        public virtual bool ShouldSerializeValue()
        {
            // XmlSerializer looks for a public ShouldSerialize method named after a property and
            // skips that property when the method returns false. The base version always returns
            // true, so Value is always written, and an override can leave it out.
            return true;
        }

        /// <summary>
        /// Gets or sets a comment.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Gets the formatted placeholder text for the current instance.
        /// </summary>
        public string PlaceholderText
        {
            // Wraps Name in percent signs, so a Name of CS-ApiKey gives %CS-ApiKey%. No escaping
            // or trimming is applied: spaces or percent signs in Name end up inside the token, and
            // a null Name yields just %% because string.Format prints null as empty.
            get { return string.Format("%{0}%", Name); }
        }

        /// <summary>
        /// Gets the display value associated with the current instance.
        /// </summary>
        public virtual string DisplayValue
        {
            // The base implementation returns the raw Value unchanged, null included; derived
            // types can override it to show something other than what is stored and resolved.
            get { return Value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a change to the <see cref="Value"/> is considered critical.
        /// </summary>
        public bool ValueChangeIsCritical { get; set; }
    }
}
