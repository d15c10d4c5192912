/*
 * Writes an encrypted token cache holding one signed-in account, then checks that
 * EwsConnector.SetCredentials gives an EWS service OAuth credentials for that account and throws
 * for any other.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeProfile;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// Sign-in (OAuth) of an EWS connection: the account is looked up in the token cache that the program's
    /// TokenCacheHelper keeps, and its token is taken silently.
    /// </summary>
    [Collection("Program state")]
    public class OAuthTests
    {
        [Fact]
        public void SignedInAccountGetsItsTokenSilentlyAndAnotherIsRefused()
        {
            // The cache file and its protection scope go together: the common folder with
            // LocalMachine scope under common settings, otherwise the per-user folder with
            // CurrentUser scope.
            var cacheFile = AppSettings.UseCommonSettings ? Path.Combine(SharedConstants.CommonAppDataFolder, "SharedOAuthTokenCache.bin") : Path.Combine(SharedConstants.AppDataFolder, "OAuthTokenCache.bin");
            var scope = AppSettings.UseCommonSettings ? DataProtectionScope.LocalMachine : DataProtectionScope.CurrentUser;
            // An existing cache is kept here and restored in finally; if there was none, the
            // test's file is deleted.
            var oldCache = File.Exists(cacheFile) ? File.ReadAllBytes(cacheFile) : null;
            try
            {
                // Ada signed in earlier: her account and token in the cache file as the sign-in left them.
                Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
                var cache = "[{\"AccessToken\":\"token-of-ada\",\"HomeAccountId\":\"id-of-ada\",\"Username\":\"ada@example.org\"}]";
                // The JSON is encrypted with DPAPI, no entropy, in the same scope the cache is
                // read with.
                File.WriteAllBytes(cacheFile, ProtectedData.Protect(Encoding.UTF8.GetBytes(cache), null, scope));

                var connection = new OutlookSessionProperties { EwsCredentialsType = EwsCredentialsType.ExplicitCredentials, EwsUsername = EwsConnector.OAuthUserPrefix + " ADA@example.org" };
                var service = new ExchangeService();
                EwsConnector.SetCredentials(connection, ref service);
                Assert.IsType<OAuthCredentials>(service.Credentials);

                connection.EwsUsername = EwsConnector.OAuthUserPrefix + "bob@example.org";
                // An account missing from the cache makes SetCredentials throw a plain Exception
                // with the NoOAuthAccountFindError text.
                var refused = Assert.Throws<Exception>(() => EwsConnector.SetCredentials(connection, ref service));
                Assert.Equal(Resources.NoOAuthAccountFindError, refused.Message);
            }
            finally
            {
                if (oldCache != null)
                    File.WriteAllBytes(cacheFile, oldCache);
                else
                    File.Delete(cacheFile);
            }
        }
    }
}
