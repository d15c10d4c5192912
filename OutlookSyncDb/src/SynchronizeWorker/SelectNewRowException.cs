using System;

namespace OutlookSyncDb.SynchronizeWorker
{
    /// <summary>
    /// Exception which is thrown if a new target row needs to be selected for analysis.
    /// E.g. if a parent row has been created in source or deleted in target
    /// </summary>
    class SelectNewRowException : Exception
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SelectNewRowException"/>
        /// </summary>
        /// <param name="message">Exception message</param>
        public SelectNewRowException(string message)
            : base(message)
        {
        }
    }
}
