/*
 * Kinds of select command: for hashing, indexes only, selected fields, or all table data.
 */
namespace OutlookSyncDb.SynchronizeProfile.Attachments
{
    public enum SelectCmdType
    {
        ForHash,
        OnlyIndexes,
        SelectedFields,
        AllTableData,
    }
}
