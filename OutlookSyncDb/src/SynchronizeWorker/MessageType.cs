namespace OutlookSyncDb.SynchronizeWorker
{
    /// <summary> Kind of a progress message (<see cref="StateChangedEventArgs.Type"/>). </summary>
    public enum MessageType
    {
        /// <summary> Plain progress. </summary>
        Normal,
        /// <summary> A step was done (or skipped on purpose); logged. </summary>
        Success,
        /// <summary> A problem with one item; logged as a warning and the run ends with warnings. </summary>
        Warning,
        /// <summary> A problem with one item that is logged but does not count as a warning of the run. </summary>
        WarningSuppress
    }
}
