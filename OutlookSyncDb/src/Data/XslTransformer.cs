/*
 * Defines the XSLT transformer's settings and the transformer that applies them to single field
 * values. Each value is turned into its string form and encoded as UTF-8. The bytes are then
 * passed, with a stylesheet and a source and target format, to
 * DbWebServiceReaderHelper.TransformDataIfNeeded, and the returned bytes are decoded as UTF-8.
 * JsonToDb marks the database side as JSON and JsonToOutlook marks the Outlook side; a side whose
 * flag is off is XML.
 */
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Localization;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Text;
using System.Xml.Serialization;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Configuration for XSLT Transformer
    /// </summary>
    public class XsltParameter : BaseParameter
    {
        [LocalizedDescription("XsltParameter_JsonToOutlook")]
        [LocalizedDisplayName("XsltParameter_JsonToOutlook")]
        public bool JsonToOutlook { get; set; }

        [LocalizedDescription("XsltParameter_JsonToDb")]
        [LocalizedDisplayName("XsltParameter_JsonToDb")]
        public bool JsonToDb { get; set; }

        /// <summary>
        /// Edited in the property grid with a multi-line string editor.
        /// </summary>
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        [LocalizedDescription("XsltParameter_XsltToOutlook")]
        [LocalizedDisplayName("XsltParameter_XsltToOutlook")]
        public string XsltToOutlook { get; set; }

        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        [LocalizedDescription("XsltParameter_XsltToDb")]
        [LocalizedDisplayName("XsltParameter_XsltToDb")]
        public string XsltToDb { get; set; }

        public override string ToString()
        {
            return string.Format("JsonToOutlook={0}, JsonToDb={1}", JsonToOutlook, JsonToDb);
        }

        /// <summary>
        /// Hashes both flags and both stylesheets, so any change to the stylesheet text gives a new
        /// value, while the display text shows only the flags.
        /// </summary>
        public override int GetHashCodeForAnalyser()
        {
            return string.Format("JtO:{0},JtD:{1},XsltO:{2},XsltD:{3}",
                JsonToDb, JsonToOutlook, XsltToOutlook, XsltToDb).GetHashCode();
        }
    }

    class XslTransformer : ITransformer
    {
        private XsltParameter parameter;

        /// <summary>
        /// The default has both flags off, so both sides are XML, and it has no stylesheets.
        /// </summary>
        public BaseParameter GetDefaultParameter()
        {
            return new XsltParameter();
        }

        public XslTransformer(XsltParameter parameter)
        {
            if (parameter != null)
            {
                this.parameter = parameter;
            }
            else
            {
                this.parameter = GetDefaultParameter() as XsltParameter;
            }
        }

        /// <summary>
        /// Uses XsltToOutlook with the database format as source and the Outlook format as target;
        /// for example, JsonToDb true and JsonToOutlook false go from JSON to XML.
        /// </summary>
        public object FromDbToOutlookValue(object value)
        {
            byte[] data = DbWebServiceReaderHelper.TransformDataIfNeeded(Encoding.UTF8.GetBytes(Convert.ToString(value)), parameter.XsltToOutlook,
                parameter.JsonToDb ? ReaderWriterDataFormat.JSON : ReaderWriterDataFormat.XML,
                parameter.JsonToOutlook ? ReaderWriterDataFormat.JSON : ReaderWriterDataFormat.XML);
            return Encoding.UTF8.GetString(data);
        }

        /// <summary>
        /// Mirrors FromDbToOutlookValue: it uses XsltToDb, with the Outlook format as source and
        /// the database format as target.
        /// </summary>
        public object FromOutlookToDbValue(object value)
        {
            byte[] data = DbWebServiceReaderHelper.TransformDataIfNeeded(Encoding.UTF8.GetBytes(Convert.ToString(value)), parameter.XsltToDb,
                parameter.JsonToOutlook ? ReaderWriterDataFormat.JSON : ReaderWriterDataFormat.XML,
                parameter.JsonToDb ? ReaderWriterDataFormat.JSON : ReaderWriterDataFormat.XML);
            return Encoding.UTF8.GetString(data);
        }
    }
}
