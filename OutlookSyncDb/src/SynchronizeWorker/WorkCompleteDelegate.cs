/*
 * Callback type that takes a BatchWorkResultEventArgs and returns nothing.
 */
namespace OutlookSyncDb.SynchronizeWorker
{
    public delegate void WorkCompleteDelegate(BatchWorkResultEventArgs analyseWorkResult);
}
