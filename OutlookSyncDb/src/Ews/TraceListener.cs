/*
 * Implements the EWS ITraceListener by appending each trace message to a text file named after its
 * trace type, inside a Trace folder under the profile folder. The folder is created when it is
 * missing, and write errors are swallowed.
 */
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.SynchronizeProfile;
using System.IO;

namespace OutlookSyncDb.Ews
{
    class TraceListener : ITraceListener
    {
        #region Tracing
        public void Trace(string traceType, string traceMessage)
        {
            // A null traceMessage throws here, outside the try block below.
            this.CreateXMLTextFile(traceType, traceMessage.ToString());          
        }
        private void CreateXMLTextFile(string fileName, string traceContent)
        {
            string path = System.IO.Path.Combine(Profile.ProfileFolder, "Trace");
            try
            {
                if (!Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                // AppendAllText creates the file when needed and adds no separator, so consecutive
                // messages of the same type run together in one file.
                File.AppendAllText(System.IO.Path.Combine(path, fileName + ".txt"), traceContent);
            }
            catch { }
        }
        #endregion
    }
}
