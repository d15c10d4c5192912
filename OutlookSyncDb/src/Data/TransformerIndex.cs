/*
 * The numbers are set explicitly and run from 0 to 23 without gaps. A new transformer needs the
 * next free number, and renumbering an existing one would make a stored number point to another
 * transformer.
 */
namespace OutlookSyncDb.Data
{
    /// <summary> The transformer a <see cref="TransformerSelector"/> names (stored in profiles as its number; the wizard knows 17 = Cascade, 23 = WebServiceLookupTable). </summary>
    public enum TransformerIndex
    {
        DateToNumberTransformer = 0,
        FactorTransformer = 1,
        DateToStringTransformer = 2,
        IndexToStringTransformer = 3,
        TrimTransformer = 4,
        ConstantStringTransformer = 5,
        FormatStringTransformer = 6,
        CanonicalNumberTransformer = 7,
        CutTextTransformer = 8,
        RandomValueTransformer = 9,
        VariableValueTransformer = 10,
        DateToUtcTransformer = 11,
        CanonicalNumberDefaultTransformer = 12,
        LookupTableTransformer = 13,
        RegexMatchTransformer = 14,
        RegexReplaceTransformer = 15,
        ExToSmtpTransformer = 16,
        CascadeTransformer = 17,
        CountryCodeTransformer = 18,
        RtfTransformer = 19,
        StringToStringTransformer = 20,
        LdapLookupTableTransformer = 21,
        XsltTransformer = 22,
        /// <summary>
        /// The highest number in use, so the next transformer would take 24.
        /// </summary>
        WebServiceLookupTableTransformer = 23
    }
}
