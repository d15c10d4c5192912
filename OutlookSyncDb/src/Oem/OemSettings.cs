using TelteZa.TelFix;

namespace OutlookSyncDb.Oem
{
    /// <summary>
    /// Settings of an OEM edition (OemSettings.xml beside the program); a normal installation has none, and then all
    /// of them are off.
    /// </summary>
    public class OemSettings
    {
        /// <summary> Profiles get the body split fields (Body, Body1, Body2 ...) by default. </summary>
        public bool Body4Split { get; set; }

        /// <summary> Phone-number settings that replace the user's (shown read-only in the options). </summary>
        public ParseSettings TelFixSettings { get; set; }

        /// <summary> SQL run against the CRM database for each item deleted in Outlook (@PK = the CRM id). </summary>
        public string MsCrmSyncSqlCommandForDeletedOutlookItems { get; set; }

        /// <summary> Remove the rows of items deleted in Outlook from the CRM id mapping table. </summary>
        public bool MsCrmSyncRemoveIsDeletedMappingRows { get; set; }
    }
}
