using System;
using OutlookSyncDb.Forms;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeWorker;

namespace OutlookSyncDb
{
    /// <summary> The outcome of analysing or synchronizing one profile in a batch. </summary>
    public class WorkResult
    {
        /// <summary> The counts of the analysis (they name the profile and the analyser). </summary>
        public AnalyseDisplayResult Result { get; set; }

        /// <summary> The error that stopped the work, or null. </summary>
        public Exception Error { get; set; }

        public bool Cancelled { get; set; }

        /// <summary> True when the analysis could not run (e.g. the profile was in use), so its counts mean nothing. </summary>
        public bool AnalyseResultInvalid { get; set; }

        public SyncWarningType WarningType { get; set; }

        public WorkResultType ResultType { get; set; }

        /// <summary> The row of this result in the main window's result grid. </summary>
        public DisplayWorkResultProperties DisplayProperties
        {
            get { return new DisplayWorkResultProperties(this, Result?.Analyzer); }
        }
    }
}
