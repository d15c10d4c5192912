using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Ews
{
    /// <summary> Which items the clean-up of an EWS folder removes. </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum RemoveEwsItemsMethod
    {
        /// <summary> Of items that stand twice, the oldest. </summary>
        DuplicatesRemoveOldest,
        /// <summary> Of items that stand twice, the newest. </summary>
        DuplicatesRemoveNewest,
        /// <summary> Duplicates that the sync state does not know. </summary>
        DuplicatesNotSynced,
        /// <summary> Items with a given category. </summary>
        ByCategory,
        /// <summary> Items with a given profile Uid. </summary>
        ByUid,
        /// <summary> Items that cannot be read. </summary>
        CorruptedItems,
        /// <summary> The folder, through Microsoft Graph. </summary>
        FolderWithMsGraph
    }
}
