/*
 * Keeps the raw update, insert and delete SQL for one profile and produces executable text on
 * demand. Each Resolved property passes its raw command to the owning Profile's GetResolvedValue
 * with both flags set to true, whereas the folder and connection settings pass false for the
 * second flag. Profile is excluded from XML, so after loading it must be assigned before any
 * Resolved property is read; otherwise that read throws a NullReferenceException. Resolution runs
 * on every read and nothing is cached, so changed substitution values take effect without touching
 * the stored commands.
 */
using System.Xml.Serialization;
using OutlookSyncDb.Localization;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Represents a set of SQL commands for update, insert, and delete operations, supporting resolution of command
    /// strings for a specific profile.
    /// </summary>
    /// <remarks>The SqlCommands class allows associating SQL command strings with a profile and retrieving
    /// their resolved forms for execution. All command properties are serialized by XmlSerializer, except for
    /// the Profile property, which is ignored.</remarks>
    public class SqlCommands
    {
        /// <summary>
        /// Gets or sets the profile associated with the current instance.
        /// </summary>
        [XmlIgnore]
        public Profile Profile { get; set; }

        /// <summary>
        /// Gets or sets the SQL command used to update existing records in the database.
        /// </summary>
        [LocalizedDescription("SqlCommands_UpdateCommand")]
        public string UpdateCommand { get; set; }

        /// <summary>
        /// Gets the resolved SQL update command string, which may include replaced placeholders for the associated 
        /// profile
        /// </summary>
        public string UpdateCommandResolved 
        { get { return Profile.GetResolvedValue(UpdateCommand, true, true); } }

        /// <summary>
        /// Gets or sets the SQL command used to insert new records into the database.
        /// </summary>
        [LocalizedDescription("SqlCommands_InsertCommand")]
        public string InsertCommand { get; set; }

        /// <summary>
        /// Gets the resolved SQL insert command string, which has been processed to replace placeholders with actual 
        /// profile values.
        /// </summary>
        public string InsertCommandResolved 
        { get { return Profile.GetResolvedValue(InsertCommand, true, true); } }

        /// <summary>
        /// Gets or sets the SQL command used to delete records from the database.
        /// </summary>
        [LocalizedDescription("SqlCommands_DeleteCommand")]
        public string DeleteCommand { get; set; }

        /// <summary>
        /// Gets the resolved SQL delete command string, which may include dynamically substituted values.
        /// </summary>
        public string DeleteCommandResolved 
        { get { return Profile.GetResolvedValue(DeleteCommand, true, true); } }

        /// <summary>
        /// Returns a string that represents the current state of the SQL commands for update, insert, and delete 
        /// operations.
        /// </summary>
        /// <returns>A formatted string containing the update, insert, and delete SQL commands, in the format "Update={UpdateCommand}, Insert={InsertCommand} Delete={DeleteCommand}".</returns>
        public override string ToString()
        {
            // Shows the raw commands as stored, placeholders included, so it works without a
            // Profile. A null command prints as an empty slot: a profile with only the insert
            // command INSERT INTO T prints Update=, Insert=INSERT INTO T Delete=.
            return string.Format("Update={0}, Insert={1} Delete={2}", UpdateCommand, InsertCommand, DeleteCommand);
        }
    }
}
