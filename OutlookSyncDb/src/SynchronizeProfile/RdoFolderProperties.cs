/*
 * Describes which Outlook folder a profile works on and how to find it: by entry ID, as a default
 * folder, as a subfolder or as a shared folder, together with store data, a subfolder name and an
 * item filter. FolderMethod decides which of the other properties matter. IsSet checks only what
 * that method needs, and DefaultItemType takes the item type from DefaultFolder for the default,
 * subfolder and shared-folder methods. Text properties with a Resolved form go through the owning
 * Profile, which must be assigned after loading because it is not serialized.
 */
using System;
using System.Xml.Serialization;
using OutlookSyncDb.Localization;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Defines the configuration settings for accessing and manipulation folders in Outlook session.
    /// </summary>
    public class RdoFolderProperties
    {
        /// <summary>
        /// Holds the item type only for folders found by other methods, such as by entry ID; for
        /// the default, subfolder and shared methods a value is stored but never read.
        /// </summary>
        private OutlookItemType defaultItemType;

        /// <summary>
        /// Gets or sets the profile associated with the current instance.
        /// </summary>
        [XmlIgnore]
        public Profile Profile { get; set; }

        /// <summary>
        /// Gets or sets the mailbox name to used for a shared folder.
        /// </summary>
        [LocalizedDescription("OutlookSessionProperties_ExchangeMailboxShared")]
        public string ExchangeMailboxShared { get; set; }

        /// <summary>
        /// Gets the address of the shared mailbox.
        /// </summary>
        public string ExchangeMailboxSharedResolved
        {
            get { return Profile.GetResolvedValue(ExchangeMailboxShared, /*withOriginalCustomFieldProps:*/ true, /*disableDefaultValListBegEnd:*/ false); }
        }

        /// <summary>
        /// Gets or sets the default item used by folders
        /// </summary>
        public OutlookItemType DefaultItemType
        {
            get
            {
                // For these three methods the type always follows DefaultFolder through
                // DefaultFolderTypeHelpers, whatever value was assigned through the setter.
                if (FolderMethod == FolderResolveMethod.DefaultFolder || FolderMethod == FolderResolveMethod.SubFolder || FolderMethod == FolderResolveMethod.UseSharedFolder)
                    return DefaultFolderTypeHelpers.GetDefaultItemType(DefaultFolder);
                else
                    return defaultItemType;
            }

            set { defaultItemType = value; }
        }

        /// <summary>
        /// Gets or sets the entry identifier of the folder.
        /// </summary>
        public string EntryId { get; set; }

        /// <summary>
        /// Gets or sets the name of the subfolder.
        /// </summary>
        [LocalizedDescription("FolderProperties_SubFolderName")]
        public string SubFolderName { get; set; }

        /// <summary>
        /// Gets the name of the subfolder, with dynamic replacing of placeholders.
        /// </summary>
        public string SubFolderNameResolved
        {
            get { return Profile.GetResolvedValue(SubFolderName, /*withOriginalCustomFieldProps:*/ true, /*disableDefaultValListBegEnd:*/ false); }
        }

        /// <summary>
        /// Gets or sets the folder access and search method.
        /// </summary>
        [LocalizedDescription("FolderProperties_FolderMethod")]
        public FolderResolveMethod FolderMethod { get; set; }

        /// <summary>
        /// Gets or sets the store container kind.
        /// </summary>
        public StoreKind StoreKind { get; set; }

        /// <summary>
        /// Gets or sets the entry identifier of the store in which the folder resides.
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// Gets or sets the path to parent folder.
        /// </summary>
        [LocalizedDescription("RdoFolderProperties_FolderPath")]
        public string FolderPath { get; set; }

        /// <summary>
        /// Gets or sets the filter value for items retrieved from the table.
        /// </summary>
        /// <remarks>The filter expression can contain the variable %now% to use the current date.</remarks>
        [LocalizedDescription("RdoFolderProperties_FilterText")]
        public string FilterText { get; set; }

        /// <summary>
        /// Gets or sets the source key.
        /// </summary>
        public string SourceKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the default Outlook folder should be used.
        /// </summary>
        [XmlElement("UseDefaultFolder")]
        public bool UseDefaultFolderOld { get; set; }

        /// <summary>
        /// Gets or sets the Outlook default folder.
        /// </summary>
        [LocalizedDescription("RdoFolderProperties_DefaultFolder")]
        public DefaultFolderType DefaultFolder { get; set; }

        /// <summary>
        /// Clears all reference information and resets folder-related properties to their default values.
        /// </summary>
        /// <remarks>After calling this method, the folder path, identifier, and item type properties are cleared and set
        /// to default values.</remarks>
        public void Clear()
        {
            // Resets only the reference to a concrete folder and the stored item type.
            // FolderMethod, DefaultFolder, SubFolderName, FilterText and the shared mailbox stay
            // unchanged, so a default-folder setup still counts as set after Clear.
            defaultItemType = OutlookItemType.olMailItem;
            EntryId = string.Empty;
            FolderPath = string.Empty;
            StoreId = string.Empty;
            SourceKey = String.Empty;
        }

        /// <summary>
        /// Gets a value indicating whether the object is properly configured for use.
        /// </summary>
        public bool IsSet
        {
            get
            {
                // Only lookup by entry ID needs stored data, namely a non-empty entry ID. The
                // default, subfolder and shared methods count as set whatever their names hold,
                // and any other method is never set.
                switch (FolderMethod)
                {
                    case FolderResolveMethod.FolderId:
                        return !String.IsNullOrEmpty(EntryId);

                    case FolderResolveMethod.SubFolder:
                        return true;

                    case FolderResolveMethod.DefaultFolder:
                        return true;

                    case FolderResolveMethod.UseSharedFolder:
                        return true;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Gets the filtering expression in the end.
        /// </summary>
        /// <returns>Returns the filter expression with %now% replaced by the current date, if available, otherwise the original value.</returns>
        public string GetFilterText()
        {
            // Replaces every %now% with the current local date as yyyy-MM-dd, taken at each call.
            // Only the exact lowercase form is replaced, so %NOW% stays as it is, and null or
            // empty text is returned unchanged.
            if (!String.IsNullOrEmpty(FilterText))
                return FilterText.Replace("%now%", String.Format("{0:yyyy-MM-dd}", DateTime.Now));
            else
                return FilterText;
        }
    }
}
