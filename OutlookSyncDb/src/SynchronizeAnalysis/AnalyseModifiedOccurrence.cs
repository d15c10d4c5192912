/*
 * Ties a modified recurring-item occurrence, by master id and recurrence index, to its Outlook
 * hash, source key and database key.
 */
using System;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public class AnalyseModifiedOccurrence
    {
        public Guid MasterId { get; set; }
        public int RecurrenceIndex { get; set; }
        public int OutlookItemHashCode { get; set; }
        public string OutlookSourceKey { get; set; }
        public string DbItemPrimaryKey { get; set; }
        public int Id { get; set; }
    }
}
