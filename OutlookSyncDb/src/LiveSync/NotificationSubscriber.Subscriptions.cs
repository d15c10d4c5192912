/*
 * Groups the enabled EWS live-sync profiles by a key built from their impersonation and credential
 * settings, then reconciles the shared allSubscriptionConnectionPairList with those groups. Pairs
 * whose group has no profile left are removed and closed; each group goes to subscribeGroup, which
 * resolves each profile's folder, keeps an open pair whose profile and folder set is unchanged,
 * and otherwise replaces it with one streaming subscription over all the group's distinct folders.
 * After a new connection opens, or for a kept pair when settings force it, raiseInitSyncIfNeeded
 * raises notifications so changes made while unsubscribed get synchronised. The list is locked
 * only for copying, adding and removing; EWS calls run outside that lock.
 */
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using OutlookSyncDb.Log;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.LiveSync
{
    /// <summary>
    /// Subscribing part: one streaming subscription (and connection) per group of live-sync profiles that share
    /// their EWS credentials and impersonation.
    /// </summary>
    public partial class NotificationSubscriber
    {
        #region Private Methods

        /// <summary>
        /// Reads the live-sync profiles and brings the subscriptions in line with them: a group whose folders are
        /// unchanged and whose connection is open is kept, a changed or broken group is subscribed anew, a group
        /// that no longer has a profile is unsubscribed and closed.
        /// </summary>
        private void refreshSubscriptions()
        {
            var groups = new Dictionary<string, List<Profile>>();
            // With live sync switched off, groups stays empty and every existing pair is closed
            // below.
            if (settings.LiveSyncActivated)
            {
                foreach (var profile in Profile.GetProfileList(true, false, false).Where(isLiveSyncProfile))
                {
                    var connection = profile.OutlookConnection;
                    // Profiles giving equal values for these six settings fall into one group and
                    // share one service and connection.
                    var groupingKey = SubscriptionConnectionPair.GetConnectionGroupingKey(connection.EwsUseImpersonation, connection.EwsImpersonationIdResolved,
                        connection.EwsCredentialsType, connection.EwsUsernameResolved, connection.EwsDomainResolved, connection.EwsOAuthAccountId);
                    if (!groups.TryGetValue(groupingKey, out var groupProfiles))
                    {
                        groupProfiles = new List<Profile>();
                        groups.Add(groupingKey, groupProfiles);
                    }
                    groupProfiles.Add(profile);
                }
            }

            List<SubscriptionConnectionPair> existingPairs;
            lock (this.allSubscriptionConnectionPairList)
            {
                // A snapshot, so the loops below can remove pairs and make EWS calls without
                // holding the list's lock.
                existingPairs = this.allSubscriptionConnectionPairList.ToList();
            }

            // Groups that are gone.
            foreach (var pair in existingPairs.Where(x => !groups.ContainsKey(x.GroupingKey)))
            {
                // Closed before any new subscription is made.
                removeAndClose(pair);
            }

            foreach (var group in groups)
            {
                // A failure in one group is logged with all its profile names and does not stop
                // the other groups.
                try
                {
                    subscribeGroup(group.Key, group.Value, existingPairs.FirstOrDefault(x => x.GroupingKey == group.Key));
                }
                catch (Exception ex)
                {
                    LogWriter.Write(Properties.Resources.LiveSyncGeneralErrorMessage, ex, EventIdType.LiveSyncGeneralError,
                        new NameValuePair("Profile", string.Join(", ", group.Value.Select(x => x.ProfileName))));
                }
            }
        }

        private static bool isLiveSyncProfile(Profile profile)
        {
            // Only enabled EWS profiles with live sync on qualify, and among dynamic profiles only
            // children that are not deactivated.
            return profile.LiveSync
                && profile.Enabled
                && profile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews
                // a dynamic parent is synchronised through its children
                && profile.DynamicProfileSettings.Type != DynamicProfileType.Parent
                && !(profile.DynamicProfileSettings.Type == DynamicProfileType.Child && profile.DynamicProfileSettings.IsDeactivated);
        }

        private void subscribeGroup(string groupingKey, List<Profile> profiles, SubscriptionConnectionPair existingPair)
        {
            // Built from the first profile; every profile in the group shares the settings that
            // make up the grouping key.
            var service = EwsConnector.GetService(profiles.First().OutlookConnection);
            var workItems = new List<FolderIdWorkItem>();
            foreach (var profile in profiles)
            {
                // A profile whose folder cannot be resolved is logged and left out; the rest of
                // the group is still subscribed.
                try
                {
                    workItems.Add(FolderIdWorkItem.GetFolderIdWorkItem(profile, service));
                }
                catch (Exception ex)
                {
                    LogWriter.Write(Properties.Resources.LiveSyncGeneralErrorMessage, ex, EventIdType.LiveSyncGeneralError,
                        new NameValuePair("Profile", profile.ProfileName));
                }
            }

            if (existingPair != null)
            {
                // Keep the connection if it still serves the same profiles and folders.
                if (existingPair.Connection.IsOpen && getWorkKeys(existingPair.SubscribePropertiesList).SetEquals(getWorkKeys(workItems)))
                {
                    // A kept pair had its initial check when it was opened, so only a forced
                    // synchronisation is raised now.
                    raiseInitSyncIfNeeded(existingPair.Subscription.Service, workItems, true);
                    return;
                }
                removeAndClose(existingPair);
            }

            // No folder could be resolved: nothing is subscribed, and any old pair has already
            // been closed.
            if (workItems.Count < 1)
            {
                return;
            }

            // Duplicates by UniqueId are dropped, so two profiles on one folder give a single
            // subscribed folder while workItems keeps both.
            var subscription = service.SubscribeToStreamingNotifications(workItems.Select(x => x.FolderId).Distinct(new FolderIdComparer()),
                EventType.NewMail, EventType.Created, EventType.Deleted, EventType.Modified, EventType.Moved, EventType.Copied);
            // The lifetime in minutes is clamped to 1..30: 0 becomes 1, 45 becomes 30, 10 stays
            // 10.
            var connection = new StreamingSubscriptionConnection(service, Math.Min(30, Math.Max(1, settings.MinutesConnectionLivetime)));
            connection.AddSubscription(subscription);
            connection.OnNotificationEvent += connection_OnNotificationEvent;
            connection.OnSubscriptionError += connection_OnSubscriptionError;
            connection.OnDisconnect += connection_OnDisconnect;

            var pair = new SubscriptionConnectionPair(subscription, connection, workItems, groupingKey, service);
            lock (this.allSubscriptionConnectionPairList)
            {
                // Added before Open, so the catch below and the not-open branch can take it out
                // again through removeAndClose.
                this.allSubscriptionConnectionPairList.Add(pair);
            }

            try
            {
                lock (connection)
                {
                    try
                    {
                        // A ServiceRequestException goes to RefreshOAuthAndReconnectIfNeeded; any
                        // other exception, or one that method throws, reaches the outer catch.
                        connection.Open();
                    }
                    catch (ServiceRequestException requestEx)
                    {
                        RefreshOAuthAndReconnectIfNeeded(connection, requestEx);
                    }
                }
            }
            catch
            {
                // The pair is dropped and the exception rethrown, so refreshSubscriptions logs it
                // for the whole group.
                removeAndClose(pair);
                throw;
            }

            // Checked because a handled ServiceRequestException can leave the connection closed.
            if (connection.IsOpen)
            {
                LogWriter.Write(Properties.Resources.IsConnected, EventIdType.LiveSyncDisconnect,
                    new NameValuePair("SubscriptionId", subscription.Id), new NameValuePair("Profile", getProfileNames(workItems)));
            }
            else
            {
                // Not connected (e.g. the server refused): the next refresh tries again.
                removeAndClose(pair);
                return;
            }

            // A new subscription checks every folder for changes, not only when forced.
            raiseInitSyncIfNeeded(service, workItems, false);
        }

        /// <summary>
        /// Changes made while nothing was subscribed are not notified: ask for a synchronisation of each profile
        /// whose folder changed since its last synchronisation, or of every profile if the settings force it.
        /// </summary>
        private void raiseInitSyncIfNeeded(ExchangeService service, IEnumerable<FolderIdWorkItem> workItems, bool onlyIfForced)
        {
            foreach (var workItem in workItems)
            {
                try
                {
                    // When forced, every work item gets a notification, with no check of its
                    // folder.
                    if (settings.ForceSyncDuringRefreshProfiles)
                    {
                        OnNotificationReceived(new NotificationReceivedEventArgs()
                        {
                            WorkItem = WorkPackage.GetWorkPackage(workItem.MainWorkItem, "Init-Sync-Refresh")
                        });
                    }
                    else if (!onlyIfForced)
                    {
                        Profile profile = Profile.LoadProfile(workItem.MainWorkItem.ProfileName);
                        // Only a profile synchronised before is checked: SyncFolderItems from the
                        // profile's ICS state, asking for at most 1 change, returns Count 1 if
                        // even one item changed, which raises "Init-Sync".
                        if (profile.GetIsAlreadySynchronized()
                            && service.SyncFolderItems(workItem.FolderId, PropertySet.IdOnly, null, 1, SyncFolderItemsScope.NormalItems, profile.GetIcsParameter()).Count > 0)
                        {
                            OnNotificationReceived(new NotificationReceivedEventArgs()
                            {
                                WorkItem = WorkPackage.GetWorkPackage(workItem.MainWorkItem, "Init-Sync")
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged per work item, so one failing profile does not block the
                    // others.
                    LogWriter.Write(Properties.Resources.LiveSyncGeneralErrorMessage, ex, EventIdType.LiveSyncGeneralError,
                        new NameValuePair("Profile", workItem.MainWorkItem.ProfileName));
                }
            }
        }

        private void removeAndClose(SubscriptionConnectionPair pair)
        {
            lock (this.allSubscriptionConnectionPairList)
            {
                this.allSubscriptionConnectionPairList.Remove(pair);
            }
            // The list is updated under its lock, while unsubscribing and closing run outside it.
            unsubscribeAndClose(pair);
        }

        private static HashSet<string> getWorkKeys(IEnumerable<FolderIdWorkItem> workItems)
        {
            // Equal sets mean the same profiles on the same folders; a change in Uid, name or
            // folder UniqueId makes the sets differ.
            return new HashSet<string>(workItems.Select(x => $"{x.MainWorkItem.Uid}|{x.MainWorkItem.ProfileName}|{x.FolderId.UniqueId}"));
        }

        private class FolderIdComparer : IEqualityComparer<FolderId>
        {
            /// <summary>
            /// Compares by UniqueId alone and tolerates null folders; two nulls count as equal.
            /// </summary>
            public bool Equals(FolderId x, FolderId y) => x?.UniqueId == y?.UniqueId;

            /// <summary>
            /// A null UniqueId hashes to 0, in line with Equals treating two null ids as equal.
            /// </summary>
            public int GetHashCode(FolderId obj) => obj.UniqueId?.GetHashCode() ?? 0;
        }

        #endregion
    }
}
