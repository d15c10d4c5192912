namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// The request that deletes an item; @PK@ stands for the item's key.
    /// </summary>
    public class DeleteRequestProperties : RequestProperties
    {
    }
}
