/*
 * Converts text between plain text, HTML and RTF by loading it into one reused rich edit document
 * server and reading it back in the requested format. A handler on the server's invalid-format
 * event sets a flag, and the conversion returns the negation of that flag. A lock serializes
 * conversions because the server and the flag are shared by the instance. Dispose releases the
 * server.
 */
using System;
using System.IO;
using System.Text;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Tranform string format
    /// </summary>
    public sealed class RichEditConverter : IDisposable
    {
        private bool isNotValid;
        RichEditDocumentServer richEditDocumentServer = new RichEditDocumentServer();
        private Object lockObject = new Object();

        public RichEditConverter()
        {
            richEditDocumentServer.InvalidFormatException += RtfBox_InvalidFormatException;
        }

        private void RtfBox_InvalidFormatException(object sender, RichEditInvalidFormatExceptionEventArgs e)
        {
            isNotValid = true;
        }

        public bool TryConvertText(string inputText, out string outputText, DataFormat inputFormat, DataFormat outputFormat)
        {
            lock (lockObject)
            {
                // A null input is converted as an empty document.
                if (inputText == null)
                    inputText = String.Empty;

                // Cleared before loading, so a failure from an earlier call does not mark this one
                // invalid.
                isNotValid = false;

                // Any input format other than the three listed loads as plain text.
                DocumentFormat format = DocumentFormat.PlainText;
                switch (inputFormat)
                {
                    case DataFormat.PlainText: format = DocumentFormat.PlainText; break;
                    case DataFormat.Html: format = DocumentFormat.Html; break;
                    case DataFormat.Rtf: format = DocumentFormat.Rtf; break;
                }

                // The input string is encoded as UTF-8 bytes and loaded from a memory stream.
                this.richEditDocumentServer.LoadDocument(new MemoryStream(Encoding.UTF8.GetBytes(inputText)), format);

                switch (outputFormat)
                {
                    case DataFormat.Html: outputText = richEditDocumentServer.HtmlText; break;
                    case DataFormat.Rtf: outputText = richEditDocumentServer.RtfText; break;
                    case DataFormat.PlainText:
                    default: outputText = richEditDocumentServer.Text; break;
                }
                return !isNotValid;
            }
        }

        public void Dispose()
        {
            richEditDocumentServer.Dispose();
        }
    }
}
