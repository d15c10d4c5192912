namespace OutlookSyncDb.Licensing
{
    /// <summary>
    /// This class returns a license-check result
    /// </summary>
    public class CheckLicenseResult
    {
        /// <summary>
        /// If true license is up to date, if false the AnySyncService will stop working.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// If false, the ErrorDescription Message contains a description why validity cannot be checked.
        /// </summary>
        public string ErrorDescription { get; set; }
    }
}
