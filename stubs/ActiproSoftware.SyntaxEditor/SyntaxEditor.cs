// Stand-in for Actipro SyntaxEditor's SyntaxEditor control: a UserControl around a multi-line TextBox that
// shows and edits its Document, with the caret, selection and undo events, the selected view's clipboard and
// text replacement, and a context menu. Highlighting and outlining are not drawn.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.Products.SyntaxEditor;

namespace ActiproSoftware.SyntaxEditor
{
    public class SelectionEventArgs : EventArgs
    {
        internal SelectionEventArgs(DocumentPosition displayCaretDocumentPosition, int displayCaretCharacterColumn)
        {
            DisplayCaretDocumentPosition = displayCaretDocumentPosition;
            DisplayCaretCharacterColumn = displayCaretCharacterColumn;
        }

        public DocumentPosition DisplayCaretDocumentPosition { get; }

        /// <summary>The caret's zero-based column with tabs expanded to the tab size.</summary>
        public int DisplayCaretCharacterColumn { get; }
    }

    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    public class Caret
    {
        private readonly SyntaxEditor editor;

        internal Caret(SyntaxEditor editor)
        {
            this.editor = editor;
        }

        public int Offset
        {
            get => editor.TextBox.SelectionStart;
            set
            {
                editor.TextBox.SelectionStart = Math.Max(0, Math.Min(value, editor.TextBox.TextLength));
                editor.TextBox.SelectionLength = 0;
                editor.TextBox.ScrollToCaret();
                editor.CheckSelection();
            }
        }
    }

    /// <summary>The view that has the selection: clipboard and replacing the selected text.</summary>
    public class EditorView
    {
        private readonly SyntaxEditor editor;

        internal EditorView(SyntaxEditor editor)
        {
            this.editor = editor;
        }

        internal string SelectedText => editor.TextBox.SelectedText;

        public void ReplaceSelectedText(DocumentModificationType type, string text)
        {
            editor.Document.Replace(editor.TextBox.SelectionStart, editor.TextBox.SelectionLength, text, type);
        }

        public void CopyToClipboard()
        {
            if (editor.TextBox.SelectionLength > 0)
            {
                Clipboard.SetText(editor.TextBox.SelectedText);
            }
        }

        public void CutToClipboard()
        {
            if (editor.TextBox.SelectionLength > 0)
            {
                Clipboard.SetText(editor.TextBox.SelectedText);
                ReplaceSelectedText(DocumentModificationType.Clipboard, string.Empty);
            }
        }

        public void PasteFromClipboard()
        {
            if (Clipboard.ContainsText())
            {
                ReplaceSelectedText(DocumentModificationType.Paste, Clipboard.GetText());
            }
        }

        /// <summary>Deletes the selection, or the character after the caret.</summary>
        public void Delete()
        {
            var length = editor.TextBox.SelectionLength;
            if (length == 0 && editor.TextBox.SelectionStart < editor.Document.Length)
            {
                length = editor.Document.Text.Substring(editor.TextBox.SelectionStart).StartsWith("\r\n", StringComparison.Ordinal) ? 2 : 1;
            }
            editor.Document.Replace(editor.TextBox.SelectionStart, length, string.Empty, DocumentModificationType.Delete);
        }

        internal void SelectAll()
        {
            editor.TextBox.SelectAll();
            editor.CheckSelection();
        }
    }

    [DefaultEvent("TextChanged")]
    public class SyntaxEditor : UserControl
    {
        /// <summary>
        /// Tab width is fixed at four columns in this stub, while Actipro's SyntaxEditor takes the
        /// tab size as a setting of the document.
        /// </summary>
        private const int TabSize = 4;

        private readonly Timer userInterfaceTimer = new Timer { Interval = 300 };
        private Document document;
        private bool updatingTextBox;
        private int caretBeforeTyping;
        private int lastSelectionStart = -1;
        private int lastSelectionLength = -1;

        public SyntaxEditor()
        {
            // Word wrap is fixed off here and there are no line number or indicator margins,
            // unlike Actipro's SyntaxEditor, which draws its own view and offers these as options.
            TextBox = new TextBox
            {
                Multiline = true,
                AcceptsReturn = true,
                AcceptsTab = true,
                WordWrap = false,
                ScrollBars = ScrollBars.Both,
                Dock = DockStyle.Fill,
                HideSelection = false,
                Font = new Font(FontFamily.GenericMonospace, 9.75f),
                BorderStyle = BorderStyle.None,
            };
            TextBox.TextChanged += TextBox_TextChanged;
            TextBox.KeyDown += TextBox_KeyDown;
            TextBox.KeyUp += (sender, e) => CheckSelection();
            TextBox.MouseUp += (sender, e) => CheckSelection();
            TextBox.GotFocus += (sender, e) => CheckSelection();
            Controls.Add(TextBox);

            // This stub has only the one view, whereas Actipro's SyntaxEditor can be split into
            // several views, of which the selected view is the one in use.
            SelectedView = new EditorView(this);
            Caret = new Caret(this);
            TextBox.ContextMenuStrip = CreateContextMenu();
            userInterfaceTimer.Tick += (sender, e) =>
            {
                userInterfaceTimer.Stop();
                OnUserInterfaceUpdate(EventArgs.Empty);
            };
            Document = new Document();
        }

        /// <summary>The text box that shows the document.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal TextBox TextBox { get; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Document Document
        {
            get => document;
            set
            {
                if (document != null)
                {
                    document.TextReplaced -= Document_TextReplaced;
                    document.UndoRedo.StateChanged -= UndoRedo_StateChanged;
                }
                document = value ?? new Document();
                document.TextReplaced += Document_TextReplaced;
                document.UndoRedo.StateChanged += UndoRedo_StateChanged;
                Document_TextReplaced(0, true);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EditorView SelectedView { get; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Caret Caret { get; }

        /// <summary>The document's text.</summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get => Document.Text;
            set => Document.Text = value;
        }

        public event UndoRedoStateChangedEventHandler DocumentUndoRedoStateChanged;

        public event SelectionEventHandler SelectionChanged;

        /// <summary>Raised a moment after the text changed, when error lists and the like should be refreshed.</summary>
        public event EventHandler UserInterfaceUpdate;

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            TextBox.Focus();
        }

        private void OnUserInterfaceUpdate(EventArgs e) => UserInterfaceUpdate?.Invoke(this, e);

        private void OnSelectionChanged(SelectionEventArgs e) => SelectionChanged?.Invoke(this, e);

        private void OnDocumentUndoRedoStateChanged(UndoRedoStateChangedEventArgs e) => DocumentUndoRedoStateChanged?.Invoke(this, e);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                userInterfaceTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The document keeps the history, so the text box's own one-step undo is bypassed.
            if (e.Control && (e.KeyCode == Keys.Z || e.KeyCode == Keys.Y))
            {
                e.SuppressKeyPress = true;
                if (e.KeyCode == Keys.Z && !e.Shift)
                {
                    Document.UndoRedo.Undo();
                }
                else
                {
                    Document.UndoRedo.Redo();
                }
                return;
            }
            caretBeforeTyping = TextBox.SelectionStart + TextBox.SelectionLength;
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (!updatingTextBox)
            {
                document.TakeTyped(TextBox.Text, caretBeforeTyping, TextBox.SelectionStart);
            }
        }

        private void Document_TextReplaced(int caret, bool updateTextBox)
        {
            if (updateTextBox)
            {
                updatingTextBox = true;
                try
                {
                    TextBox.Text = document.Text;
                    TextBox.SelectionStart = Math.Max(0, Math.Min(caret, TextBox.TextLength));
                    TextBox.SelectionLength = 0;
                    TextBox.ScrollToCaret();
                }
                finally
                {
                    updatingTextBox = false;
                }
            }
            caretBeforeTyping = TextBox.SelectionStart;
            OnTextChanged(EventArgs.Empty);
            CheckSelection();
            if (IsHandleCreated)
            {
                userInterfaceTimer.Stop();
                userInterfaceTimer.Start();
            }
            else
            {
                OnUserInterfaceUpdate(EventArgs.Empty);
            }
        }

        private void UndoRedo_StateChanged(object sender, UndoRedoStateChangedEventArgs e) => OnDocumentUndoRedoStateChanged(e);

        /// <summary>Raises SelectionChanged when the caret or selection moved.</summary>
        internal void CheckSelection()
        {
            if (TextBox.SelectionStart == lastSelectionStart && TextBox.SelectionLength == lastSelectionLength)
            {
                return;
            }
            lastSelectionStart = TextBox.SelectionStart;
            lastSelectionLength = TextBox.SelectionLength;
            var caret = TextBox.SelectionStart + TextBox.SelectionLength;
            var position = document.OffsetToPosition(caret);
            var column = 0;
            var lineStart = caret - position.Character;
            for (var i = lineStart; i < caret && i < document.Length; i++)
            {
                column = document.Text[i] == '\t' ? (column / TabSize + 1) * TabSize : column + 1;
            }
            OnSelectionChanged(new SelectionEventArgs(position, column));
        }

        private ContextMenuStrip CreateContextMenu()
        {
            var menu = new ContextMenuStrip();
            var undo = new ToolStripMenuItem(SR.GetString("DefaultContextMenu_UndoMenuItem_Text"), null, (s, e) => Document.UndoRedo.Undo());
            var redo = new ToolStripMenuItem(SR.GetString("DefaultContextMenu_RedoMenuItem_Text"), null, (s, e) => Document.UndoRedo.Redo());
            var cut = new ToolStripMenuItem(SR.GetString("DefaultContextMenu_CutMenuItem_Text"), null, (s, e) => SelectedView.CutToClipboard());
            var copy = new ToolStripMenuItem(SR.GetString("DefaultContextMenu_CopyMenuItem_Text"), null, (s, e) => SelectedView.CopyToClipboard());
            var paste = new ToolStripMenuItem(SR.GetString("DefaultContextMenu_PasteMenuItem_Text"), null, (s, e) => SelectedView.PasteFromClipboard());
            var delete = new ToolStripMenuItem(SR.GetString("DefaultContextMenu_DeleteMenuItem_Text"), null, (s, e) => SelectedView.Delete());
            var selectAll = new ToolStripMenuItem(SR.GetString("DefaultContextMenu_SelectAllMenuItem_Text"), null, (s, e) => SelectedView.SelectAll());
            menu.Items.AddRange(new ToolStripItem[] { undo, redo, new ToolStripSeparator(), cut, copy, paste, delete, new ToolStripSeparator(), selectAll });
            menu.Opening += (s, e) =>
            {
                undo.Enabled = Document.UndoRedo.CanUndo;
                redo.Enabled = Document.UndoRedo.CanRedo;
                cut.Enabled = copy.Enabled = TextBox.SelectionLength > 0;
            };
            return menu;
        }
    }
}
