using System;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Which profiles a run works on (from the command line, a request or the selection in the main window).
    /// </summary>
    public interface IProfileSelection
    {
        SelectionKind Kind { get; }
        string ProfileName { get; }
        Guid Uid { get; }
        string GroupName { get; }
        string DynDataSourceKey { get; }
        string DynDataKey { get; }
        string FolderName { get; }
        SyncOption Option { get; }
        string DbItemKey { get; }
        string SyncArguments { get; }
        SelectionCommand Command { get; }
        string CommandDescription { get; }
        bool UseCommonAppSettings { get; }
    }
}
