using System;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.LiveSync
{
    /// <summary> What live sync needs to know of a profile to queue and lock its synchronization. </summary>
    public interface IWorkItem
    {
        string ProfileName { get; }

        Guid Uid { get; }

        /// <summary> The name of the mutex that a synchronization of the profile holds. </summary>
        string GetSyncLockMutexName();

        /// <summary> The name of the mutex that live sync holds while it works on the profile. </summary>
        string LiveSyncLockMutexName { get; }

        OutlookSessionProperties OutlookConnection { get; }
    }
}
