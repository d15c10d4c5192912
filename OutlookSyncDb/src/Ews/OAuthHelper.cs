/*
 * Holds two MSAL public client apps, one for EWS and one for Graph, and gives each its own
 * encrypted token cache file. Delegated callers pass a cached account and get a token silently.
 * App-only callers name a confidential client config, which becomes a secret- or certificate-based
 * app that asks for the resource's .default scope. TokenProvider chooses between these two paths
 * on every Graph request. All token calls block on .Result, so failures arrive wrapped in
 * AggregateException.
 */
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using Microsoft.Kiota.Abstractions.Authentication;
using OutlookSyncDb.Common;
using OutlookSyncDb.Graph;
using OutlookSyncDb.Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace OutlookSyncDb.Ews
{
    public static class OAuthHelper
    {
        private const string ewsClientId = "YOUR_EWS_CLIENT_ID";
        private const string graphClientId = "YOUR_GRAPH_CLIENT_ID";
        /// <summary>
        /// The same arrays drive the silent acquisition here and in OAuthDisplayAccount, so
        /// changing them affects both sign-in and validation.
        /// </summary>
        public static string[] EwsScopes = new string[] { "EWS.AccessAsUser.All" };
        public static string[] GraphScopes = new string[] { "Calendars.ReadWrite", "User.Read" };
        private static IPublicClientApplication ewsPublicClientApp;
        private static IPublicClientApplication graphPublicClientApp;  
        private static TokenCacheHelper ewsTokenCacheHelper;
        private static TokenCacheHelper graphTokenCacheHelper;

        /// <summary>
        /// Runs once, on first use of the class, so both apps and their caches exist before any
        /// property is read.
        /// </summary>
        static OAuthHelper()
        {
            InitPublicClientApp();
        }

        /// <summary>
        /// Calling this again rebuilds both apps. AppSettings.UseCommonSettings, read at that
        /// moment, chooses per-user or machine-wide cache files. Each app has its own pair of file
        /// names, so EWS and Graph tokens never share a file.
        /// </summary>
        public static void InitPublicClientApp()
        {
            // Ews app
            ewsPublicClientApp = PublicClientApplicationBuilder
                .Create(ewsClientId)
                .WithDefaultRedirectUri()
                .Build();
            ewsTokenCacheHelper = new TokenCacheHelper("OAuthTokenCache.bin", "SharedOAuthTokenCache.bin");
            ewsTokenCacheHelper.EnableSerialization(EwsPublicClientApp.UserTokenCache, AppSettings.UseCommonSettings);

            // Graph app            
            graphTokenCacheHelper = new TokenCacheHelper("CalOAuthTokenCache.bin", "CalSharedOAuthTokenCache.bin");
            graphPublicClientApp = PublicClientApplicationBuilder
                .Create(graphClientId)
                .WithDefaultRedirectUri()
                .Build();
            graphTokenCacheHelper.EnableSerialization(GraphPublicClientApp.UserTokenCache, AppSettings.UseCommonSettings);
        }

        public static IPublicClientApplication EwsPublicClientApp
        {
            get
            {
                return ewsPublicClientApp;
            }
        }

        public static IPublicClientApplication GraphPublicClientApp
        {
            get
            {
                return graphPublicClientApp;
            }
        }

        /// <summary>
        /// The id selects a confidential client config. The token covers the Exchange Online
        /// .default scope, meaning the application permissions granted to the app.
        /// </summary>
        public static OAuthCredentials GetOAuthCredentialsAsApp(string id)
        {
            var ccAppConfig = AppSettings.Default.ConfidentialClientAppConfigs.GetConfig(id);

            return new OAuthCredentials(AcquireTokenForClient(ccAppConfig, "https://outlook.office365.com/.default"));
        }

        /// <summary>
        /// Works only for an account already in the cache. There is no interactive fallback, so a
        /// required sign-in surfaces as an exception.
        /// </summary>
        public static OAuthCredentials GetOAuthCredentials(IAccount account)
        {
            return new OAuthCredentials(EwsPublicClientApp
                .AcquireTokenSilent(
                    EwsScopes,
                    account)
                .WithAuthority(AadAuthorityAudience.AzureAdAndPersonalMicrosoftAccount, false)
                .ExecuteAsync().Result.AccessToken);
        }

        /// <summary>
        /// isDelegated is true when no confidential client app id is resolved, which is the same
        /// test TokenProvider applies on each request.
        /// </summary>
        public static GraphServiceClient GetServiceClient(IGraphConnectionProperties sessionProperties, out bool isDelegated)
        {
            if (string.IsNullOrWhiteSpace(sessionProperties.GraphOAuthCcAppIdResolved))
            {
                isDelegated = true;
            }
            else
            {
                isDelegated = false;
            }

            var authProvider = new BaseBearerTokenAuthenticationProvider(new TokenProvider(sessionProperties));
            return new GraphServiceClient(authProvider);
        }

        /// <summary>
        /// Gives Graph SDK requests a bearer token, computed synchronously and returned as a
        /// completed task.
        /// </summary>
        public class TokenProvider : IAccessTokenProvider
        {
            private readonly IGraphConnectionProperties sessionProperties;

            public TokenProvider(IGraphConnectionProperties sessionProperties)
            {
                this.sessionProperties = sessionProperties;
            }

            public AllowedHostsValidator AllowedHostsValidator { get; }

            public System.Threading.Tasks.Task<string> GetAuthorizationTokenAsync(Uri uri, Dictionary<string, object> additionalAuthenticationContext = null, CancellationToken cancellationToken = default)
            {        
                if (string.IsNullOrWhiteSpace(sessionProperties.GraphOAuthCcAppIdResolved))
                {
                    // Finds the cached account by login hint, using the trimmed resolved account
                    // name rather than an IAccount.
                    var accessToken = OAuthHelper.graphPublicClientApp
                        .AcquireTokenSilent(
                            OAuthHelper.GraphScopes,
                            sessionProperties.GraphOAuthAccountResolved.Trim())
                        .WithAuthority(AadAuthorityAudience.AzureAdAndPersonalMicrosoftAccount, false)
                        .ExecuteAsync().Result.AccessToken;

                    return System.Threading.Tasks.Task.FromResult(accessToken);
                }
                else
                {
                    // A confidential client app is built anew for every token request, from the
                    // config that the resolved id names.
                    var ccAppConfig = AppSettings.Default.ConfidentialClientAppConfigs.GetConfig(sessionProperties.GraphOAuthCcAppIdResolved);
                    return System.Threading.Tasks.Task.FromResult(AcquireTokenForClient(ccAppConfig, "https://graph.microsoft.com/.default"));
                }                
            }
        }

        /// <summary>
        /// Loads the certificate file as raw bytes into a buffer sized from the length FileInfo
        /// reports.
        /// </summary>
        private static byte[] ReadFile(string fileName)
        {
            byte[] buff = null;
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            long numBytes = new FileInfo(fileName).Length;
            buff = new byte[numBytes];
            int bytes = (int)numBytes;
            numBytes = fs.Read(buff, 0, bytes);
            fs.Close();
            return buff;
        }

        /// <summary>
        /// The app's own token for the scope. The certificate the app was built with is released once
        /// the token is there, as each request builds the app anew.
        /// </summary>
        private static string AcquireTokenForClient(ConfidentialClientAppConfig ccAppConfig, string scope)
        {
            X509Certificate2 certificate = null;
            try
            {
                return GetConfidentialClientApp(ccAppConfig, out certificate)
                    .AcquireTokenForClient(new[] { scope })
                    .ExecuteAsync().Result.AccessToken;
            }
            finally
            {
                certificate?.Dispose();
            }
        }

        private static IConfidentialClientApplication GetConfidentialClientApp(ConfidentialClientAppConfig ccAppConfig, out X509Certificate2 certificate)
        {
            IConfidentialClientApplication ccApp = null;
            certificate = null;

            // With no certificate path, the shared field is the client secret; otherwise the same
            // field is the password for the certificate file.
            if (string.IsNullOrWhiteSpace(ccAppConfig.CertificatePath))
            {
                ccApp = ConfidentialClientApplicationBuilder.Create(ccAppConfig.ClientId)
                    .WithClientSecret(ccAppConfig.ClientSecretOrCertificatePassword)
                    .WithTenantId(ccAppConfig.TenantId)
                .Build();
            }
            else
            {
                certificate = new X509Certificate2(ReadFile(ccAppConfig.CertificatePath), ccAppConfig.ClientSecretOrCertificatePassword);

                ccApp = ConfidentialClientApplicationBuilder.Create(ccAppConfig.ClientId)
                    .WithCertificate(certificate)
                    .WithTenantId(ccAppConfig.TenantId)
                .Build();
            }

            return ccApp;
        }
    }
}
