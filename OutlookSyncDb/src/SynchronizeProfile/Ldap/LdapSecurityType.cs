/*
 * LDAP transport security choice: none, SSL or StartTLS, each also offered without a certificate
 * check.
 */
using OutlookSyncDb.Localization;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile.Ldap
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum LdapSecurityType
    {
        None = 0,
        Ssl = 1,
        SslNoCertCheck = 2,
        StartTls = 3,
        StartTlsNoCertCheck = 4,
    }
}
