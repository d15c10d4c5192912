/*
 * Pairs the work item built from a synchronization profile with the id of the Exchange folder that
 * profile targets. The factory builds the work item first. It then resolves the folder either from
 * the profile's well-known folder name or through an EwsConnector created for the profile.
 */
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.LiveSync
{
    public class FolderIdWorkItem
    {
        public Microsoft.Exchange.WebServices.Data.FolderId FolderId { get; private set; }
        public WorkItem MainWorkItem { get; private set; }

        public static FolderIdWorkItem GetFolderIdWorkItem(OutlookSyncDb.SynchronizeProfile.Profile profile, Microsoft.Exchange.WebServices.Data.ExchangeService service)
        {
            FolderIdWorkItem ret = new FolderIdWorkItem()
            {
                MainWorkItem = WorkItem.GetWorkItem(profile)
            };

            if (profile.EwsFolder.FolderMethod == SynchronizeProfile.FolderResolveMethodEws.DefaultFolder)
            {
                // Folder.Bind asks the server for the folder, so the Id kept is the one the server
                // returns.
                ret.FolderId = Microsoft.Exchange.WebServices.Data.Folder.Bind(service, new Microsoft.Exchange.WebServices.Data.FolderId(DefaultFolderTypeHelpers.GetWellKnowFolderName(profile.EwsFolder.WellKnowFolderName))).Id;
            }
            else
            {
                ret.FolderId = new Ews.EwsConnector(profile).GetFolderId();
            }
            return ret;
        }
    }
}
