using System;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Thrown when a profile cannot be synchronized because another process holds its lock.
    /// </summary>
    public class ProfileIsUsedException : Exception
    {
        public ProfileIsUsedException(string message) : base(message)
        {
        }
    }
}
