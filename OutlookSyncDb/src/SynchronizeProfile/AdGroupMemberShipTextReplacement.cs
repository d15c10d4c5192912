namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// A regular-expression replacement applied to a property value of the members of an AD group
    /// when they form the control table of a dynamic profile.
    /// </summary>
    public class AdGroupMemberShipTextReplacement
    {
        /// <summary>
        /// The AD property whose values are changed; empty for every property.
        /// </summary>
        public string PropertyName { get; set; }

        public string Pattern { get; set; }

        public string Replacement { get; set; }

        public override string ToString()
        {
            return $"{PropertyName}: {Pattern} -> {Replacement}";
        }
    }
}
