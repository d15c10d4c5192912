namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// What the main window is busy with: nothing, an analysis or a synchronization (or a state move,
    /// which runs as Sync so that the window offers to cancel before it closes).
    /// </summary>
    public enum InWork
    {
        Inactive,
        Analyse,
        Sync
    }
}
