/*
 * Carries a profile name, a creation time and a subscription id or sync reason as settable
 * properties.
 */
using System;

namespace OutlookSyncDb.LiveSync
{
    public class ToSyncQueueDebugItem
    {
        public string ProfileName { get; set; }

        public DateTime CreateTime { get; set; }

        public string SubscriptionIdOrSyncReason { get; set; }

        public ToSyncQueueDebugItem()
        {
        }
    }
}
