/*
 * Shows a modal editor for XML, XSLT or JSON text with highlighting and, for XML and XSLT,
 * schema-based checking whose errors are listed under the editor. The constructor picks the
 * language, schemas, visible commands and title from the edit type, then loads the given text. The
 * ribbon commands then work on the editor document. The edited text reaches XmlText only through
 * Save and exit, which also sets DialogResult to OK, while any other close asks for confirmation.
 * The semantic parser service is started by the three-argument constructor and stopped when the
 * form closes.
 */
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;
using ActiproSoftware.SyntaxEditor.Addons.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Customization;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SyntaxEditor;
using OutlookSyncDb.SynchronizeProfile.DbWebService.View;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    public class XmlEditorDialog : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Only builds the controls; no language, schema or text is set.
        /// </summary>
        public XmlEditorDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Same as the three-argument form with no parameter list, which hides the parameter
        /// picker.
        /// </summary>
        public XmlEditorDialog(string xmlText, XmlEditType editType) : this(xmlText, editType, null)
        {
            
        }

        public XmlEditorDialog(string xmlText, XmlEditType editType, IEnumerable<ParaConstSelectionItem> availableParameters)
        {
            InitializeComponent();
            // The image collections only exist after InitializeComponent, so their sizes, 16 for
            // small ribbon images and 32 for large ones, are set here.
            svgImageCollectionSmall.ImageSize = new Size(16, 16);
            svgImageCollectionLarge.ImageSize = new Size(32, 32);

            // Any failure during setup, such as a schema or language file that can't be loaded, is
            // shown in a message box and skips the remaining steps, including loading the text;
            // the constructor still returns.
            try
            {
                if (availableParameters != null)
                {
                    // Each item's Parameter value is what insertParameterButton_Click inserts.
                    parametersComboBoxEdit.Properties.Items.AddRange(availableParameters.ToArray());
                }
                else
                {
                    // Without parameters, both the combo and its insert button are hidden.
                    parametersLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    parametersButtonLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }

                // Provides the semantic parse data that UpdateErrorsList reads; OnClosed stops it
                // again.
                ActiproSoftware.SyntaxEditor.SemanticParserService.Start();

                ActiproSoftware.SyntaxEditor.SyntaxLanguage syntaxLanguage = null;

                // An edit type other than the three cases leaves syntaxLanguage null, and that
                // null is assigned to the document.
                switch (editType)
                {
                    case XmlEditType.Xml:
                        syntaxLanguage = new ActiproSoftware.SyntaxEditor.Addons.Xml.XmlSyntaxLanguage();

                        // Schema files are looked up in PathConstants.RootFolder. XML uses XML.xsd
                        // alone, and the resolver becomes the document's LanguageData so its
                        // schemas drive the checking.
                        schemaResolver.LoadSchemaFile(Path.Combine(PathConstants.RootFolder, "XML.xsd"));
                        this.xmlEditor.Document.LanguageData = schemaResolver;

                        // Only the XML type offers Load XSD, which loads a further schema into the
                        // same resolver.
                        this.loadXsdBarButtonItem.Visibility = BarItemVisibility.Always;
                        this.newXsltBarButtonItem.Visibility = BarItemVisibility.Never;

                        formatXmlBarButtonItem.Visibility = BarItemVisibility.Always;
                        errorLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        splitterItem1.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        this.Text = Resources.XMLEditorTitle;
                        break;
                    case XmlEditType.Xslt:
                        syntaxLanguage = new ActiproSoftware.SyntaxEditor.Addons.Xml.XmlSyntaxLanguage();

                        schemaResolver.LoadSchemaFile(Path.Combine(PathConstants.RootFolder, "XML.xsd"));
                        // XSLT adds the XML Schema and XSLT schemas on top of XML.xsd, and offers
                        // New XSLT instead of Load XSD.
                        schemaResolver.AddSchemaFile(Path.Combine(PathConstants.RootFolder, "XMLSchema.xsd"));
                        schemaResolver.AddSchemaFile(Path.Combine(PathConstants.RootFolder, "XSLT.xsd"));
                        this.xmlEditor.Document.LanguageData = schemaResolver;

                        errorLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        splitterItem1.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        loadXsdBarButtonItem.Visibility = BarItemVisibility.Never;
                        this.newXsltBarButtonItem.Visibility = BarItemVisibility.Always;
                        formatXmlBarButtonItem.Visibility = BarItemVisibility.Always;
                        this.Text = Resources.XSLStylesheetEditorTitle;
                        break;
                    case XmlEditType.Json:
                        // JSON uses a dynamic language loaded from JSON.xdef and no schema
                        // resolver; Load XSD, New XSLT, Format and the error list with its
                        // splitter are all hidden.
                        syntaxLanguage = ActiproSoftware.SyntaxEditor.Addons.Dynamic.DynamicSyntaxLanguage.LoadFromXml(Path.Combine(PathConstants.RootFolder, "JSON.xdef"), 0);
                        this.loadXsdBarButtonItem.Visibility = BarItemVisibility.Never;
                        this.newXsltBarButtonItem.Visibility = BarItemVisibility.Never;
                        formatXmlBarButtonItem.Visibility = BarItemVisibility.Never;
                        errorLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        splitterItem1.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        this.Text = Resources.JSONEditorTitle;
                        break;
                }

                this.xmlEditor.Document.Language = syntaxLanguage;
                // The text passed in is only displayed; XmlText stays null until Save and exit.
                this.xmlEditor.Document.Text = xmlText;
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            try
            {
                // Stops the service started by the constructor; an error here is shown and closing
                // still goes on.
                ActiproSoftware.SyntaxEditor.SemanticParserService.Stop();
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            base.OnClosed(e);
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Any close whose DialogResult isn't OK, such as the close box, asks first; answering
            // Cancel sets e.Cancel and keeps the dialog open with its text. Save and exit sets OK
            // beforehand, so it skips the question.
            if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
                if (XtraMessageBox.Show(Resources.CloseWithoutSave, Resources.MsgBoxQuestion, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    e.Cancel = true;

            base.OnClosing(e);
        }

        public string XmlText
        {
            get
            {
                // Null unless the dialog was closed through Save and exit, so any other result
                // leaves it null.
                return xmlText;
            }
        }

        /// <summary>
        /// One options object lasts for the dialog's lifetime and is handed to the find/replace
        /// form, so search settings are shared across its uses.
        /// </summary>
        private ActiproSoftware.SyntaxEditor.FindReplaceOptions findReplaceOptions = new ActiproSoftware.SyntaxEditor.FindReplaceOptions();
        /// <summary>
        /// Created with the form, before the constructor body runs, so schemas can be loaded into
        /// it there; Load XSD loads into this same instance.
        /// </summary>
        private ActiproSoftware.SyntaxEditor.Addons.Xml.XmlSchemaResolver schemaResolver = new ActiproSoftware.SyntaxEditor.Addons.Xml.XmlSchemaResolver();
        private string xmlText;
        /// <summary>
        /// Created on the first search-and-replace click and reused afterwards.
        /// </summary>
        private ActiproSoftware.SyntaxEditor.FindReplaceForm findReplaceForm;

        private void formatXmlBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Formats the whole document with the current language, then moves the caret to
                // the start and gives the editor focus.
                xmlEditor.Document.Language.FormatDocument(xmlEditor.Document);
                xmlEditor.Caret.Offset = 0;
                xmlEditor.Focus();
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the error list from the document's semantic parse data; when that data is not a
        /// compilation unit, the list is only cleared.
        /// </summary>
        public void UpdateErrorsList()
        {
            try
            {
                // Iterate and display up to the first 100 errors found within the current document
                IList syntaxErrors = null;
                if (this.xmlEditor.Document.SemanticParseData is ICompilationUnit)
                    syntaxErrors = ((ICompilationUnit)this.xmlEditor.Document.SemanticParseData).SyntaxErrors;

                if (syntaxErrors != null)
                {
                    errorsListView.BeginUpdate();
                    errorsListView.Items.Clear();
                    // Only the first 100 errors are listed, so for 250 errors the indexes 0 to 99
                    // appear. Line and character are zero-based in DocumentPosition and shown
                    // one-based, so line index 4, character 0 shows as 5 and 1, and the error's
                    // text range is kept in the row's Tag.
                    for (int i = 0; ((i < 100) && (i < syntaxErrors.Count)); i++)
                    {
                        // Get the next error
                        SyntaxError syntaxError = (SyntaxError)syntaxErrors[i];

                        // Get the line number the error is on
                        DocumentPosition documentPos = xmlEditor.Document.OffsetToPosition(syntaxError.TextRange.StartOffset);

                        // Add the error to the error list
                        ListViewItem item = new ListViewItem(new string[] { (documentPos.Line + 1).ToString(), (documentPos.Character + 1).ToString(), syntaxError.Message });
                        item.Tag = syntaxError.TextRange;
                        errorsListView.Items.Add(item);
                    }
                    errorsListView.EndUpdate();
                }
                else
                    errorsListView.Items.Clear();
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void xmlEditor_UserInterfaceUpdate(object sender, EventArgs e)
        {
            // Refreshes the error list each time the editor raises UserInterfaceUpdate.
            UpdateErrorsList();
        }

        /// <summary>
        /// Passes the caret's displayed line, column and character, in that order, to the
        /// RowXColumnXCharX format for the status bar.
        /// </summary>
        private void xmlEditor_SelectionChanged(object sender, ActiproSoftware.SyntaxEditor.SelectionEventArgs e)
        {
            // Update the position count
            positionBarStaticItem.Caption = string.Format(Resources.RowXColumnXCharX, e.DisplayCaretDocumentPosition.Line, e.DisplayCaretCharacterColumn, e.DisplayCaretDocumentPosition.Character);
        }

        private void searchAndReplaceBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The form and its StatusChanged handler are created only once, and later clicks
                // reuse them, so the handler is attached a single time.
                if (findReplaceForm == null)
                {
                    // Create the form
                    findReplaceForm = new FindReplaceForm(this.xmlEditor, findReplaceOptions);
                    findReplaceForm.StatusChanged += new ActiproSoftware.SyntaxEditor.FindReplaceStatusChangeEventHandler(findReplaceForm_StatusChanged);
                }

                // Assign the parent, and show the form
                findReplaceForm.Owner = this;
                // A visible form is brought to the front; otherwise it is shown.
                if (findReplaceForm.Visible)
                    findReplaceForm.Activate();
                else
                    findReplaceForm.Show();
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void findReplaceForm_StatusChanged(object sender, ActiproSoftware.SyntaxEditor.FindReplaceStatusChangeEventArgs e)
        {
            try
            {
                // The search text is shown on Find and the search/replace pair on Replace; the
                // message is cleared when nothing is found, and other change types leave it as it
                // is.
                switch (e.ChangeType)
                {
                    case ActiproSoftware.SyntaxEditor.FindReplaceStatusChangeType.Find:
                        this.SetStatusMessage(Resources.Search + " \"" + e.Options.FindText + "\"");
                        break;
                    case ActiproSoftware.SyntaxEditor.FindReplaceStatusChangeType.EndOfDocumentReached:
                        this.SetStatusMessage(Resources.EndOfDocument);
                        break;
                    case ActiproSoftware.SyntaxEditor.FindReplaceStatusChangeType.TargetNotFound:
                        this.SetStatusMessage("");
                        break;
                    case ActiproSoftware.SyntaxEditor.FindReplaceStatusChangeType.Replace:
                        this.SetStatusMessage(Resources.Replace + " \"" + e.Options.FindText + "\"" + Resources.with + "\"" + e.Options.ReplaceText + "\"");
                        break;
                }
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The message appears at the right end of the status bar, where messageBarStaticItem is
        /// aligned.
        /// </summary>
        public void SetStatusMessage(string text)
        {
            messageBarStaticItem.Caption = text;
        }

        /// <summary>
        /// Loads a user-chosen .xml file into the editor document; cancelling the file dialog
        /// changes nothing.
        /// </summary>
        private void openXmlFilebarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                XtraOpenFileDialog openFileDialog = new XtraOpenFileDialog();
                openFileDialog.Filter = string.Format("{0}|*.xml", Resources.XmlFiles);
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    this.xmlEditor.Document.LoadFile(openFileDialog.FileName);
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copy, cut, paste and delete all act on the editor's selected view, and each shows any
        /// exception in a message box.
        /// </summary>
        private void copyBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.xmlEditor.SelectedView.CopyToClipboard();
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cutBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.xmlEditor.SelectedView.CutToClipboard();
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void pasteBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.xmlEditor.SelectedView.PasteFromClipboard();
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void xmlEditor_DocumentUndoRedoStateChanged(object sender, ActiproSoftware.SyntaxEditor.UndoRedoStateChangedEventArgs e)
        {
            // Undo and redo are only updated when their enabled states changed; both start
            // disabled in InitializeComponent.
            if (e.EnabledStatesChanged)
            {
                undoBarButtonItem.Enabled = this.xmlEditor.Document.UndoRedo.CanUndo;
                redoBarButtonItem.Enabled = this.xmlEditor.Document.UndoRedo.CanRedo;
            }
        }

        private void undoBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.xmlEditor.Document.UndoRedo.Undo();
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void redoBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.xmlEditor.Document.UndoRedo.Redo();
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void deleteBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.xmlEditor.SelectedView.Delete();
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only visible for the XML type; the chosen schema is loaded into the resolver that the
        /// document uses as LanguageData.
        /// </summary>
        private void loadXsdBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                XtraOpenFileDialog openFileDialog = new XtraOpenFileDialog();
                openFileDialog.Filter = string.Format("{0}|*.xsd", Resources.XsdFiles);
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    schemaResolver.LoadSchemaFile(openFileDialog.FileName);
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(exc.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replaces the whole text, without asking, with an empty XSLT 1.0 stylesheet that has one
        /// template matching the root.
        /// </summary>
        private void newXsltBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var xsl = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" +
                "<xsl:stylesheet xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" version=\"1.0\">\r\n" +
                "\t<xsl:template match=\"/\">\r\n" +
                "\t</xsl:template>\r\n" +
                "</xsl:stylesheet>";

            xmlEditor.Document.Text = xsl;
        }

        private void saveAndExitBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The text is copied into the field behind XmlText; setting DialogResult to OK then
            // closes the modal dialog without the OnClosing question.
            xmlText = this.xmlEditor.Document.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void insertParameterButton_Click(object sender, EventArgs e)
        {
            var paraConst = parametersComboBoxEdit.SelectedItem as ParaConstSelectionItem;

            // Nothing happens when no item is selected; otherwise the item's Parameter replaces
            // the selected text as a user-typing change.
            if (paraConst != null)
                xmlEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.UserTyping, paraConst.Parameter);
        }

        /// <summary>
        /// Disposing the components container also disposes what was created with it: the
        /// application menu and both image collections.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the ribbon with its commands, application menu and status bar, and a layout with
        /// the parameter picker on top, the editor, a splitter and the error list below. It wires
        /// the click and editor event handlers, and texts and images come from the form's
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmlEditorDialog));
            ActiproSoftware.SyntaxEditor.Document document1 = new ActiproSoftware.SyntaxEditor.Document();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.newXsltBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.openXmlFilebarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.loadXsdBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveAndExitBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.svgImageCollectionSmall = new DevExpress.Utils.SvgImageCollection(this.components);
            this.formatXmlBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.positionBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.searchAndReplaceBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.messageBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.copyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.cutBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.undoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.redoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.svgImageCollectionLarge = new DevExpress.Utils.SvgImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.insertParameterButton = new DevExpress.XtraEditors.SimpleButton();
            this.parametersComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.errorsListView = new System.Windows.Forms.ListView();
            this.lineColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.columnColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.messageColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.xmlEditor = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.parametersLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.parametersButtonLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parametersComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parametersLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parametersButtonLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonDropDownControl = this.applicationMenu1;
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Images = this.svgImageCollectionSmall;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.formatXmlBarButtonItem,
            this.positionBarStaticItem,
            this.searchAndReplaceBarButtonItem,
            this.messageBarStaticItem,
            this.openXmlFilebarButtonItem,
            this.loadXsdBarButtonItem,
            this.saveAndExitBarButtonItem,
            this.copyBarButtonItem,
            this.cutBarButtonItem,
            this.pasteBarButtonItem,
            this.undoBarButtonItem,
            this.redoBarButtonItem,
            this.deleteBarButtonItem,
            this.newXsltBarButtonItem});
            this.ribbon.LargeImages = this.svgImageCollectionLarge;
            this.ribbon.MaxItemId = 12;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbon.StatusBar = this.ribbonStatusBar;
            // 
            // applicationMenu1
            // 
            this.applicationMenu1.ItemLinks.Add(this.newXsltBarButtonItem);
            this.applicationMenu1.ItemLinks.Add(this.openXmlFilebarButtonItem, true);
            this.applicationMenu1.ItemLinks.Add(this.loadXsdBarButtonItem);
            this.applicationMenu1.ItemLinks.Add(this.saveAndExitBarButtonItem, true);
            this.applicationMenu1.Name = "applicationMenu1";
            this.applicationMenu1.Ribbon = this.ribbon;
            // 
            // newXsltBarButtonItem
            // 
            resources.ApplyResources(this.newXsltBarButtonItem, "newXsltBarButtonItem");
            this.newXsltBarButtonItem.Id = 10;
            this.newXsltBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("newXsltBarButtonItem.ImageOptions.ImageIndex")));
            this.newXsltBarButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("newXsltBarButtonItem.ImageOptions.LargeImageIndex")));
            this.newXsltBarButtonItem.Name = "newXsltBarButtonItem";
            this.newXsltBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newXsltBarButtonItem_ItemClick);
            // 
            // openXmlFilebarButtonItem
            // 
            resources.ApplyResources(this.openXmlFilebarButtonItem, "openXmlFilebarButtonItem");
            this.openXmlFilebarButtonItem.Id = 1;
            this.openXmlFilebarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("openXmlFilebarButtonItem.ImageOptions.ImageIndex")));
            this.openXmlFilebarButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("openXmlFilebarButtonItem.ImageOptions.LargeImageIndex")));
            this.openXmlFilebarButtonItem.Name = "openXmlFilebarButtonItem";
            this.openXmlFilebarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openXmlFilebarButtonItem_ItemClick);
            // 
            // loadXsdBarButtonItem
            // 
            resources.ApplyResources(this.loadXsdBarButtonItem, "loadXsdBarButtonItem");
            this.loadXsdBarButtonItem.Id = 2;
            this.loadXsdBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("loadXsdBarButtonItem.ImageOptions.ImageIndex")));
            this.loadXsdBarButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("loadXsdBarButtonItem.ImageOptions.LargeImageIndex")));
            this.loadXsdBarButtonItem.Name = "loadXsdBarButtonItem";
            this.loadXsdBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.loadXsdBarButtonItem_ItemClick);
            // 
            // saveAndExitBarButtonItem
            // 
            resources.ApplyResources(this.saveAndExitBarButtonItem, "saveAndExitBarButtonItem");
            this.saveAndExitBarButtonItem.Id = 3;
            this.saveAndExitBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("saveAndExitBarButtonItem.ImageOptions.ImageIndex")));
            this.saveAndExitBarButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("saveAndExitBarButtonItem.ImageOptions.LargeImageIndex")));
            this.saveAndExitBarButtonItem.Name = "saveAndExitBarButtonItem";
            this.saveAndExitBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveAndExitBarButtonItem_ItemClick);
            // 
            // svgImageCollectionSmall
            // 
            this.svgImageCollectionSmall.Add("character-font-remove", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.character-font-remove"))));
            this.svgImageCollectionSmall.Add("clipboard-copy", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.clipboard-copy"))));
            this.svgImageCollectionSmall.Add("clipboard-cut", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.clipboard-cut"))));
            this.svgImageCollectionSmall.Add("clipboard-paste", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.clipboard-paste"))));
            this.svgImageCollectionSmall.Add("command-redo", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.command-redo"))));
            this.svgImageCollectionSmall.Add("command-undo", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.command-undo"))));
            this.svgImageCollectionSmall.Add("paragraph-indent-left", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.paragraph-indent-left"))));
            this.svgImageCollectionSmall.Add("replace", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.replace"))));
            this.svgImageCollectionSmall.Add("save-ok1", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.save-ok1"))));
            this.svgImageCollectionSmall.Add("button-add-customer", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.button-add-customer"))));
            this.svgImageCollectionSmall.Add("document-new", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.document-new"))));
            this.svgImageCollectionSmall.Add("folder-open", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.folder-open"))));
            this.svgImageCollectionSmall.Add("text-add", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.text-add"))));
            // 
            // formatXmlBarButtonItem
            // 
            resources.ApplyResources(this.formatXmlBarButtonItem, "formatXmlBarButtonItem");
            this.formatXmlBarButtonItem.Id = 1;
            this.formatXmlBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("formatXmlBarButtonItem.ImageOptions.ImageIndex")));
            this.formatXmlBarButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("formatXmlBarButtonItem.ImageOptions.LargeImageIndex")));
            this.formatXmlBarButtonItem.Name = "formatXmlBarButtonItem";
            this.formatXmlBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.formatXmlBarButtonItem_ItemClick);
            // 
            // positionBarStaticItem
            // 
            this.positionBarStaticItem.Id = 2;
            this.positionBarStaticItem.Name = "positionBarStaticItem";
            // 
            // searchAndReplaceBarButtonItem
            // 
            resources.ApplyResources(this.searchAndReplaceBarButtonItem, "searchAndReplaceBarButtonItem");
            this.searchAndReplaceBarButtonItem.Id = 3;
            this.searchAndReplaceBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("searchAndReplaceBarButtonItem.ImageOptions.ImageIndex")));
            this.searchAndReplaceBarButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("searchAndReplaceBarButtonItem.ImageOptions.LargeImageIndex")));
            this.searchAndReplaceBarButtonItem.Name = "searchAndReplaceBarButtonItem";
            this.searchAndReplaceBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.searchAndReplaceBarButtonItem_ItemClick);
            // 
            // messageBarStaticItem
            // 
            this.messageBarStaticItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.messageBarStaticItem.Id = 5;
            this.messageBarStaticItem.Name = "messageBarStaticItem";
            // 
            // copyBarButtonItem
            // 
            resources.ApplyResources(this.copyBarButtonItem, "copyBarButtonItem");
            this.copyBarButtonItem.Id = 4;
            this.copyBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("copyBarButtonItem.ImageOptions.ImageIndex")));
            this.copyBarButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("copyBarButtonItem.ImageOptions.LargeImageIndex")));
            this.copyBarButtonItem.Name = "copyBarButtonItem";
            this.copyBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.copyBarButtonItem_ItemClick);
            // 
            // cutBarButtonItem
            // 
            resources.ApplyResources(this.cutBarButtonItem, "cutBarButtonItem");
            this.cutBarButtonItem.Id = 5;
            this.cutBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("cutBarButtonItem.ImageOptions.ImageIndex")));
            this.cutBarButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("cutBarButtonItem.ImageOptions.LargeImageIndex")));
            this.cutBarButtonItem.Name = "cutBarButtonItem";
            this.cutBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cutBarButtonItem_ItemClick);
            // 
            // pasteBarButtonItem
            // 
            resources.ApplyResources(this.pasteBarButtonItem, "pasteBarButtonItem");
            this.pasteBarButtonItem.Id = 6;
            this.pasteBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("pasteBarButtonItem.ImageOptions.ImageIndex")));
            this.pasteBarButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("pasteBarButtonItem.ImageOptions.LargeImageIndex")));
            this.pasteBarButtonItem.Name = "pasteBarButtonItem";
            this.pasteBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pasteBarButtonItem_ItemClick);
            // 
            // undoBarButtonItem
            // 
            resources.ApplyResources(this.undoBarButtonItem, "undoBarButtonItem");
            this.undoBarButtonItem.Enabled = false;
            this.undoBarButtonItem.Id = 7;
            this.undoBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("undoBarButtonItem.ImageOptions.ImageIndex")));
            this.undoBarButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("undoBarButtonItem.ImageOptions.LargeImageIndex")));
            this.undoBarButtonItem.Name = "undoBarButtonItem";
            this.undoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.undoBarButtonItem_ItemClick);
            // 
            // redoBarButtonItem
            // 
            resources.ApplyResources(this.redoBarButtonItem, "redoBarButtonItem");
            this.redoBarButtonItem.Enabled = false;
            this.redoBarButtonItem.Id = 8;
            this.redoBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("redoBarButtonItem.ImageOptions.ImageIndex")));
            this.redoBarButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("redoBarButtonItem.ImageOptions.LargeImageIndex")));
            this.redoBarButtonItem.Name = "redoBarButtonItem";
            this.redoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.redoBarButtonItem_ItemClick);
            // 
            // deleteBarButtonItem
            // 
            resources.ApplyResources(this.deleteBarButtonItem, "deleteBarButtonItem");
            this.deleteBarButtonItem.Id = 9;
            this.deleteBarButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("deleteBarButtonItem.ImageOptions.ImageIndex")));
            this.deleteBarButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("deleteBarButtonItem.ImageOptions.LargeImageIndex")));
            this.deleteBarButtonItem.Name = "deleteBarButtonItem";
            this.deleteBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteBarButtonItem_ItemClick);
            // 
            // svgImageCollectionLarge
            // 
            this.svgImageCollectionLarge.Add("character-font-remove", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.character-font-remove"))));
            this.svgImageCollectionLarge.Add("clipboard-copy", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.clipboard-copy"))));
            this.svgImageCollectionLarge.Add("clipboard-cut", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.clipboard-cut"))));
            this.svgImageCollectionLarge.Add("clipboard-paste", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.clipboard-paste"))));
            this.svgImageCollectionLarge.Add("command-redo", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.command-redo"))));
            this.svgImageCollectionLarge.Add("command-undo", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.command-undo"))));
            this.svgImageCollectionLarge.Add("paragraph-indent-left", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.paragraph-indent-left"))));
            this.svgImageCollectionLarge.Add("replace", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.replace"))));
            this.svgImageCollectionLarge.Add("save-ok1", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.save-ok1"))));
            this.svgImageCollectionLarge.Add("button-add-customer", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.button-add-customer"))));
            this.svgImageCollectionLarge.Add("document-new", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.document-new"))));
            this.svgImageCollectionLarge.Add("folder-open", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.folder-open"))));
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup2,
            this.ribbonPageGroup3,
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.saveAndExitBarButtonItem);
            this.ribbonPageGroup2.ItemLinks.Add(this.undoBarButtonItem, true);
            this.ribbonPageGroup2.ItemLinks.Add(this.redoBarButtonItem);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup2, "ribbonPageGroup2");
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.copyBarButtonItem);
            this.ribbonPageGroup3.ItemLinks.Add(this.cutBarButtonItem);
            this.ribbonPageGroup3.ItemLinks.Add(this.pasteBarButtonItem);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup3, "ribbonPageGroup3");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.searchAndReplaceBarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.formatXmlBarButtonItem, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.deleteBarButtonItem, true);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.positionBarStaticItem);
            this.ribbonStatusBar.ItemLinks.Add(this.messageBarStaticItem);
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.insertParameterButton);
            this.layoutControl1.Controls.Add(this.parametersComboBoxEdit);
            this.layoutControl1.Controls.Add(this.errorsListView);
            this.layoutControl1.Controls.Add(this.xmlEditor);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(872, 348, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // insertParameterButton
            // 
            this.insertParameterButton.ImageOptions.ImageIndex = ((int)(resources.GetObject("insertParameterButton.ImageOptions.ImageIndex")));
            this.insertParameterButton.ImageOptions.ImageList = this.svgImageCollectionSmall;
            resources.ApplyResources(this.insertParameterButton, "insertParameterButton");
            this.insertParameterButton.Name = "insertParameterButton";
            this.insertParameterButton.StyleController = this.layoutControl1;
            this.insertParameterButton.Click += new System.EventHandler(this.insertParameterButton_Click);
            // 
            // parametersComboBoxEdit
            // 
            resources.ApplyResources(this.parametersComboBoxEdit, "parametersComboBoxEdit");
            this.parametersComboBoxEdit.MenuManager = this.ribbon;
            this.parametersComboBoxEdit.Name = "parametersComboBoxEdit";
            this.parametersComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("parametersComboBoxEdit.Properties.Buttons"))))});
            this.parametersComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.parametersComboBoxEdit.StyleController = this.layoutControl1;
            // 
            // errorsListView
            // 
            this.errorsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lineColumnHeader,
            this.columnColumnHeader,
            this.messageColumnHeader});
            this.errorsListView.FullRowSelect = true;
            this.errorsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.errorsListView, "errorsListView");
            this.errorsListView.MultiSelect = false;
            this.errorsListView.Name = "errorsListView";
            this.errorsListView.UseCompatibleStateImageBehavior = false;
            this.errorsListView.View = System.Windows.Forms.View.Details;
            // 
            // lineColumnHeader
            // 
            resources.ApplyResources(this.lineColumnHeader, "lineColumnHeader");
            // 
            // columnColumnHeader
            // 
            resources.ApplyResources(this.columnColumnHeader, "columnColumnHeader");
            // 
            // messageColumnHeader
            // 
            resources.ApplyResources(this.messageColumnHeader, "messageColumnHeader");
            // 
            // xmlEditor
            // 
            document1.Outlining.Mode = ActiproSoftware.SyntaxEditor.OutliningMode.Automatic;
            this.xmlEditor.Document = document1;
            resources.ApplyResources(this.xmlEditor, "xmlEditor");
            this.xmlEditor.Name = "xmlEditor";
            this.xmlEditor.DocumentUndoRedoStateChanged += new ActiproSoftware.SyntaxEditor.UndoRedoStateChangedEventHandler(this.xmlEditor_DocumentUndoRedoStateChanged);
            this.xmlEditor.SelectionChanged += new ActiproSoftware.SyntaxEditor.SelectionEventHandler(this.xmlEditor_SelectionChanged);
            this.xmlEditor.UserInterfaceUpdate += new System.EventHandler(this.xmlEditor_UserInterfaceUpdate);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.errorLayoutControlItem,
            this.splitterItem1,
            this.parametersLayoutControlItem,
            this.parametersButtonLayoutControlItem});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1700, 852);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.xmlEditor;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 36);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1680, 597);
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(73, 19);
            // 
            // errorLayoutControlItem
            // 
            this.errorLayoutControlItem.Control = this.errorsListView;
            resources.ApplyResources(this.errorLayoutControlItem, "errorLayoutControlItem");
            this.errorLayoutControlItem.Location = new System.Drawing.Point(0, 648);
            this.errorLayoutControlItem.Name = "errorLayoutControlItem";
            this.errorLayoutControlItem.Size = new System.Drawing.Size(1680, 184);
            this.errorLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.errorLayoutControlItem.TextSize = new System.Drawing.Size(73, 19);
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            resources.ApplyResources(this.splitterItem1, "splitterItem1");
            this.splitterItem1.Location = new System.Drawing.Point(0, 633);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(1680, 15);
            // 
            // parametersLayoutControlItem
            // 
            this.parametersLayoutControlItem.Control = this.parametersComboBoxEdit;
            resources.ApplyResources(this.parametersLayoutControlItem, "parametersLayoutControlItem");
            this.parametersLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.parametersLayoutControlItem.Name = "parametersLayoutControlItem";
            this.parametersLayoutControlItem.Size = new System.Drawing.Size(1528, 36);
            this.parametersLayoutControlItem.TextSize = new System.Drawing.Size(73, 19);
            // 
            // parametersButtonLayoutControlItem
            // 
            this.parametersButtonLayoutControlItem.Control = this.insertParameterButton;
            resources.ApplyResources(this.parametersButtonLayoutControlItem, "parametersButtonLayoutControlItem");
            this.parametersButtonLayoutControlItem.Location = new System.Drawing.Point(1528, 0);
            this.parametersButtonLayoutControlItem.Name = "parametersButtonLayoutControlItem";
            this.parametersButtonLayoutControlItem.Size = new System.Drawing.Size(152, 36);
            this.parametersButtonLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.parametersButtonLayoutControlItem.TextVisible = false;
            // 
            // XmlEditorDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.MinimizeBox = false;
            this.Name = "XmlEditorDialog";
            this.Ribbon = this.ribbon;
            this.ShowIcon = false;
            this.StatusBar = this.ribbonStatusBar;
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.parametersComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parametersLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parametersButtonLayoutControlItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Holds the application menu and the two image collections, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private ActiproSoftware.SyntaxEditor.SyntaxEditor xmlEditor;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraBars.BarButtonItem formatXmlBarButtonItem;
        private System.Windows.Forms.ListView errorsListView;
        private System.Windows.Forms.ColumnHeader lineColumnHeader;
        private System.Windows.Forms.ColumnHeader columnColumnHeader;
        private System.Windows.Forms.ColumnHeader messageColumnHeader;
        private DevExpress.XtraLayout.LayoutControlItem errorLayoutControlItem;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraBars.BarStaticItem positionBarStaticItem;
        private DevExpress.XtraBars.BarButtonItem searchAndReplaceBarButtonItem;
        private DevExpress.XtraBars.BarStaticItem messageBarStaticItem;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
        private DevExpress.XtraBars.BarButtonItem openXmlFilebarButtonItem;
        private DevExpress.XtraBars.BarButtonItem loadXsdBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem saveAndExitBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem copyBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem cutBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem pasteBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem undoBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem redoBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem deleteBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem newXsltBarButtonItem;
        private DevExpress.XtraEditors.SimpleButton insertParameterButton;
        private DevExpress.XtraEditors.ComboBoxEdit parametersComboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem parametersLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem parametersButtonLayoutControlItem;
        private DevExpress.Utils.SvgImageCollection svgImageCollectionSmall;
        private DevExpress.Utils.SvgImageCollection svgImageCollectionLarge;
    }
}
