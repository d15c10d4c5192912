/*
 * Posts a byte array as a single multipart/form-data file part named "file" to a fixed URL with an
 * Authorization header. One HttpClient is used for the object's whole lifetime and released by
 * Dispose. The handler keeps a cookie container, so cookies set by one post are sent with later
 * posts from the same instance, and it follows redirects.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace OutlookSyncDb.DbWebService
{


    public class FormUpload : IDisposable
    {
        #region Properties
        private readonly HttpClient httpClient;
        private readonly string postUrl;
        private readonly string authScheme;
        private readonly string authParameter;
        #endregion Properties

        #region Constructor
        public FormUpload(string postUrl, string authScheme, string authParameter)
        {
            this.postUrl = postUrl;
            this.authScheme = authScheme;
            this.authParameter = authParameter;
            var clientHandler = new HttpClientHandler
            {
                PreAuthenticate = true,
                AllowAutoRedirect = true,
                CookieContainer = new CookieContainer()
            };

            httpClient = new HttpClient(clientHandler);
        }
        #endregion Constructor

        public async Task<HttpResponseMessage> MultipartFormPost(byte[] data, string fileName)
        {
            using var multipartFormContent = new MultipartFormDataContent();
            // The header is set on the client's defaults on every call, so it applies to this
            // request and to every later request from this instance.
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(authScheme, authParameter);

            var fileStreamContent = new StreamContent(new MemoryStream(data));
            fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");

            // The file name is passed through the helper before it goes into the part's
            // Content-Disposition.
            multipartFormContent.Add(fileStreamContent, name: "file", fileName: Common.FileHelpers.RemoveInvalidCharsFromFileName(fileName));

            var response = await httpClient.PostAsync(postUrl, multipartFormContent);
            // A non-success status throws HttpRequestException, so the caller only receives
            // successful responses and must dispose them.
            response.EnsureSuccessStatusCode();
            return response;
        }

        #region Dispose
        public void Dispose()
        {
            httpClient.Dispose();
        }
        #endregion Dispose
    }
}
