/*
 * How a profile reads and writes its items through a web service: the requests (pre-init, init,
 * get items, insert, post-insert, update, delete; a second pre-init/init/get-items set with its own
 * common properties for the control table of dynamic profiles) and the texts each write request
 * sends.
 *
 * Values of the write requests (URL, query string, headers, body, form fields) are resolved in this
 * order: text and dynamic placeholders of the profile; #InitDataXPath(xpath)# tags with the init
 * response; #DataXPath(xpath)# tags with the item data; #InsertResponseXPath(xpath)# tags with the
 * insert response (post-insert only); @PK@ with the item key; @Data@ with the item data as text. A
 * body left empty sends the item data itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.SynchronizeProfile.DbWebService.View;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// Holds one profile's web service settings and builds the URL, query string, headers and body
    /// of each write request. Every public Get...For... method hands one request to a private
    /// helper with only the arguments that request allows: insert passes no key, delete passes no
    /// item data, and only post-insert passes an insert response.
    /// </summary>
    public class DbWebServiceProperties
    {
        /// <summary>
        /// Tag names used inside #name(xpath)# markers; GetXPathStartTag and GetXPathEndTag turn
        /// them into marker text, e.g. initTag gives "#InitDataXPath(" and ")#".
        /// </summary>
        private const string initTag = "InitDataXPath";
        private const string dataTag = "DataXPath";
        private const string insertResponseTag = "InsertResponseXPath";
        /// <summary>
        /// Plain placeholders, swapped by literal string replacement after all XPath tags have been
        /// resolved.
        /// </summary>
        private const string pkPlaceHolder = "@PK@";
        private const string dataPlaceHolder = "@Data@";

        private Profile profile;

        /// <summary>
        /// Creates every request and both common settings, so a new instance has no null request
        /// for the resolving methods to meet.
        /// </summary>
        public DbWebServiceProperties()
        {
            CommonProperties = new DbWebServiceCommonProperties();
            DynCommonProperties = new DbWebServiceCommonProperties();
            PreInitRequest = new PreInitRequestProperties();
            DynPreInitRequest = new PreInitRequestProperties();
            InitRequest = new InitRequestProperties();
            DynInitRequest = new InitRequestProperties();
            GetItemsRequest = new GetItemsRequestProperties();
            DynDataGetItemsRequest = new GetItemsRequestProperties();
            InsertItemRequest = new InsertRequestProperties();
            PostInsertItemRequest = new PostInsertRequestProperties();
            UpdateItemRequest = new UpdateRequestProperties();
            DeleteItemRequest = new DeleteRequestProperties();
        }

        /// <summary>
        /// The owning profile; setting it also sets it on every request and common settings.
        /// </summary>
        [XmlIgnore]
        public Profile Profile
        {
            get { return profile; }
            set
            {
                profile = value;
                // The profile is copied onto these objects only when this setter runs, so a
                // request or common settings object assigned afterwards keeps its own Profile
                // until the setter runs again.
                foreach (var request in new RequestProperties[] { PreInitRequest, DynPreInitRequest, InitRequest, DynInitRequest, GetItemsRequest, DynDataGetItemsRequest, InsertItemRequest, PostInsertItemRequest, UpdateItemRequest, DeleteItemRequest })
                {
                    if (request != null)
                    {
                        request.Profile = value;
                    }
                }
                if (CommonProperties != null) CommonProperties.Profile = value;
                if (DynCommonProperties != null) DynCommonProperties.Profile = value;
            }
        }

        #region settings

        /// <summary>
        /// Settings for the profile's own data. resolve always takes its namespaces and data format
        /// from here, for every request.
        /// </summary>
        public DbWebServiceCommonProperties CommonProperties { get; set; }

        /// <summary>
        /// Settings for the control table requests. In this class, only
        /// ThrowErrorResponseExceptionIfNeeded and TransformDataIfNeeded pick them, through
        /// isForDynData.
        /// </summary>
        public DbWebServiceCommonProperties DynCommonProperties { get; set; }

        public PreInitRequestProperties PreInitRequest { get; set; }

        public PreInitRequestProperties DynPreInitRequest { get; set; }

        public InitRequestProperties InitRequest { get; set; }

        public InitRequestProperties DynInitRequest { get; set; }

        public GetItemsRequestProperties GetItemsRequest { get; set; }

        public GetItemsRequestProperties DynDataGetItemsRequest { get; set; }

        public InsertRequestProperties InsertItemRequest { get; set; }

        public PostInsertRequestProperties PostInsertItemRequest { get; set; }

        public UpdateRequestProperties UpdateItemRequest { get; set; }

        public DeleteRequestProperties DeleteItemRequest { get; set; }

        /// <summary>
        /// Name of the element that holds the items in the service's responses (and in the sent data).
        /// </summary>
        public string RootTagName { get; set; }

        /// <summary>
        /// Pause after each write request, in milliseconds (text, may hold placeholders).
        /// </summary>
        public string WaitTimeAfterRequestInMilliseconds { get; set; }

        /// <summary>
        /// Resolves placeholders first when there is a profile, falling back to the raw text if
        /// that gives null, then parses. Text that is not an integer gives 0, e.g. "500" gives 500
        /// and "abc" gives 0. A negative number is returned as it is.
        /// </summary>
        public int WaitTimeAfterRequestInMillisecondsResolved =>
            int.TryParse(Profile?.GetResolvedValue(WaitTimeAfterRequestInMilliseconds, true) ?? WaitTimeAfterRequestInMilliseconds, out int result) ? result : 0;

        /// <summary>
        /// True only when the get-items request has at least one field; the Fields list below plays
        /// no part.
        /// </summary>
        public bool HasFields => GetItemsRequest?.Fields != null && GetItemsRequest.Fields.Count > 0;

        // Settings of profiles before version 92/93, moved into GetItemsRequest and CommonProperties by the profile update.
        public List<DbWebServiceFieldProperties> Fields { get; set; }

        /// <summary>
        /// This and the next three properties are written under the same element names as their
        /// counterparts in DbWebServiceCommonProperties, but directly at this level.
        /// </summary>
        [XmlElement("DataFormat")]
        public ReaderWriterDataFormat DataFormatOld { get; set; }

        [XmlElement("ErrorXPath")]
        public string ErrorXPathOld { get; set; }

        [XmlElement("PasswordEncrypted")]
        public string PasswordEncryptedOld { get; set; }

        [XmlElement("User")]
        public string UserOld { get; set; }

        public NamedValueItemCollection XmlNamespaces { get; set; }

        #endregion

        #region responses

        /// <summary>
        /// Throws when the common ErrorXPath finds a non-empty value in the response (its text is the message).
        /// </summary>
        public void ThrowErrorResponseExceptionIfNeeded(byte[] response, bool isForDynData)
        {
            // The error XPath, data format and namespaces all come from the same chosen settings.
            var common = isForDynData ? DynCommonProperties : CommonProperties;
            // With no response or no error XPath there is nothing to check.
            if (response == null || string.IsNullOrWhiteSpace(common.ErrorXPath))
            {
                return;
            }
            XElement root;
            try
            {
                // The bytes are cleaned and read with the reader that DbWebServiceReaderHelper
                // gives for the configured data format.
                root = XElement.Load(DbWebServiceReaderHelper.GetReader(DbWebServiceReaderHelper.ClearData(response), common.DataFormat));
            }
            catch (Exception)
            {
                // A response that cannot be loaded is not checked, and no exception is thrown.
                return;
            }
            // evaluate keeps only the first matching node. For example, ErrorXPath //error on
            // <r><error>Denied</error></r> throws a WebException with the message Denied, while an
            // empty <error/> does not throw.
            string error = evaluate(root, common.ErrorXPath, common.GetNameSpaceManager());
            if (!string.IsNullOrEmpty(error))
            {
                throw new WebException(error);
            }
        }

        /// <summary>
        /// The response transformed by the style sheet (unchanged without one), in the common data format.
        /// </summary>
        public byte[] TransformDataIfNeeded(byte[] data, string xslStyleSheet, bool isForDynData = false)
        {
            // The same format is passed as both input and output format.
            var format = (isForDynData ? DynCommonProperties : CommonProperties).DataFormat;
            return DbWebServiceReaderHelper.TransformDataIfNeeded(data, xslStyleSheet, format, format);
        }

        #endregion

        #region insert

        public string GetUrlForInsert(XElement initResponseElement)
        {
            return resolve(InsertItemRequest.Url, initResponseElement, null, null, null);
        }

        public NameValueCollection GetQueryStringForInsert(XElement initResponseElement, byte[] data)
        {
            // Unlike the URL and headers, query string values are resolved against the item data.
            return getQueryString(InsertItemRequest, initResponseElement, data, null, null);
        }

        public WebHeaderCollection GetHeadersForInsert(XElement initResponseElement)
        {
            return getHeaders(InsertItemRequest, initResponseElement, null, null, null);
        }

        public string GetBodyForInsert(XElement initResponseElement, byte[] data)
        {
            return getBody(InsertItemRequest, initResponseElement, data, null, null);
        }

        public NameValueCollection GetBodyValuesForInsert(XElement initResponseElement, byte[] data)
        {
            return getBodyValues(InsertItemRequest, initResponseElement, data, null, null);
        }

        public List<ParaConstSelectionItem> GetAvailableParametersForInsert()
        {
            return getAvailableParameters(true, false, false);
        }

        #endregion

        #region post insert

        public string GetUrlForPostInsert(XElement initResponseElement, XElement insertResponseElement)
        {
            // The insert response element feeds the #InsertResponseXPath(...)# tags, so values the
            // service returned for the new item can reach this request.
            return resolve(PostInsertItemRequest.Url, initResponseElement, null, null, insertResponseElement);
        }

        public NameValueCollection GetQueryStringForPostInsert(XElement initResponseElement, XElement insertResponseElement, byte[] data)
        {
            return getQueryString(PostInsertItemRequest, initResponseElement, data, null, insertResponseElement);
        }

        public WebHeaderCollection GetHeadersForPostInsert(XElement initResponseElement, XElement insertResponseElement)
        {
            return getHeaders(PostInsertItemRequest, initResponseElement, null, null, insertResponseElement);
        }

        public string GetBodyForPostInsert(XElement initResponseElement, XElement insertResponseElement, byte[] data)
        {
            return getBody(PostInsertItemRequest, initResponseElement, data, null, insertResponseElement);
        }

        public NameValueCollection GetBodyValuesForPostInsert(XElement initResponseElement, XElement insertResponseElement, byte[] data)
        {
            return getBodyValues(PostInsertItemRequest, initResponseElement, data, null, insertResponseElement);
        }

        public List<ParaConstSelectionItem> GetAvailableParametersForPostInsert()
        {
            // Offers the data and insert response tags but not @PK@; any @PK@ written anyway is
            // replaced by an empty string.
            return getAvailableParameters(true, false, true);
        }

        #endregion

        #region update

        /// <summary>
        /// The key is resolved in the URL, but the item data is not.
        /// </summary>
        public string GetUrlForUpdate(XElement initResponseElement, string pk)
        {
            return resolve(UpdateItemRequest.Url, initResponseElement, null, pk, null);
        }

        public NameValueCollection GetQueryStringForUpdate(XElement initResponseElement, byte[] data, string pk)
        {
            return getQueryString(UpdateItemRequest, initResponseElement, data, pk, null);
        }

        public WebHeaderCollection GetHeadersForUpdate(XElement initResponseElement)
        {
            return getHeaders(UpdateItemRequest, initResponseElement, null, null, null);
        }

        public string GetBodyForUpdate(XElement initResponseElement, byte[] data, string pk)
        {
            return getBody(UpdateItemRequest, initResponseElement, data, pk, null);
        }

        public NameValueCollection GetBodyValuesForUpdate(XElement initResponseElement, byte[] data, string pk)
        {
            return getBodyValues(UpdateItemRequest, initResponseElement, data, pk, null);
        }

        public List<ParaConstSelectionItem> GetAvailableParametersForUpdate()
        {
            return getAvailableParameters(true, true, false);
        }

        #endregion

        #region delete

        /// <summary>
        /// Delete passes no item data anywhere.
        /// </summary>
        public string GetUrlForDelete(XElement initResponseElement, string pk)
        {
            return resolve(DeleteItemRequest.Url, initResponseElement, null, pk, null);
        }

        public NameValueCollection GetQueryStringForDelete(XElement initResponseElement, string pk)
        {
            return getQueryString(DeleteItemRequest, initResponseElement, null, pk, null);
        }

        public WebHeaderCollection GetHeadersForDelete(XElement initResponseElement)
        {
            return getHeaders(DeleteItemRequest, initResponseElement, null, null, null);
        }

        /// <summary>
        /// With an empty Body setting and no data, the body sent is an empty string.
        /// </summary>
        public string GetBodyForDelete(XElement initResponseElement, string pk)
        {
            return getBody(DeleteItemRequest, initResponseElement, null, pk, null);
        }

        public NameValueCollection GetBodyValuesForDelete(XElement initResponseElement, string pk)
        {
            return getBodyValues(DeleteItemRequest, initResponseElement, null, pk, null);
        }

        public List<ParaConstSelectionItem> GetAvailableParametersForDelete()
        {
            // Offers only the init tag and @PK@.
            return getAvailableParameters(false, true, false);
        }

        #endregion

        #region static helpers

        /// <summary>
        /// E.g. "DataXPath" gives "#DataXPath(".
        /// </summary>
        public static string GetXPathStartTag(string tagName)
        {
            return $"#{tagName}(";
        }

        public static string GetXPathEndTag(string tagName)
        {
            // The end marker is ")#" for every tag; the tag name is not used.
            return ")#";
        }

        /// <summary>
        /// Replaces each #tagName(xpath)# in the value by the text that the XPath selects in the element
        /// (empty when there is no element or no match).
        /// </summary>
        public static string ReplaceXPathTags(string tagName, string value, XElement xElement, XmlNamespaceManager namespaceManager)
        {
            // A null or empty value is returned as it is.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // The lazy .+? ends each tag at the first ")#" that follows, so two tags in one value
            // are replaced separately, and an XPath cannot itself contain ")#". An empty
            // "#DataXPath()#" does not match and stays literally. E.g. "id=#DataXPath(/item/id)#"
            // with <item><id>7</id></item> gives "id=7".
            string pattern = Regex.Escape(GetXPathStartTag(tagName)) + "(?<xpath>.+?)" + Regex.Escape(GetXPathEndTag(tagName));
            // Singleline lets an XPath span line breaks. Without an element, or without a match,
            // each tag becomes an empty string. Tags with other names are left untouched.
            return Regex.Replace(value, pattern, m => xElement == null ? string.Empty : evaluate(xElement, m.Groups["xpath"].Value, namespaceManager) ?? string.Empty, RegexOptions.Singleline);
        }

        /// <summary>
        /// The URL with its query string as it is sent (for display).
        /// </summary>
        public static string GetQueryStringText(string url, string queryString)
        {
            // A null or empty query string returns the URL unchanged.
            if (string.IsNullOrEmpty(queryString))
            {
                return url;
            }
            // Leading '?' and '&' are trimmed so the separator is never doubled, e.g. ("a?x=1",
            // "?y=2") gives "a?x=1&y=2" and ("a", "y=2") gives "a?y=2".
            return url + (url != null && url.Contains("?") ? "&" : "?") + queryString.TrimStart('?', '&');
        }

        /// <summary>
        /// The URL with the query string items appended (for display).
        /// </summary>
        public static string GetQueryStringText(string url, NameValueCollection queryString)
        {
            // Keys and values are percent-encoded, and null becomes empty. A key added twice
            // yields one pair whose value is the values joined by commas, as the
            // NameValueCollection indexer returns them. An empty collection leaves the URL
            // unchanged.
            return GetQueryStringText(url, string.Join("&", queryString.AllKeys.Select(x => $"{Uri.EscapeDataString(x ?? string.Empty)}={Uri.EscapeDataString(queryString[x] ?? string.Empty)}")));
        }

        /// <summary>
        /// The headers as "Name: value" lines (for display).
        /// </summary>
        public static string GetHeaderText(WebHeaderCollection headers)
        {
            var text = new StringBuilder();
            foreach (string key in headers.AllKeys)
            {
                text.AppendLine($"{key}: {headers[key]}");
            }
            return text.ToString();
        }

        /// <summary>
        /// Gives the text of the first node that the XPath selects, or null when none matches. A
        /// scalar result (number, boolean, string) is converted with the invariant culture, so
        /// count(//x) gives "3" and true() gives "True".
        /// </summary>
        private static string evaluate(XElement element, string xpath, XmlNamespaceManager namespaceManager)
        {
            object result = element.XPathEvaluate(xpath, namespaceManager);
            // A string is itself IEnumerable (of chars), so it is excluded here and converted as a
            // scalar below.
            if (result is IEnumerable nodes && !(result is string))
            {
                object first = nodes.Cast<object>().FirstOrDefault();
                switch (first)
                {
                    // An element's Value joins the text of all its descendants.
                    case XElement e: return e.Value;
                    case XAttribute a: return a.Value;
                    case XText t: return t.Value;
                    case null: return null;
                    default: return first.ToString();
                }
            }
            return Convert.ToString(result, System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion

        #region resolving

        private string resolve(string value, XElement initResponseElement, byte[] data, string pk, XElement insertResponseElement)
        {
            if (value == null)
            {
                return null;
            }
            var namespaceManager = CommonProperties.GetNameSpaceManager();
            value = Profile == null ? value : Profile.GetResolvedValue(value, true);
            value = ReplaceXPathTags(initTag, value, initResponseElement, namespaceManager);
            // The data is parsed only when a data tag is present, and it is parsed again for every
            // value that has one. Without data, the data tags stay as they are.
            if (data != null && value.Contains(GetXPathStartTag(dataTag)))
            {
                // Unlike in the error check, a failure to load the data here is not caught, so it
                // reaches the caller.
                XElement dataElement = XElement.Load(DbWebServiceReaderHelper.GetReader(DbWebServiceReaderHelper.ClearData(data), CommonProperties.DataFormat));
                value = ReplaceXPathTags(dataTag, value, dataElement, namespaceManager);
            }
            // Without an insert response element, these tags become empty strings.
            value = ReplaceXPathTags(insertResponseTag, value, insertResponseElement, namespaceManager);
            // A null key turns @PK@ into an empty string.
            value = value.Replace(pkPlaceHolder, pk ?? string.Empty);
            if (data != null)
            {
                // @Data@ is replaced last, so tags or @PK@ inside the item data itself are never
                // replaced.
                value = value.Replace(dataPlaceHolder, dataText(data));
            }
            return value;
        }

        /// <summary>
        /// The data is cleaned by DbWebServiceReaderHelper.ClearData and then decoded as UTF-8.
        /// </summary>
        private static string dataText(byte[] data)
        {
            return Encoding.UTF8.GetString(DbWebServiceReaderHelper.ClearData(data));
        }

        /// <summary>
        /// A parameter whose value resolves to null or empty is left out, e.g. one made only of a
        /// placeholder that resolves to nothing.
        /// </summary>
        private NameValueCollection getQueryString(RequestProperties request, XElement initResponseElement, byte[] data, string pk, XElement insertResponseElement)
        {
            var result = new NameValueCollection();
            foreach (NamedValueItem item in request.QueryString)
            {
                string value = resolve(item.Value, initResponseElement, data, pk, insertResponseElement);
                if (!string.IsNullOrEmpty(value))
                {
                    result.Add(item.Name, value);
                }
            }
            return result;
        }

        private WebHeaderCollection getHeaders(RequestProperties request, XElement initResponseElement, byte[] data, string pk, XElement insertResponseElement)
        {
            var result = new WebHeaderCollection();
            foreach (NamedValueItem item in request.Headers)
            {
                // Headers are added even when their resolved value is empty or null.
                result.Add(item.Name, resolve(item.Value, initResponseElement, data, pk, insertResponseElement));
            }
            return result;
        }

        /// <summary>
        /// Unlike the query string, form fields with empty values are still sent.
        /// </summary>
        private NameValueCollection getBodyValues(RequestProperties request, XElement initResponseElement, byte[] data, string pk, XElement insertResponseElement)
        {
            var result = new NameValueCollection();
            foreach (NamedValueItem item in request.BodyValues)
            {
                result.Add(item.Name, resolve(item.Value, initResponseElement, data, pk, insertResponseElement));
            }
            return result;
        }

        private string getBody(RequestProperties request, XElement initResponseElement, byte[] data, string pk, XElement insertResponseElement)
        {
            // An empty Body setting sends the item data as UTF-8 text without resolving anything
            // in it; for delete, where data is null, this gives an empty string.
            if (string.IsNullOrEmpty(request.Body))
            {
                return data == null ? string.Empty : dataText(data);
            }
            return resolve(request.Body, initResponseElement, data, pk, insertResponseElement);
        }

        private List<ParaConstSelectionItem> getAvailableParameters(bool withData, bool withPk, bool withInsertResponse)
        {
            // The profile's placeholders come first; without a profile the list starts empty and
            // holds only the tag entries.
            var result = Profile?.DynamicProfileSettings.GetPlaceHolderList().Select(x => new ParaConstSelectionItem(x, Properties.Resources.ParaConstDynParaDescription)).ToList()
                ?? new List<ParaConstSelectionItem>();
            // The inserted text is the start and end marker with two spaces between them, e.g.
            // "#InitDataXPath(  )#".
            result.Add(new ParaConstSelectionItem($"{GetXPathStartTag(initTag)}  {GetXPathEndTag(initTag)}", Properties.Resources.ParaConstXPathInitDescription));
            if (withData)
            {
                result.Add(new ParaConstSelectionItem($"{GetXPathStartTag(dataTag)}  {GetXPathEndTag(dataTag)}", "XPath on the item data"));
                result.Add(new ParaConstSelectionItem(dataPlaceHolder, "The item data"));
            }
            if (withInsertResponse)
            {
                result.Add(new ParaConstSelectionItem($"{GetXPathStartTag(insertResponseTag)}  {GetXPathEndTag(insertResponseTag)}", "XPath on the insert response"));
            }
            if (withPk)
            {
                result.Add(new ParaConstSelectionItem(pkPlaceHolder, "The key of the item"));
            }
            return result;
        }

        #endregion
    }
}
