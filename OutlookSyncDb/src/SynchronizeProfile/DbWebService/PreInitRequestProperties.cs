/*
 * Builds the parts of the pre-init request for sending. Each header, query-string item and body
 * value, and the body itself, is resolved through the profile's GetResolvedValue. That call gets
 * false for the dynamic-profile control table and true otherwise. Unlike the init request, no
 * XPath tags are replaced here, as this request is sent before any other response exists.
 */
using System.Collections.Specialized;
using System.Net;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// The optional first request, sent before the init request (e.g. to get credentials for it).
    /// </summary>
    public class PreInitRequestProperties : RequestProperties
    {
        /// <summary>
        /// Whether this is the pre-init request of the dynamic-profile control table.
        /// </summary>
        public bool IsForDynData => Profile?.DbWebService.DynPreInitRequest == this;

        /// <summary>
        /// Needs Profile to be set, because only IsForDynData tolerates a null Profile.
        /// </summary>
        public string GetResolvedValue(string value)
        {
            return Profile.GetResolvedValue(value, !IsForDynData);
        }

        /// <summary>
        /// The URL is returned as stored, without resolving it.
        /// </summary>
        public string GetUrl()
        {
            return Url;
        }

        public NameValueCollection GetQueryString()
        {
            var result = new NameValueCollection();
            foreach (NamedValueItem item in QueryString)
            {
                string value = GetResolvedValue(item.Value);
                // Query-string items whose resolved value is null or empty are dropped, while
                // headers and body values are always added.
                if (!string.IsNullOrEmpty(value))
                {
                    result.Add(item.Name, value);
                }
            }
            return result;
        }

        public WebHeaderCollection GetHeaders()
        {
            var result = new WebHeaderCollection();
            foreach (NamedValueItem item in Headers)
            {
                result.Add(item.Name, GetResolvedValue(item.Value));
            }
            return result;
        }

        public NameValueCollection GetBodyValues()
        {
            var result = new NameValueCollection();
            foreach (NamedValueItem item in BodyValues)
            {
                result.Add(item.Name, GetResolvedValue(item.Value));
            }
            return result;
        }

        public string GetBody()
        {
            return GetResolvedValue(Body);
        }
    }
}
