/*
 * Builds the web-service request that fetches records and derives the profile's field list from a
 * live sample response. URL, query string, headers, body and body values all pass through the same
 * steps: profile placeholder resolution, InitDataXPath substitution against the init response,
 * then replacement of @NextPageToken@, @Offset@ and @MaxItems@. ReadFields fetches the init
 * response first, sends the first page through these builders, checks for an error response,
 * applies the optional XSL transform, then collects distinct child element names under
 * GetItemsXPath as fields. IsForDynData picks either the dynamic-data init request, common
 * properties and namespace manager or the normal ones.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Localization;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile.DbWebService.View;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// One instance can serve as the profile's dynamic-data get-items request; that role is found
    /// by reference comparison in IsForDynData, not by a flag.
    /// </summary>
    public class GetItemsRequestProperties : RequestProperties
    {
        public GetItemsRequestProperties()
        {
            // Starts empty so the list is never null before ReadFields runs; ReadFields later
            // replaces the whole list rather than adding to it.
            Fields = new List<DbWebServiceFieldProperties>();
        }

        [LocalizedDescription("DbWebServiceProperties_Fields")]
        public List<DbWebServiceFieldProperties> Fields { get; set; }

        [LocalizedDescription("GetItemsRequestProperties_RequestItemsMaxCount")]
        public int RequestItemsMaxCount { get; set; }

        /// <summary>
        /// None gives ReadFields no offset, Count and PageIndex start it at 0, and NextPageLink
        /// with a token makes GetUrl return the token and GetQueryString return nothing.
        /// </summary>
        [LocalizedDescription("GetItemsRequestProperties_OffsetMethod")]
        public OffsetMethod OffsetMethod { get; set; }

        [LocalizedDescription("GetItemsRequestProperties_GetItemsXPath")]
        public String GetItemsXPath { get; set; }

        [LocalizedDescription("GetItemsRequestProperties_LastPageXPath")]
        public String LastPageXPath { get; set; }

        [LocalizedDescription("GetItemsRequestProperties_NextPageTokenXPath")]
        public String NextPageTokenXPath { get; set; }

        [LocalizedDescription("GetItemsRequestProperties_ContactsGroupsDisplayName")]
        public String ContactGroupsDisplayName { get; set; }

        [LocalizedDescription("GetItemsRequestProperties_ContactsGroupsMailAddress")]
        public String ContactsGroupsMailAddress { get; set; }

        [LocalizedDescription("GetItemsRequestProperties_ContactsGroupsGroupName")]
        public String ContactsGroupsGroupName{ get; set; }

        /// <summary>
        /// These overrides pass straight through to the base members and differ from them only by
        /// the description attribute.
        /// </summary>
        [LocalizedDescription("GetItemsRequestProperties_Headers")]
        public override NamedValueItemCollection Headers
        {
            get { return base.Headers; }
            set { base.Headers = value; }
        }

        [LocalizedDescription("GetItemsRequestProperties_QueryString")]
        public override NamedValueItemCollection QueryString
        {
            get { return base.QueryString; }
            set { base.QueryString = value; }
        }

        [LocalizedDescription("GetItemsRequestProperties_Body")]
        public override string Body
        {
            get { return base.Body; }
            set { base.Body = value; }
        }

        [LocalizedDescription("GetItemsRequestProperties_Url")]
        public override string Url
        {
            get { return base.Url; }
            set { base.Url = value; }
        }

        public string XslStyleSheet { get; set; }
        public string XslStyleSheetResolved
        {
            // Always resolved with the flag set to true, whichever request this is; ReadFields
            // hands the result to TransformDataIfNeeded.
            get { return Profile.GetResolvedValue(XslStyleSheet, true); }
        }

        public bool IsForDynData
        {
            // When Profile is null the left side is null, so the result is false rather than an
            // exception.
            get { return Profile?.DbWebService.DynDataGetItemsRequest == this; }
        }

        private XmlNamespaceManager getNameSpaceManager()
        {
            // Uses the namespace manager from the same common properties ReadFields picks, so
            // XPath prefixes resolve the same way in every lookup.
            if (IsForDynData)
                return Profile.DbWebService.DynCommonProperties.GetNameSpaceManager();
            return Profile.DbWebService.CommonProperties.GetNameSpaceManager();
        }

        private string replaceXPathTags(string tagName, string value, XElement xElement)
        {
            return DbWebServiceProperties.ReplaceXPathTags(tagName, value, xElement, getNameSpaceManager());
        }

        private string getResolvedValue(string value)
        {
            // Only the profile's main GetItemsRequest resolves with true; the dynamic-data request
            // and any other instance resolve with false.
            if (this == Profile?.DbWebService.GetItemsRequest)
                return Profile.GetResolvedValue(value, true);
            return Profile.GetResolvedValue(value, false);
        }

        public List<ParaConstSelectionItem> GetAvaliableParameters()
        {
            List<ParaConstSelectionItem> result;
            if (IsForDynData)
                result = new List<ParaConstSelectionItem>();
            else
                result = Profile.DynamicProfileSettings.GetPlaceHolderList().Select(x => new ParaConstSelectionItem(x, Resources.ParaConstDynParaDescription)).ToList();
            result.Add(new ParaConstSelectionItem(String.Format(
                    "{0}  {1}",
                    DbWebServiceProperties.GetXPathStartTag("InitDataXPath"),
                    DbWebServiceProperties.GetXPathEndTag("InitDataXPath")),
                Resources.ParaConstXPathInitDescription));
            result.Add(new ParaConstSelectionItem("@Offset@", Resources.ParaConstOffsetDescription));
            result.Add(new ParaConstSelectionItem("@MaxItems@", String.Format(Resources.ParaConstMaxCountDescription, RequestItemsMaxCount)));
            return result;
        }

        public void ReadFields()
        {
            XElement initResult;
            var dbProperties = Profile.DbWebService;
            DbWebServiceCommonProperties commonProperties;
            // The init response must be fetched before the items request because its values fill
            // the InitDataXPath tags in every request part.
            if (IsForDynData)
            {
                initResult = DbWebServiceReaderHelper.GetInitResult(dbProperties.DynInitRequest);
                commonProperties =  Profile.DbWebService.DynCommonProperties;
            }
            else
            {
                initResult = DbWebServiceReaderHelper.GetInitResult(dbProperties.InitRequest);
                commonProperties = Profile.DbWebService.CommonProperties;
            }

            using (var webClient = new WebClient())
            {
                int? offset;
                // Count and PageIndex both start at 0, so the first page is requested with
                // @Offset@ replaced by 0; in all other cases @Offset@ stays as literal text.
                switch (OffsetMethod)
                {
                    case OffsetMethod.None:
                        offset = null;
                        break;
                    case OffsetMethod.Count:
                    case OffsetMethod.PageIndex:
                        offset = 0;
                        break;
                    default:
                        offset = null;
                        break;
                }

                // Every builder gets a null token, so this is always a first-page request and
                // @NextPageToken@ becomes an empty string.
                webClient.QueryString = GetQueryString(initResult, offset);
                webClient.Headers = GetHeaders(initResult, offset);
                commonProperties.AddAuthorizationIfNeeded(webClient);

                byte[] response;
                // GET downloads directly; otherwise HttpMethod is the verb, sending either the
                // body text as UTF-8 bytes or, with UseBodyValues, the body values as form fields.
                if (UseGetMethod)
                    response = webClient.DownloadData(GetUrl(initResult, offset, null));
                else if (!UseBodyValues)
                    response = webClient.UploadData(GetUrl(initResult, offset, null), HttpMethod, GetBody(initResult, offset, null).GetClearUTF8Data());
                else
                    response = webClient.UploadValues(GetUrl(initResult, offset, null), HttpMethod, GetBodyValues(initResult, offset, null));

                // The error check runs on the raw response before the transform, and the reader
                // chosen by DataFormat parses the transformed bytes.
                dbProperties.ThrowErrorResponseExceptionIfNeeded(response, IsForDynData);

                response = dbProperties.TransformDataIfNeeded(response, XslStyleSheetResolved);

                var getItemsResult = XElement.Load(DbWebServiceReaderHelper.GetReader(response, commonProperties.DataFormat));
                getItemsResult.XPathSelectElements(GetItemsXPath, getNameSpaceManager());

                // Appending "/.." selects the parent of the item nodes; with GetItemsXPath
                // "//item" the query is "//item/..". Its local name is stored only when
                // RootTagName is empty, so an existing value is never overwritten.
                var getItemsResultRoot = getItemsResult.XPathSelectElement(String.Format("{0}/..", GetItemsXPath), getNameSpaceManager());
                if (getItemsResultRoot != null)
                {
                    if (String.IsNullOrEmpty(dbProperties.RootTagName))
                        dbProperties.RootTagName = getItemsResultRoot.Name.LocalName;
                }

                var elements = getItemsResult.XPathSelectElements(GetItemsXPath, getNameSpaceManager());
                var tableFields = new List<DbWebServiceFieldProperties>();
                // Fields come from the direct child elements of each item, and the first item
                // carrying a name decides its type. Items with children a, b and then b, c give
                // fields a, b, c.
                foreach (var element in elements)
                {
                    foreach (var dbField in element.Elements().Select(x => new DbWebServiceFieldProperties{Name = x.Name.LocalName, XmlDataType = DbWebServiceFieldProperties.GetTypeName(x)}).ToList())
                    {
                        if (tableFields.Any(x => x.Name == dbField.Name)) continue;
                        tableFields.Add(dbField);
                    }
                }
                // Replaces the list wholesale, so settings on earlier field objects are dropped.
                Fields = tableFields;
            }
        }

        /// <summary>
        /// For NextPageLink with a token, GetUrl returns the token as the whole URL, so an empty
        /// query string is returned. Null or empty values are left out, unlike headers and body
        /// values, which are added even when null.
        /// </summary>
        public NameValueCollection GetQueryString(XElement initResponseElement, int? offset, string nextPageToken = null)
        {
            var result = new NameValueCollection();

            if (OffsetMethod == OffsetMethod.NextPageLink && !String.IsNullOrEmpty(nextPageToken))
                return result;

            foreach (var item in QueryString)
            {
                var value = getResolvedValue(item.Value);
                if (value != null)
                {
                    value = replaceXPathTags("InitDataXPath", value, initResponseElement);
                    value = value?.Replace("@NextPageToken@", String.Format("{0}", nextPageToken));
                    if (offset != null)
                        value = value?.Replace("@Offset@", String.Format("{0}", offset));
                    value = value?.Replace("@MaxItems@", String.Format("{0}", RequestItemsMaxCount));
                }
                if (!String.IsNullOrEmpty(value))
                    result.Add(item.Name, value);
            }

            return result;
        }

        public WebHeaderCollection GetHeaders(XElement initResponseElement, int? offset, string nextPageToken = null)
        {
            var result = new WebHeaderCollection();

            // Every configured header is added, even when its resolved value is null.
            foreach (var item in Headers)
            {
                var value = getResolvedValue(item.Value);
                if (value != null)
                {
                    value = replaceXPathTags("InitDataXPath", value, initResponseElement);
                    value = value?.Replace("@NextPageToken@", String.Format("{0}", nextPageToken));
                    if (offset != null)
                        value = value?.Replace("@Offset@", String.Format("{0}", offset));
                    value = value?.Replace("@MaxItems@", String.Format("{0}", RequestItemsMaxCount));
                }
                result.Add(item.Name, value);
            }

            return result;
        }

        public NameValueCollection GetBodyValues(XElement initResponseElement, int? offset, string nextPageToken = null)
        {
            var result = new NameValueCollection();

            // Like headers, every item is added whatever its value; a null resolved value skips
            // the substitutions.
            foreach (var item in BodyValues)
            {
                var value = getResolvedValue(item.Value);
                if (value != null)
                {
                    value = replaceXPathTags("InitDataXPath", value, initResponseElement);
                    value = value?.Replace("@NextPageToken@", String.Format("{0}", nextPageToken));
                    if (offset != null)
                        value = value?.Replace("@Offset@", String.Format("{0}", offset));
                    value = value?.Replace("@MaxItems@", String.Format("{0}", RequestItemsMaxCount));
                }
                result.Add(item.Name, value);
            }

            return result;
        }

        public string GetBody(XElement initResponseElement, int? offset, string nextPageToken = null)
        {
            var value = getResolvedValue(Body);
            value = replaceXPathTags("InitDataXPath", value, initResponseElement);
            value = value?.Replace("@NextPageToken@", String.Format("{0}", nextPageToken));
            if (offset != null)
                value = value?.Replace("@Offset@", String.Format("{0}", offset));
            value = value?.Replace("@MaxItems@", String.Format("{0}", RequestItemsMaxCount));
            return value;
        }

        public string GetUrl(XElement initResponseElement, int? offset, string nextPageToken = null)
        {
            // The token is returned unchanged and the Url template is not applied to it.
            if (OffsetMethod == OffsetMethod.NextPageLink && !String.IsNullOrEmpty(nextPageToken))
                return nextPageToken;

            var value = getResolvedValue(Url);
            value = replaceXPathTags("InitDataXPath", value, initResponseElement);
            value = value?.Replace("@NextPageToken@", String.Format("{0}", nextPageToken));
            if (offset != null)
                value = value?.Replace("@Offset@", String.Format("{0}", offset));
            value = value?.Replace("@MaxItems@", String.Format("{0}", RequestItemsMaxCount));
            return value;
        }

        public override string ToString()
        {
            // Returns an empty string rather than null when no Url is set.
            return Url ?? "";
        }
    }
}
