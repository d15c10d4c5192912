namespace OutlookSyncDb.Log
{
    /// <summary> An Outlook item as a log message names it. </summary>
    public interface IOutlookErrorItem
    {
        string Subject { get; }
    }
}
