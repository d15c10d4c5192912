// Stand-in for MSAL (Microsoft.Identity.Client): the public client application (accounts signed in through the
// stand-in's sign-in window, kept in its user token cache) and the confidential client application (app-only tokens
// for a client id with a secret or certificate), with their builders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace Microsoft.Identity.Client
{
    public interface IPublicClientApplication
    {
        ITokenCache UserTokenCache { get; }

        Task<IEnumerable<IAccount>> GetAccountsAsync();

        Task<IAccount> GetAccountAsync(string identifier);

        Task RemoveAsync(IAccount account);

        AcquireTokenInteractiveParameterBuilder AcquireTokenInteractive(IEnumerable<string> scopes);

        AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, IAccount account);

        AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, string loginHint);
    }

    public interface IConfidentialClientApplication
    {
        AcquireTokenForClientParameterBuilder AcquireTokenForClient(IEnumerable<string> scopes);
    }

    public sealed class PublicClientApplicationBuilder
    {
        /// <summary>The stand-in knows no app registrations: any client id is taken.</summary>
        public static PublicClientApplicationBuilder Create(string clientId) => new PublicClientApplicationBuilder();

        /// <summary>The stand-in's window answers in-process; there is no redirect to make.</summary>
        public PublicClientApplicationBuilder WithDefaultRedirectUri() => this;

        public IPublicClientApplication Build() => new PublicClientApplication();
    }

    public sealed class ConfidentialClientApplicationBuilder
    {
        /// <summary>The stand-in knows no app registrations to check a client id, secret or certificate against: all are taken as given.</summary>
        public static ConfidentialClientApplicationBuilder Create(string clientId) => new ConfidentialClientApplicationBuilder();

        public ConfidentialClientApplicationBuilder WithClientSecret(string clientSecret) => this;

        public ConfidentialClientApplicationBuilder WithCertificate(X509Certificate2 certificate) => this;

        public ConfidentialClientApplicationBuilder WithTenantId(string tenantId) => this;

        public IConfidentialClientApplication Build() => new ConfidentialClientApplication();
    }

    internal sealed class PublicClientApplication : IPublicClientApplication
    {
        private readonly TokenCache cache = new TokenCache();

        public ITokenCache UserTokenCache => cache;

        public Task<IEnumerable<IAccount>> GetAccountsAsync()
            => Task.FromResult(cache.Access(false, accounts => accounts.Values.Select(x => (IAccount)x.ToAccount()).ToList().AsEnumerable()));

        public Task<IAccount> GetAccountAsync(string identifier)
            => Task.FromResult(cache.Access(false, accounts => (IAccount)(identifier != null && accounts.TryGetValue(identifier, out var entry) ? entry.ToAccount() : null)));

        public Task RemoveAsync(IAccount account)
            => Task.FromResult(cache.Access(true, accounts => account != null && accounts.Remove(account.HomeAccountId.Identifier)));

        public AcquireTokenInteractiveParameterBuilder AcquireTokenInteractive(IEnumerable<string> scopes) => new AcquireTokenInteractiveParameterBuilder(this, scopes);

        public AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, IAccount account)
            => new AcquireTokenSilentParameterBuilder(this, accounts => account != null && accounts.TryGetValue(account.HomeAccountId.Identifier, out var entry) ? entry : null);

        public AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, string loginHint)
            => new AcquireTokenSilentParameterBuilder(this, accounts => accounts.Values.FirstOrDefault(x => string.Equals(x.Username, loginHint, StringComparison.OrdinalIgnoreCase)));

        /// <summary>
        /// Signs the account of that name in: it keeps its identifier when the cache knows it, else gets a new one, and
        /// gets a new access token either way.
        /// </summary>
        internal AuthenticationResult SignIn(string username)
        {
            return cache.Access(true, accounts =>
            {
                var entry = accounts.Values.FirstOrDefault(x => string.Equals(x.Username, username, StringComparison.OrdinalIgnoreCase))
                    ?? new CachedAccount { HomeAccountId = Guid.NewGuid().ToString(), Username = username };
                entry.AccessToken = NewToken();
                accounts[entry.HomeAccountId] = entry;
                return new AuthenticationResult(entry.AccessToken, entry.ToAccount());
            });
        }

        internal AuthenticationResult Silent(Func<IDictionary<string, CachedAccount>, CachedAccount> find)
        {
            return cache.Access(false, accounts =>
            {
                var entry = find(accounts);
                if (entry == null)
                    throw new MsalUiRequiredException("no_account_signed_in", "The account is not signed in with this application; sign it in interactively.");
                return new AuthenticationResult(entry.AccessToken, entry.ToAccount());
            });
        }

        internal static string NewToken()
        {
            var bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            return Convert.ToBase64String(bytes);
        }
    }

    internal sealed class ConfidentialClientApplication : IConfidentialClientApplication
    {
        public AcquireTokenForClientParameterBuilder AcquireTokenForClient(IEnumerable<string> scopes) => new AcquireTokenForClientParameterBuilder();
    }
}
