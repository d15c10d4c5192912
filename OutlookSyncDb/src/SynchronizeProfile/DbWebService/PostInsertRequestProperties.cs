using OutlookSyncDb.Localization;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// The request sent after an insert (its values may use #InsertResponseXPath(xpath)# tags on the
    /// insert response), and the upload of the item's MIME content.
    /// </summary>
    public class PostInsertRequestProperties : RequestProperties
    {
        public PostInsertRequestProperties()
        {
            ExecuteCriteriaXPath = ".";
        }

        /// <summary>
        /// XPath on the insert response; the request is sent only when it finds a non-empty value.
        /// </summary>
        public string ExecuteCriteriaXPath { get; set; }

        /// <summary>
        /// Upload the MIME content of the new item as a multipart form to <see cref="PostMimeContentUrl"/>.
        /// </summary>
        public bool DoPostMimeContent { get; set; }

        public string PostMimeContentUrl { get; set; }

        public string PostMimeContentAuthScheme { get; set; }

        public string PostMimeContentAuthParameter { get; set; }

        public string PostMimeFileName { get; set; }

        [LocalizedDescription("PostInsertRequestProperties_XslStyleSheet")]
        public string XslStyleSheet { get; set; }
    }
}
