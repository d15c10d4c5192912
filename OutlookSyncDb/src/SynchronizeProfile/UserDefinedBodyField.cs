namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// A tagged field inside an item body (shown in the body field list of the profile wizard).
    /// </summary>
    public class UserDefinedBodyField
    {
        public string Name { get; set; }
        public string StartTag { get; set; }
        public string EndTag { get; set; }
    }
}
