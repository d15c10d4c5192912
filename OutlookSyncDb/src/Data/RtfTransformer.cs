/*
 * Converts field values between plain text and RTF or HTML markup, as RtfParameter.ToHtml chooses,
 * using a new RichEditConverter for each value. Values from the database are always turned into
 * markup. Values from Outlook are parsed back to plain text when Direction is ToDb; otherwise they
 * are turned into markup the same way.
 */
using OutlookSyncDb.Data;
using System;
using DevExpress.XtraRichEdit;
using System.Xml.Serialization;

namespace OutlookSyncDb.Data
{
    class RtfTransformer : ITransformer
    {
        private RtfParameter parameter;

        /// <summary>
        /// Defaults to the ToDb direction, with RTF rather than HTML.
        /// </summary>
        public BaseParameter GetDefaultParameter()
        {
            return new RtfParameter { Direction = TransformUniDirection.ToDb, ToHtml = false };
        }

        /// <summary>
        /// A null parameter falls back to the default, so parameter is set after construction.
        /// </summary>
        public RtfTransformer(RtfParameter parameter)
        {
            if (parameter != null)
            {
                this.parameter = parameter;
            }
            else
            {
                this.parameter = GetDefaultParameter() as RtfParameter;
            }
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string. The converter's success flag does not
        /// change what is returned, which is whatever text the server produced.
        /// </summary>
        public object FromDbToOutlookValue(object value)
        {
            string result;
            using (RichEditConverter converter = new RichEditConverter())
            {
                if (parameter.ToHtml)
                    converter.TryConvertText(Convert.ToString(value), out result, DataFormat.PlainText, DataFormat.Html);
                else
                    converter.TryConvertText(Convert.ToString(value), out result, DataFormat.PlainText, DataFormat.Rtf);
            }
            return result;
        }

        public object FromOutlookToDbValue(object value)
        {
            string result;
            using (RichEditConverter converter = new RichEditConverter())
            {
                // ToDb reads the value as markup and stores plain text; any other direction
                // produces markup, exactly as FromDbToOutlookValue does.
                if (parameter.Direction == TransformUniDirection.ToDb)
                {
                    if (parameter.ToHtml)
                        converter.TryConvertText(Convert.ToString(value), out result, DataFormat.Html, DataFormat.PlainText);
                    else
                        converter.TryConvertText(Convert.ToString(value), out result, DataFormat.Rtf, DataFormat.PlainText);
                }
                else
                {
                    if (parameter.ToHtml)
                        converter.TryConvertText(Convert.ToString(value), out result, DataFormat.PlainText, DataFormat.Html);
                    else
                        converter.TryConvertText(Convert.ToString(value), out result, DataFormat.PlainText, DataFormat.Rtf);

                }
            }
            return result;
        }
    }
}
