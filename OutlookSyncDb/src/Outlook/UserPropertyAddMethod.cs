using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Outlook
{
    /// <summary> How a user property that an item does not have yet is added. </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum UserPropertyAddMethod
    {
        /// <summary> Add it as a user property of the item only. </summary>
        AddUserProperty,
        /// <summary> Add it as a user property and to the fields of the folder. </summary>
        AddToFolderFields,
        /// <summary> Write it only as a named MAPI property (no user property definition). </summary>
        SetOnlyNamedMapiProperty
    }
}
