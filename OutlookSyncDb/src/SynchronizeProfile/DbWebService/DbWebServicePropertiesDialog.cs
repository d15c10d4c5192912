/*
 * The connection of a web-service profile (or of the control table of a dynamic profile): data
 * format, credentials, error XPath and namespaces (the common properties), the optional pre-init
 * request and the init request (e.g. a login that returns a token). Name/value lists are edited as
 * "Name=Value" lines. "Send init request" applies the settings and shows the response as the
 * other requests see it (DbWebServiceReaderHelper.GetInitResult). Cancel restores the values the
 * dialog was opened with.
 */
using DevExpress.XtraEditors;
using OutlookSyncDb.DbWebService;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// Edits the given InitRequestProperties in place and, when it belongs to a profile, also its
    /// pre-init request and the common properties picked by IsForDynData. Control values reach
    /// those objects only through applyValues. A snapshot taken in the constructor is copied back
    /// by OnFormClosed.
    /// </summary>
    public class DbWebServicePropertiesDialog : XtraForm
    {
        /// <summary>
        /// Edits the values of one request (URL, method, headers, query string, body).
        /// </summary>
        private class RequestEditor : XtraUserControl
        {
            /// <summary>
            /// The seven editors are stacked by addRow in the constructor, and each maps to one
            /// RequestProperties value in ReadFrom and WriteTo.
            /// </summary>
            private readonly TextEdit urlTextEdit = new TextEdit();
            private readonly ComboBoxEdit methodComboBoxEdit = new ComboBoxEdit();
            private readonly MemoEdit headersMemoEdit = new MemoEdit();
            private readonly MemoEdit queryStringMemoEdit = new MemoEdit();
            private readonly CheckEdit useBodyValuesCheckEdit = new CheckEdit();
            private readonly MemoEdit bodyValuesMemoEdit = new MemoEdit();
            private readonly MemoEdit bodyMemoEdit = new MemoEdit();

            public RequestEditor()
            {
                // The list only offers the usual verbs, but the box can still be typed in; WriteTo
                // trims and upper-cases the text, so "patch " is stored as "PATCH".
                methodComboBoxEdit.Properties.Items.AddRange(new object[] { "GET", "POST", "PUT", "PATCH", "DELETE" });
                useBodyValuesCheckEdit.Properties.Caption = "Send the body values as a form (instead of the body text)";
                // Rows start 8 pixels from the top, and each addRow call moves y down by the row
                // height plus 6: URL at 8, method at 36, headers at 64, query string at 122, check
                // box at 180, body values at 208 and body at 266.
                int y = 8;
                addRow("URL:", urlTextEdit, ref y, 22);
                addRow("HTTP method:", methodComboBoxEdit, ref y, 22);
                addRow("Headers (Name=Value):", headersMemoEdit, ref y, 52);
                addRow("Query string (Name=Value):", queryStringMemoEdit, ref y, 52);
                addRow(string.Empty, useBodyValuesCheckEdit, ref y, 22);
                addRow("Body values (Name=Value):", bodyValuesMemoEdit, ref y, 52);
                addRow("Body:", bodyMemoEdit, ref y, 80);
                // Only the body memo, the last row, is also anchored to the bottom, so it alone
                // grows when the docked editor gets a taller tab page.
                bodyMemoEdit.Anchor |= AnchorStyles.Bottom;
            }

            /// <summary>
            /// Puts the caption at x 8, 3 pixels below the row top, and the editor at x 180, 400
            /// wide and anchored left and right so it stretches with the page, then advances y for
            /// the next row.
            /// </summary>
            private void addRow(string caption, Control editor, ref int y, int height)
            {
                Controls.Add(new LabelControl { Text = caption, Location = new Point(8, y + 3) });
                editor.Location = new Point(180, y);
                editor.Size = new Size(400, height);
                editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                Controls.Add(editor);
                y += height + 6;
            }

            public void ReadFrom(RequestProperties request)
            {
                urlTextEdit.Text = request.Url;
                // An empty or null method is shown as GET, so OK writes GET back even if the
                // request had no method.
                methodComboBoxEdit.Text = string.IsNullOrEmpty(request.HttpMethod) ? "GET" : request.HttpMethod;
                headersMemoEdit.Text = toLines(request.Headers);
                queryStringMemoEdit.Text = toLines(request.QueryString);
                useBodyValuesCheckEdit.Checked = request.UseBodyValues;
                bodyValuesMemoEdit.Text = toLines(request.BodyValues);
                bodyMemoEdit.Text = request.Body;
            }

            /// <summary>
            /// Every value is replaced, and the name/value lists are new collections from
            /// fromLines, so the objects the snapshot still refers to stay unchanged; this is what
            /// lets a cancel restore them.
            /// </summary>
            public void WriteTo(RequestProperties request)
            {
                // A blank URL, method or body becomes null; other text is kept untrimmed, except
                // the method, which is trimmed and upper-cased first.
                request.Url = emptyToNull(urlTextEdit.Text);
                request.HttpMethod = emptyToNull(methodComboBoxEdit.Text.Trim().ToUpperInvariant());
                request.Headers = fromLines(headersMemoEdit.Text);
                request.QueryString = fromLines(queryStringMemoEdit.Text);
                request.UseBodyValues = useBodyValuesCheckEdit.Checked;
                request.BodyValues = fromLines(bodyValuesMemoEdit.Text);
                request.Body = emptyToNull(bodyMemoEdit.Text);
            }
        }

        private readonly InitRequestProperties initRequest;
        private readonly PreInitRequestProperties preInitRequest;
        private readonly DbWebServiceCommonProperties commonProperties;
        /// <summary>
        /// Copies of the values at opening time, filled in the constructor and copied back by
        /// OnFormClosed unless the dialog ended with OK.
        /// </summary>
        private readonly InitRequestProperties initSnapshot = new InitRequestProperties();
        private readonly PreInitRequestProperties preInitSnapshot = new PreInitRequestProperties();
        private readonly DbWebServiceCommonProperties commonSnapshot = new DbWebServiceCommonProperties();

        private TabControl tabControl;
        private TabPage connectionTabPage;
        private TabPage preInitTabPage;
        private TabPage initTabPage;
        private TabPage responseTabPage;
        private ComboBoxEdit dataFormatComboBoxEdit;
        private TextEdit userTextEdit;
        private TextEdit passwordTextEdit;
        private TextEdit errorXPathTextEdit;
        private MemoEdit namespacesMemoEdit;
        private RequestEditor preInitRequestEditor;
        private RequestEditor initRequestEditor;
        private MemoEdit responseMemoEdit;
        private SimpleButton testButton;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public DbWebServicePropertiesDialog(InitRequestProperties initRequest)
        {
            this.initRequest = initRequest;
            // The controls must exist before the code below fills them or removes tab pages.
            InitializeComponent();

            // Without a profile there is neither a pre-init request nor common properties, so both
            // fields stay null; below, that removes the Pre-init and Connection tabs and disables
            // the test button.
            if (initRequest.Profile != null)
            {
                preInitRequest = initRequest.PreInitRequestProperties;
                // The dynamic-profile control table has its own common properties, and
                // IsForDynData selects DynCommonProperties for it.
                commonProperties = initRequest.IsForDynData ? initRequest.Profile.DbWebService.DynCommonProperties : initRequest.Profile.DbWebService.CommonProperties;
            }

            copyRequest(initRequest, initSnapshot);
            initRequestEditor.ReadFrom(initRequest);
            if (preInitRequest != null)
            {
                copyRequest(preInitRequest, preInitSnapshot);
                preInitRequestEditor.ReadFrom(preInitRequest);
            }
            else
            {
                tabControl.TabPages.Remove(preInitTabPage);
            }
            if (commonProperties != null)
            {
                copyCommon(commonProperties, commonSnapshot);
                foreach (ReaderWriterDataFormat format in Enum.GetValues(typeof(ReaderWriterDataFormat)))
                {
                    dataFormatComboBoxEdit.Properties.Items.Add(format);
                }
                dataFormatComboBoxEdit.SelectedItem = commonProperties.DataFormat;
                userTextEdit.Text = commonProperties.User;
                passwordTextEdit.Text = commonProperties.Password;
                errorXPathTextEdit.Text = commonProperties.ErrorXPath;
                namespacesMemoEdit.Text = toLines(commonProperties.XmlNamespaces);
            }
            else
            {
                tabControl.TabPages.Remove(connectionTabPage);
                testButton.Enabled = false;
            }
        }

        /// <summary>
        /// Gives one "Name=Value" line per item, joined with CRLF; a null list gives an empty text.
        /// </summary>
        private static string toLines(NamedValueItemCollection items)
        {
            return items == null ? string.Empty : string.Join("\r\n", items.Select(x => x.Name + "=" + x.Value));
        }

        /// <summary>
        /// Splits on CRLF or LF, skips blank lines and cuts each line at its first '=', trimming
        /// only the name. "Authorization=Bearer a=b" gives the name Authorization and the value
        /// "Bearer a=b". A line without '=' gives a name with an empty value. Null or empty text
        /// gives an empty collection, never null.
        /// </summary>
        private static NamedValueItemCollection fromLines(string text)
        {
            var result = new NamedValueItemCollection();
            foreach (string line in (text ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }
                int pos = line.IndexOf('=');
                result.Add(pos < 0
                    ? new NamedValueItem { Name = line.Trim(), Value = string.Empty }
                    : new NamedValueItem { Name = line.Substring(0, pos).Trim(), Value = line.Substring(pos + 1) });
            }
            return result;
        }

        /// <summary>
        /// Whitespace-only text becomes null, and other text is returned as typed, spaces included.
        /// </summary>
        private static string emptyToNull(string text)
        {
            return string.IsNullOrWhiteSpace(text) ? null : text;
        }

        /// <summary>
        /// Copies the reference of each list, not its items; this suffices because WriteTo always
        /// assigns new lists rather than changing the old ones.
        /// </summary>
        private static void copyRequest(RequestProperties from, RequestProperties to)
        {
            to.Url = from.Url;
            to.HttpMethod = from.HttpMethod;
            to.Headers = from.Headers;
            to.QueryString = from.QueryString;
            to.UseBodyValues = from.UseBodyValues;
            to.BodyValues = from.BodyValues;
            to.Body = from.Body;
        }

        /// <summary>
        /// The password is copied through PasswordEncrypted, while applyValues sets Password from
        /// the plain text box.
        /// </summary>
        private static void copyCommon(DbWebServiceCommonProperties from, DbWebServiceCommonProperties to)
        {
            to.DataFormat = from.DataFormat;
            to.User = from.User;
            to.PasswordEncrypted = from.PasswordEncrypted;
            to.ErrorXPath = from.ErrorXPath;
            to.XmlNamespaces = from.XmlNamespaces;
        }

        /// <summary>
        /// Called by both OK and the test button, so a test also changes the live objects until
        /// OnFormClosed restores them after a non-OK close.
        /// </summary>
        private void applyValues()
        {
            initRequestEditor.WriteTo(initRequest);
            if (preInitRequest != null)
            {
                preInitRequestEditor.WriteTo(preInitRequest);
            }
            if (commonProperties != null)
            {
                // The format is only set when an item is selected; with none selected, the stored
                // format stays.
                if (dataFormatComboBoxEdit.SelectedItem is ReaderWriterDataFormat format)
                {
                    commonProperties.DataFormat = format;
                }
                commonProperties.User = emptyToNull(userTextEdit.Text);
                // Unlike User and ErrorXPath, the password is stored as typed, so an empty box
                // stores an empty string rather than null.
                commonProperties.Password = passwordTextEdit.Text;
                commonProperties.ErrorXPath = emptyToNull(errorXPathTextEdit.Text);
                commonProperties.XmlNamespaces = fromLines(namespacesMemoEdit.Text);
            }
        }

        /// <summary>
        /// Sends the init request with the values as currently edited and shows the result on the
        /// Response tab. Any exception, whether from applying or sending, goes to a message box and
        /// leaves the selected tab as it was.
        /// </summary>
        private void testButton_Click(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                applyValues();
                var result = DbWebServiceReaderHelper.GetInitResult(initRequest);
                // A null result is shown as a note instead of a response.
                responseMemoEdit.Text = result == null ? "(No init request: the URL is empty.)" : result.ToString();
                tabControl.SelectedTab = responseTabPage;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog, and OnFormClosed then sees OK and
            // keeps the applied values.
            applyValues();
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Any other result, such as Cancel, Escape through CancelButton or the close box,
            // copies the snapshots back and so undoes both edits and test runs.
            if (DialogResult != DialogResult.OK)
            {
                copyRequest(initSnapshot, initRequest);
                if (preInitRequest != null)
                {
                    copyRequest(preInitSnapshot, preInitRequest);
                }
                if (commonProperties != null)
                {
                    copyCommon(commonSnapshot, commonProperties);
                }
            }
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Builds the four tab pages, the Connection rows with the same 8/180/400 layout and
        /// 6-pixel gaps as RequestEditor.addRow, and the buttons. The constructor later removes
        /// Pre-init or Connection when they don't apply.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl = new TabControl();
            connectionTabPage = new TabPage("Connection");
            preInitTabPage = new TabPage("Pre-init request");
            initTabPage = new TabPage("Init request");
            responseTabPage = new TabPage("Response");
            dataFormatComboBoxEdit = new ComboBoxEdit();
            userTextEdit = new TextEdit();
            passwordTextEdit = new TextEdit();
            errorXPathTextEdit = new TextEdit();
            namespacesMemoEdit = new MemoEdit();
            preInitRequestEditor = new RequestEditor { Dock = DockStyle.Fill };
            initRequestEditor = new RequestEditor { Dock = DockStyle.Fill };
            responseMemoEdit = new MemoEdit { Dock = DockStyle.Fill };
            testButton = new SimpleButton();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            SuspendLayout();

            int y = 8;
            foreach (var (caption, editor, height) in new (string, Control, int)[]
            {
                ("Data format:", dataFormatComboBoxEdit, 22),
                ("User:", userTextEdit, 22),
                ("Password:", passwordTextEdit, 22),
                ("Error XPath:", errorXPathTextEdit, 22),
                ("XML namespaces (Prefix=URI):", namespacesMemoEdit, 80),
            })
            {
                connectionTabPage.Controls.Add(new LabelControl { Text = caption, Location = new Point(8, y + 3) });
                editor.Location = new Point(180, y);
                editor.Size = new Size(400, height);
                editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                connectionTabPage.Controls.Add(editor);
                y += height + 6;
            }
            dataFormatComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            passwordTextEdit.Properties.PasswordChar = '*';
            responseMemoEdit.Properties.ReadOnly = true;
            responseMemoEdit.Properties.ScrollBars = ScrollBars.Both;
            preInitTabPage.Controls.Add(preInitRequestEditor);
            initTabPage.Controls.Add(initRequestEditor);
            responseTabPage.Controls.Add(responseMemoEdit);

            tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl.Location = new Point(12, 12);
            tabControl.Size = new Size(606, 420);
            tabControl.TabPages.AddRange(new[] { connectionTabPage, preInitTabPage, initTabPage, responseTabPage });

            testButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            testButton.Location = new Point(12, 442);
            testButton.Size = new Size(140, 25);
            testButton.Text = "Send init request";
            testButton.Click += testButton_Click;
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Location = new Point(462, 442);
            okButton.Size = new Size(75, 25);
            okButton.Text = "OK";
            okButton.Click += okButton_Click;
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(543, 442);
            cancelButton.Size = new Size(75, 25);
            cancelButton.Text = "Cancel";

            CancelButton = cancelButton;
            ClientSize = new Size(630, 479);
            Controls.Add(tabControl);
            Controls.Add(testButton);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            MinimizeBox = false;
            Name = "DbWebServicePropertiesDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Properties.Resources.WebServiceConfig;
            ResumeLayout(false);
        }
    }
}
