namespace OutlookSyncDb.Ews
{
    /// <summary> A subfolder found under a profile's EWS folder (for dynamic subfolder profiles). </summary>
    public class SubFolderProperties
    {
        public SubFolderProperties(string folderName, string folderId, string parentId, string folderClass)
        {
            FolderName = folderName;
            FolderId = folderId;
            ParentId = parentId;
            FolderClass = folderClass;
        }

        /// <summary> The path of the folder below the root folder, its parts joined by the profile's separator. </summary>
        public string FolderName { get; }

        /// <summary> The EWS id of the folder. </summary>
        public string FolderId { get; }

        /// <summary> The EWS id of the parent folder. </summary>
        public string ParentId { get; }

        /// <summary> The container class, e.g. IPF.Contact. </summary>
        public string FolderClass { get; }
    }
}
