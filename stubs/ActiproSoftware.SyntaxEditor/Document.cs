// Stand-in for Actipro SyntaxEditor's Document: the text, its language, undo/redo history, offset-to-position
// mapping and, for XML, the semantic parse data (validation errors against the loaded XSDs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ActiproSoftware.SyntaxEditor
{
    public enum DocumentModificationType
    {
        Custom,
        UserTyping,
        Clipboard,
        Delete,
        Paste,
        Replace,
        ReplaceAll,
        Undo,
        Redo,
    }

    public enum OutliningMode
    {
        None,
        Manual,
        Automatic,
    }

    public enum OutliningNodeAction
    {
        None,
        Start,
        End,
    }

    /// <summary>A zero-based line and character.</summary>
    public struct DocumentPosition
    {
        internal DocumentPosition(int line, int character)
        {
            Line = line;
            Character = character;
        }

        public int Line { get; }

        public int Character { get; }

        public override string ToString() => $"({Line}, {Character})";
    }

    public struct TextRange
    {
        /// <summary>
        /// In this stub endOffset is ignored, so a range keeps only its start, unlike Actipro's
        /// TextRange, which also keeps the end offset and gives it as EndOffset.
        /// </summary>
        internal TextRange(int startOffset, int endOffset)
        {
            StartOffset = startOffset;
        }

        public int StartOffset { get; }
    }

    public class SyntaxError
    {
        internal SyntaxError(TextRange textRange, string message)
        {
            TextRange = textRange;
            Message = message;
        }

        public TextRange TextRange { get; }

        public string Message { get; }

        public override string ToString() => Message;
    }

    public interface ICompilationUnit
    {
        IList SyntaxErrors { get; }
    }

    /// <summary>Outlining is accepted without effect: the text box shows no folding.</summary>
    public class OutliningManager
    {
        public OutliningMode Mode { get; set; } = OutliningMode.None;
    }

    public class Document
    {
        private string text = string.Empty;
        private SyntaxLanguage language;
        private object languageData;
        private object semanticParseData;
        private bool semanticParseDataValid;

        public Document()
        {
            UndoRedo = new UndoRedoManager(this);
        }

        /// <summary>Raised after the text changed: the caret offset that fits the change, and whether the
        /// editor's text box still has to show the new text.</summary>
        internal event Action<int, bool> TextReplaced;

        public string Text
        {
            get => text;
            set
            {
                // Setting the whole text starts a new history, as loading a file does.
                UndoRedo.Clear();
                SetText(value ?? string.Empty, 0);
            }
        }

        internal int Length => text.Length;

        public SyntaxLanguage Language
        {
            get => language;
            set
            {
                language = value;
                semanticParseDataValid = false;
            }
        }

        /// <summary>Language-specific data; for XML an XmlSchemaResolver.</summary>
        public object LanguageData
        {
            get => languageData;
            set
            {
                languageData = value;
                semanticParseDataValid = false;
            }
        }

        public OutliningManager Outlining { get; } = new OutliningManager();

        public UndoRedoManager UndoRedo { get; }

        /// <summary>What the language's semantic parser makes of the current text (for XML an ICompilationUnit).</summary>
        public object SemanticParseData
        {
            get
            {
                if (!semanticParseDataValid)
                {
                    semanticParseData = language?.SemanticParse(this);
                    semanticParseDataValid = true;
                }
                return semanticParseData;
            }
        }

        public void LoadFile(string path)
        {
            Text = File.ReadAllText(path);
        }

        public DocumentPosition OffsetToPosition(int offset)
        {
            offset = Math.Max(0, Math.Min(offset, text.Length));
            var line = 0;
            var lineStart = 0;
            for (var i = 0; i < offset; i++)
            {
                if (text[i] == '\n')
                {
                    line++;
                    lineStart = i + 1;
                }
            }
            return new DocumentPosition(line, offset - lineStart);
        }

        /// <summary>Replaces a range as one undoable step.</summary>
        internal void Replace(int start, int length, string replacement, DocumentModificationType type)
        {
            start = Math.Max(0, Math.Min(start, text.Length));
            length = Math.Max(0, Math.Min(length, text.Length - start));
            UndoRedo.Record(text, start + length, type);
            SetText(text.Substring(0, start) + (replacement ?? string.Empty) + text.Substring(start + length), start + (replacement ?? string.Empty).Length);
        }

        /// <summary>Takes over text typed into the editor's text box.</summary>
        internal void TakeTyped(string newText, int caretBefore, int caretAfter)
        {
            if (newText == text)
            {
                return;
            }
            UndoRedo.Record(text, caretBefore, DocumentModificationType.UserTyping);
            SetText(newText, caretAfter, false);
        }

        internal void SetText(string newText, int caret, bool notifyEditor = true)
        {
            text = newText;
            semanticParseDataValid = false;
            TextReplaced?.Invoke(caret, notifyEditor);
        }
    }

    public class UndoRedoStateChangedEventArgs : EventArgs
    {
        internal UndoRedoStateChangedEventArgs(bool enabledStatesChanged)
        {
            EnabledStatesChanged = enabledStatesChanged;
        }

        public bool EnabledStatesChanged { get; }
    }

    public delegate void UndoRedoStateChangedEventHandler(object sender, UndoRedoStateChangedEventArgs e);

    /// <summary>Undo/redo history of whole-text snapshots; runs of typing within a short time make one step.</summary>
    public class UndoRedoManager
    {
        private const int MaxSteps = 500;
        private static readonly TimeSpan typingRun = TimeSpan.FromSeconds(1.5);

        private readonly Document document;
        private readonly List<KeyValuePair<string, int>> undo = new List<KeyValuePair<string, int>>();
        private readonly List<KeyValuePair<string, int>> redo = new List<KeyValuePair<string, int>>();
        private DateTime lastTyping = DateTime.MinValue;

        internal UndoRedoManager(Document document)
        {
            this.document = document;
        }

        internal event UndoRedoStateChangedEventHandler StateChanged;

        public bool CanUndo => undo.Count > 0;

        public bool CanRedo => redo.Count > 0;

        public void Undo()
        {
            Step(undo, redo);
        }

        public void Redo()
        {
            Step(redo, undo);
        }

        internal void Clear()
        {
            var before = (CanUndo, CanRedo);
            undo.Clear();
            redo.Clear();
            lastTyping = DateTime.MinValue;
            Notify(before);
        }

        internal void Record(string previousText, int caret, DocumentModificationType type)
        {
            var before = (CanUndo, CanRedo);
            var now = DateTime.UtcNow;
            var continuesTyping = type == DocumentModificationType.UserTyping && now - lastTyping < typingRun && undo.Count > 0;
            lastTyping = type == DocumentModificationType.UserTyping ? now : DateTime.MinValue;
            if (!continuesTyping)
            {
                undo.Add(new KeyValuePair<string, int>(previousText, caret));
                if (undo.Count > MaxSteps)
                {
                    undo.RemoveAt(0);
                }
            }
            redo.Clear();
            Notify(before);
        }

        private void Step(List<KeyValuePair<string, int>> from, List<KeyValuePair<string, int>> to)
        {
            if (from.Count == 0)
            {
                return;
            }
            var before = (CanUndo, CanRedo);
            var snapshot = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            to.Add(new KeyValuePair<string, int>(document.Text, snapshot.Value));
            lastTyping = DateTime.MinValue;
            document.SetText(snapshot.Key, snapshot.Value);
            Notify(before);
        }

        private void Notify((bool, bool) before)
        {
            StateChanged?.Invoke(document, new UndoRedoStateChangedEventArgs(before != (CanUndo, CanRedo)));
        }
    }
}
