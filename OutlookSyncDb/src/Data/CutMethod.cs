using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    /// <summary> Which end of a text <see cref="CutTransformer"/> keeps. </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum CutMethod
    {
        GetLeft,
        GetRight
    }
}
