/*
 * Reads items from a configured web service into a DataTable, handling initialisation, paging,
 * authentication, response transformation and column discovery. The constructor chooses the common
 * properties for normal or dynamic data from the request type. FillDataTableWithWebService chooses
 * the matching request properties, runs the init request once and then loops: it computes the page
 * offset, sends the HTTP request, checks for an error response, transforms and parses the
 * response, selects item elements by XPath and adds one row per item. The loop stops on a
 * single-page limit, cancellation, a missing next-page token or the page-size and last-page
 * checks. ProgressChanged reports the running total after each page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using System.Xml.XPath;
using TelteZa.SharedDb;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.DbWebService;

namespace OutlookSyncDb.DbWebService
{
    public class DbWebServiceDataReader
    {
        private Profile profile;
        private WebRequestType requestType;
        private DbWebServiceCommonProperties commonProperties;

        public DbWebServiceDataReader(Profile profile, WebRequestType requestType)
        {
            this.profile = profile;
            this.requestType = requestType;

            // Only DynDataGetItemsRequest uses the dynamic-data properties. Lookup, normal item
            // requests and any other value use the standard set.
            switch (requestType)
            {
                case WebRequestType.DynDataGetItemsRequest:
                    commonProperties = profile.DbWebService.DynCommonProperties;
                    break;
                case WebRequestType.LookupRequest:
                case WebRequestType.GetItemsRequest:
                default:
                    commonProperties = profile.DbWebService.CommonProperties;
                    break;
            }
        }

        public event EventHandler<StateChangedEventArgs> ProgressChanged;

        public bool Cancelled { get; private set; }

        protected void OnProgressChanged(StateChangedEventArgs e)
        {
            ProgressChanged?.Invoke(this, e);
        }

        /// <summary>
        /// When allFields is false for a GetItemsRequest, the columns are limited to the fields the
        /// profile uses. When pageCountLimit is greater than 0, reading stops after that many pages
        /// and duplicate keys are not checked. initResponseElement returns the init result to the
        /// caller.
        /// </summary>
        public void FillDataTableWithWebService(DataTable dt,
                                                 bool allFields,
                                                 out XElement initResponseElement,
                                                 GetItemsRequestProperties lookupGetItemsRequest = null, // overwrite webServiceRequestProperties if set
                                                 int pageCountLimit = 0)
        {
            var currentItemCount = 0;
            var pageCount = 1;
            var currentTotalItemCount = 0;
            string pkName = null;
            string[] fieldNames = null;
            string nextPageToken = null;
            // For LookupRequest and any other unlisted type, the request properties come only from
            // lookupGetItemsRequest, so it must be supplied; a null value fails at the first
            // property read below.
            var webServiceRequestProperties = requestType == WebRequestType.GetItemsRequest ? profile.DbWebService.GetItemsRequest : requestType == WebRequestType.DynDataGetItemsRequest ? profile.DbWebService.DynDataGetItemsRequest : lookupGetItemsRequest;
            var usedPkList = new List<string>();
            var singlePageMode = pageCountLimit > 0;

            // Only GetItemsRequest gets a primary key name and a fixed schema. For every other
            // type pkName stays null, which turns off the duplicate-key check.
            if (requestType == WebRequestType.GetItemsRequest)
            {
                pkName = profile.PkProperties.PrimaryKeyField?.Name;
                if (!allFields)
                {
                    var schemaHelper = new DbWebServiceSchemaHelper(profile);
                    // Setting fieldNames limits which elements are copied and turns off column
                    // discovery inside the loop.
                    schemaHelper.FillSchemaWithUsedFields(dt);
                    fieldNames = profile.GetAllUsedFields().Select(x => x.Name).ToArray();
                }
            }
            if (requestType == WebRequestType.DynDataGetItemsRequest)
            {
                initResponseElement = DbWebServiceReaderHelper.GetInitResult(profile.DbWebService.DynInitRequest);
            }
            else
            {
                initResponseElement = DbWebServiceReaderHelper.GetInitResult(profile.DbWebService.InitRequest);
            }

            // This is true only when a page size is configured and an offset method is in use, for
            // example a maximum of 50 with the Count method.
            var useRequestItemsMaxCount = webServiceRequestProperties.RequestItemsMaxCount > 0 && webServiceRequestProperties.OffsetMethod != OffsetMethod.None;
            bool? noFurtherPages = null;
            var allFirst = true;

            while (true)
            {
                // pageCount starts at 1. Count with a maximum of 50 gives offsets 0, 50 and 100
                // for pages 1 to 3. Page gives 1, 2 and 3, and PageIndex gives 0, 1 and 2. Any
                // other method gives null and depends on nextPageToken instead.
                int? offset = webServiceRequestProperties.OffsetMethod switch
                {
                    OffsetMethod.None => null,
                    OffsetMethod.Count => (pageCount - 1) * webServiceRequestProperties.RequestItemsMaxCount,
                    OffsetMethod.Page => pageCount,
                    OffsetMethod.PageIndex => pageCount - 1,
                    _ => null,
                };

                using (var webClient = new WebClient())
                {
                    webClient.QueryString = webServiceRequestProperties.GetQueryString(initResponseElement, offset, nextPageToken);
                    webClient.Headers = webServiceRequestProperties.GetHeaders(initResponseElement, offset, nextPageToken);

                    commonProperties.AddAuthorizationIfNeeded(webClient, false);

                    byte[] responseData;

                    // A GET request is sent with DownloadData. Other methods send either a raw
                    // UTF-8 body through UploadData or form-encoded name/value pairs through
                    // UploadValues.
                    if (webServiceRequestProperties.UseGetMethod)
                    {
                        responseData = webClient.DownloadData(webServiceRequestProperties.GetUrl(initResponseElement, offset, nextPageToken));
                    }
                    else if (!webServiceRequestProperties.UseBodyValues)
                    {
                        responseData = webClient.UploadData(address: webServiceRequestProperties.GetUrl(initResponseElement, offset, nextPageToken),
                                            method: webServiceRequestProperties.HttpMethod,
                                            data: webServiceRequestProperties.GetBody(initResponseElement, offset, nextPageToken).GetClearUTF8Data());
                    }
                    else
                    {
                        responseData = webClient.UploadValues(address: webServiceRequestProperties.GetUrl(initResponseElement, offset, nextPageToken),
                                                              method: webServiceRequestProperties.HttpMethod,
                                                              data: webServiceRequestProperties.GetBodyValues(initResponseElement, offset, nextPageToken));
                    }

                    // This runs before parsing, so an error response raises an exception and
                    // produces no rows.
                    profile.DbWebService.ThrowErrorResponseExceptionIfNeeded(responseData, webServiceRequestProperties.IsForDynData);

                    // Items are selected from the transformed response, with the XSL applied if
                    // one is configured. The last-page and next-page-token XPaths below are
                    // evaluated against the untransformed response.
                    var items = XElement.Load(DbWebServiceReaderHelper.GetReader(
                                                                  profile.DbWebService.TransformDataIfNeeded(responseData,
                                                                                                            webServiceRequestProperties.XslStyleSheetResolved,
                                                                                                            webServiceRequestProperties.IsForDynData), commonProperties.DataFormat))
                                        .XPathSelectElements(webServiceRequestProperties.GetItemsXPath, commonProperties.GetNameSpaceManager());

                    if (!String.IsNullOrWhiteSpace(webServiceRequestProperties.LastPageXPath))
                    {
                        var res = XElement.Load(DbWebServiceReaderHelper.GetReader(responseData, commonProperties.DataFormat))
                                          .XPathEvaluate(webServiceRequestProperties.LastPageXPath, commonProperties.GetNameSpaceManager());
                        // The expression must produce a boolean, a number or a "True"/"False"
                        // string, for example count(//next)=0. Convert.ToBoolean cannot convert a
                        // node-set result.
                        noFurtherPages = Convert.ToBoolean(res);
                    }

                    if (webServiceRequestProperties.OffsetMethod == OffsetMethod.NextPageToken || 
                        webServiceRequestProperties.OffsetMethod == OffsetMethod.NextPageLink)
                    {
                        var responseDoc = XElement.Load(DbWebServiceReaderHelper.GetReader(responseData, commonProperties.DataFormat));
                        var nextPageTokenItem = responseDoc.XPathSelectElement(webServiceRequestProperties.NextPageTokenXPath, commonProperties.GetNameSpaceManager());

                        // A missing token element sets an empty token, and an empty token ends
                        // token-based paging below.
                        if (nextPageTokenItem != null)
                        {
                            nextPageToken = nextPageTokenItem.Value;
                        }
                        else
                        {
                            nextPageToken = string.Empty;
                        }
                    }

                    // pageCount is incremented before the single-page check, so with
                    // pageCountLimit 1 the loop stops after the first page because 2 > 1.
                    pageCount++;
                    currentItemCount = items.Count();
                    currentTotalItemCount = currentTotalItemCount + currentItemCount;

                    foreach (var singleItem in items)
                    {
                        // Without a fixed field list, each item's child elements can add columns.
                        // An unseen name adds a nullable column typed from the element's detected
                        // XML type, so a later item can add columns that earlier rows leave empty.
                        if (fieldNames == null || requestType != WebRequestType.GetItemsRequest)
                        {
                            foreach (var dbField in singleItem.Elements().Select(x =>
                                new DbWebServiceFieldProperties()
                                {
                                    Name = x.Name.LocalName,
                                    XmlDataType = DbWebServiceFieldProperties.GetTypeName(x)
                                }).ToList())
                            {
                                if (!dt.Columns.OfType<DataColumn>().Any(x => x.ColumnName == dbField.Name))
                                {
                                    var type = DbWebServiceReaderHelper.GetDotNetType(dbField.XmlDataType);

                                    var column = dt.Columns.Add(dbField.Name, type);
                                    column.AllowDBNull = true;
                                }
                            }
                        }

                        // The row is added to the table empty, so fields missing from the item
                        // stay DBNull.
                        var newRow = dt.Rows.Add();

                        foreach (var item in singleItem.Elements().Where(x => fieldNames == null || fieldNames.Any(y => y == x.Name.LocalName)))
                        {
                            var fieldName = item.Name.LocalName;
                            // The value format comes from the profile's field definition when
                            // there is one, and falls back to string otherwise.
                            var fieldInProfile = webServiceRequestProperties.Fields.FirstOrDefault(x => x.Name == fieldName);
                            var valueDataFormatForSerialization = ValueDataFormat.@string;

                            if (fieldInProfile != null)
                            {
                                valueDataFormatForSerialization = fieldInProfile.XmlDataType;
                            }

                            newRow[fieldName] = DbWebServiceReaderHelper.GetValue(item, valueDataFormatForSerialization) ?? DBNull.Value;
                        }

                        // The key is compared as text across every page, and the second occurrence
                        // of the same value throws.
                        if (!String.IsNullOrEmpty(pkName) && !singlePageMode)
                        {
                            var pkValue = newRow[pkName].ToString();

                            if (usedPkList.Contains(pkValue))
                                throw new Exception(String.Format(Resources.ReadingKeyMultipleTimesError, pkValue));
                            else
                                usedPkList.Add(pkValue);
                        }
                    }


                    OnProgressChanged(new StateChangedEventArgs(String.Format(Resources.ReadingItemsX, currentTotalItemCount), 1, 2));
                }

                if (singlePageMode && pageCount > pageCountLimit)
                {
                    break;
                }

                // Cancellation is checked only after a whole page has been processed.
                if (Cancelled)
                    return;

                // With NextPageToken or NextPageLink, this stops paging as soon as a response
                // carries no next token, whether or not this is the first page.
                if (!allFirst || String.IsNullOrEmpty(nextPageToken))
                {
                    if (webServiceRequestProperties.OffsetMethod == OffsetMethod.NextPageToken || 
                        webServiceRequestProperties.OffsetMethod == OffsetMethod.NextPageLink)
                    {
                        // check for endless loop
                        if (String.IsNullOrEmpty(nextPageToken))
                            break;
                    }
                }

                allFirst = false;


                // A full page always requests the next one. With a maximum of 50, a page of 50
                // items continues even if the last-page XPath said true, while a page of 49 moves
                // on to the check below.
                if (useRequestItemsMaxCount)
                {
                    // a full page was fetched, so request the next one
                    if (currentItemCount >= webServiceRequestProperties.RequestItemsMaxCount)
                        continue; // do not check noFurtherPages
                }

                // Reaching this line ends the loop unless the last-page XPath evaluated to false.
                // For example, with no LastPageXPath, a page that is not full ends the read.
                if (noFurtherPages == null || noFurtherPages.Value)
                    break;
            }
        }
    }
}
