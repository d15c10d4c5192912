/*
 * Which SQL command is being edited: select, contact sync select, or insert/update/delete.
 */
namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public enum SqlEditType
    {
        SelectCommand,
        ContactSyncSelectCommand,
        InsertUpdateDeleteCommand,
    }
}
