using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    /// <summary> When a transformer that makes a value (constant, random, variable) applies. </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum TransformerBehaviour
    {
        Default,
        OnlyApplyToNewDatabaseItems
    }
}
