/*
 * Defines the contract a value transformer follows: convert a value from database form to Outlook
 * form and back, and supply a default parameter. BaseParameter is the common base of transformer
 * settings. Its XmlInclude list names the concrete parameter types, so that XmlSerializer can
 * write and read a BaseParameter-typed member as any of them; a new parameter type has to be added
 * to that list to round-trip.
 */
using System.Xml.Serialization;

namespace OutlookSyncDb.Data
{
    public interface ITransformer
    {
        /// <summary>
        /// May return null when a transformer takes no parameter, as DefaultTransformer does.
        /// </summary>
        BaseParameter GetDefaultParameter();
        object FromDbToOutlookValue(object value);
        object FromOutlookToDbValue(object value);
    }

    [XmlInclude(typeof(ConstantStringParameter))]
    [XmlInclude(typeof(DateToNumberParameter))]
    [XmlInclude(typeof(DateToStringParameter))]
    [XmlInclude(typeof(FactorParameter))]
    [XmlInclude(typeof(FormatStringParameter))]
    [XmlInclude(typeof(IndexToStringParameter))]
    [XmlInclude(typeof(TelFixParameter))]
    [XmlInclude(typeof(TelFixDefaultParameter))]
    [XmlInclude(typeof(TrimParameter))]
    [XmlInclude(typeof(RandomValueParameter))]
    [XmlInclude(typeof(VariableValueParameter))]
    [XmlInclude(typeof(DateToUtcParameter))]
    [XmlInclude(typeof(CutParameter))]
    [XmlInclude(typeof(DbLookupTableParameter))]
    [XmlInclude(typeof(RegexMatchParameter))]
    [XmlInclude(typeof(RegexReplaceParameter))]
    [XmlInclude(typeof(RtfParameter))]
    [XmlInclude(typeof(ExToSmtpAddressParameter))]
    [XmlInclude(typeof(CascadeParameter))]
    [XmlInclude(typeof(XsltParameter))]
    [XmlInclude(typeof(CountryCodeParameter))]
    [XmlInclude(typeof(StringToStringParameter))]
    [XmlInclude(typeof(LdapLookupTableParameter))]
    [XmlInclude(typeof(WebServiceLookupTableParameter))]
    public abstract class BaseParameter
    {
        /// <summary>
        /// The DateToNumber, Factor, FormatString, IndexToString, TelFix and Trim parameters
        /// compute this by hashing their ToString() text, so parameters with the same text hash
        /// alike.
        /// </summary>
        public abstract int GetHashCodeForAnalyser();
    }
}
