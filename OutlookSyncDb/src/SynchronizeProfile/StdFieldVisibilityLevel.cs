/*
 * Visibility tier of a standard field, from Minor through Major, plus Legacy.
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    public enum StdFieldVisibilityLevel
    {
        Minor,
        Normal,
        Major,
        Legacy
    }
}
