namespace OutlookSyncDb.SynchronizeAnalysis
{
    /// <summary> What a <see cref="WorkResult"/> is the result of. </summary>
    public enum WorkResultType
    {
        /// <summary> Analysed and synchronized. </summary>
        Synchronized,
        /// <summary> Analysed only (preview). </summary>
        OnlyAnalysed
    }
}
