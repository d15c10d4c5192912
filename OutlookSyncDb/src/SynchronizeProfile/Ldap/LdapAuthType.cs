/*
 * Each member takes the value of the matching AuthType member, so a plain cast converts between
 * the two types directly.
 */
using System.DirectoryServices.Protocols;

namespace OutlookSyncDb.SynchronizeProfile.Ldap
{
    public enum LdapAuthType
    {
        Anonymous = AuthType.Anonymous,
        Basic = AuthType.Basic,
        Negotiate = AuthType.Negotiate,
        Ntlm = AuthType.Ntlm,
        Digest = AuthType.Digest,
        Kerberos = AuthType.Kerberos,
    }
}
