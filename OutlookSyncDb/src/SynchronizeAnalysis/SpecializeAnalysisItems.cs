/*
 * Analysis items that also carry a hash code and a recurrence index. The ICS variant adds a change
 * key, read state, recurrence flags and an item type whose Occurrence flag decides IsOccurrences.
 */
namespace OutlookSyncDb.SynchronizeAnalysis
{
    class SpecializeIcsAnalysisItem : SpecializeAnalysisItem
    {
        public string ChangeKey { get; set; }
        public bool? IsRead { get; set; }
        public bool IsRecurringMaster { get; set; }
        public bool HasNewMasterId { get; set; }
        public override System.Nullable<System.DateTime> EndDate { get; set; }
        public SyncItemType Type { get; set; }
        public override bool IsOccurrences => Type.HasFlag(SyncItemType.Occurrence);
    }

    public class SpecializeAnalysisItem : AnalysisItem
    {
        public int HashCode { get; set; }
        public int RecurrenceIndex { get; set; }
    }
}
