namespace OutlookSyncDb.Data
{
    /// <summary> A text format that <see cref="RichEditConverter"/> converts between. </summary>
    public enum DataFormat
    {
        PlainText,
        Html,
        Rtf
    }
}
