using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Outlook
{
    /// <summary> How an Outlook item is deleted. </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum DeleteFlag
    {
        SoftDelete = 0,
        MoveToDeletedItem = 1,
        HardDelete = 2
    }
}
