// Stand-in for DevExpress XtraRichEdit (RichEditControl): a control that shows a document given as plain text or
// HTML in a WinForms RichTextBox; the HTML goes through RichEditDocumentServer (paragraphs and line breaks).
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit
{
    /// <summary>How a <see cref="RichEditControl"/> lays out its document.</summary>
    public enum RichEditViewType
    {
        PrintLayout = 0,
        Draft = 1,
        Simple = 2,
    }

    /// <summary>Unit of a <see cref="RichEditControl"/>'s layout.</summary>
    public enum DocumentLayoutUnit
    {
        Document = 0,
        Twip = 1,
        Pixel = 2,
    }

    /// <summary>Shows (and, unless <see cref="ReadOnly"/>, edits) a text document.</summary>
    public class RichEditControl : Control
    {
        private readonly RichTextBox textBox = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };

        public RichEditControl()
        {
            Controls.Add(textBox);
        }

        public RichEditViewType ActiveViewType { get; set; }
        public DocumentLayoutUnit LayoutUnit { get; set; }
        public object MenuManager { get; set; }

        public bool ReadOnly
        {
            get { return textBox.ReadOnly; }
            set { textBox.ReadOnly = value; }
        }

        /// <summary>The document as plain text.</summary>
        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value ?? string.Empty; }
        }

        /// <summary>The document as HTML; setting it loads the HTML's paragraphs and line breaks.</summary>
        public string HtmlText
        {
            get { return Convert(textBox.Text, DocumentFormat.PlainText).HtmlText; }
            set { textBox.Text = Convert(value ?? string.Empty, DocumentFormat.Html).Text; }
        }

        private static RichEditDocumentServer Convert(string text, DocumentFormat format)
        {
            var server = new RichEditDocumentServer();
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(text)))
            {
                server.LoadDocument(stream, format);
            }
            return server;
        }
    }
}
