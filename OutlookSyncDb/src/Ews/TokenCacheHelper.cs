/*
 * Persists an MSAL token cache to a file encrypted with Windows DPAPI by hooking MSAL's
 * before-access and after-access callbacks. EnableSerialization must run first, because it sets
 * the file path and protection scope. Before each access the file is decrypted and merged in.
 * After an access that changed the cache, the cache is serialized, encrypted and written back.
 */
using Microsoft.Identity.Client;
using OutlookSyncDb.Shared;
using System.IO;
using System.Security.Cryptography;

namespace OutlookSyncDb.Ews
{
    public class TokenCacheHelper
    {
        DataProtectionScope dataProtectionScope;
        private string cacheFilePath;
        private string sharedFileName;
        private string fileName;
        /// <summary>
        /// Serializes file reads and writes among threads that use this instance; it does not
        /// coordinate separate processes.
        /// </summary>
        private readonly object fileLock = new object();

        public TokenCacheHelper(string fileName, string sharedFileName)
        {       
            this.fileName = fileName;
            this.sharedFileName = sharedFileName;
        }

        public void EnableSerialization(ITokenCache usertokenCache, bool sharedCache)
        {
            if (sharedCache)
            {
                cacheFilePath = Path.Combine(SharedConstants.CommonAppDataFolder, sharedFileName);
                // LocalMachine scope lets any account on this machine decrypt the shared file.
                // CurrentUser ties the file to the current Windows user.
                dataProtectionScope = DataProtectionScope.LocalMachine;
            }
            else
            {
                cacheFilePath = Path.Combine(SharedConstants.AppDataFolder, fileName);
                dataProtectionScope = DataProtectionScope.CurrentUser;
            }
            // Cache User token
            usertokenCache.SetBeforeAccess(BeforeAccessNotification);
            usertokenCache.SetAfterAccess(AfterAccessNotification);
        }
        
        public void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            lock (fileLock)
            {
                byte[] cache = null;

                if (File.Exists(cacheFilePath))
                {
                    cache = ProtectedData.Unprotect(
                        File.ReadAllBytes(cacheFilePath),
                        null,
                        dataProtectionScope);
                }

                // Passing false merges the file into the in-memory cache instead of clearing it
                // first. Only a JSON parse failure falls back to the older format.
                try { args.TokenCache.DeserializeMsalV3(cache, false); }
                catch (MsalClientException ex)
                {
                    if (ex.ErrorCode == "json_parse_failed")
                    {
                        // not readable in the current format, try the older one
                        args.TokenCache.DeserializeMsalV2(cache);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        // Triggered right after MSAL accessed the cache.
        public void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // if the access operation resulted in a cache update
            if (args.HasStateChanged)
            {
                // Writes always use the V3 format, so a file read as V2 is upgraded on the next
                // change.
                lock (fileLock)
                {
                    var directoryName = Path.GetDirectoryName(cacheFilePath);
                    if (!Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    
                    // reflect changes to the file
                    File.WriteAllBytes(cacheFilePath, ProtectedData.Protect(args.TokenCache.SerializeMsalV3(), null, dataProtectionScope));                  
                }
            }
        }
    }
}
