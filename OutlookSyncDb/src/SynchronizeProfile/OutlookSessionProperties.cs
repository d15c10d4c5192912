/*
 * How a profile reaches its Outlook side: the logon method (Redemption/MAPI or EWS), the MAPI profile
 * or Exchange mailbox for Redemption, and every EWS and Graph connection setting. The settings are
 * saved with the profile as XML; the EWS password is saved only in encrypted form. Each Resolved
 * property passes its raw text through the owning Profile's GetResolvedValue (text and dynamic
 * placeholders), so Profile must be assigned after loading before a Resolved property is read.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Graph;
using OutlookSyncDb.Localization;
using OutlookSyncDb.Outlook;
using TelteZa.Shared;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Connection settings of the Outlook side of a profile (Redemption logon or Exchange Web Services).
    /// </summary>
    public class OutlookSessionProperties : IEwsConnectionProperties, IGraphConnectionProperties
    {
        public OutlookSessionProperties()
        {
            Logon = LogonMethod.OutlookDefaultLogon;
            MyEwsServerVersion = MyExchangeVersion.Exchange2013_SP1;
            EwsKeepAlive = true;
            EwsTimeout = 100;
            EwsImpersonationConnectingIdType = ConnectingIdType.SmtpAddress;
        }

        [XmlIgnore]
        public Profile Profile { get; set; }

        [LocalizedDescription("OutlookSessionProperties_Logon")]
        public LogonMethod Logon { get; set; }

        /// <summary>
        /// The backend that the logon method selects: EWS for the Exchange Web Services logon, Redemption otherwise.
        /// </summary>
        [XmlIgnore]
        public ConnectorType OutlookConnectorType
        {
            get { return Logon == LogonMethod.ExchangeWebServiceLogon ? ConnectorType.Ews : ConnectorType.Rdo; }
        }

        [LocalizedDescription("OutlookSessionProperties_OutlookProfileName")]
        public string OutlookProfileName { get; set; }

        public string OutlookProfileNameResolved => resolve(OutlookProfileName);

        [LocalizedDescription("OutlookSessionProperties_ExchangeMailbox")]
        public string ExchangeMailbox { get; set; }

        public string ExchangeMailboxResolved => resolve(ExchangeMailbox);

        [LocalizedDescription("OutlookSessionProperties_ExchangeServerName")]
        public string ExchangeServerName { get; set; }

        public string ExchangeServerNameResolved => resolve(ExchangeServerName);

        #region EWS

        [LocalizedDescription("OutlookSessionProperties_EwsUseServiceUrl")]
        public bool EwsUseServiceUrl { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsServiceUrl")]
        public string EwsServiceUrl { get; set; }

        public string EwsServiceUrlResolved => resolve(EwsServiceUrl);

        [LocalizedDescription("OutlookSessionProperties_EwsAutodiscoverEmailAddress")]
        public string EwsAutodiscoverEmailAddress { get; set; }

        public string EwsAutodiscoverEmailAddressResolved => resolve(EwsAutodiscoverEmailAddress);

        [LocalizedDescription("OutlookSessionProperties_EwsCredentialsType")]
        public EwsCredentialsType EwsCredentialsType { get; set; }

        /// <summary>
        /// The "use other credentials" flag of profiles before version 90; migrated into EwsCredentialsType.
        /// </summary>
        [XmlElement("EwsUseOtherCredentials")]
        public bool EwsUseOtherCredentialsOld { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsUsername")]
        public string EwsUsername { get; set; }

        public string EwsUsernameResolved => resolve(EwsUsername);

        /// <summary>
        /// The EWS password in plain text; only its encrypted form is saved.
        /// </summary>
        [XmlIgnore]
        [LocalizedDescription("OutlookSessionProperties_EwsPassword")]
        public string EwsPassword
        {
            get { return Serializer.Decrypt(EwsPasswordEncrypted, DynamicSettings.ConnectionCryptoKey); }
            set { EwsPasswordEncrypted = Serializer.Encrypt(value, DynamicSettings.ConnectionCryptoKey); }
        }

        public string EwsPasswordEncrypted { get; set; }

        public string EwsPasswordResolved => resolve(EwsPassword);

        [LocalizedDescription("OutlookSessionProperties_EwsDomain")]
        public string EwsDomain { get; set; }

        public string EwsDomainResolved => resolve(EwsDomain);

        /// <summary>
        /// The home account identifier of the MSAL account used for OAuth.
        /// </summary>
        public string EwsOAuthAccountId { get; set; }

        /// <summary>
        /// The user name of the OAuth account, as the token cache knows it (the identifier when it is not cached).
        /// </summary>
        [LocalizedDescription("OutlookSessionProperties_EwsOAuthAccountIdDisplay")]
        public string EwsOAuthAccountIdDisplay
        {
            get
            {
                if (string.IsNullOrEmpty(EwsOAuthAccountId))
                {
                    return EwsOAuthAccountId;
                }
                try
                {
                    var account = OAuthHelper.EwsPublicClientApp.GetAccountsAsync().Result
                        .FirstOrDefault(x => x.HomeAccountId?.Identifier == EwsOAuthAccountId);
                    return account?.Username ?? EwsOAuthAccountId;
                }
                catch (Exception)
                {
                    return EwsOAuthAccountId;
                }
            }
        }

        [LocalizedDescription("OutlookSessionProperties_EwsOAuthCcAppId")]
        public string EwsOAuthCcAppId { get; set; }

        public string EwsOAuthCcAppIdResolved => resolve(EwsOAuthCcAppId);

        [LocalizedDescription("OutlookSessionProperties_EwsUseImpersonation")]
        public bool EwsUseImpersonation { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsImpersonationId")]
        public string EwsImpersonationId { get; set; }

        public string EwsImpersonationIdResolved => resolve(EwsImpersonationId);

        [LocalizedDescription("OutlookSessionProperties_EwsImpersonationConnectingIdType")]
        public ConnectingIdType EwsImpersonationConnectingIdType { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsUseDelegateAccess")]
        public bool EwsUseDelegateAccess { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsDelegatorsEmailAddress")]
        public string EwsDelegatorsEmailAddress { get; set; }

        public string EwsDelegatorsEmailAddressResolved => resolve(EwsDelegatorsEmailAddress);

        [LocalizedDescription("OutlookSessionProperties_EwsAnchorMailbox")]
        public string EwsAnchorMailbox { get; set; }

        public string EwsAnchorMailboxResolved => resolve(EwsAnchorMailbox);

        [LocalizedDescription("OutlookSessionProperties_EwsPublicFolderMailbox")]
        public string EwsPublicFolderMailbox { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsPublicFolderMailboxHierarchical")]
        public string EwsPublicFolderMailboxHierarchical { get; set; }

        public bool EwsIsPublicFolder { get; set; }

        /// <summary>
        /// The Exchange version chosen in the profile (saved form of <see cref="EwsServerVersion"/>).
        /// </summary>
        [LocalizedDescription("OutlookSessionProperties_EwsServerVersion")]
        public MyExchangeVersion MyEwsServerVersion { get; set; }

        [XmlIgnore]
        public ExchangeVersion EwsServerVersion
        {
            get { return (ExchangeVersion)(int)MyEwsServerVersion; }
            set { MyEwsServerVersion = (MyExchangeVersion)(int)value; }
        }

        [LocalizedDescription("OutlookSessionProperties_EwsCertificateCheckMethod")]
        public SslCheckMethod EwsCertificateCheckMethod { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsIgnoreRedirection")]
        public bool EwsIgnoreRedirection { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsKeepAlive")]
        public bool EwsKeepAlive { get; set; }

        /// <summary>
        /// Timeout of an EWS request in seconds.
        /// </summary>
        [LocalizedDescription("OutlookSessionProperties_EwsTimeout")]
        public int EwsTimeout { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsTimeZoneId")]
        public string EwsTimeZoneId { get; set; }

        public string EwsTimeZoneIdResolved => resolve(EwsTimeZoneId);

        [LocalizedDescription("OutlookSessionProperties_EwsKerioRestrictions")]
        public bool EwsKerioRestrictions { get; set; }

        /// <summary>
        /// Upper limit of the attachments saved with one EWS item, in kilobytes (0 = no limit).
        /// </summary>
        [LocalizedDescription("OutlookSessionProperties_MaxEwsSaveAttachmentSizeInKb")]
        public int MaxEwsSaveAttachmentSizeInKb { get; set; }

        #endregion

        #region Graph

        [LocalizedDescription("OutlookSessionProperties_GraphOAuthAccount")]
        public string GraphOAuthAccount { get; set; }

        public string GraphOAuthAccountResolved => resolve(GraphOAuthAccount);

        [LocalizedDescription("OutlookSessionProperties_GraphOAuthCcAppId")]
        public string GraphOAuthCcAppId { get; set; }

        public string GraphOAuthCcAppIdResolved => resolve(GraphOAuthCcAppId);

        #endregion

        private string resolve(string value)
        {
            return Profile == null ? value : Profile.GetResolvedValue(value);
        }
    }
}
