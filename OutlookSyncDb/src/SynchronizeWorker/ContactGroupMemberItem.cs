/*
 * Reads contact-group memberships from the profile's SQL database and maps each row to one member.
 * GetDbContactGroupMembers resolves the select command, opens a connection from the profile's
 * provider and decrypted connection string, and runs the command once. It calls getOrdinal once
 * per column before reading any rows. It then calls getString for each value, which turns DB null
 * into null and trims everything else.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using OutlookSyncDb.Common;
using OutlookSyncDb.SynchronizeProfile;
using TelteZa.SharedDb;

namespace OutlookSyncDb.SynchronizeWorker
{
    /// <summary>
    /// One member of a contact group as the database lists it: the rows of the profile's contact-group select
    /// command (<see cref="TableProperties.ContactGroupSyncSelectCommand"/>), with the columns ContactGroupName, Name
    /// and Email (found by name, else the first three columns in that order).
    /// </summary>
    public class ContactGroupMemberItem
    {
        public string ContactGroupName { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Throws NotSupportedException for any connection method other than SQL. A blank resolved
        /// command returns an empty array without opening a connection. Rows whose group name or
        /// email is null or empty after trimming are dropped, so the array can be shorter than the
        /// row count.
        /// </summary>
        public static ContactGroupMemberItem[] GetDbContactGroupMembers(Profile profile)
        {
            if (profile.DbConnectionMethod != DbConnectionMethod.SQL)
                throw new NotSupportedException("Contact groups are read from SQL databases only.");

            string commandText = profile.GetResolvedValue(profile.Table.ContactGroupSyncSelectCommand, true, false);
            if (string.IsNullOrWhiteSpace(commandText))
                return new ContactGroupMemberItem[0];

            var result = new List<ContactGroupMemberItem>();
            DbProviderFactory factory = DbProviderFactories.GetFactory(profile.DbConnection.DbProviderResolved);
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = profile.DbConnection.ConnectionStringDecryptedResolved;
                using (DbCommand command = connection.CreateCommand())
                {
                    if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
                        command.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                    command.CommandText = commandText;
                    connection.Open();
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        // The ordinals are looked up once, before the first Read, because the
                        // column layout is the same for every row of one reader.
                        int groupIndex = getOrdinal(reader, "ContactGroupName", 0);
                        int nameIndex = getOrdinal(reader, "Name", 1);
                        int emailIndex = getOrdinal(reader, "Email", 2);
                        while (reader.Read())
                        {
                            var item = new ContactGroupMemberItem
                            {
                                ContactGroupName = getString(reader, groupIndex),
                                Name = getString(reader, nameIndex),
                                Email = getString(reader, emailIndex)
                            };
                            if (!string.IsNullOrEmpty(item.ContactGroupName) && !string.IsNullOrEmpty(item.Email))
                                result.Add(item);
                        }
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Returns the first column whose name equals name, ignoring case; otherwise it returns the
        /// fallback position, which must exist. Example: a two-column result with no Email column
        /// gives fallback 2 &gt;= FieldCount 2, so it throws InvalidOperationException.
        /// </summary>
        private static int getOrdinal(IDataRecord reader, string name, int fallback)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (string.Equals(reader.GetName(i), name, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            if (fallback >= reader.FieldCount)
                throw new InvalidOperationException(string.Format("The contact group command returns no column {0}.", name));
            return fallback;
        }

        private static string getString(IDataRecord reader, int index)
        {
            // A whitespace-only value trims to an empty string, which the caller treats like null
            // for the group name and the email.
            return reader.IsDBNull(index) ? null : Convert.ToString(reader.GetValue(index))?.Trim();
        }
    }
}
