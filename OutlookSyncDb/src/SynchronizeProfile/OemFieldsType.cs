/*
 * The OEM type that OemFields.OemType records: None or Wice.
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    public enum OemFieldsType
    {
        None,
        Wice,
    }
}
