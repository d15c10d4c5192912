namespace OutlookSyncDb.SynchronizeAnalysis
{
    /// <summary> The database engine of a sync-state database. </summary>
    public enum SyncStateDbType
    {
        Sqlite,
        SqlServerCompact,
        SqlServer
    }
}
