namespace OutlookSyncDb.Log
{
    /// <summary> What an entry of the analysis result list stands for (<see cref="DisplayAnalyseItem.ItemType"/>). </summary>
    public enum DisplayItemType
    {
        NewForOutlook,
        ChangeForOutlook,
        DeleteForOutlook,
        NewForDb,
        ChangeForDb,
        DeleteForDb,
        NewModifiedOccurrenceForDb,
        ChangedModifiedOccurrenceForDb,
        NewDeletedOccurrenceForDb,
        DeletedOccurrenceForDb,
        ModifiedOccurrenceForOutlook,
        DeletedOccurrenceForOutlook,
        ToResetRecurrenceForOutlook
    }
}
