using System;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    /// <summary> An item of the analysis: the pair of an Outlook item and a database row, as the state knows it. </summary>
    public interface IAnalysisItem
    {
        /// <summary> Id of the state row (<see cref="SyncItem"/>). </summary>
        int Id { get; }

        string OutlookSourceKey { get; }

        string OutlookItemEntryId { get; }

        string DbItemPrimaryKey { get; }

        /// <summary> The master of a recurring series this item belongs to, or null. </summary>
        Guid? RecurrenceMasterId { get; }

        string ConvertedEMailMessageClass { get; }

        /// <summary> True for an occurrence of a recurring series. </summary>
        bool IsOccurrences { get; }

        /// <summary> End of an appointment (date filters), or null. </summary>
        DateTime? EndDate { get; }
    }
}
