// Stand-in for Actipro SyntaxEditor's language model: SyntaxLanguage, highlighting styles, lexical states and
// pattern groups, tokens. They are kept as given (so callers can change them) but have no effect on display.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ActiproSoftware.ComponentModel;

namespace ActiproSoftware.SyntaxEditor
{
    public enum LexicalPatternType
    {
        Explicit,
        Regex,
    }

    public enum CaseSensitivity
    {
        Sensitive,
        Insensitive,
        AutoCorrect,
    }

    public class SyntaxLanguage
    {
        private LexicalState defaultLexicalState;

        internal SyntaxLanguage()
        {
        }

        internal SyntaxLanguage(string key)
        {
            Key = key;
        }

        private string Key { get; set; }

        /// <summary>Set around batches of changes; nothing is re-lexed here.</summary>
        public bool IsUpdating { get; set; }

        public virtual LexicalState DefaultLexicalState
        {
            get => defaultLexicalState ??= CreateDefaultLexicalState();
            set => defaultLexicalState = value;
        }

        public HighlightingStyleCollection HighlightingStyles { get; } = new HighlightingStyleCollection();

        internal virtual LexicalState CreateDefaultLexicalState() => new LexicalState("DefaultState");

        /// <summary>Reformats the document's text; plain languages leave it as it is.</summary>
        public virtual void FormatDocument(Document document)
        {
        }

        /// <summary>The semantic parse data for the document's current text (none for plain languages).</summary>
        internal virtual object SemanticParse(Document document) => null;

        public override string ToString() => Key ?? GetType().Name;
    }

    public class LexicalState
    {
        internal LexicalState(string key)
        {
        }
    }

    public class HighlightingStyle
    {
        public HighlightingStyle(string key, string name, Color foreColor, Color backColor)
        {
            Key = key;
        }

        internal string Key { get; set; }

        public DefaultableBoolean Bold { get; set; }

        public DefaultableBoolean Italic { get; set; }
    }

    public class HighlightingStyleCollection : IEnumerable<HighlightingStyle>
    {
        private readonly List<HighlightingStyle> styles = new List<HighlightingStyle>();

        public void Add(HighlightingStyle style)
        {
            styles.RemoveAll(s => s.Key == style.Key);
            styles.Add(style);
        }

        public IEnumerator<HighlightingStyle> GetEnumerator() => styles.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public interface IToken
    {
        string Key { get; }
    }

    /// <summary>A run of tokens read one by one.</summary>
    public class TokenStream
    {
        private readonly IList<IToken> tokens;
        private int position;

        public TokenStream(IList<IToken> tokens)
        {
            this.tokens = tokens ?? new List<IToken>();
        }

        public IToken Peek() => position < tokens.Count ? tokens[position] : null;
    }

    /// <summary>The semantic parser runs on demand here; Start and Stop have nothing to do.</summary>
    public static class SemanticParserService
    {
        public static void Start()
        {
        }

        public static void Stop()
        {
        }
    }
}

namespace ActiproSoftware.SyntaxEditor.Addons.Dynamic
{
    public class DynamicSyntaxLanguage : SyntaxLanguage
    {
        internal DynamicSyntaxLanguage()
        {
        }

        internal DynamicSyntaxLanguage(string key, bool secure)
            : base(key)
        {
        }

        internal override LexicalState CreateDefaultLexicalState() => new DynamicLexicalState("DefaultState");

        /// <summary>
        /// Reads a language definition (.xdef). Only its key is taken over, since the stand-in does not
        /// highlight; a missing definition file gives a language named after the file, so editing still works.
        /// </summary>
        public static DynamicSyntaxLanguage LoadFromXml(string path, int encryptionKey)
        {
            var key = System.IO.Path.GetFileNameWithoutExtension(path);
            if (System.IO.File.Exists(path))
            {
                var root = System.Xml.Linq.XDocument.Load(path).Root;
                key = (string)root?.Attribute("Key") ?? key;
            }
            return new DynamicOutliningSyntaxLanguage(key, false);
        }
    }

    public class DynamicOutliningSyntaxLanguage : DynamicSyntaxLanguage
    {
        public DynamicOutliningSyntaxLanguage()
        {
        }

        public DynamicOutliningSyntaxLanguage(string key, bool secure)
            : base(key, secure)
        {
        }

        /// <summary>Tells whether a token starts or ends an outlining node; the base changes nothing.</summary>
        public virtual void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction)
        {
        }
    }

    public class DynamicLexicalState : LexicalState
    {
        internal DynamicLexicalState(string key)
            : base(key)
        {
        }

        public LexicalPatternGroupCollection LexicalPatternGroups { get; } = new LexicalPatternGroupCollection();
    }

    public class LexicalPattern
    {
        public LexicalPattern(string pattern)
        {
        }
    }

    public class LexicalPatternGroup : IEnumerable<LexicalPattern>
    {
        private readonly List<LexicalPattern> patterns = new List<LexicalPattern>();

        public LexicalPatternGroup(LexicalPatternType type, string tokenKey, HighlightingStyle style)
        {
        }

        public string Key { get; set; }

        public CaseSensitivity CaseSensitivity { get; set; } = CaseSensitivity.Insensitive;

        public void Add(LexicalPattern pattern) => patterns.Add(pattern);

        public void Clear() => patterns.Clear();

        public IEnumerator<LexicalPattern> GetEnumerator() => patterns.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class LexicalPatternGroupCollection : IEnumerable<LexicalPatternGroup>
    {
        private readonly List<LexicalPatternGroup> groups = new List<LexicalPatternGroup>();

        /// <summary>The group with the key, or null.</summary>
        public LexicalPatternGroup this[string key] => groups.FirstOrDefault(g => g.Key == key);

        public void Insert(int index, LexicalPatternGroup group) => groups.Insert(index, group);

        public IEnumerator<LexicalPatternGroup> GetEnumerator() => groups.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
