/*
 * Holds the settings for one HTTP request to a web service: URL, query string, headers, body
 * values or raw body, and method. It is serialized with XmlSerializer, and its subclasses are
 * registered so that a base-typed reference round-trips as its actual type.
 */
using System.Xml.Serialization;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// XmlInclude lets XmlSerializer read and write these subclasses where a RequestProperties is
    /// declared, so a subclass missing from this list cannot be serialized through the base type.
    /// </summary>
    [XmlInclude(typeof(GetItemsRequestProperties)), XmlInclude(typeof(InsertRequestProperties)), 
    XmlInclude(typeof(UpdateRequestProperties)), XmlInclude(typeof(DeleteRequestProperties)), XmlInclude(typeof(InitRequestProperties)),
    XmlInclude(typeof(PreInitRequestProperties)), XmlInclude(typeof(PostInsertRequestProperties))]
    public class RequestProperties
    {
        /// <summary>
        /// XmlIgnore keeps Profile out of the XML, so after deserialization it is null until set
        /// again.
        /// </summary>
        [XmlIgnore]
        public Profile Profile { get; set; }

        /// <summary>
        /// The collections start empty rather than null, so callers can add items at once.
        /// </summary>
        public RequestProperties()
        {
            this.QueryString = new NamedValueItemCollection();
            this.Headers = new NamedValueItemCollection();
            this.BodyValues = new NamedValueItemCollection();
        }

        [LocalizedDescription("RequestProperties_Url")]
        public virtual string Url { get; set; }
        
        [LocalizedDescription("RequestProperties_QueryString")]
        public virtual NamedValueItemCollection QueryString { get; set; }
        
        [LocalizedDescription("RequestProperties_Headers")]
        public virtual NamedValueItemCollection Headers { get; set; }

        [LocalizedDescription("RequestProperties_BodyValues")]
        public virtual NamedValueItemCollection BodyValues { get; set; }
        
        [LocalizedDescription("RequestProperties_UseBodyValues")]
        public virtual bool UseBodyValues { get; set; }

        [LocalizedDescription("RequestProperties_HttpMethod")]
        public string HttpMethod { get; set; }

        [LocalizedDescription("RequestProperties_Body")]
        public virtual string Body { get; set; }

        public bool UseGetMethod
        {
            get
            {
                // Null, empty or exactly "GET" gives true. The comparison is case-sensitive, so
                // "get" or "POST" gives false.
                if (string.IsNullOrEmpty(HttpMethod) || HttpMethod == "GET")
                {
                    return true;
                }
                return false;
            }
        }
    }

}
