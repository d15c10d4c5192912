// Stand-in for DevExpress XtraRichEdit (document model of RichEditDocumentServer): the text of a document as
// paragraphs of lines.
using System;
using System.Collections.Generic;
using System.Text;

namespace DevExpress.XtraRichEdit
{
    /// <summary>
    /// The text of a document: a list of paragraphs, each a list of lines (split by line breaks). A document always has
    /// at least one paragraph with at least one line. U+00A0 (no-break space) is kept and becomes a space in plain text.
    /// </summary>
    internal sealed class RichTextDocument
    {
        public RichTextDocument(List<List<string>> paragraphs)
        {
            Paragraphs = paragraphs;
            if (Paragraphs.Count == 0)
            {
                Paragraphs.Add(new List<string>());
            }

            foreach (List<string> paragraph in Paragraphs)
            {
                if (paragraph.Count == 0)
                {
                    paragraph.Add(string.Empty);
                }
            }
        }

        public List<List<string>> Paragraphs { get; }

        /// <summary>Each line of <paramref name="text"/> (CR LF, LF or CR) is a paragraph; a vertical tab is a line break.</summary>
        public static RichTextDocument FromPlainText(string text)
        {
            List<List<string>> paragraphs = new List<List<string>>();
            foreach (string line in (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                paragraphs.Add(new List<string>(line.Split('\v')));
            }

            return new RichTextDocument(paragraphs);
        }

        /// <summary>Paragraphs and line breaks as CR LF.</summary>
        public string ToPlainText()
        {
            StringBuilder builder = new StringBuilder();
            for (int p = 0; p < Paragraphs.Count; p++)
            {
                if (p > 0)
                {
                    builder.Append("\r\n");
                }

                builder.Append(string.Join("\r\n", Paragraphs[p]));
            }

            return builder.Replace('\u00A0', ' ').ToString();
        }
    }

    /// <summary>Collects text into paragraphs and lines while a reader goes through a document.</summary>
    internal sealed class RichTextBuilder
    {
        private readonly List<List<string>> paragraphs = new List<List<string>>();
        private List<string> lines = new List<string>();
        private readonly StringBuilder line = new StringBuilder();
        private bool opened;

        /// <summary>True while the current line has no text.</summary>
        public bool LineIsEmpty
        {
            get { return line.Length == 0; }
        }

        public void Append(char c)
        {
            line.Append(c);
            opened = true;
        }

        public void Append(string text)
        {
            line.Append(text);
            opened = true;
        }

        public void TrimEnd(char c)
        {
            while (line.Length > 0 && line[line.Length - 1] == c)
            {
                line.Length--;
            }
        }

        public void LineBreak()
        {
            lines.Add(line.ToString());
            line.Clear();
            opened = true;
        }

        /// <summary>Ends the current paragraph, also when it is empty.</summary>
        public void EndParagraph()
        {
            lines.Add(line.ToString());
            paragraphs.Add(lines);
            lines = new List<string>();
            line.Clear();
            opened = false;
        }

        /// <summary>
        /// Ends the current paragraph if it has text or line breaks; a line break at its very end is dropped.
        /// </summary>
        public void EndOpenParagraph()
        {
            if (!opened)
            {
                return;
            }

            lines.Add(line.ToString());
            if (lines.Count > 1 && lines[lines.Count - 1].Length == 0)
            {
                lines.RemoveAt(lines.Count - 1);
            }

            paragraphs.Add(lines);
            lines = new List<string>();
            line.Clear();
            opened = false;
        }

        public RichTextDocument ToDocument()
        {
            EndOpenParagraph();
            return new RichTextDocument(paragraphs);
        }
    }
}
