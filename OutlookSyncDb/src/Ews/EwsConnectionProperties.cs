/*
 * Holds EWS and Graph connection settings as plain settable properties that implement
 * IEwsConnectionProperties. Its constructor copies each listed value from another implementation,
 * so the new object starts as a snapshot of the source. After that the two objects are
 * independent: assigning a property on either one does not change the other.
 */
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Ews
{
    public class EwsConnectionProperties : IEwsConnectionProperties
    {
        /// <summary>
        /// Every value copied here is a bool, string, int or enum. So reassigning a property on the
        /// source later leaves this instance unchanged. The source must not be null, because its
        /// first property read would throw.
        /// </summary>
        public EwsConnectionProperties(IEwsConnectionProperties connectionProperties)
        {
            this.EwsUseDelegateAccess = connectionProperties.EwsUseDelegateAccess;
            // Both the resolved URL and the EwsUseServiceUrl flag are copied, so the chosen mode
            // and its URL stay together in the copy.
            this.EwsServiceUrlResolved = connectionProperties.EwsServiceUrlResolved;
            this.EwsUseServiceUrl = connectionProperties.EwsUseServiceUrl;
            this.EwsAutodiscoverEmailAddressResolved = connectionProperties.EwsAutodiscoverEmailAddressResolved;
            this.EwsCredentialsType = connectionProperties.EwsCredentialsType;
            this.EwsOAuthAccountId = connectionProperties.EwsOAuthAccountId;
            this.EwsUseImpersonation = connectionProperties.EwsUseImpersonation;
            // The impersonation id and its ConnectingIdType are copied as a pair, so the id keeps
            // the same meaning in the copy.
            this.EwsImpersonationIdResolved = connectionProperties.EwsImpersonationIdResolved;
            this.EwsImpersonationConnectingIdType = connectionProperties.EwsImpersonationConnectingIdType;
            this.EwsUsernameResolved = connectionProperties.EwsUsernameResolved;
            this.EwsTimeout = connectionProperties.EwsTimeout;
            this.EwsDomainResolved = connectionProperties.EwsDomainResolved;
            // The password is copied as the same string value as the source and held in an
            // ordinary property.
            this.EwsPasswordResolved = connectionProperties.EwsPasswordResolved;
            this.EwsServerVersion = connectionProperties.EwsServerVersion;
            this.EwsCertificateCheckMethod = connectionProperties.EwsCertificateCheckMethod;
            this.EwsDelegatorsEmailAddressResolved = connectionProperties.EwsDelegatorsEmailAddressResolved;
            this.EwsIgnoreRedirection = connectionProperties.EwsIgnoreRedirection;
            this.EwsKeepAlive = connectionProperties.EwsKeepAlive;
            this.EwsTimeZoneIdResolved = connectionProperties.EwsTimeZoneIdResolved;
            this.EwsAnchorMailboxResolved = connectionProperties.EwsAnchorMailboxResolved;
            this.EwsPublicFolderMailbox = connectionProperties.EwsPublicFolderMailbox;
            
            // The Graph and client-credential values are copied after the EWS settings. The order
            // of these assignments does not matter, since each setter only stores its value.
            this.GraphOAuthAccountResolved = connectionProperties.GraphOAuthAccountResolved;
            this.GraphOAuthCcAppIdResolved = connectionProperties.GraphOAuthCcAppIdResolved;
            this.EwsOAuthCcAppIdResolved = connectionProperties.EwsOAuthCcAppIdResolved;
            // Both public-folder values are taken along with EwsPublicFolderMailbox, so the copy
            // describes the same public folder mailbox as the source.
            this.EwsPublicFolderMailboxHierarchical = connectionProperties.EwsPublicFolderMailboxHierarchical;
            this.EwsIsPublicFolder = connectionProperties.EwsIsPublicFolder;
        }


        #region IEwsConnectionProperties Members
        /// <summary>
        /// The auto-properties have no validation. Any value assigned, including null strings or a
        /// zero or negative EwsTimeout, is stored unchanged.
        /// </summary>
        public bool EwsUseDelegateAccess { get; set; }
        public string EwsServiceUrlResolved { get; set; }
        public bool EwsUseServiceUrl { get; set; }
        public string EwsAutodiscoverEmailAddressResolved { get; set; }
        public EwsCredentialsType EwsCredentialsType { get; set; }
        public string EwsOAuthAccountId { get; set; }
        public string GraphOAuthAccountResolved { get; set; }
        public string GraphOAuthCcAppIdResolved { get; set; }
        public string EwsOAuthCcAppIdResolved { get; set; }
        public bool EwsUseImpersonation { get; set; }
        public string EwsImpersonationIdResolved { get; set; }
        public string EwsAnchorMailboxResolved { get; set; }
        public string EwsPublicFolderMailbox { get; set; }
        public ConnectingIdType EwsImpersonationConnectingIdType { get; set; }
        public string EwsUsernameResolved { get; set; }
        public string EwsDomainResolved { get; set; }
        public string EwsPasswordResolved { get; set; }
        public ExchangeVersion EwsServerVersion { get; set; }
        public SslCheckMethod EwsCertificateCheckMethod { get; set; }
        public string EwsDelegatorsEmailAddressResolved { get; set; }
        public bool EwsIgnoreRedirection { get; set; }
        public bool EwsKeepAlive { get; set; }
        public int EwsTimeout { get; set; }
        public string EwsTimeZoneIdResolved { get; set; }

        public string EwsPublicFolderMailboxHierarchical { get; set; }
        public bool EwsIsPublicFolder { get; set; }
        #endregion
    }
}
