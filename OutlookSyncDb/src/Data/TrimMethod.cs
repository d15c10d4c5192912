using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    /// <summary> Which ends of a text <see cref="TrimTransformer"/> trims. </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TrimMethod
    {
        TrimStartEnd,
        TrimStart,
        TrimEnd
    }
}
