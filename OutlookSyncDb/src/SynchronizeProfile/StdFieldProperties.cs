/*
 * Extends the Outlook field description with a range, a read-only state and grouping attributes,
 * and builds localized labels from resource managers chosen by ItemType. Fields whose name starts
 * with DbPreset, and body fields, use a shared format resource with the rest of the name filled
 * in; other fields look up their own key. GetLocFieldName falls back to the raw name when no
 * resource entry exists.
 */
using System;
using System.Xml.Serialization;
using OutlookSyncDb.Localization;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Stores the information for a standard Outlook field and provides helper method for getting the locaized label.
    /// </summary>
    /// <remarks>Special field names must have customized ressources in resource manager object for getting the description of the field.</remarks>
    public class StdFieldProperties : OutlookFieldProperties
    {
        /// <summary>
        /// Gets or sets the integer range of the field.
        /// </summary>
        public int Range { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether value is readonly.
        /// </summary>
        public bool Readonly { get; set; }

        /// <summary>
        /// Gets or sets the category index.
        /// </summary>
        [XmlAttribute]
        public StdFieldCategory Category { get; set; }

        /// <summary>
        /// Gets or sets the marking of the field.
        /// </summary>
        [XmlAttribute]
        public StdFieldMarking Marking { get; set; }

        /// <summary>
        /// Gets or sets the visibility level of the field.
        /// </summary>
        [XmlAttribute]
        public StdFieldVisibilityLevel VisibilityLevel { get; set; }

        /// <summary>
        /// Gets the description label for the field category.
        /// </summary>
        public string GetCategoryDescription()
        {
            // The category enum's name is the resource key; a missing key gives null from
            // ResourceManager.GetString.
            return ResourceManagers.FieldCategoryResourceMgr.GetString(Category.ToString());
        }

        /// <summary>
        /// Gets the description label for the field.
        /// </summary>
        public string GetDescription()
        {
            // ItemType 6 shares the resource list at index 0; every other value indexes the list
            // directly, so a value outside the list's range throws.
            int itemTypeIndex = ((ItemType == (int)OutlookItemType.olPostItem) ? 0 : ItemType);
           
            // Substring(8) removes the eight-character DbPreset prefix, so DbPresetStatus fills
            // Status into the DbPreset format text.
            if (FieldName.StartsWith("DbPreset"))
                return String.Format(ResourceManagers.FieldDescriptionResourceMgrList[itemTypeIndex].GetString("DbPreset"), FieldName.Substring(8));

            // Substring(9) removes nine leading characters, the length of the BodyField prefix,
            // and the rest of the name fills the BodyField format text.
            if (IsBodyField)
                return String.Format(ResourceManagers.FieldDescriptionResourceMgrList[itemTypeIndex].GetString("BodyField"), FieldName.Substring(9));

            // Combines the localized name, the raw field name and the field's own description text
            // through the StdFieldDescription format.
            return String.Format(Resources.StdFieldDescription, GetLocFieldName(), FieldName, ResourceManagers.FieldDescriptionResourceMgrList[itemTypeIndex].GetString(FieldName));
        }

        /// <summary>
        /// Gets the localized name label for the field.
        /// </summary>
        public string GetLocFieldName()
        {
            int itemTypeIndex = ((ItemType == (int)OutlookItemType.olPostItem) ? 0 : ItemType);
            string locFieldName;

            // A null FieldName gets the label None instead of a resource lookup.
            if (FieldName != null)
            {
                if (FieldName.StartsWith("DbPreset"))
                    locFieldName = String.Format(ResourceManagers.FieldNameResourceMgrList[itemTypeIndex].GetString("DbPreset"), FieldName.Substring(8));
                else if (IsBodyField)
                    locFieldName = String.Format(ResourceManagers.FieldNameResourceMgrList[itemTypeIndex].GetString("BodyField"), FieldName.Substring(9));
                else
                    locFieldName = ResourceManagers.FieldNameResourceMgrList[itemTypeIndex].GetString(FieldName);
            }
            else
                locFieldName = "None";

            // An empty or missing resource entry falls back to the raw FieldName.
            if (String.IsNullOrEmpty(locFieldName))
                locFieldName = FieldName;

            return locFieldName;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string fieldName = GetLocFieldName();
            // A Range of 0 means no range, so the data type is shown alone; a Range of 100 shows
            // the type followed by (0-100).
            string dataType = (Range == 0)? DataType.ToString() : String.Format("{0} (0-{1})", DataType, Range);
            string readOnly = Readonly ? " ->" : String.Empty;
            // Produces the localized name, then the data type in square brackets, then an arrow
            // for read-only fields.
            return String.Format("{0} [{1}]{2}", fieldName, dataType, readOnly);
        }
    }
}
