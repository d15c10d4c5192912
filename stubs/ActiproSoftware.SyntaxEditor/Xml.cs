// Stand-in for Actipro SyntaxEditor's XML add-on: XmlSyntaxLanguage validates the document against the XSDs
// loaded into an XmlSchemaResolver (System.Xml.Schema) and formats it with indentation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace ActiproSoftware.SyntaxEditor.Addons.Xml
{
    /// <summary>The XSDs that XML documents are checked against.</summary>
    public class XmlSchemaResolver
    {
        private readonly List<KeyValuePair<string, XmlSchema>> schemas = new List<KeyValuePair<string, XmlSchema>>();
        private XmlSchemaSet schemaSet;

        /// <summary>Reads an XSD file and adds it (an XSD already loaded from the same file is replaced).</summary>
        public void LoadSchemaFile(string path)
        {
            var fullPath = Path.GetFullPath(path);
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            XmlSchema schema;
            using (var reader = XmlReader.Create(fullPath, settings))
            {
                schema = XmlSchema.Read(reader, null);
            }
            schemas.RemoveAll(s => string.Equals(s.Key, fullPath, StringComparison.OrdinalIgnoreCase));
            schemas.Add(new KeyValuePair<string, XmlSchema>(fullPath, schema));
            schemaSet = null;
        }

        public void AddSchemaFile(string path) => LoadSchemaFile(path);

        internal int Count => schemas.Count;

        /// <summary>The loaded XSDs compiled together; one that does not fit with the others is left out.</summary>
        internal XmlSchemaSet SchemaSet
        {
            get
            {
                if (schemaSet == null)
                {
                    var set = new XmlSchemaSet { XmlResolver = null };
                    foreach (var schema in schemas)
                    {
                        var failed = false;
                        ValidationEventHandler onError = (sender, e) => failed |= e.Severity == XmlSeverityType.Error;
                        set.ValidationEventHandler += onError;
                        try
                        {
                            set.Add(schema.Value);
                            set.Compile();
                        }
                        catch (Exception e) when (e is XmlSchemaException || e is ArgumentException)
                        {
                            failed = true;
                        }
                        if (failed && set.Contains(schema.Value))
                        {
                            set.Remove(schema.Value);
                            set.Compile();
                        }
                        set.ValidationEventHandler -= onError;
                    }
                    schemaSet = set;
                }
                return schemaSet;
            }
        }
    }

    /// <summary>The result of checking an XML document.</summary>
    internal class XmlCompilationUnit : ICompilationUnit
    {
        internal XmlCompilationUnit(IList syntaxErrors)
        {
            SyntaxErrors = syntaxErrors;
        }

        public IList SyntaxErrors { get; }
    }

    public class XmlSyntaxLanguage : SyntaxLanguage
    {
        public XmlSyntaxLanguage()
            : base("XML")
        {
        }

        /// <summary>Re-indents the document (tabs); the XML declaration is kept.</summary>
        public override void FormatDocument(Document document)
        {
            var parsed = XDocument.Parse(document.Text, LoadOptions.None);
            var settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "\t",
                NewLineChars = "\r\n",
                OmitXmlDeclaration = true,
                NewLineHandling = NewLineHandling.Replace,
            };
            var sb = new StringBuilder();
            if (parsed.Declaration != null)
            {
                sb.Append(parsed.Declaration).Append("\r\n");
            }
            using (var writer = XmlWriter.Create(new StringWriter(sb), settings))
            {
                foreach (var node in parsed.Nodes())
                {
                    node.WriteTo(writer);
                }
            }
            document.Replace(0, document.Length, sb.ToString(), DocumentModificationType.Custom);
        }

        internal override object SemanticParse(Document document)
        {
            var text = document.Text;
            var errors = new ArrayList();
            var lineStarts = new List<int> { 0 };
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    lineStarts.Add(i + 1);
                }
            }
            Func<int, int, int> offsetOf = (line, position) =>
            {
                if (line <= 0)
                {
                    return 0;
                }
                var start = lineStarts[Math.Min(line, lineStarts.Count) - 1];
                return Math.Max(0, Math.Min(text.Length, start + Math.Max(0, position - 1)));
            };

            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            if (document.LanguageData is XmlSchemaResolver resolver && resolver.Count > 0)
            {
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas = resolver.SchemaSet;
                settings.ValidationFlags = XmlSchemaValidationFlags.ProcessIdentityConstraints;
                settings.ValidationEventHandler += (sender, e) =>
                {
                    if (e.Severity == XmlSeverityType.Error)
                    {
                        var offset = offsetOf(e.Exception.LineNumber, e.Exception.LinePosition);
                        errors.Add(new SyntaxError(new TextRange(offset, offset), e.Message));
                    }
                };
            }

            if (text.Trim().Length > 0)
            {
                try
                {
                    using (var reader = XmlReader.Create(new StringReader(text), settings))
                    {
                        while (reader.Read())
                        {
                        }
                    }
                }
                catch (XmlException e)
                {
                    var offset = offsetOf(e.LineNumber, e.LinePosition);
                    errors.Add(new SyntaxError(new TextRange(offset, offset), e.Message));
                }
            }
            return new XmlCompilationUnit(errors);
        }
    }
}
