// Stand-in for DevExpress XtraRichEdit (RTF import/export of RichEditDocumentServer): reads the text of RTF and writes
// a document as simple RTF.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.XtraRichEdit
{
    /// <summary>
    /// RTF reading: \par ends a paragraph (an empty paragraph after the last \par is dropped), \line ends a line,
    /// \tab and \cell give tabs, \row ends a paragraph; \'hh (in the \ansicpg code page), \uN (with \ucN fallback
    /// skipping), escaped characters and the usual symbol words give their characters. Destinations that hold no body
    /// text (font and colour tables, style sheet, info, pictures, objects, headers, footers, field instructions, list
    /// texts, and every group marked \*) are skipped, as are all other control words; in RTF that encapsulates HTML
    /// (\fromhtml), only the RTF side is read.
    /// </summary>
    internal static class RtfFormat
    {
        /// <summary>
        /// Headers, footers, pictures and objects named here are dropped with no trace in the
        /// result; DevExpress's RTF import brings them into the document, as section headers and
        /// footers and as inline images.
        /// </summary>
        private static readonly HashSet<string> SkippedDestinations = new HashSet<string>(StringComparer.Ordinal)
        {
            "author", "bkmkend", "bkmkstart", "colorschememapping", "colortbl", "comment", "company", "datafield",
            "datastore", "doccomm", "docvar", "filetbl", "fldinst", "fonttbl", "footer", "footerf", "footerl", "footerr",
            "footnote", "formfield", "generator", "header", "headerf", "headerl", "headerr", "info", "keywords",
            "latentstyles", "listoverridetable", "listtable", "listtext", "mmathPr", "nonshppict", "object", "operator",
            "pgdsctbl", "pict", "pntext", "pntxta", "pntxtb", "protusertbl", "revtbl", "rsidtbl", "shpinst", "stylesheet",
            "subject", "template", "themedata", "title", "userprops", "wgrffmtfilter", "xmlnstbl",
        };

        private static readonly Dictionary<string, string> SymbolWords = new Dictionary<string, string>(StringComparer.Ordinal)
        {
            { "tab", "\t" }, { "emdash", "\u2014" }, { "endash", "\u2013" }, { "emspace", " " }, { "enspace", " " },
            { "qmspace", " " }, { "bullet", "\u2022" }, { "lquote", "\u2018" }, { "rquote", "\u2019" },
            { "ldblquote", "\u201C" }, { "rdblquote", "\u201D" },
        };

        private sealed class GroupState
        {
            public bool Skip;
            public int UnicodeSkip = 1;

            public GroupState Copy()
            {
                return new GroupState { Skip = Skip, UnicodeSkip = UnicodeSkip };
            }
        }

        public static RichTextDocument Read(string rtf)
        {
            string text = rtf ?? string.Empty;
            int i = 0;
            while (i < text.Length && (text[i] == '\uFEFF' || char.IsWhiteSpace(text[i])))
            {
                i++;
            }

            if (string.CompareOrdinal(text, i, "{\\rtf", 0, 5) != 0)
            {
                throw new FormatException("The text is not RTF: it does not begin with {\\rtf.");
            }

            RichTextBuilder builder = new RichTextBuilder();
            Stack<GroupState> groups = new Stack<GroupState>();
            GroupState state = new GroupState();
            List<byte> bytes = new List<byte>();
            int codePage = 1252;
            int fallbackToSkip = 0;
            bool groupStart = false;

            void FlushBytes()
            {
                if (bytes.Count > 0)
                {
                    builder.Append(Decode(bytes.ToArray(), codePage));
                    bytes.Clear();
                }
            }

            void AddText(string value)
            {
                FlushBytes();
                if (!state.Skip)
                {
                    builder.Append(value);
                }
            }

            while (i < text.Length)
            {
                char c = text[i];
                if (c == '{')
                {
                    FlushBytes();
                    groups.Push(state);
                    state = state.Copy();
                    fallbackToSkip = 0;
                    groupStart = true;
                    i++;
                    continue;
                }

                if (c == '}')
                {
                    FlushBytes();
                    state = groups.Count > 0 ? groups.Pop() : state;
                    fallbackToSkip = 0;
                    groupStart = false;
                    i++;
                    continue;
                }

                if (c == '\r' || c == '\n')
                {
                    i++;
                    continue;
                }

                bool atGroupStart = groupStart;
                groupStart = false;
                if (c != '\\')
                {
                    i++;
                    if (fallbackToSkip > 0)
                    {
                        fallbackToSkip--;
                    }
                    else
                    {
                        AddText(c.ToString());
                    }

                    continue;
                }

                // A control word or control symbol.
                i++;
                if (i >= text.Length)
                {
                    break;
                }

                char symbol = text[i];
                if (!IsAsciiLetter(symbol))
                {
                    i++;
                    switch (symbol)
                    {
                        case '\'':
                            if (i + 2 <= text.Length && byte.TryParse(text.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out byte value))
                            {
                                i += 2;
                                if (fallbackToSkip > 0)
                                {
                                    fallbackToSkip--;
                                }
                                else if (!state.Skip)
                                {
                                    bytes.Add(value);
                                }
                            }
                            break;
                        case '*':
                            if (atGroupStart)
                            {
                                state.Skip = true;
                            }
                            break;
                        case '\\':
                        case '{':
                        case '}':
                            if (fallbackToSkip > 0)
                            {
                                fallbackToSkip--;
                            }
                            else
                            {
                                AddText(symbol.ToString());
                            }
                            break;
                        case '~':
                            AddText("\u00A0");
                            break;
                        case '_':
                            AddText("-");
                            break;
                        case '\r':
                        case '\n':
                            FlushBytes();
                            if (!state.Skip)
                            {
                                builder.EndParagraph();
                            }
                            break;
                    }

                    continue;
                }

                int wordStart = i;
                while (i < text.Length && IsAsciiLetter(text[i]))
                {
                    i++;
                }

                string word = text.Substring(wordStart, i - wordStart);
                int parameterStart = i;
                if (i < text.Length && text[i] == '-')
                {
                    i++;
                }

                while (i < text.Length && char.IsDigit(text[i]))
                {
                    i++;
                }

                int? parameter = null;
                if (i > parameterStart && int.TryParse(text.Substring(parameterStart, i - parameterStart), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int number))
                {
                    parameter = number;
                }

                if (i < text.Length && text[i] == ' ')
                {
                    i++;
                }

                FlushBytes();
                if (word == "bin")
                {
                    i = Math.Min(text.Length, i + Math.Max(0, parameter ?? 0));
                    continue;
                }

                if (atGroupStart && SkippedDestinations.Contains(word))
                {
                    state.Skip = true;
                    continue;
                }

                if (word == "u")
                {
                    if (parameter.HasValue)
                    {
                        AddText(((char)(parameter.Value < 0 ? parameter.Value + 65536 : parameter.Value)).ToString());
                        fallbackToSkip = state.UnicodeSkip;
                    }

                    continue;
                }

                fallbackToSkip = 0;
                if (word == "uc")
                {
                    state.UnicodeSkip = Math.Max(0, parameter ?? 1);
                    continue;
                }

                if (word == "ansicpg" && parameter.HasValue)
                {
                    codePage = parameter.Value;
                    continue;
                }

                if (state.Skip)
                {
                    continue;
                }

                // Only these words and the symbol words change the text, and every formatting word
                // (bold, font, size, colour, indent) is ignored, so the result holds plain text
                // only; DevExpress's import keeps such character and paragraph formatting.
                switch (word)
                {
                    case "par":
                        builder.EndParagraph();
                        break;
                    case "line":
                        builder.LineBreak();
                        break;
                    case "cell":
                    case "nestcell":
                        builder.Append('\t');
                        break;
                    // Each table row becomes one paragraph of tab-separated cells, with the
                    // trailing tab trimmed; DevExpress's RTF import builds a real table with rows
                    // and cells instead.
                    case "row":
                    case "nestrow":
                        builder.TrimEnd('\t');
                        builder.EndParagraph();
                        break;
                    default:
                        if (SymbolWords.TryGetValue(word, out string value))
                        {
                            builder.Append(value);
                        }
                        break;
                }
            }

            FlushBytes();
            return builder.ToDocument();
        }

        /// <summary>
        /// RTF with \par after every paragraph and \line between lines; characters outside ASCII as \uN with a '?'
        /// fallback.
        /// </summary>
        public static string Write(RichTextDocument document)
        {
            StringBuilder rtf = new StringBuilder();
            // The header always declares a single Calibri font at 11 points (\fs22 counts
            // half-points), and no other formatting follows, whatever the document held;
            // DevExpress's RTF export writes the document's own fonts and formatting.
            rtf.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0\\uc1{\\fonttbl{\\f0\\fswiss\\fcharset0 Calibri;}}\r\n");
            rtf.Append("\\pard\\plain\\f0\\fs22 ");
            foreach (List<string> paragraph in document.Paragraphs)
            {
                for (int l = 0; l < paragraph.Count; l++)
                {
                    if (l > 0)
                    {
                        rtf.Append("\\line ");
                    }

                    AppendEscaped(rtf, paragraph[l]);
                }

                rtf.Append("\\par\r\n");
            }

            rtf.Append("}");
            return rtf.ToString();
        }

        private static void AppendEscaped(StringBuilder rtf, string line)
        {
            foreach (char c in line)
            {
                switch (c)
                {
                    case '\\': rtf.Append("\\\\"); break;
                    case '{': rtf.Append("\\{"); break;
                    case '}': rtf.Append("\\}"); break;
                    case '\t': rtf.Append("\\tab "); break;
                    case '\u00A0': rtf.Append("\\~"); break;
                    default:
                        if (c < ' ')
                        {
                            break;
                        }

                        if (c < 0x80)
                        {
                            rtf.Append(c);
                        }
                        else
                        {
                            rtf.Append("\\u").Append(((short)c).ToString(CultureInfo.InvariantCulture)).Append('?');
                        }
                        break;
                }
            }
        }

        /// <summary>The bytes as text of the given Windows code page (Windows-1252/Latin-1 when it is not available).</summary>
        internal static string Decode(byte[] bytes, int codePage)
        {
            try
            {
                return Encoding.GetEncoding(codePage).GetString(bytes);
            }
            catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException)
            {
                if (codePage != 1252)
                {
                    return Decode(bytes, 1252);
                }

                StringBuilder latin1 = new StringBuilder(bytes.Length);
                foreach (byte b in bytes)
                {
                    latin1.Append((char)b);
                }

                return latin1.ToString();
            }
        }

        private static bool IsAsciiLetter(char c)
        {
            return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
        }
    }
}
