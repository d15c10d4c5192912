/*
 * Defines the settings for two lookup sources, a web service and an LDAP directory, as objects
 * edited in a property grid and stored through XML serialization. Each type gives its fields
 * localized labels and has a short display text and an analyser hash built from a chosen subset of
 * its settings. The web service type also derives two flags from its separator strings. The
 * serializer skips these flags, the grid hides them, and they decide which form of hash is built.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using DevExpress.XtraEditors.Controls;
using OutlookSyncDb.Localization;
using OutlookSyncDb.SynchronizeProfile.DbWebService;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Configuration for web service lookups
    /// </summary>
    public class WebServiceLookupTableParameter : BaseParameter
    {
        [LocalizedDescription("WebServiceLookupTableParameter_RefreshTableOnEachLookup")]
        [LocalizedDisplayName("WebServiceLookupTableParameter_RefreshTableOnEachLookup")]
        public bool RefreshTableOnEachLookup { get; set; }

        [LocalizedDescription("WebServiceLookupTableParameter_KeyFieldName")]
        [LocalizedDisplayName("WebServiceLookupTableParameter_KeyFieldName")]
        public String KeyFieldName { get; set; }

        [LocalizedDescription("WebServiceLookupTableParameter_MultiKeyXPath")]
        [LocalizedDisplayName("WebServiceLookupTableParameter_MultiKeyXPath")]
        public string MultiKeyXPath { get; set; }

        [LocalizedDescription("WebServiceLookupTableParameter_ReturnFieldName")]
        [LocalizedDisplayName("WebServiceLookupTableParameter_ReturnFieldName")]
        public String ReturnFieldName { get; set; }

        /// <summary>
        /// A separator that is null, empty or whitespace turns multi-key handling off through
        /// UseMultiKey.
        /// </summary>
        [LocalizedDescription("WebServiceLookupTableParameter_MultiKeySeparator")]
        [LocalizedDisplayName("WebServiceLookupTableParameter_MultiKeySeparator")]
        public String MultiKeySeparator { get; set; }

        [LocalizedDescription("WebServiceLookupTableParameter_MultiKeyLookupSeparator")]
        [LocalizedDisplayName("WebServiceLookupTableParameter_MultiKeyLookupSeparator")]
        public String MultiKeyLookupSeparator { get; set; }

        /// <summary>
        /// This count enters the analyser hash only in the multi-key lookup form chosen in
        /// GetHashCodeForAnalyser.
        /// </summary>
        [LocalizedDescription("WebServiceLookupTableParameter_MultiKeyLookupCount")]
        [LocalizedDisplayName("WebServiceLookupTableParameter_MultiKeyLookupCount")]
        public int MultiKeyLookupCount { get; set; }

        [LocalizedDescription("WebServiceLookupTableParameter_GroupFieldName")]
        [LocalizedDisplayName("WebServiceLookupTableParameter_GroupFieldName")]
        public String GroupFieldName { get; set; }

        /// <summary>
        /// True only when MultiKeySeparator holds a non-whitespace character. XmlIgnore keeps this
        /// derived flag out of the serialized data, and Browsable(false) hides it from the grid.
        /// </summary>
        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool UseMultiKey => !String.IsNullOrWhiteSpace(MultiKeySeparator);

        /// <summary>
        /// Derived the same way from MultiKeyLookupSeparator: for example, "," gives true and " "
        /// gives false.
        /// </summary>
        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool UseMultiKeyLookup => !String.IsNullOrWhiteSpace(MultiKeyLookupSeparator);

        [LocalizedDescription("WebServiceLookupTableParameter_UnescapeSeparatorText")]
        [LocalizedDisplayName("WebServiceLookupTableParameter_UnescapeSeparatorText")]
        public bool UnescapeSeparatorText { get; set; }

        /// <summary>
        /// Hidden from the grid; the constructor creates it, so a new instance starts with it set.
        /// </summary>
        [Browsable(false)]
        public GetItemsRequestProperties GetItemsRequestProperties { get; set; }

        public WebServiceLookupTableParameter()
        {
            GetItemsRequestProperties = new GetItemsRequestProperties();
        }

        /// <summary>
        /// Formats the settings into one labeled string and hashes it. The longer form adds the
        /// lookup separator and MultiKeyLookupCount, and it is used only when UseMultiKeyLookup is
        /// true and UseMultiKey is false. Every other combination uses the shorter form.
        /// RefreshTableOnEachLookup is in neither form, and GetItemsRequestProperties contributes
        /// through its own ToString.
        /// </summary>
        public override int GetHashCodeForAnalyser() 
        {
            if (UseMultiKeyLookup && !UseMultiKey)
                return String.Format("K:{0},X:{1},R:{2},MS:{3},U:{4},I:{5},G:{6},MKL:{7},MKLK:{8}",
                    KeyFieldName, MultiKeyXPath, ReturnFieldName, MultiKeyLookupSeparator, UnescapeSeparatorText, GetItemsRequestProperties,
                    GroupFieldName, MultiKeyLookupSeparator, MultiKeyLookupCount).GetHashCode();
            else
                return String.Format("K:{0},X:{1},R:{2},MS:{3},U:{4},I:{5},G:{6}",
                    KeyFieldName, MultiKeyXPath, ReturnFieldName, MultiKeySeparator, UnescapeSeparatorText, GetItemsRequestProperties,
                    GroupFieldName).GetHashCode();
        }

        /// <summary>
        /// Display text: for example, key "Id" and return field "Name" give "Id, Name".
        /// </summary>
        public override string ToString() 
        {
            return String.Format("{0}, {1}", KeyFieldName, ReturnFieldName);
        }
    }

    /// <summary>
    /// Configuration for Ldap lookups
    /// </summary>
    public class LdapLookupTableParameter : BaseParameter
    {
        [LocalizedDescription("LdapLookupTableParameter_RefreshTableOnEachLookup")]
        [LocalizedDisplayName("LdapLookupTableParameter_RefreshTableOnEachLookup")]
        public bool RefreshTableOnEachLookup { get; set; }

        [LocalizedDescription("LdapLookupTableParameter_SearchBaseDn")]
        [LocalizedDisplayName("LdapLookupTableParameter_SearchBaseDn")]
        public String SearchBaseDn { get; set; }

        [LocalizedDescription("LdapLookupTableParameter_Filter")]
        [LocalizedDisplayName("LdapLookupTableParameter_Filter")]
        public String Filter { get; set; }

        [LocalizedDescription("LdapLookupTableParameter_KeyFieldName")]
        [LocalizedDisplayName("LdapLookupTableParameter_KeyFieldName")]
        public String KeyFieldName { get; set; }

        [LocalizedDescription("LdapLookupTableParameter_ReturnFieldName")]
        [LocalizedDisplayName("LdapLookupTableParameter_ReturnFieldName")]
        public String ReturnFieldName { get; set; }

        [LocalizedDescription("LdapLookupTableParameter_MultiResultSeparator")]
        [LocalizedDisplayName("LdapLookupTableParameter_MultiResultSeparator")]
        public String MultiResultSeparator { get; set; }

        [LocalizedDescription("LdapLookupTableParameter_MultiKeySeparator")]
        [LocalizedDisplayName("LdapLookupTableParameter_MultiKeySeparator")]
        public String MultiKeySeparator { get; set; }

        [LocalizedDescription("LdapLookupTableParameter_RegexPattern")]
        [LocalizedDisplayName("LdapLookupTableParameter_RegexPattern")]
        public String RegexPattern { get; set; }

        [LocalizedDescription("LdapLookupTableParameter_UnescapeSeparatorText")]
        [LocalizedDisplayName("LdapLookupTableParameter_UnescapeSeparatorText")]
        public bool UnescapeSeparatorText { get; set; }

        /// <summary>
        /// Concatenates labeled values without separators and hashes the result. A null field adds
        /// nothing, so a null Filter and an empty Filter hash the same. RegexPattern,
        /// UnescapeSeparatorText and RefreshTableOnEachLookup are not included.
        /// </summary>
        public override int GetHashCodeForAnalyser()
        {
            return ("S:" + SearchBaseDn + "F:" + Filter + "K:" + KeyFieldName + "R:" + ReturnFieldName + "MS:" + MultiKeySeparator + "MR:" + MultiResultSeparator).GetHashCode();
        }

        public override string ToString()
        {
            // Shows the base DN followed by the filter in brackets, for example "ou=people
            // [objectClass=person]".
            return String.Format("{0} [{1}]", SearchBaseDn, Filter);
        }
    }
}
