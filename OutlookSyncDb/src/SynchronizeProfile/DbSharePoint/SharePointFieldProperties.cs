/*
 * Describes a SharePoint field for the property view. DataType is read-only and returns
 * SharePointDataType, and a Title is added. Equals and GetHashCode defer to DbFieldProperties, so
 * equality and hashing follow the base class.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;

using OutlookSyncDb.Localization;

using TelteZa.SharedDb;

namespace OutlookSyncDb.SynchronizeProfile.DbSharePoint
{
    public class SharePointFieldProperties : DbFieldProperties
    {
        [LocalizedDisplayName("FieldProperties_DataType")]
        [ReadOnly(true)]
        public override string DataType { get => SharePointDataType; }

        [LocalizedDisplayName("SharePointFieldProperties_SharePointDataType")]
        public string SharePointDataType { get; set; }

        [LocalizedDisplayName("SharePointFieldProperties_Title")]
        public string Title { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
