using System;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeWorker;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// One row of the main window's result grid: the outcome of one profile's analysis or
    /// synchronization, with the analyzer that produced it (its details button opens the analysis
    /// result or the profile's log).
    /// </summary>
    public class DisplayWorkResultProperties
    {
        public DisplayWorkResultProperties(WorkResult workResult, Analyzer analyzer)
        {
            WorkResult = workResult ?? throw new ArgumentNullException(nameof(workResult));
            Analyzer = analyzer;
        }

        public WorkResult WorkResult { get; }

        public Analyzer Analyzer { get; }

        public string Profilename => Analyzer?.AnalyseProfile?.ProfileName ?? WorkResult.Result?.Profilename;

        /// <summary>
        /// The counts of the analysis (new, changed and deleted items on both sides), or the error.
        /// </summary>
        public string AnalyseResultDescription
        {
            get
            {
                if (WorkResult.Error != null)
                {
                    return Log.LogWriter.GetErrorDescription(WorkResult.Error);
                }
                return WorkResult.Result?.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// The outcome in a few words: error, cancelled, invalid analysis, warnings or done.
        /// </summary>
        public string WorkResultDescription
        {
            get
            {
                if (WorkResult.Error != null)
                {
                    return "Error";
                }
                if (WorkResult.Cancelled)
                {
                    return "Cancelled";
                }
                if (WorkResult.AnalyseResultInvalid)
                {
                    return "Analysis no longer valid";
                }
                if (WorkResult.WarningType != SyncWarningType.None)
                {
                    return "Done with warnings";
                }
                return "Done";
            }
        }
    }
}
