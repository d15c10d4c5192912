/*
 * Holds the settings for a SharePoint list source that is stored as part of a profile: site URL,
 * list title, credentials, view query and field definitions. The plain password is never
 * serialized. Password encrypts into PasswordEncrypted on set and decrypts from it on get, using a
 * fixed key. The owning Profile is excluded from XML, so it must be assigned before
 * ViewXmlQueryResolved is read, because that property hands the raw query to
 * Profile.GetResolvedValue.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using TelteZa.Shared;

using OutlookSyncDb.Localization;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.SynchronizeProfile.SharePoint
{
    public class DbSharePointProperties
    {
        /// <summary>
        /// The same key serves both Encrypt and Decrypt, so values saved under one key are read
        /// back with whatever key is current.
        /// </summary>
        private const string pwKey = "REPLACE_WITH_PASSWORD_KEY";

        /// <summary>
        /// Excluded so that the back reference to the owning profile isn't written to XML; it stays
        /// null after loading until it is assigned.
        /// </summary>
        [XmlIgnore]
        public Profile Profile { get; set; }

        public DbSharePointProperties()
        {
            // Starting with an empty list lets Fields and HasFields be used on a new instance
            // without a null check.
            Fields = new List<DbSharePoint.SharePointFieldProperties>();
        }

        [LocalizedDescription("DbSharePointProperties_MemberName")]
        public string MemberName { get; set; }

        [LocalizedDescription("DbSharePointProperties_MemberMailAddress")]
        public string MemberMailAddress { get; set; }

        [LocalizedDescription("DbSharePointProperties_GroupName")]
        public string GroupName { get; set; }

        [LocalizedDescription("DbSharePointProperties_WebFullUrl")]
        public string WebFullUrl { get; set; }

        [LocalizedDescription("DbSharePointProperties_ListTitle")]
        public string ListTitle { get; set; }

        [LocalizedDescription("DbSharePointProperties_Username")]
        public string Username { get; set; }

        [LocalizedDescription("DbSharePointProperties_Password")]
        public string PasswordEncrypted { get; set; }

        [LocalizedDescription("DbSharePointProperties_ViewXmlQuery")]
        public string ViewXmlQuery { get; set; }

        /// <summary>
        /// Being get-only, this isn't written by XmlSerializer, and it throws
        /// NullReferenceException while Profile is null.
        /// </summary>
        public string ViewXmlQueryResolved { get { return Profile.GetResolvedValue(ViewXmlQuery, true, false); } }

        [XmlIgnore]
        [LocalizedDescription("DbConnectionProperties_ConnectionString")]
        public string Password
        {
            // Only PasswordEncrypted is persisted; this property converts on every access.
            get { return Serializer.Decrypt(PasswordEncrypted, pwKey); }
            set { PasswordEncrypted = Serializer.Encrypt(value, pwKey); }
        }

        [LocalizedDescription("DbSharePointProperties_Domain")]
        public string Domain { get; set; }

        [LocalizedDescription("DbSharePointProperties_IsSharePointOnline")]
        public bool IsSharePointOnline { get; set; }

        [LocalizedDescription("DbSharePointProperties_Fields")]
        public List<DbSharePoint.SharePointFieldProperties> Fields { get; set; }

        [LocalizedDescription("DbSharePointProperties_HasFields")]
        public bool HasFields { get { return Fields?.Count > 0; } }

        public void SetFields(IEnumerable<DbSharePoint.SharePointFieldProperties> fields)
        {
            // The existing list instance is kept and refilled in place, so other holders of the
            // same reference see the new fields; a new list is built only when Fields is null.
            if (Fields != null)
            {
                Fields.Clear();
                Fields.AddRange(fields);
            }
            else
                Fields = fields.ToList();
        }
    }
}
