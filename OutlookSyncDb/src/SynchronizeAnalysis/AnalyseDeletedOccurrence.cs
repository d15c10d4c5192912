/*
 * Records a deleted recurring-item occurrence by master id, recurrence index and start time.
 */
using System;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public class AnalyseDeletedOccurrence
    {
        public Guid MasterId { get; set; }
        public int RecurrenceIndex { get; set; }
        public DateTime Start { get; set; }
    }
}
