/*
 * Outcomes of a password check: accepted, wrong, or canceled by the user.
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    public enum CheckPasswordResult
    {
        Success,
        Wrong,
        Canceled,
    }
}
