namespace OutlookSyncDb.Data
{
    /// <summary> One row of a lookup table (database, LDAP or web service): key, value and an optional group. </summary>
    public class LookupItem
    {
        public object Key { get; set; }

        public object Value { get; set; }

        /// <summary> The group the row belongs to (web-service lookups that list values by group). </summary>
        public string OptionalGroup { get; set; }
    }
}
