using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    /// <summary> The value <see cref="VariableValueTransformer"/> gives. </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum VariableValueType
    {
        Username,
        DomainAndUsername,
        CurrentTime,
        CurrentTimeUnixTime
    }
}
