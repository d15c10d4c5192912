/*
 * Keeps a list of EWS streaming subscription connections, each paired with the folders and work
 * items it watches, and turns item events on those folders into NotificationReceived events that
 * carry a work package. Connection events drive the lifecycle. A clean disconnect reopens the
 * connection. A disconnect with an error enters a retry loop that also catches up on missed
 * changes through SyncFolderItems. A subscription error drops the pair from the list. An
 * unauthorized failure on reopen refreshes OAuth credentials on the pair's service before one more
 * open attempt. The shared list is guarded by locking on itself and each connection by locking on
 * the connection object, while refreshes are serialized through a separate lock object.
 */
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using OutlookSyncDb.Log;
using OutlookSyncDb.Common;
using OutlookSyncDb.Ews;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.LiveSync
{

    /// <summary>
    /// Hosts a subscription to push notifications sent from the server.
    /// </summary>
    public partial class NotificationSubscriber
    {

        #region Private Fields

        /// <summary>
        /// Shared by the event handlers, DisconnectAll and the refresh path; every shown read or
        /// removal happens under lock on this list itself, except the lookup in
        /// RefreshOAuthAndReconnectIfNeeded.
        /// </summary>
        private readonly List<SubscriptionConnectionPair> allSubscriptionConnectionPairList;

        /// <summary>
        /// Supplies the verbose logging switch and the number of seconds the reconnect loop sleeps
        /// between attempts.
        /// </summary>
        private readonly ServiceSettings settings;

        /// <summary>
        /// Used only with Monitor.TryEnter, so an overlapping refresh call returns false at once
        /// instead of waiting.
        /// </summary>
        private object refreshLockObject = new object();

        #endregion

        #region Constructor

        public NotificationSubscriber(ServiceSettings settings)
        {
            this.settings = settings;
            this.allSubscriptionConnectionPairList = new List<SubscriptionConnectionPair>();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Occurs when a notification has been sent from the server.
        /// </summary>
        public event EventHandler<NotificationReceivedEventArgs> NotificationReceived;

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true only when the connection is tracked and reports zero current subscriptions,
        /// in which case its pair is removed. A null CurrentSubscriptions keeps the pair. Any
        /// exception is logged and yields false, so callers go on to reopen the connection.
        /// </summary>
        private bool removePairIfHasNoSubscripton(StreamingSubscriptionConnection connection)
        {
            bool removed = false;
            try
            {
                lock (this.allSubscriptionConnectionPairList)
                {
                    var pair = this.allSubscriptionConnectionPairList.FirstOrDefault(x => x.Connection == connection);
                    if (pair != null && connection.CurrentSubscriptions != null && connection.CurrentSubscriptions.Count() < 1)
                    {
                        removed = true;
                        LogWriter.Write(Properties.Resources.LiveSyncNoSubcriptionForConnectionErrorMessage, EventIdType.LiveSyncNoSubcriptionForConnectionError);
                        this.allSubscriptionConnectionPairList.Remove(pair);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Write(Properties.Resources.LiveSyncGeneralErrorMessage, ex, EventIdType.LiveSyncGeneralError);
            }
            return removed;
        }

        /// <summary>
        /// Repeats passes until one finishes without an exception, sleeping between failed passes,
        /// which blocks the calling event thread meanwhile. A pass also counts as done when the
        /// pair is no longer tracked, has no subscriptions left, or the connection is already open.
        /// </summary>
        private void reconnectOnErrorIfNeeded(StreamingSubscriptionConnection connection)
        {
            Boolean reconnected = false;
            do
            {
                // Reset on each pass so the error log names the profile of the current attempt, or
                // an empty name if the lookup itself failed.
                string profileName = string.Empty;

                try
                {
                    bool removed = false;
                    SubscriptionConnectionPair pair = null;
                    lock (this.allSubscriptionConnectionPairList)
                    {
                        pair = this.allSubscriptionConnectionPairList.FirstOrDefault(x => x.Connection == connection);
                        if (pair != null)
                        {
                            // Only the first work item's profile is logged. If that list is empty,
                            // this access throws and the outer catch waits and retries.
                            profileName = pair.SubscribePropertiesList.FirstOrDefault().MainWorkItem.ProfileName;
                        }
                        else
                        {
                            removed = true;
                        }
                    }


                    // An untracked or subscription-less connection is not reopened, yet the pass
                    // still sets reconnected and ends the loop.
                    if (!removed && !removePairIfHasNoSubscripton(connection))
                    {

                        // The same per-connection lock is taken by the disconnect handler, the
                        // OAuth refresh and unsubscribeAndClose, so opening and closing never
                        // interleave. The nested lock taken inside the OAuth refresh is reentrant
                        // on this thread.
                        lock (connection)
                        {
                            if (!connection.IsOpen)
                            {
                                try
                                {
                                    connection.Open();
                                }
                                catch (ServiceRequestException requestEx)
                                {
                                    // Only ServiceRequestException gets the credential refresh. If
                                    // the connection is still closed afterwards, the rethrow sends
                                    // control to the outer catch, which sleeps and tries again.
                                    RefreshOAuthAndReconnectIfNeeded(connection, requestEx);
                                    if (!connection.IsOpen)
                                    {
                                        throw;
                                    }
                                }

                                //------------------------------------
                                // Exchange recommendation: Use SyncFolderItems to get changes after the connection is closed.
                                //------------------------------------
                                LogWriter.Write(Properties.Resources.LiveSyncReconnectMessage, EventIdType.LiveSyncReconnect,
                                        new NameValuePair("Profil_1", profileName));

                                // Get changes that happened while the connection was closed.
                                foreach (var pairItem in pair.SubscribePropertiesList)
                                {
                                    // Catch-up runs only in a pass that actually reopened the
                                    // connection. For each watched folder of a profile that is
                                    // already synchronized, SyncFolderItems asks for at most one
                                    // change since the profile's ICS state. Any change raises a
                                    // notification tagged "Init-Sync-Reconnect".
                                    Profile profile = Profile.LoadProfile(pairItem.MainWorkItem.ProfileName);
                                    if (profile.GetIsAlreadySynchronized()
                                        && pair.Subscription.Service.SyncFolderItems(pairItem.FolderId, PropertySet.IdOnly, null, 1, SyncFolderItemsScope.NormalItems, profile.GetIcsParameter()).Count > 0)
                                    {
                                        OnNotificationReceived(new NotificationReceivedEventArgs()
                                        {
                                            WorkItem = WorkPackage.GetWorkPackage(pairItem.MainWorkItem, "Init-Sync-Reconnect")
                                        });
                                    }

                                }
                            }
                        }
                    }
                    reconnected = true;
                }
                catch (Exception ex)
                {
                    // The wait is in seconds and is multiplied to milliseconds for Sleep, so a
                    // setting of 30 pauses the thread for 30000 ms.
                    LogWriter.Write(string.Format(Properties.Resources.LiveSyncReconnectError, settings.SecondsWaitOnErrorReconnect), ex, EventIdType.LiveSyncReconnectError,
                        new NameValuePair("Profil_1", profileName));
                    //-------------------------------
                    //Wait as long as service setting says and reconnect until connected
                    //-------------------------------
                    System.Threading.Thread.Sleep(settings.SecondsWaitOnErrorReconnect * 1000);
                }
            } while (reconnected == false);
        }

        // OAuth token may be outdated, so try to refresh the OAuth token and reconnect if not connected.
        private void RefreshOAuthAndReconnectIfNeeded(StreamingSubscriptionConnection connection, ServiceRequestException serviceEx)
        {
            // Acts only when the inner exception is a WebException with an HTTP 401 response and
            // the connection's pair uses OAuthCredentials. Otherwise nothing changes, and the
            // caller rethrows if the connection is still closed.
            var webEx = serviceEx.InnerException as WebException;
            if (webEx != null)
            {
                var httpResponse = webEx.Response as HttpWebResponse;
                if (httpResponse != null
                    && httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    var pair = allSubscriptionConnectionPairList
                        .FirstOrDefault(x => x.Connection == connection
                            && x.ExchangeService.Credentials is OAuthCredentials);

                    if (pair != null)
                    {
                        // Credentials are rebuilt from the first work item's Outlook connection
                        // data and applied to the pair's service through
                        // EwsConnector.SetCredentials.
                        var outlookSessionProperties = pair.SubscribePropertiesList.First().MainWorkItem.OutlookConnection;
                        
                        ExchangeService exchangeService = pair.ExchangeService;
                        EwsConnector.SetCredentials(outlookSessionProperties, ref exchangeService);

                        lock (connection)
                        {
                            if (!connection.IsOpen)
                            {
                                // An exception from this second Open propagates out of the
                                // caller's catch block and reaches its outer handler in place of
                                // the original error.
                                connection.Open();
                            }
                        }

                        // Logs the Id of the first current subscription; if there is none, First
                        // throws to the caller.
                        LogWriter.Write(OutlookSyncDb.Properties.Resources.IsConnected, OutlookSyncDb.Log.EventIdType.LiveSyncDisconnect,
                                new OutlookSyncDb.Log.NameValuePair("SubscriptionId", connection.CurrentSubscriptions.First().Id));
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the list entry, so later disconnect handling finds the connection untracked
        /// and does not reopen it. Handlers stay attached and the connection is not closed here.
        /// </summary>
        private void connection_OnSubscriptionError(object sender, SubscriptionErrorEventArgs args)
        {
            StreamingSubscriptionConnection connection = (StreamingSubscriptionConnection)sender;
            // Subscription is null when the error concerns the connection as a whole rather than
            // one subscription.
            if (args.Subscription != null)
            {
                LogWriter.Write(Properties.Resources.LiveSyncSubcriptionErrorArgs, args.Exception, EventIdType.LiveSyncSubscriptionError, new NameValuePair("SubscriptionId", args.Subscription.Id));
            }
            else
            {
                LogWriter.Write(string.Format(Properties.Resources.LiveSyncSubcriptionErrorArgs2), args.Exception, EventIdType.LiveSyncSubscriptionError);
            }


            //--------------------------
            // reomove connection
            //--------------------------
            lock (this.allSubscriptionConnectionPairList)
            {
                var pair = this.allSubscriptionConnectionPairList.FirstOrDefault(x => x.Connection == connection);
                if (pair != null)
                {
                    this.allSubscriptionConnectionPairList.Remove(pair);
                }
            }
        }

        /// <summary>
        /// Handle disconnect event. Disconnect event occurs two minutes after last notification.
        /// </summary>
        private void connection_OnDisconnect(object sender, SubscriptionErrorEventArgs args)
        {
            StreamingSubscriptionConnection connection = (StreamingSubscriptionConnection)sender;
            try
            {
                // No exception means the connection reached its normal lifetime end. It is
                // reopened only if still tracked and still subscribed, and unlike the error path
                // no SyncFolderItems catch-up follows.
                if (args.Exception == null)
                {
                    bool tracked;
                    lock (this.allSubscriptionConnectionPairList)
                    {
                        tracked = this.allSubscriptionConnectionPairList.Any(x => x.Connection == connection);
                    }
                    if (tracked && !removePairIfHasNoSubscripton(connection))
                    {
                        lock (connection)
                        {
                            if (!connection.IsOpen)
                            {
                                try
                                {
                                    connection.Open();
                                }
                                catch (ServiceRequestException requestEx)
                                {
                                    RefreshOAuthAndReconnectIfNeeded(connection, requestEx);
                                    if (!connection.IsOpen)
                                    {
                                        throw;
                                    }
                                }
                            }
                        }

                        // With no current subscriptions, First throws, and the catch below hands
                        // the connection to the retry loop.
                        LogWriter.Write(Properties.Resources.IsConnected, EventIdType.LiveSyncDisconnect,
                                new NameValuePair("SubscriptionId", connection.CurrentSubscriptions.First().Id));

                    }
                }
                else
                {
                    // Error disconnects go straight to the blocking retry loop.
                    LogWriter.Write(Properties.Resources.ConnectionError, args.Exception, EventIdType.LiveSyncConnectionError);
                    //reconnect if needed
                    reconnectOnErrorIfNeeded(connection);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Write(Properties.Resources.ErrorReconnect, ex, EventIdType.LiveSyncGeneralError);

                // Any failure in the clean-disconnect path, including a failed reopen, also ends
                // in the retry loop.
                reconnectOnErrorIfNeeded(connection);
            }
        }

        /// <summary>
        /// Only ItemEvents are processed, and other event kinds are skipped. Each item event raises
        /// one notification for every watched work item whose folder matches, across all pairs, so
        /// two profiles watching the same folder yield two notifications. Handlers run while the
        /// list lock is held. An exception stops the rest of the batch and is logged.
        /// </summary>
        private void connection_OnNotificationEvent(Object sender, NotificationEventArgs args)
        {
            try
            {
                foreach (var evt in args.Events)
                {
                    var itemEvent = evt as ItemEvent;
                    if (itemEvent != null)
                    {
                        if (settings.VerboseLogging)
                        {
                            LogWriter.Write(Properties.Resources.OnNotificationEventRaised, EventIdType.LiveSyncOnNotificationEvent, new NameValuePair("ItemId", itemEvent.ItemId), new NameValuePair("FolderId", itemEvent.ParentFolderId), new NameValuePair("OldFolderId", itemEvent.OldParentFolderId), new NameValuePair("EventType", itemEvent.EventType), new NameValuePair("DateTime", itemEvent.TimeStamp));
                        }

                        lock (allSubscriptionConnectionPairList)
                        {
                            // OldParentFolderId is null for events that are not moves, and the
                            // null-conditional then makes that comparison false.
                            foreach (var workPair in allSubscriptionConnectionPairList
                                .SelectMany(x => x.SubscribePropertiesList)
                                .Where(x => x.FolderId.UniqueId == itemEvent.ParentFolderId.UniqueId
                                    // also work in the case a folder has been moved
                                    || x.FolderId.UniqueId == itemEvent.OldParentFolderId?.UniqueId))
                            {
                                // The work package is tagged with the Id of the subscription that
                                // delivered the event.
                                OnNotificationReceived(new NotificationReceivedEventArgs()
                                {
                                    WorkItem = WorkPackage.GetWorkPackage(workPair.MainWorkItem, args.Subscription.Id)
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Write(Properties.Resources.ErrorNotificationEvents, ex, EventIdType.LiveSyncGeneralError);
            }
        }

        /// <summary>
        /// Raises the event synchronously on the calling thread and does nothing when no handler is
        /// attached.
        /// </summary>
        protected void OnNotificationReceived(NotificationReceivedEventArgs e)
        {
            if (NotificationReceived != null)
            {
                NotificationReceived(this, e);
            }
        }

        /// <summary>
        /// Handlers are detached before closing, so a disconnect raised by the close does not start
        /// a reopen. The pair is not removed from the list. Any exception skips the remaining
        /// unsubscribes and the close, and is logged as a warning.
        /// </summary>
        private void unsubscribeAndClose(SubscriptionConnectionPair subscriptionConnectionPair)
        {
            try
            {
                LogWriter.Write(Properties.Resources.ConnectionClosed, EventIdType.LiveSyncUnsubscribe, new NameValuePair("Profile", getProfileNames(subscriptionConnectionPair.SubscribePropertiesList)));
                subscriptionConnectionPair.Connection.OnNotificationEvent -= connection_OnNotificationEvent;
                subscriptionConnectionPair.Connection.OnDisconnect -= connection_OnDisconnect;
                subscriptionConnectionPair.Connection.OnSubscriptionError -= connection_OnSubscriptionError;
                foreach (StreamingSubscription subscription in subscriptionConnectionPair.Connection.CurrentSubscriptions)
                {
                    subscription.Unsubscribe();
                }
                lock (subscriptionConnectionPair.Connection)
                {
                    if (subscriptionConnectionPair.Connection.IsOpen)
                    {
                        subscriptionConnectionPair.Connection.Close();
                    }
                }


            }
            catch (Exception ex)
            {
                //------------------------------------
                // Following error is thrown on OnDisconnect and is probably not that important! CurrentSubscriptions are empty and every 'subscription.Unsubscribe()' will throw
                // System.InvalidOperationException
                //------------------------------------
                LogWriter.Write(Properties.Resources.ErrorClosingConnection, ex, EventIdType.LiveSyncUnsubscribeWarning);
            }
        }

        #endregion

        /// <summary>
        /// Simple locking around the actual refresh.
        /// Only a single refresh is allowed at a time. 
        /// </summary>
        public bool TryRefreshSubscriptions()
        {
            // TryEnter without a timeout never blocks. The lock is released in finally, even when
            // refreshSubscriptions throws, and the exception still reaches the caller.
            if (Monitor.TryEnter(refreshLockObject))
            {
                try
                {
                    refreshSubscriptions();
                }
                finally
                {
                    Monitor.Exit(refreshLockObject);
                }
                return true;
            };
            return false;
        }

        /// <summary>
        /// Joins the profile names with ", ", so profiles A and B give "A, B", and an empty
        /// sequence gives an empty string. No separator is added while the accumulated text is
        /// still empty, so a null or empty first name is simply skipped over.
        /// </summary>
        private static string getProfileNames(IEnumerable<FolderIdWorkItem> workPairs)
        {
            var names = string.Empty;
            foreach (var workPair in workPairs)
            {
                if (!String.IsNullOrEmpty(names))
                    names += ", ";

                names += workPair.MainWorkItem.ProfileName;
            }
            return names;
        }

        public void DisconnectAll()
        {
            List<SubscriptionConnectionPair> pairs;
            lock (this.allSubscriptionConnectionPairList)
            {
                // A snapshot is taken so the slow unsubscribe and close calls run without holding
                // the list lock. The list itself is left unchanged.
                pairs = this.allSubscriptionConnectionPairList.ToList();
            }
            // Parallel.ForEach returns only after every pair has been processed.
            Parallel.ForEach(pairs,
                subscriptionConnectionPair =>
                {
                    unsubscribeAndClose(subscriptionConnectionPair);
                });

        }
    }

    /// <summary>
    /// Bundles one subscription with its connection, the folder and work item list it serves, its
    /// grouping key and the ExchangeService it was created with. All properties are set only by the
    /// constructor.
    /// </summary>
    public class SubscriptionConnectionPair
    {

        public StreamingSubscription Subscription { get; private set; }

        public StreamingSubscriptionConnection Connection { get; private set; }

        public List<FolderIdWorkItem> SubscribePropertiesList { get; private set; }

        public string GroupingKey { get; private set; }

        public ExchangeService ExchangeService { get; private set; }

        /// <summary>
        /// Lowercases with the current culture and trims. Null or empty input is returned
        /// unchanged.
        /// </summary>
        private static string getCleanText(string text)
        {
            if (!String.IsNullOrEmpty(text))
            {
                return text.ToLower()
                    .Trim();
            }
            return text;
        }

        /// <summary>
        /// Builds "impersonation|credentials", using "#" for an unused part. For example,
        /// impersonation on with " MailboxA " and explicit credentials with user "Svc" and domain
        /// "CORP" give "mailboxa|svc\corp". Without impersonation and with a credentials type other
        /// than OAuth or explicit, the result is "#|#". The OAuth account id is used verbatim,
        /// without lowercasing or trimming.
        /// </summary>
        public static string GetConnectionGroupingKey(bool useImpersonation, string impersonationId, EwsCredentialsType ewsCredentialsType, string userName, string domain, string oAuthAccountId)
        {
            var composite = "{0}|{1}";
            var impersonationConnection = useImpersonation ? getCleanText(impersonationId) : "#";
            string credentialsConnection;
            switch (ewsCredentialsType)
            {
                case EwsCredentialsType.OAuthAccount:
                    credentialsConnection = oAuthAccountId;
                    break;
                case EwsCredentialsType.ExplicitCredentials:
                    credentialsConnection = getCleanText(String.Format("{0}\\{1}", userName, domain));
                    break;
                default:
                    credentialsConnection = "#";
                    break;
            }

            return String.Format(composite, impersonationConnection, credentialsConnection);
        }

        /// <summary>
        /// Stores the given references as they are, and the work item list is shared with the
        /// caller rather than copied.
        /// </summary>
        public SubscriptionConnectionPair(StreamingSubscription subscription, StreamingSubscriptionConnection connection, List<FolderIdWorkItem> subscribePropertiesList, string groupingKey, ExchangeService exchangeService)
        {
            this.Subscription = subscription;
            this.Connection = connection;
            this.SubscribePropertiesList = subscribePropertiesList;
            this.GroupingKey = groupingKey;
            this.ExchangeService = exchangeService;
        }
    }


}
