using System;
using System.Collections.Generic;

namespace OutlookSyncDb.SynchronizeWorker
{
    /// <summary>
    /// Event arguments which contain information about batch work result
    /// </summary>
    public class BatchWorkResultEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets list of batch work
        /// </summary>
        public List<WorkResult> WorkResultList { get; set; }

        /// <summary>
        /// Gets or sets a value indicating batch work was cancelled
        /// </summary>
        public bool Cancelled { get; set; }

        /// <summary>
        /// Initializes a new instance of <see cref="BatchWorkResultEventArgs"/> class
        /// </summary>
        public BatchWorkResultEventArgs()
        {
        }
    }
}
