/*
 * Pairs a WorkItem built from a profile with the requesting subscription id or sync reason and its
 * local creation time.
 */
using System;

namespace OutlookSyncDb.LiveSync
{
    public class WorkPackage
    {
        public WorkItem MainWorkItem { get; private set; }

        public DateTime CreateTime { get; private set; }

        public string SubscriptionIdOrSyncReason { get; private set; }

        public static WorkPackage GetWorkPackage(IWorkItem profile, string subsciptionIdOrSyncReason)
        {
            // A null profile still yields a package, with MainWorkItem null.
            return new WorkPackage() { MainWorkItem = WorkItem.GetWorkItem(profile), SubscriptionIdOrSyncReason = subsciptionIdOrSyncReason, CreateTime = DateTime.Now };
        }
    }
}
