namespace OutlookSyncDb.Licensing
{
    /// <summary>
    /// The mailbox (or public folder) a profile synchronizes, as the analysis found it; saved with the profile and
    /// counted against the licensed number of mailboxes.
    /// </summary>
    public class StoreInfo
    {
        /// <summary>
        /// True if the profile works on a public folder (each one counts as one mailbox).
        /// </summary>
        public bool IsPublicFolder { get; set; }

        /// <summary>
        /// Identifies the store: the mailbox's root folder, the public folder, or "PST" for a local store.
        /// </summary>
        public string StoreId { get; set; }
    }
}
