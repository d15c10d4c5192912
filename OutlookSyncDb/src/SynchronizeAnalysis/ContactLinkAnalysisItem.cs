/*
 * An analysis item that also carries the profile of the linked contact.
 */
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public class ContactLinkAnalysisItem : AnalysisItem
    {
        public Profile LinkedContactProfile { get; set; }
    }
}
