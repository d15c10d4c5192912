/*
 * LDAP connection modes: default, SSL or TLS, with explicit values.
 */
namespace OutlookSyncDb.SynchronizeProfile.Ldap
{
    public enum LdapConnectionType
    {
        Default = 0,
        Ssl = 1,
        Tls = 2,
    }
}
