/*
 * Whether something is transmitted always, only when new, or never.
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    public enum TransmissionBehaviour
    {
        Always,
        OnlyNew,
        Never,
    }
}
