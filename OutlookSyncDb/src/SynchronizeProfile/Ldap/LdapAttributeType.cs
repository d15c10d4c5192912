/*
 * LDAP attribute value shapes: single-valued or multi-valued strings, a single byte array, or a
 * string array.
 */
using OutlookSyncDb.Localization;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile.Ldap
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum LdapAttributeType
    {
        StringSingleValued = 0,
        StringMultiValued = 1,
        ByteArraySingleValued = 2,
        StringArray = 3,
    }
}
