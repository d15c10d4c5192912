/*
 * Builds an empty DataTable with one nullable string column for each field the profile uses and
 * hands out blank rows with that shape. Every column is typed as string, whatever the field's real
 * type.
 */
using TelteZa.SharedDb;
using OutlookSyncDb.SynchronizeProfile;
using System.Data;

namespace OutlookSyncDb.DbWebService
{
    public class DbSharePointSchemaHelper
    {
        private readonly Profile profile;
        private readonly DataTable dt;

        public DbSharePointSchemaHelper(Profile profile)
        {
            this.profile = profile;
            dt = new DataTable();

            FillSchemaWithUsedFields(dt);
        }

        private void FillSchemaWithUsedFields(DataTable dt)
        {
            foreach (var field in profile.GetAllUsedFields())
            {
                var type = typeof(string);

                // Create column
                var column = dt.Columns.Add(field.Name, type);
                column.AllowDBNull = true;
            }
        }

        /// <summary>
        /// The returned row is not added to the table; it only carries the schema.
        /// </summary>
        public DataRow NewRow()
        {
            return dt.NewRow();
        }
    }
}
