/*
 * Connects one sync profile to an Outlook folder through a Redemption RDO session and hands out
 * the items in that folder. The constructor resolves the target folder once and stores its store
 * ID, store kind and hexadecimal source key. It then picks the lookup route: source-key lookup
 * through the mailbox or public-folder store, or entry-ID lookup through the session.
 * GetOutlookItem, GetFolder and AddOutlookItem all reuse these cached values, so the profile's
 * folder settings are read at construction time only. The static members manage a shared main
 * session and garbage collection and are independent of any instance.
 */
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeWorker;
using Redemption;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace OutlookSyncDb.Rdo
{
    /// <summary>
    /// Redemption Connector to Outlook.
    /// Use each for only one Sync process!
    /// </summary>
    public class RdoConnector : Outlook.IOutlookConnector
    {
        RDOExchangePublicFoldersStore publicFolderStore;
        RDOExchangeMailboxStore mailboxStore;
        RDOSession session;
        Profile profile;
        bool isCacheMode;
        object openFlags;
        bool useSourceKey;
        string storeId;
        string folderSourceKey;
        StoreKind storeKind;

        /// <summary>
        /// Shared session created at most once by InitRdoMainSessionIfNeeded; it stays null if no
        /// profile uses the Rdo connector type or if creation throws.
        /// </summary>
        public static RDOSession MainSession;
        static readonly object mainSessionLock = new object();

        /// <summary>
        /// Returns 528 only when the profile's store is a primary mailbox, delegate mailbox or
        /// public folder store and the session is in cached mode; every other case returns 16.
        /// </summary>
        private int getOpenFlags()
        {
            if (profile.RdoFolder.StoreKind == StoreKind.skPrimaryExchangeMailbox
                || profile.RdoFolder.StoreKind == StoreKind.skDelegateExchangeMailbox
                || profile.RdoFolder.StoreKind == StoreKind.skPublicFolders)
            {
                if (this.isCacheMode)
                {
                    return 528;
                }
            }
            return 16;
        }

        /// <summary>
        /// Logs on a new session using the profile's connection settings and then runs the full
        /// constructor with it.
        /// </summary>
        public RdoConnector(Profile profile) : this(profile, GetSession(profile.OutlookConnection)) { }

        public RdoConnector(Profile profile, RDOSession session)
        {
            this.profile = profile;
            this.session = session;
            MapiUtils = RedemptionLoader.new_MAPIUtils();

            // The FolderId method copies the stored identifiers as they are. The other three
            // methods resolve the folder live and read its identifiers back. For the SubFolder
            // method, the subfolder is created when missing only if the profile has not been
            // synchronized yet. Any other method leaves storeId and folderSourceKey null.
            switch (profile.RdoFolder.FolderMethod)
            {
                case FolderResolveMethod.FolderId:
                    storeId = profile.RdoFolder.StoreId;
                    storeKind = profile.RdoFolder.StoreKind;
                    folderSourceKey = profile.RdoFolder.SourceKey;
                    break;
                case FolderResolveMethod.DefaultFolder:
                case FolderResolveMethod.SubFolder:
                case FolderResolveMethod.UseSharedFolder:
                    // This runs before the stores and useSourceKey are set below. That works
                    // because these three resolve paths in getFolder never touch the stores.
                    var folder = getFolder(!profile.GetIsAlreadySynchronized());
                    storeId = folder.StoreID;
                    storeKind = (StoreKind)folder.Store.StoreKind;
                    folderSourceKey = GetFolderSourceKey(folder);
                    break;
            }

            try
            {
                // The direct casts throw when the default store is not an Exchange mailbox or no
                // public folder store can be found. The catch then switches source-key lookup off,
                // so every item is fetched by entry ID.
                mailboxStore = (RDOExchangeMailboxStore)session.Stores.DefaultStore;
                publicFolderStore = (RDOExchangePublicFoldersStore)session.Stores.FindExchangePublicFoldersStore();
                // Source keys are used only when a key was found and the folder sits in the
                // primary mailbox or in public folders. A delegate mailbox always falls back to
                // entry IDs.
                useSourceKey = !string.IsNullOrEmpty(folderSourceKey) &&
                    (storeKind == StoreKind.skPrimaryExchangeMailbox
                        || storeKind == StoreKind.skPublicFolders);
            }
            catch (Exception)
            {
                useSourceKey = false;
            }

            // Any of the five cached Exchange modes counts as cache mode; online and non-Exchange
            // modes do not.
            if (session.ExchangeConnectionMode == rdoExchangeConnectionMode.olCachedConnectedDrizzle 
                || session.ExchangeConnectionMode == rdoExchangeConnectionMode.olCachedConnectedFull 
                || session.ExchangeConnectionMode == rdoExchangeConnectionMode.olCachedConnectedHeaders 
                || session.ExchangeConnectionMode == rdoExchangeConnectionMode.olCachedDisconnected 
                || session.ExchangeConnectionMode == rdoExchangeConnectionMode.olCachedOffline)
            {
                isCacheMode = true;
            }
            else
            {
                isCacheMode = false;
            }
            // Missing.Value leaves the optional flags argument unset in the later GetMessageFromID
            // and GetFolderFromID calls.
            openFlags = Missing.Value;
        }

        /// <summary>
        /// Schnittstelle
        /// Gibt an ob ein Exchange Server verwendet wird.
        /// </summary>
        public bool IsExchangeConnection
        {
            get
            {
                // True for every connection mode other than olNoExchange, cached modes included.
                if (this.session.ExchangeConnectionMode != rdoExchangeConnectionMode.olNoExchange)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Retrieves a session whether it is at least Exchange 2007
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public static bool IsExchangeVersion2007OrHigher(RDOSession session)
        {
            if (session.ExchangeConnectionMode != rdoExchangeConnectionMode.olNoExchange)
            {
                string version = session.ExchangeMailboxServerVersion;

                if (!string.IsNullOrEmpty(version))
                {
                    var versionParts = version.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    int major, minor;

                    if (versionParts.Length >= 3
                        && int.TryParse(versionParts[0], out major)
                        && int.TryParse(versionParts[1], out minor))
                    {
                        if (major > 8 || (major == 8 && minor >= 1))
                        { //Exchange 2007R2 or higher
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public MAPIUtils MapiUtils { get; private set; }

        public Profile Profile
        {
            get { return this.profile; }
        }

        public RDOSession Session
        {
            get { return this.session; }
        }

        public void Logoff()
        {
            this.session.Logoff();
        }

        /// <summary>
        /// Creates the main session if needed
        /// </summary>
        /// <param name="profiles"></param>
        public static void InitRdoMainSessionIfNeeded(IEnumerable<Profile> profiles)
        {
            try
            {
                // The lock keeps concurrent callers from creating two main sessions. Any exception
                // is swallowed, leaving MainSession as it was.
                lock (mainSessionLock)
                {
                    if (MainSession == null)
                    {
                        if (profiles.Any(x => x.OutlookConnection.OutlookConnectorType == global::OutlookSyncDb.Outlook.ConnectorType.Rdo))
                        { //only use RDO if at least one profile needs RDO
                            MainSession = RedemptionLoader.new_RDOSession();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static void CleanReferences(int count)
        {
            // IEEERemainder returns zero exactly for multiples of 100, so a collection runs at
            // counts 0, 100, 200 and so on. A count of 150 gives -50 and skips it.
            if (Math.IEEERemainder(count, 100) == 0)
            {
                System.GC.Collect();
            }
        }

        public static void CleanReferences()
        {
            System.GC.Collect();
        }

        /// <summary>
        /// Returns the hexadecimal representation of the SourceKey of the given folder.
        /// </summary>
        public static string GetFolderSourceKey(RDOFolder2 folder)
        {
            // Reads PR_SOURCE_KEY as a byte array and converts it to a hex string. A folder
            // without the property yields an empty string, which later disables source-key lookup.
            var sourceKey = folder[MAPITags.PR_SOURCE_KEY];

            if (sourceKey != null)
            {
                return new global::Redemption.MAPIUtils().HrArrayToString(sourceKey);
            }
            return string.Empty;
        }

        /// <summary>
        /// Schnittstelle
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public Outlook.IOutlookItem GetOutlookItem(IAnalysisItem item)
        {
            // An item without its own source key always takes the entry-ID route, even when the
            // folder supports source keys.
            if (useSourceKey && !string.IsNullOrEmpty(item.OutlookSourceKey))
            {
                // When useSourceKey is true, storeKind can only be the primary mailbox or public
                // folders, so the else branch means public folders.
                if (storeKind == StoreKind.skPrimaryExchangeMailbox)
                {
                    return new OutlookItem(mailboxStore.GetMessageFromSourceKey(folderSourceKey, item.OutlookSourceKey), profile, this);
                }
                else
                {
                    return new OutlookItem(publicFolderStore.GetMessageFromSourceKey(folderSourceKey, item.OutlookSourceKey), profile, this);
                }
            }
            return new OutlookItem(session.GetMessageFromID(item.OutlookItemEntryId, storeId, openFlags), profile, this);
        }

        /// <summary>
        /// Schnittstelle
        /// </summary>
        public RDOFolder2 GetFolder()
        {
            return getFolder(false);
        }

        /// <summary>
        /// Der Ordner in dem synchronisiert wird
        /// </summary>
        private RDOFolder2 getFolder(bool createSubfolder)
        {
            // For the FolderId method, the choice between mailbox and public store uses the
            // profile's store kind, which the constructor copied into storeKind for that same
            // method.
            switch (profile.RdoFolder.FolderMethod)
            {
                case FolderResolveMethod.FolderId:
                    if (useSourceKey)
                    {
                        if (profile.RdoFolder.StoreKind == StoreKind.skPrimaryExchangeMailbox)
                        {
                            return mailboxStore.GetFolderFromSourceKey(folderSourceKey) as RDOFolder2;
                        }
                        else
                        {
                            return publicFolderStore.GetFolderFromSourceKey(folderSourceKey) as RDOFolder2;
                        }
                    }
                    else
                    {
                        return session.GetFolderFromID(profile.RdoFolder.EntryId, storeId, openFlags) as RDOFolder2;
                    }
                case FolderResolveMethod.DefaultFolder:
                    return session.GetDefaultFolder(DefaultFolderTypeHelpers.GetRdoDefaultFolderType(profile.RdoFolder.DefaultFolder)) as RDOFolder2;
                case FolderResolveMethod.UseSharedFolder:
                    var resolvedName = session.AddressBook.ResolveName(profile.RdoFolder.ExchangeMailboxSharedResolved, false);
                    return session.GetSharedDefaultFolder(resolvedName, DefaultFolderTypeHelpers.GetRdoDefaultFolderType(profile.RdoFolder.DefaultFolder)) as RDOFolder2;
                case FolderResolveMethod.SubFolder:
                    var rdoFolder = session.GetDefaultFolder(DefaultFolderTypeHelpers.GetRdoDefaultFolderType(profile.RdoFolder.DefaultFolder));
                    // A blank subfolder name means the default folder itself is the target.
                    if (!string.IsNullOrWhiteSpace(profile.RdoFolder.SubFolderNameResolved))
                    {
                        RDOFolder2 subFolder = null;
                        foreach (RDOFolder f in rdoFolder.Folders)
                        {
                            // Matches only direct children of the default folder,
                            // case-insensitively, and keeps the first match.
                            if (string.Compare(f.Name, profile.RdoFolder.SubFolderNameResolved, true) == 0)
                            {
                                subFolder = f as RDOFolder2; break;
                            }
                        }

                        // When no matching subfolder exists and creation is not allowed, null is
                        // returned to the caller.
                        if (subFolder == null & createSubfolder)
                        {
                            var name = profile.RdoFolder.SubFolderNameResolved;
                            return session.GetDefaultFolder(DefaultFolderTypeHelpers.GetRdoDefaultFolderType(profile.RdoFolder.DefaultFolder)).Folders.Add(name) as RDOFolder2;
                        }
                        else
                        {
                            return subFolder;
                        }
                    }
                    else
                    {
                        return rdoFolder as RDOFolder2;
                    }
                default:
                    return null;
            }
        }

        public static RDOSession GetSession(OutlookSessionProperties outlookConnectionProperties)
        {
            var session = RedemptionLoader.new_RDOSession();

            // A logon method other than these three returns the session without logging on.
            switch (outlookConnectionProperties.Logon)
            {
                case global::OutlookSyncDb.Outlook.LogonMethod.OutlookDefaultLogon:
                    session.Logon(Missing.Value, Missing.Value, false, true);
                    break;
                case global::OutlookSyncDb.Outlook.LogonMethod.OutlookProfileLogon:
                    session.Logon(outlookConnectionProperties.OutlookProfileNameResolved, Missing.Value, false, true);
                    break;
                case global::OutlookSyncDb.Outlook.LogonMethod.ExchangeMailboxLogon:
                    session.LogonExchangeMailbox(outlookConnectionProperties.ExchangeMailboxResolved, outlookConnectionProperties.ExchangeServerNameResolved);
                    break;
            }

            return session;
        }

        /// <summary>
        /// Lazily resolved target folder, reused by every later AddOutlookItem call on this
        /// connector.
        /// </summary>
        RDOFolder2 folder;

        public Outlook.IOutlookItem AddOutlookItem(string messageClass)
        {
            if (folder == null)
            {
                folder = GetFolder();
            }

            // The new item's type comes from the profile's DefaultItemType setting.
            return new OutlookItem(folder.Items.Add(profile.RdoFolder.DefaultItemType), profile, this);
        }
    }
}
