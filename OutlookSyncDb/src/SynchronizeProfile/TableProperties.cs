/*
 * The database table (or user-defined SELECT) that a profile synchronizes, with the filter that
 * limits its rows. Saved as the profile's <Table> element; Name and Schema of profiles before
 * version 51 are read into NameOld/SchemaOld and migrated into TableOrView by the profile update.
 */
using System.Xml.Serialization;
using OutlookSyncDb.Localization;
using TelteZa.SharedDb;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// The synchronized database table or view of a profile.
    /// </summary>
    public class TableProperties
    {
        [XmlIgnore]
        public Profile Profile { get; set; }

        public TableOrView TableOrView { get; set; }

        /// <summary>
        /// When set, the rows are read with <see cref="UserdefinedSelectCommand"/> and written with the
        /// profile's user-defined INSERT/UPDATE/DELETE commands.
        /// </summary>
        public bool UseUserdefinedSqlCommand { get; set; }

        public string UserdefinedSelectCommand { get; set; }

        public string UserdefinedSelectCommandResolved => Profile.GetResolvedValue(UserdefinedSelectCommand, true, true);

        /// <summary>
        /// The condition appended as WHERE clause to the generated SELECT.
        /// </summary>
        public string FilterText { get; set; }

        public string FilterTextResolved => Profile.GetResolvedValue(FilterText, true, true);

        /// <summary>
        /// The SELECT that reads the contact groups for the contact group synchronization.
        /// </summary>
        public string ContactGroupSyncSelectCommand { get; set; }

        [XmlElement("Name")]
        public string NameOld { get; set; }

        [XmlElement("Schema")]
        public string SchemaOld { get; set; }

        [XmlElement("SqlTextSubstitutions")]
        public TextSubstitutions ObsoleteSqlTextSubstitutions { get; set; }
    }
}
