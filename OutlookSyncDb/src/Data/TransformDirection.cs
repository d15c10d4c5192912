using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    /// <summary> The directions a transformer works in. </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TransformDirection
    {
        Both,
        ToDb,
        ToOutlook
    }
}
