/*
 * Read-only dialog showing a web service response: the data as received (UTF-8 text) and the XML
 * that the reader for the data format makes of it, which the XPath settings are evaluated against.
 * An XPath expression entered in the dialog is evaluated on that XML with the namespace manager of
 * the web service settings, listing the nodes (or the value) it selects.
 */
using DevExpress.XtraEditors;
using OutlookSyncDb.DbWebService;
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService.View
{
    public class ResponseExampleDialog : XtraForm
    {
        /// <summary>
        /// Null when the data could not be turned into XML; evaluateButton_Click checks this before
        /// evaluating.
        /// </summary>
        private readonly XElement responseElement;
        private readonly XmlNamespaceManager namespaceManager;
        private LabelControl responseLabelControl;
        private MemoEdit responseMemoEdit;
        private LabelControl xmlLabelControl;
        private MemoEdit xmlMemoEdit;
        private LabelControl xpathLabelControl;
        private TextEdit xpathTextEdit;
        private SimpleButton evaluateButton;
        private MemoEdit xpathResultMemoEdit;
        private SimpleButton closeButton;

        public ResponseExampleDialog(byte[] data, ReaderWriterDataFormat dataFormat, XmlNamespaceManager namespaceManager)
        {
            InitializeComponent();
            // A null manager is replaced by an empty one, so XPath without prefixes still
            // evaluates.
            this.namespaceManager = namespaceManager ?? new XmlNamespaceManager(new NameTable());
            data ??= new byte[0];
            // The raw text is shown even when the XML conversion below fails.
            responseMemoEdit.Text = Encoding.UTF8.GetString(DbWebServiceReaderHelper.ClearData(data));
            try
            {
                // The cleared data is read again through the reader for dataFormat, which gives
                // the XML that the XPath settings are evaluated against.
                responseElement = XElement.Load(DbWebServiceReaderHelper.GetReader(DbWebServiceReaderHelper.ClearData(data), dataFormat));
                xmlMemoEdit.Text = responseElement.ToString();
            }
            catch (Exception ex)
            {
                // On failure the error text takes the place of the XML, and the XPath input and
                // button are disabled.
                xmlMemoEdit.Text = ex.Message;
                xpathTextEdit.Enabled = false;
                evaluateButton.Enabled = false;
            }
        }

        private void evaluateButton_Click(object sender, EventArgs e)
        {
            if (responseElement == null || string.IsNullOrWhiteSpace(xpathTextEdit.Text))
            {
                return;
            }
            try
            {
                object result = responseElement.XPathEvaluate(xpathTextEdit.Text, namespaceManager);
                // XPathEvaluate returns either a node sequence or a single string, number or
                // boolean. A string is also IEnumerable, so it is excluded here; otherwise it
                // would be listed character by character.
                if (result is IEnumerable nodes && !(result is string))
                {
                    var selected = nodes.Cast<object>().ToList();
                    var text = new StringBuilder();
                    text.AppendLine($"{selected.Count} node(s) selected.");
                    foreach (object node in selected)
                    {
                        // Attributes are printed as "@name = value", and other nodes through
                        // ToString, which for an element gives its XML.
                        text.AppendLine(node is XAttribute attribute ? $"@{attribute.Name.LocalName} = {attribute.Value}" : node.ToString());
                    }
                    xpathResultMemoEdit.Text = text.ToString();
                }
                else
                {
                    // Numbers use the invariant culture, so count(//item) for three items shows
                    // "3", and 2.5 shows as "2.5" on any system.
                    xpathResultMemoEdit.Text = Convert.ToString(result, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {
                // A malformed expression or an undeclared prefix ends up here, with its message in
                // the result box.
                xpathResultMemoEdit.Text = ex.Message;
            }
        }

        /// <summary>
        /// Enter runs Evaluate through AcceptButton, and Escape closes through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            responseLabelControl = new LabelControl();
            responseMemoEdit = new MemoEdit();
            xmlLabelControl = new LabelControl();
            xmlMemoEdit = new MemoEdit();
            xpathLabelControl = new LabelControl();
            xpathTextEdit = new TextEdit();
            evaluateButton = new SimpleButton();
            xpathResultMemoEdit = new MemoEdit();
            closeButton = new SimpleButton();
            SuspendLayout();

            responseLabelControl.Location = new Point(12, 12);
            responseLabelControl.Text = "Response:";
            responseMemoEdit.Location = new Point(12, 30);
            responseMemoEdit.Size = new Size(376, 420);
            responseMemoEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            responseMemoEdit.Properties.ReadOnly = true;
            responseMemoEdit.Properties.ScrollBars = ScrollBars.Both;
            responseMemoEdit.Properties.WordWrap = false;

            xmlLabelControl.Location = new Point(400, 12);
            xmlLabelControl.Text = "As XML (what the XPath settings select from):";
            xmlMemoEdit.Location = new Point(400, 30);
            xmlMemoEdit.Size = new Size(388, 300);
            xmlMemoEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            xmlMemoEdit.Properties.ReadOnly = true;
            xmlMemoEdit.Properties.ScrollBars = ScrollBars.Both;
            xmlMemoEdit.Properties.WordWrap = false;

            xpathLabelControl.Location = new Point(400, 341);
            xpathLabelControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            xpathLabelControl.Text = "XPath:";
            xpathTextEdit.Location = new Point(446, 338);
            xpathTextEdit.Size = new Size(261, 22);
            xpathTextEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            evaluateButton.Location = new Point(713, 337);
            evaluateButton.Size = new Size(75, 25);
            evaluateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            evaluateButton.Text = "Evaluate";
            evaluateButton.Click += evaluateButton_Click;
            xpathResultMemoEdit.Location = new Point(400, 368);
            xpathResultMemoEdit.Size = new Size(388, 82);
            xpathResultMemoEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            xpathResultMemoEdit.Properties.ReadOnly = true;

            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new Point(713, 460);
            closeButton.Size = new Size(75, 25);
            closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeButton.Text = "Close";

            AcceptButton = evaluateButton;
            CancelButton = closeButton;
            ClientSize = new Size(800, 497);
            Controls.Add(responseLabelControl);
            Controls.Add(responseMemoEdit);
            Controls.Add(xmlLabelControl);
            Controls.Add(xmlMemoEdit);
            Controls.Add(xpathLabelControl);
            Controls.Add(xpathTextEdit);
            Controls.Add(evaluateButton);
            Controls.Add(xpathResultMemoEdit);
            Controls.Add(closeButton);
            MinimizeBox = false;
            Name = "ResponseExampleDialog";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Response";
            ResumeLayout(false);
        }
    }
}
