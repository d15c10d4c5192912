/*
 * Holds a profile name, two mutex names, a Guid and Outlook session properties, and GetWorkItem
 * builds one from any IWorkItem by carrying each value across.
 */
using System;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.LiveSync
{
    public class WorkItem : IWorkItem
    {
        public string ProfileName { get; set; }

        public string LiveSyncLockMutexName { get; set; }

        public Guid Uid { get; private set; }

        public OutlookSessionProperties OutlookConnection { get; private set; }

        /// <summary>
        /// Read and written only through the method pair below, which GetWorkItem fills from the
        /// source's GetSyncLockMutexName.
        /// </summary>
        private string syncLockMutexName;
        public string GetSyncLockMutexName()
        {
            return syncLockMutexName;
        }
        public void SetSyncLockMutexName(string value)
        {
            syncLockMutexName = value;
        }

        public static WorkItem GetWorkItem(IWorkItem profile)
        {
            // A null profile gives null rather than an empty WorkItem.
            if (profile != null)
            {
                
                var item = new WorkItem()
                {
                    ProfileName = profile.ProfileName
                };
                item.SetSyncLockMutexName(profile.GetSyncLockMutexName());
                item.LiveSyncLockMutexName = profile.LiveSyncLockMutexName;
                // Uid and OutlookConnection have private setters, so from outside only this
                // factory assigns them.
                item.Uid = profile.Uid;
                item.OutlookConnection = profile.OutlookConnection;
                return item;
            }
            else
            {
                return null;
            }
        }
    }
}
