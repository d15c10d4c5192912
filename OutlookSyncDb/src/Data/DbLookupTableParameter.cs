/*
 * Describes a lookup against a database table or a select statement: which field is the key, which
 * field is returned, whether the mapping runs reversed, and whether the table is refreshed on
 * every lookup. The text form is also the source of the analyser hash.
 */
using System.Windows.Forms;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    public class DbLookupTableParameter : BaseParameter
    {
        #region Form

        [LocalizedDescription("DbLookupTableParameter_TableNameOrSelectStatement")]
        [LocalizedDisplayName("DbLookupTableParameter_TableNameOrSelectStatement")]
        public string TableNameOrSelectStatement { get; set; }

        [LocalizedDescription("DbLookupTableParameter_IsSelectStatement")]
        [LocalizedDisplayName("DbLookupTableParameter_IsSelectStatement")]
        public bool IsSelectStatement{ get; set; }

        [LocalizedDescription("DbLookupTableParameter_KeyFieldName")]
        [LocalizedDisplayName("DbLookupTableParameter_KeyFieldName")]
        public string KeyFieldName { get; set; }

        [LocalizedDescription("DbLookupTableParameter_ReturnFieldName")]
        [LocalizedDisplayName("DbLookupTableParameter_ReturnFieldName")]
        public string ReturnFieldName { get; set; }

        [LocalizedDescription("DbLookupTableParameter_ReverseDirection")]
        [LocalizedDisplayName("DbLookupTableParameter_ReverseDirection")]
        public bool ReverseDirection { get; set; }

        [LocalizedDescription("DbLookupTableParameter_RefreshTableOnEachLookup")]
        [LocalizedDisplayName("DbLookupTableParameter_RefreshTableOnEachLookup")]
        public bool RefreshTableOnEachLookup { get; set; }

        #endregion

        #region Analyser methods

        /// <summary>
        /// RefreshTableOnEachLookup does not appear in ToString, so two parameters that differ only
        /// in that flag get the same hash.
        /// </summary>
        public override int GetHashCodeForAnalyser()
        {
            return this.ToString().GetHashCode();
        }

        #endregion

        public override string ToString()
        {
            string table;
            // IsSelectStatement only picks the label, "Select:" or "Table:", that goes in front of
            // the same TableNameOrSelectStatement text.
            if (IsSelectStatement)
            {
                table = string.Format("Select: {0}", TableNameOrSelectStatement);
            }
            else
            {
                table = string.Format("Table: {0}", TableNameOrSelectStatement);
            }

            // E.g. table Contacts, key Id, return Name, not reversed gives "Table: Contacts, Key:
            // Id, Return: Name, Reverse: False".
            return string.Format("{0}, Key: {1}, Return: {2}, Reverse: {3}", table, KeyFieldName, ReturnFieldName, ReverseDirection);
        }
    }
}
