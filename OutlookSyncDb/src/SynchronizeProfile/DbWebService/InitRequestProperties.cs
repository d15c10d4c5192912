/*
 * The optional request sent before the items are read or written (e.g. a login that returns a
 * token). Its values may use #PreInitDataXPath(xpath)# tags, filled from the response of the
 * pre-init request; the other requests use #InitDataXPath(xpath)# tags on its own response.
 */
using System.Collections.Specialized;
using System.Net;
using System.Xml.Linq;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    public class InitRequestProperties : RequestProperties
    {
        private const string tagName = "PreInitDataXPath";

        /// <summary>
        /// Whether this is the init request of the dynamic-profile control table (not of the items).
        /// </summary>
        public bool IsForDynData => Profile?.DbWebService.DynInitRequest == this;

        public PreInitRequestProperties PreInitRequestProperties =>
            IsForDynData ? Profile.DbWebService.DynPreInitRequest : Profile.DbWebService.PreInitRequest;

        public string GetResolvedValue(string value)
        {
            return Profile.GetResolvedValue(value, !IsForDynData);
        }

        public string GetUrl(XElement preInitResponseElement)
        {
            return replaceTags(Url, preInitResponseElement);
        }

        public NameValueCollection GetQueryString(XElement preInitResponseElement)
        {
            var result = new NameValueCollection();
            foreach (NamedValueItem item in QueryString)
            {
                string value = replaceTags(GetResolvedValue(item.Value), preInitResponseElement);
                if (!string.IsNullOrEmpty(value))
                {
                    result.Add(item.Name, value);
                }
            }
            return result;
        }

        public WebHeaderCollection GetHeaders(XElement preInitResponseElement)
        {
            var result = new WebHeaderCollection();
            foreach (NamedValueItem item in Headers)
            {
                result.Add(item.Name, replaceTags(GetResolvedValue(item.Value), preInitResponseElement));
            }
            return result;
        }

        public NameValueCollection GetBodyValues(XElement preInitResponseElement)
        {
            var result = new NameValueCollection();
            foreach (NamedValueItem item in BodyValues)
            {
                result.Add(item.Name, replaceTags(GetResolvedValue(item.Value), preInitResponseElement));
            }
            return result;
        }

        public string GetBody(XElement preInitResponseElement)
        {
            return replaceTags(GetResolvedValue(Body), preInitResponseElement);
        }

        private string replaceTags(string value, XElement preInitResponseElement)
        {
            var common = IsForDynData ? Profile.DbWebService.DynCommonProperties : Profile.DbWebService.CommonProperties;
            return DbWebServiceProperties.ReplaceXPathTags(tagName, value, preInitResponseElement, common.GetNameSpaceManager());
        }
    }
}
