// Stand-in for MSAL (Microsoft.Identity.Client): the token cache of a public client application, the signed-in
// accounts with their access tokens. Each access runs between the before- and after-access callbacks, through which
// the caller reads and writes the cache's serialized form (JSON, one form of the stand-in's own for V3 and V2), so
// that the accounts outlast the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Microsoft.Identity.Client
{
    public delegate void TokenCacheCallback(TokenCacheNotificationArgs args);

    public interface ITokenCache
    {
        void SetBeforeAccess(TokenCacheCallback beforeAccess);

        void SetAfterAccess(TokenCacheCallback afterAccess);
    }

    public interface ITokenCacheSerializer
    {
        byte[] SerializeMsalV3();

        void DeserializeMsalV3(byte[] msalV3State, bool shouldClearExistingCache = false);

        void DeserializeMsalV2(byte[] msalV2State);
    }

    public sealed class TokenCacheNotificationArgs
    {
        internal TokenCacheNotificationArgs(ITokenCacheSerializer tokenCache)
        {
            TokenCache = tokenCache;
        }

        public ITokenCacheSerializer TokenCache { get; }

        /// <summary>True in the after-access callback when the access changed the cache.</summary>
        public bool HasStateChanged { get; internal set; }
    }

    [DataContract]
    internal sealed class CachedAccount
    {
        [DataMember]
        public string HomeAccountId { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string AccessToken { get; set; }

        internal IAccount ToAccount() => new Account(HomeAccountId, Username);
    }

    internal sealed class TokenCache : ITokenCache, ITokenCacheSerializer
    {
        private static readonly DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(List<CachedAccount>));
        private readonly Dictionary<string, CachedAccount> accounts = new Dictionary<string, CachedAccount>();
        private TokenCacheCallback beforeAccess;
        private TokenCacheCallback afterAccess;

        public void SetBeforeAccess(TokenCacheCallback beforeAccess) => this.beforeAccess = beforeAccess;

        public void SetAfterAccess(TokenCacheCallback afterAccess) => this.afterAccess = afterAccess;

        /// <summary>Runs one access to the accounts between the callbacks; a change is reported to the after-access one.</summary>
        internal T Access<T>(bool changes, Func<IDictionary<string, CachedAccount>, T> access)
        {
            lock (accounts)
            {
                var args = new TokenCacheNotificationArgs(this);
                beforeAccess?.Invoke(args);
                var result = access(accounts);
                args.HasStateChanged = changes;
                afterAccess?.Invoke(args);
                return result;
            }
        }

        public byte[] SerializeMsalV3()
        {
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, accounts.Values.ToList());
                return stream.ToArray();
            }
        }

        /// <summary>Merges the accounts of the serialized form into the cache (after clearing it if asked); no data is an empty cache.</summary>
        public void DeserializeMsalV3(byte[] msalV3State, bool shouldClearExistingCache = false)
        {
            if (shouldClearExistingCache)
                accounts.Clear();
            if (msalV3State == null || msalV3State.Length == 0)
                return;
            List<CachedAccount> read;
            try
            {
                using (var stream = new MemoryStream(msalV3State))
                    read = (List<CachedAccount>)serializer.ReadObject(stream);
            }
            catch (SerializationException ex)
            {
                throw new MsalClientException("json_parse_failed", "The token cache could not be read: " + ex.Message);
            }
            foreach (var account in read)
                accounts[account.HomeAccountId] = account;
        }

        public void DeserializeMsalV2(byte[] msalV2State) => DeserializeMsalV3(msalV2State);
    }
}
