using OutlookSyncDb.SynchronizeAnalysis;

namespace OutlookSyncDb.Outlook
{
    /// <summary> Finds and creates Outlook items in the folder of a profile. </summary>
    public interface IOutlookConnector
    {
        /// <summary> The Outlook item that an analysis item (or state row) stands for. </summary>
        IOutlookItem GetOutlookItem(IAnalysisItem item);

        /// <summary> A new, unsaved item of the given message class in the profile's folder. </summary>
        IOutlookItem AddOutlookItem(string messageClass);
    }
}
