using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// OEM field settings that require a particular Outlook item type of the synchronized folder.
    /// </summary>
    public interface IOemFieldItemType
    {
        OutlookItemType ItemType { get; }
    }
}
