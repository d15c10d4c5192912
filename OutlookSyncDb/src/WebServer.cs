/*
 * Runs a small HTTP endpoint that lets a browser or client start synchronisation runs. Listen
 * opens an HttpListener on the prefix from the service settings and starts an asynchronous accept
 * loop. Each callback re-arms the listener before handling its request. A GET without a query
 * returns an HTML form with a radio button for each profile and profile group, plus one extra
 * entry. A GET with a query, and a POST, hand the selection text to runSync. runSync answers with
 * a feedback page and then starts the program's own executable with the selection's arguments.
 */
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;

namespace OutlookSyncDb
{
    public class WebServer
    {
        #region Fields I: 

        /// <summary>
        /// Set by Listen; ShutDown and the accept callback work on this same instance.
        /// </summary>
        private HttpListener? listener;

        #endregion

        #region Methods I: Set up web server.

        /// <summary>
        /// HttpListener requires the configured prefix to end with a slash, otherwise adding it
        /// throws.
        /// </summary>
        public void Listen()
        {
            ServiceSettings serviceSettings = AppSettings.Default.ServiceSettings;

            listener = new HttpListener();
            listener.Prefixes.Add(serviceSettings.WebServiceUrlPrefix);
            listener.Start();
            // Only one accept is pending at a time; each callback starts the next one.
            listener.BeginGetContext(contextReceivedCallback, null);
        }

        public void ShutDown()
        {
            listener.Close();
        }

        #endregion

        #region Methods II: Handle HTTP connection.

        private void contextReceivedCallback(IAsyncResult asyncResult)
        {
            try
            {
                // Re-arming before processRequest lets later connections be accepted while this
                // request is still being handled on this thread.
                var context = listener.EndGetContext(asyncResult);

                // get the next context asynchronously
                listener.BeginGetContext(contextReceivedCallback, null);

                // handle the request that just came in
                processRequest(context);
            }
            catch (Exception ex)
            {
                // An exception left in this thread-pool callback would end the process. ShutDown completes the
                // pending wait, and EndGetContext then throws on the closed listener: that is no error to log.
                if (listener.IsListening)
                {
                    LogWriter.Write(HttpResource.ErrorRequest, ex, EventIdType.WebServiceError);
                }
            }
        }

        /// <summary>
        /// Sends a HTTP return code and content.
        /// </summary>
        /// <param name="context">HTTP context received from the listener.</param>
        /// <param name="response">Content to send.</param>
        private void writeResponse(HttpListenerContext context, string response)
        {
            // convert the response to bytes to output to the stream
            var buffer = Encoding.UTF8.GetBytes(response);

            // output the buffer to the stream
            context.Response.OutputStream.Write(buffer, 0, buffer.Length);
            // Closing sends the buffered body and ends the response; the status code stays at the
            // default 200.
            context.Response.Close();
        }

        /// <summary>
        /// Empty or whitespace input is answered with 400, and input that does not parse as a
        /// selection with 404. For valid input the feedback page is sent first and the process is
        /// started afterwards, so a failed start is only logged and is not reported to the client.
        /// </summary>
        private void runSync(HttpListenerContext context, string input)
        {
            if(!string.IsNullOrWhiteSpace(input))
            {
                ProfileSelection? selection = ProfileSelection.GetFromRequestInput(input);
                if (null == selection)
                {
                    writeError(context, 404);
                    return;
                }

                // HTML-encoding the description keeps text taken from the request from being read
                // as markup in the page.
                string response = HttpResource.Feedback.Replace("#synccmd#", HttpUtility.HtmlEncode(selection.CommandDescription));
                writeResponse(context, response);

                try
                {
                    // The executable is looked up next to this assembly, not in the current
                    // directory.
                    string assemblyFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Constants.AssemblyNameCodeBase);
                    ProcessStartInfo processStartInfo = new (assemblyFile)
                    {
                        Arguments = selection.SyncArguments
                    };

                    using Process process = new () { StartInfo = processStartInfo };
                    // Start does not wait; leaving the using scope disposes only the Process
                    // object, and the sync run goes on by itself.
                    process.Start();
                }
                catch(Exception ex)
                {
                    LogWriter.Write(Resources.ErrorSyncWebserver, ex, EventIdType.WebServiceSyncError);
                }
            }
            else
            {
                writeError(context, 400);
            }
        }

        /// <summary>
        /// Process the http request.
        /// </summary>
        /// <param name="context">HTTP information of the connection and request.</param>
        private void processRequest(HttpListenerContext context)
        {
            // Only GET and POST are handled; for any other method nothing is written here.
            switch(context.Request.HttpMethod)
            {
                case "GET":
                    try
                    {
                        // Form URL query was filled. 
                        if(context.Request.QueryString.Count > 0)
                        {
                            // Query starts with '?', which Substring(1) drops; the whole raw query
                            // is decoded, for example ?Sync=Group%21Sales becomes
                            // Sync=Group!Sales.
                            var request = HttpUtility.UrlDecode(context.Request.Url.Query.Substring(1));
                            runSync(context, request);
                        }
                        else
                        {
                            // Collect all profiles.
                            var profiles = Profile.GetProfileList(true, false, false);

                            // Create objects to be displayed unified.
                            var items = profiles.Select(x => new DisplayProfileSelection(x));

                            // Now group the profiles.
                            var groups = profiles.Where(x => !string.IsNullOrWhiteSpace(x.ProfileGroup))
                                .Select(x => x.ProfileGroup)
                                .Distinct()
                                .Select(x => new DisplayProfileSelection(x));

                            // With no profiles the NoProfile page is sent instead of the form.
                            // OrderBy followed by OrderByDescending sorts primarily by Kind
                            // descending. Because LINQ ordering is stable, the alphabetical
                            // DisplayName order is kept within each Kind.
                            if(profiles.Count > 0)
                            {
                                // Combine the objects and order them alphabetically.
                                var targetSelections = groups.Union(items)
                                    .Union(new DisplayProfileSelection[] { new DisplayProfileSelection() })
                                    .OrderBy(x => x.DisplayName)
                                    .OrderByDescending(x => x.Kind)
                                    .ToArray();

                                // Write them as html table rows.
                                string selections = string.Empty;
                                // The All row is pre-checked and posts only the Kind name. Group
                                // and profile rows post Kind!name, for example Group!Sales, using
                                // the encoded name in both the value and the label.
                                foreach(var current in targetSelections)
                                {
                                    string displayName = HttpUtility.HtmlEncode(current.DisplayName);
                                    switch(current.Kind)
                                    {
                                        case SelectionKind.All:
                                            selections += string.Format("\t\t<tr>\r\n\t\t\t<td>\r\n\t\t\t<input checked=\"checked\" name=\"Sync\" type=\"radio\" value=\"{0}\" /></td>\r\n\t\t\t<td><i><b>{1}</b></i></td>\r\n\t\t</tr>\r\n", current.Kind, displayName);
                                            break;
                                        case SelectionKind.Group:
                                            selections += string.Format("\t\t<tr>\r\n\t\t\t<td>\r\n\t\t\t<input name=\"Sync\" type=\"radio\" value=\"{0}!{1}\" /></td>\r\n\t\t\t<td><b>{1}</b></td>\r\n\t\t</tr>\r\n", current.Kind, displayName);
                                            break;
                                        default:
                                            selections += string.Format("\t\t<tr>\r\n\t\t\t<td>\r\n\t\t\t<input name=\"Sync\" type=\"radio\" value=\"{0}!{1}\" /></td>\r\n\t\t\t<td>{1}</td>\r\n\t\t</tr>\r\n", current.Kind, displayName);
                                            break;
                                    }
                                }
                                // The generated rows replace the #table# marker in the form
                                // template.
                                writeResponse(context, HttpResource.RemoteFormular.Replace("#table#", selections));
                            }
                            else
                            {
                                writeResponse(context, HttpResource.NoProfile);
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        // Any failure while listing profiles or building the page is logged and
                        // answered with 500.
                        LogWriter.Write(HttpResource.ErrorRequest, ex, EventIdType.WebServiceError);
                        writeError(context, 500);
                    }
                    
                    break;
                
                case "POST":
                    // The body is read byte by byte until ReadByte returns -1, then URL-decoded as
                    // UTF-8.
                    List<byte> byteList = new ();
                    var currentByte = context.Request.InputStream.ReadByte();
                    while (currentByte != -1)
                    {
                        byteList.Add((byte) currentByte);
                        currentByte = context.Request.InputStream.ReadByte();
                    }

                    string input = HttpUtility.UrlDecode(byteList.ToArray(), Encoding.UTF8);
                    // When the body is empty or does not parse, the cmd request header is used
                    // instead. If that header is missing, runSync answers 400; if it does not
                    // parse, runSync answers 404.
                    if(string.IsNullOrWhiteSpace(input) || (null == ProfileSelection.GetFromRequestInput(input)))
                    {
                        input = context.Request.Headers["cmd"];
                    }

                    runSync(context, input);

                    break;
            }
        }
        
        /// <summary>
        /// Write a HTML error message and return the status code.
        /// </summary>
        /// <param name="context">HTTP connection context.</param>
        /// <param name="statusCode">HTTP status code. 400 for error 404 for not found...</param>
        private void writeError(HttpListenerContext context, int statusCode)
        {
            try
            {
                // ErrorPage is a format template whose {0} receives the numeric status code.
                string content = string.Format(HttpResource.ErrorPage, statusCode);
                var buffer = Encoding.UTF8.GetBytes(content);
                // The status code must be set before the first body write, because the headers go
                // out with that write.
                context.Response.StatusCode = statusCode;
                context.Response.OutputStream.Write(buffer, 0, buffer.Length);
                context.Response.Close();
            }
            catch
            {
                // Unhandled, maybe already disposed.
            }
        }

        #endregion
    }
}
