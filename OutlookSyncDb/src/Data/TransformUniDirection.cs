using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    /// <summary> The one direction a one-way transformer works in: towards the database or towards Outlook. </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TransformUniDirection
    {
        ToDb,
        ToOutlook
    }
}
