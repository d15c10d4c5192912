/*
 * Declares the connection settings for EWS, on top of the Graph connection settings it extends.
 * Every member but EwsIsPublicFolder is read-only. The members ending in Resolved carry
 * ready-to-use values, so callers read them without further lookup.
 */
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Graph;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Ews
{
    /// <summary> Everything an EWS connection (<see cref="EwsConnector.GetService"/>) is made from, resolved. </summary>
    public interface IEwsConnectionProperties : IGraphConnectionProperties
    {
        bool EwsUseServiceUrl { get; }

        string EwsServiceUrlResolved { get; }

        string EwsAutodiscoverEmailAddressResolved { get; }

        EwsCredentialsType EwsCredentialsType { get; }

        string EwsUsernameResolved { get; }

        string EwsDomainResolved { get; }

        string EwsPasswordResolved { get; }

        string EwsOAuthAccountId { get; }

        string EwsOAuthCcAppIdResolved { get; }

        bool EwsUseImpersonation { get; }

        /// <summary>
        /// Read together with EwsImpersonationConnectingIdType, which tells EWS whether this id is
        /// an SMTP address, a principal name or a SID.
        /// </summary>
        string EwsImpersonationIdResolved { get; }

        ConnectingIdType EwsImpersonationConnectingIdType { get; }

        bool EwsUseDelegateAccess { get; }

        string EwsDelegatorsEmailAddressResolved { get; }

        string EwsAnchorMailboxResolved { get; }

        ExchangeVersion EwsServerVersion { get; }

        SslCheckMethod EwsCertificateCheckMethod { get; }

        bool EwsIgnoreRedirection { get; }

        bool EwsKeepAlive { get; }

        int EwsTimeout { get; }

        string EwsTimeZoneIdResolved { get; }

        /// <summary>
        /// The only member with a setter, so this one value can be changed on an existing
        /// properties object.
        /// </summary>
        bool EwsIsPublicFolder { get; set; }

        string EwsPublicFolderMailbox { get; }

        string EwsPublicFolderMailboxHierarchical { get; }
    }
}
