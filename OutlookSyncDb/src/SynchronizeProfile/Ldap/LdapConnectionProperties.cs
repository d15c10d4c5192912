/*
 * How a profile (or the control table of a dynamic profile) reaches an LDAP directory, which entries
 * it reads (search base and filter) and which attributes, and how new entries are named when items
 * are written. The password is saved only in encrypted form.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OutlookSyncDb.Data;
using OutlookSyncDb.Localization;
using TelteZa.Shared;

namespace OutlookSyncDb.SynchronizeProfile.Ldap
{
    public class LdapConnectionProperties
    {
        public LdapConnectionProperties()
        {
            Port = 389;
            AuthType = LdapAuthType.Negotiate;
            SecurityType = LdapSecurityType.None;
            Filter = "(objectClass=*)";
            Fields = new List<LdapFieldProperties>();
            ContactGroupProperties = new LdapContactGroupProperties();
        }

        [LocalizedDescription("LdapConnectionProperties_Server")]
        public string Server { get; set; }

        [LocalizedDescription("LdapConnectionProperties_Port")]
        public int Port { get; set; }

        [LocalizedDescription("LdapConnectionProperties_SecurityType")]
        public LdapSecurityType SecurityType { get; set; }

        [LocalizedDescription("LdapConnectionProperties_UseCredentials")]
        public bool UseCredentials { get; set; }

        [LocalizedDescription("LdapConnectionProperties_AuthType")]
        public LdapAuthType AuthType { get; set; }

        [LocalizedDescription("LdapConnectionProperties_UserName")]
        public string UserName { get; set; }

        [XmlIgnore]
        [LocalizedDescription("LdapConnectionProperties_Password")]
        public string Password
        {
            get { return Serializer.Decrypt(PasswordEncrypted, DynamicSettings.ConnectionCryptoKey); }
            set { PasswordEncrypted = Serializer.Encrypt(value, DynamicSettings.ConnectionCryptoKey); }
        }

        public string PasswordEncrypted { get; set; }

        [LocalizedDescription("LdapConnectionProperties_DomainName")]
        public string DomainName { get; set; }

        [LocalizedDescription("LdapConnectionProperties_SearchBaseDn")]
        public string SearchBaseDn { get; set; }

        [LocalizedDescription("LdapConnectionProperties_Filter")]
        public string Filter { get; set; }

        [LocalizedDescription("LdapConnectionProperties_Fields")]
        public List<LdapFieldProperties> Fields { get; set; }

        public bool HasFields => Fields != null && Fields.Any();

        /// <summary>
        /// Changed items update an existing entry instead of adding a new one.
        /// </summary>
        [LocalizedDescription("LdapConnectionProperties_UpdateInsteadOfInsert")]
        public bool UpdateInsteadOfInsert { get; set; }

        /// <summary>
        /// An attribute is updated by removing its values and adding the new ones.
        /// </summary>
        [LocalizedDescription("LdapConnectionProperties_AddAndRemoveForUpdate")]
        public bool AddAndRemoveForUpdate { get; set; }

        /// <summary>
        /// The attribute that names a new entry (e.g. cn): DN = keyword=value-of-field,base DN.
        /// </summary>
        [LocalizedDescription("LdapConnectionProperties_NewItemRdnKeyword")]
        public string NewItemRdnKeyword { get; set; }

        [LocalizedDescription("LdapConnectionProperties_NewItemRdnField")]
        public string NewItemRdnField { get; set; }

        [LocalizedDescription("LdapConnectionProperties_NewItemBaseDn")]
        public string NewItemBaseDn { get; set; }

        [LocalizedDescription("LdapConnectionProperties_NewItemObjectClass")]
        public string NewItemObjectClass { get; set; }

        public LdapContactGroupProperties ContactGroupProperties { get; set; }
    }

    /// <summary>
    /// Which LDAP attributes name a contact group and its members for the contact group synchronization.
    /// </summary>
    public class LdapContactGroupProperties
    {
        public string GroupName { get; set; }

        public TransformerProperties GroupNameTransformerProperties { get; set; }

        public string MemberName { get; set; }

        public string MemberMailAddress { get; set; }
    }

    /// <summary>
    /// An LDAP attribute read or written, with how its values become one column value.
    /// </summary>
    public class LdapFieldProperties
    {
        public LdapFieldProperties()
        {
            AttributeType = LdapAttributeType.StringSingleValued;
        }

        public LdapFieldProperties(string name) : this()
        {
            Name = name;
        }

        public string Name { get; set; }

        public LdapAttributeType AttributeType { get; set; }

        /// <summary>
        /// Separator between the values of a multi-valued attribute in one column value.
        /// </summary>
        public string JoinSeparator { get; set; }

        /// <summary>
        /// Name of the type of the column value that DbLdapReader makes of the attribute.
        /// </summary>
        public string DataType
        {
            get
            {
                switch (AttributeType)
                {
                    case LdapAttributeType.ByteArraySingleValued:
                        return typeof(byte[]).Name;
                    case LdapAttributeType.StringArray:
                        return typeof(List<string>).Name;
                    default:
                        return typeof(string).Name;
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The entries and attributes that an LDAP lookup-table transformer reads.
    /// </summary>
    public class LdapLookupTableProperties
    {
        public LdapLookupTableProperties()
        {
            Fields = new List<LdapFieldProperties>();
        }

        public List<LdapFieldProperties> Fields { get; set; }

        public string Filter { get; set; }

        public string SearchBaseDn { get; set; }
    }
}
