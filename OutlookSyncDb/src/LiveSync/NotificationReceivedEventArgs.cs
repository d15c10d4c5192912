using System;

namespace OutlookSyncDb.LiveSync
{
    /// <summary>
    /// Provides data for the NotificationReceived event.
    /// </summary>
    public class NotificationReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the WorkItem that triggered the event.
        /// </summary>
        public WorkPackage WorkItem { get; set; }

        /// <summary>
        /// Initialises a new instance of the NotificationReceivedEventArgs class.
        /// </summary>
        public NotificationReceivedEventArgs()
        {
        }
    }
}
