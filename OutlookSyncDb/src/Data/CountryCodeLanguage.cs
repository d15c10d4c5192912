using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    /// <summary> The language of country names (<see cref="CountryCodeTransformer"/>). </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum CountryCodeLanguage
    {
        De,
        En
    }
}
