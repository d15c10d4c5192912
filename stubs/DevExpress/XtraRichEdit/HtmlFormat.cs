// Stand-in for DevExpress XtraRichEdit (HTML import/export of RichEditDocumentServer): reads the text of simple HTML
// and writes a document as simple HTML.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace DevExpress.XtraRichEdit
{
    /// <summary>
    /// HTML reading: block elements (p, div, h1-h6, li, tr, table, ...) end paragraphs, br ends a line, table cells are
    /// separated by tabs, whitespace collapses as in a browser (not inside pre), character references are decoded; the
    /// content of head, script, style and title, comments, and every other tag are dropped.
    /// </summary>
    internal static class HtmlFormat
    {
        private static readonly HashSet<string> BlockElements = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "address", "article", "aside", "blockquote", "body", "caption", "center", "dd", "div", "dl", "dt", "fieldset",
            "figcaption", "figure", "footer", "form", "h1", "h2", "h3", "h4", "h5", "h6", "header", "hr", "html", "li",
            "main", "nav", "ol", "p", "section", "table", "tbody", "tfoot", "thead", "tr", "ul",
        };

        private static readonly HashSet<string> SkippedElements = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "head", "script", "style", "title", "noscript", "template", "xml",
        };

        public static RichTextDocument Read(string html)
        {
            string text = html ?? string.Empty;
            string start = text.TrimStart('\uFEFF', ' ', '\t', '\r', '\n');
            if (start.StartsWith("{\\rtf", StringComparison.Ordinal))
            {
                throw new FormatException("The text is RTF, not HTML.");
            }

            if (text.IndexOf('\0') >= 0)
            {
                throw new FormatException("The text contains binary data, not HTML.");
            }

            RichTextBuilder builder = new RichTextBuilder();
            bool pendingSpace = false;
            int preDepth = 0;
            bool skipNewline = false;
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '<')
                {
                    int next = ReadMarkup(text, i, out string name, out bool closing, out bool selfClosing);
                    if (next < 0)
                    {
                        // A '<' that starts no tag is text.
                        AddText(builder, c, false, preDepth > 0, ref pendingSpace);
                        i++;
                        continue;
                    }

                    i = next;
                    skipNewline = false;
                    if (name == null)
                    {
                        continue;
                    }

                    if (!closing && !selfClosing && SkippedElements.Contains(name))
                    {
                        int end = FindEndTag(text, i, name);
                        if (end >= 0)
                        {
                            i = end;
                        }
                        else if (!name.Equals("head", StringComparison.OrdinalIgnoreCase))
                        {
                            i = text.Length;
                        }

                        continue;
                    }

                    if (name.Equals("br", StringComparison.OrdinalIgnoreCase))
                    {
                        builder.LineBreak();
                        pendingSpace = false;
                    }
                    else if (name.Equals("pre", StringComparison.OrdinalIgnoreCase))
                    {
                        builder.EndOpenParagraph();
                        pendingSpace = false;
                        preDepth = Math.Max(0, preDepth + (closing ? -1 : 1));
                        skipNewline = !closing;
                    }
                    else if (BlockElements.Contains(name))
                    {
                        builder.EndOpenParagraph();
                        pendingSpace = false;
                    }
                    else if (!closing && (name.Equals("td", StringComparison.OrdinalIgnoreCase) || name.Equals("th", StringComparison.OrdinalIgnoreCase)))
                    {
                        if (!builder.LineIsEmpty)
                        {
                            builder.Append('\t');
                        }

                        pendingSpace = false;
                    }

                    continue;
                }

                if (skipNewline)
                {
                    skipNewline = false;
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i += 2;
                        continue;
                    }

                    if (c == '\n' || c == '\r')
                    {
                        i++;
                        continue;
                    }
                }

                if (c == '&')
                {
                    int semicolon = text.IndexOf(';', i + 1, Math.Min(40, text.Length - i - 1));
                    if (semicolon > 0)
                    {
                        string reference = text.Substring(i, semicolon - i + 1);
                        string decoded = WebUtility.HtmlDecode(reference);
                        if (decoded != reference)
                        {
                            foreach (char d in decoded)
                            {
                                AddText(builder, d, true, preDepth > 0, ref pendingSpace);
                            }

                            i = semicolon + 1;
                            continue;
                        }
                    }
                }

                if (c == '\r' && preDepth > 0 && i + 1 < text.Length && text[i + 1] == '\n')
                {
                    i++;
                    continue;
                }

                AddText(builder, c, false, preDepth > 0, ref pendingSpace);
                i++;
            }

            return builder.ToDocument();
        }

        /// <summary>
        /// Reads the markup that starts at <paramref name="start"/> and returns the index after it, or -1 when the '&lt;'
        /// starts no markup. <paramref name="name"/> is the tag name, or null for comments and declarations.
        /// </summary>
        private static int ReadMarkup(string text, int start, out string name, out bool closing, out bool selfClosing)
        {
            name = null;
            closing = false;
            selfClosing = false;
            int i = start + 1;
            if (i >= text.Length)
            {
                return -1;
            }

            if (string.CompareOrdinal(text, start, "<!--", 0, 4) == 0)
            {
                int end = text.IndexOf("-->", start + 4, StringComparison.Ordinal);
                return end < 0 ? text.Length : end + 3;
            }

            if (text[i] == '!' || text[i] == '?')
            {
                int end = text.IndexOf('>', i);
                return end < 0 ? text.Length : end + 1;
            }

            if (text[i] == '/')
            {
                closing = true;
                i++;
            }

            int nameStart = i;
            while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == ':' || text[i] == '-' || text[i] == '_'))
            {
                i++;
            }

            if (i == nameStart || !char.IsLetter(text[nameStart]))
            {
                return -1;
            }

            name = text.Substring(nameStart, i - nameStart);
            char quote = '\0';
            for (; i < text.Length; i++)
            {
                char c = text[i];
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '"' || c == '\'')
                {
                    quote = c;
                }
                else if (c == '>')
                {
                    selfClosing = text[i - 1] == '/';
                    return i + 1;
                }
            }

            return text.Length;
        }

        /// <summary>The index after the end tag of <paramref name="name"/> from <paramref name="start"/> on, or -1.</summary>
        private static int FindEndTag(string text, int start, string name)
        {
            int i = start;
            while (true)
            {
                int open = text.IndexOf("</" + name, i, StringComparison.OrdinalIgnoreCase);
                if (open < 0)
                {
                    return -1;
                }

                int after = open + 2 + name.Length;
                if (after >= text.Length || text[after] == '>' || char.IsWhiteSpace(text[after]))
                {
                    int end = text.IndexOf('>', open);
                    return end < 0 ? text.Length : end + 1;
                }

                i = after;
            }
        }

        private static void AddText(RichTextBuilder builder, char c, bool literal, bool pre, ref bool pendingSpace)
        {
            if (pre)
            {
                if (c == '\n' || c == '\r')
                {
                    builder.LineBreak();
                }
                else
                {
                    builder.Append(c);
                }

                return;
            }

            if (!literal && (c == ' ' || c == '\t' || c == '\n' || c == '\r' || c == '\f'))
            {
                pendingSpace = true;
                return;
            }

            if (c == '\n' || c == '\r')
            {
                // A character reference to a line feed or carriage return is a space in HTML too.
                c = ' ';
            }

            if (pendingSpace && !builder.LineIsEmpty)
            {
                builder.Append(' ');
            }

            pendingSpace = false;
            builder.Append(c);
        }

        /// <summary>
        /// A UTF-8 HTML page with one <c>p</c> element per paragraph and <c>br</c> between lines; spaces that a browser
        /// would collapse are written as <c>&amp;nbsp;</c> and tabs as <c>&amp;#9;</c>, so that reading gives the same text.
        /// </summary>
        public static string Write(RichTextDocument document)
        {
            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">\r\n</head>\r\n<body>\r\n");
            foreach (List<string> paragraph in document.Paragraphs)
            {
                html.Append("<p style=\"margin:0\">");
                for (int l = 0; l < paragraph.Count; l++)
                {
                    if (l > 0)
                    {
                        html.Append("<br>");
                    }

                    AppendEscaped(html, paragraph[l]);
                }

                if (paragraph[paragraph.Count - 1].Length == 0)
                {
                    // An empty last line needs a line break of its own to survive.
                    html.Append("<br>");
                }

                html.Append("</p>\r\n");
            }

            html.Append("</body>\r\n</html>\r\n");
            return html.ToString();
        }

        private static void AppendEscaped(StringBuilder html, string line)
        {
            bool lastWasSpace = true;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                switch (c)
                {
                    case '&': html.Append("&amp;"); break;
                    case '<': html.Append("&lt;"); break;
                    case '>': html.Append("&gt;"); break;
                    case '"': html.Append("&quot;"); break;
                    case '\t': html.Append("&#9;"); break;
                    case '\u00A0': html.Append("&nbsp;"); break;
                    case ' ':
                        html.Append(lastWasSpace || i == line.Length - 1 ? "&nbsp;" : " ");
                        break;
                    default:
                        if (c >= ' ' || char.IsSurrogate(c))
                        {
                            html.Append(c);
                        }
                        break;
                }

                lastWasSpace = c == ' ' || c == '\u00A0' || c == '\t';
            }
        }
    }
}
