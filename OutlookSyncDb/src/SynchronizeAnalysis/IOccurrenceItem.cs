using System;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    /// <summary> A state row of an occurrence of a recurring series (modified or deleted occurrence). </summary>
    public interface IOccurrenceItem
    {
        int Id { get; }

        /// <summary> The series master (<see cref="SyncItem.RecurrenceMasterId"/>) the occurrence belongs to. </summary>
        Guid MasterId { get; set; }

        /// <summary> The index of the occurrence in its series. </summary>
        int RecurrenceIndex { get; }

        string DbItemPrimaryKey { get; }
    }
}
