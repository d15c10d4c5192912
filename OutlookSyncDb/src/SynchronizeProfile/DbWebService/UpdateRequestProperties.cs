using OutlookSyncDb.Localization;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// The request that changes an item; @PK@ stands for the item's key.
    /// </summary>
    public class UpdateRequestProperties : RequestProperties
    {
        /// <summary>
        /// The key is part of the sent data (and is written back into the row).
        /// </summary>
        public bool SentPkValueWithData { get; set; }

        [LocalizedDescription("UpdateRequestProperties_XslStyleSheet")]
        public string XslStyleSheet { get; set; }
    }
}
