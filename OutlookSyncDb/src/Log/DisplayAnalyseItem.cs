/*
 * Wraps one analysis result for display and derives two identifier texts from it. Each constructor
 * fills one payload property and either sets ItemType itself or takes it from the caller.
 * ExchangeId and DbPrimaryKey switch on ItemType to decide which payload to read, so ItemType must
 * match the payload that was filled. ItemType is publicly settable, and changing it after
 * construction can point the getters at a payload that is null.
 */
using OutlookSyncDb.SynchronizeAnalysis;
using System;

namespace OutlookSyncDb.Log
{
    public class DisplayAnalyseItem
    {
        /// <summary>
        /// Kinds that reach the default branches read AnalyseItem; DeletedOccurrenceForOutlook also
        /// needs AnalyseItem to be a SpecializeAnalysisItem, because ExchangeId casts it.
        /// </summary>
        public DisplayAnalyseItem(IAnalysisItem analyseItem, DisplayItemType itemType)
        {
            AnalyseItem = analyseItem;
            this.ItemType = itemType;
        }
        /// <summary>
        /// itemType should be ChangedModifiedOccurrenceForDb or NewModifiedOccurrenceForDb; any
        /// other type sends the getters to AnalyseItem, which this constructor leaves null.
        /// </summary>
        public DisplayAnalyseItem(AnalyseModifiedOccurrence analyseModifiedOccurrenceItem, DisplayItemType itemType)
        {
            AnalyseModifiedOccurrenceItem = analyseModifiedOccurrenceItem;
            ItemType = itemType;
        }
        public DisplayAnalyseItem(AnalyseDeletedOccurrence analyseDeletedOccurrence)
        {
            AnalyseDeletedOccurrence = analyseDeletedOccurrence;
            ItemType = DisplayItemType.NewDeletedOccurrenceForDb;
        }

        /// <summary>
        /// An occurrence item always becomes a DeletedOccurrenceForDb entry.
        /// </summary>
        public DisplayAnalyseItem(IOccurrenceItem occurrenceItem)
        {
            this.OccurrenceItem = occurrenceItem;
            this.ItemType = DisplayItemType.DeletedOccurrenceForDb;
        }

        public DisplayAnalyseItem(Guid masterId)
        {
            this.ToResetRecurrenceForOutlookMasterId = masterId;
            this.ItemType = DisplayItemType.ToResetRecurrenceForOutlook;
        }

        public IAnalysisItem AnalyseItem { get; private set; }
        public AnalyseDeletedOccurrence AnalyseDeletedOccurrence { get; private set; }
        /// <summary>
        /// Nullable, so it is null for every kind except ToResetRecurrenceForOutlook.
        /// </summary>
        public Guid? ToResetRecurrenceForOutlookMasterId { get; private set; }
        public IOccurrenceItem OccurrenceItem { get; private set; }
        public AnalyseModifiedOccurrence AnalyseModifiedOccurrenceItem { get; private set; }
        public DisplayItemType ItemType { get; set; }

        /// <summary>
        /// Returns the Outlook source key where the payload has one; reset and deleted-occurrence
        /// kinds get a descriptive text built from internal IDs instead, e.g. a master id with
        /// recurrence index 3 gives "Internal ID: &lt;guid&gt;, Recurrence Index: 3".
        /// </summary>
        public string ExchangeId
        {
            get
            {
                switch (ItemType)
                {
                    case DisplayItemType.ChangedModifiedOccurrenceForDb:
                    case DisplayItemType.NewModifiedOccurrenceForDb:
                        return AnalyseModifiedOccurrenceItem.OutlookSourceKey;
                    case DisplayItemType.ToResetRecurrenceForOutlook:
                        return string.Format("Internal ID: {0}", ToResetRecurrenceForOutlookMasterId);
                    case DisplayItemType.NewDeletedOccurrenceForDb:
                        // {2:g} prints Start as the current culture's short date and short time.
                        return string.Format("Internal ID: {0}, Recurrence Index: {1}, Start: {2:g}", AnalyseDeletedOccurrence.MasterId, AnalyseDeletedOccurrence.RecurrenceIndex, AnalyseDeletedOccurrence.Start);
                    case DisplayItemType.DeletedOccurrenceForOutlook:
                        // The cast throws InvalidCastException if AnalyseItem is not a
                        // SpecializeAnalysisItem.
                        return string.Format("Internal ID: {0}, Recurrence Index: {1}", AnalyseItem.RecurrenceMasterId, (((SpecializeAnalysisItem)AnalyseItem).RecurrenceIndex));
                    case DisplayItemType.DeletedOccurrenceForDb:
                        return string.Format("Internal ID: {0}, Recurrence Index: {1}", OccurrenceItem.MasterId, OccurrenceItem.RecurrenceIndex);
                    default:
                        return AnalyseItem.OutlookSourceKey;
                }
            }
        }

        /// <summary>
        /// Returns null for NewDeletedOccurrenceForDb, and ItemPairDialog then adds no database
        /// row.
        /// </summary>
        public string DbPrimaryKey {
            get {
                switch (ItemType)
                {
                    case DisplayItemType.ChangedModifiedOccurrenceForDb:
                    case DisplayItemType.NewModifiedOccurrenceForDb:
                        return AnalyseModifiedOccurrenceItem.DbItemPrimaryKey;
                    case DisplayItemType.ToResetRecurrenceForOutlook:
                        // For the reset kind this is display text, not a key; ItemPairDialog
                        // replaces it with the stored key from the sync state before filtering.
                        return string.Format("Internal ID: {0}", ToResetRecurrenceForOutlookMasterId);
                    case DisplayItemType.NewDeletedOccurrenceForDb:
                        return null;
                    
                    case DisplayItemType.DeletedOccurrenceForOutlook:
                        return AnalyseItem.DbItemPrimaryKey;
                    case DisplayItemType.DeletedOccurrenceForDb:
                        return OccurrenceItem.DbItemPrimaryKey;                    
                    default:
                        return AnalyseItem.DbItemPrimaryKey;
                }
            }
        }
    }
}
