/*
 * Builds the ITransformer for a field mapping from its TransformerProperties: the selector's Index
 * picks the transformer class, and the Parameter is cast to that class's parameter type. A static
 * list, sorted by name, holds one selector for each case of the switch. The factory keeps the
 * profile, an Exchange service it creates on first use, and a cache of lookup items. The database,
 * LDAP and web-service lookup cases load their key/value rows once, store them under the
 * parameter's GetHashCodeForAnalyser value, and reuse them on later calls unless the parameter
 * asks for a refresh on each lookup. IsValidWithoutRelation names the indices that are valid
 * without a relation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Ldap;
using OutlookSyncDb.Ldap;
using OutlookSyncDb.Ews;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Common;
using System.Data.Common;
using OutlookSyncDb.DbWebService;
using TelteZa.SharedDb;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Holds state for one profile, so each factory keeps its own Exchange service and lookup
    /// cache.
    /// </summary>
    public class TransformerFactory
    {
        /// <summary>
        /// Supplies the database connection, LDAP settings, Exchange connection and web-service
        /// context for the cases that need them.
        /// </summary>
        private Profile profile;
        /// <summary>
        /// Created on the first Exchange-to-SMTP request and reused by later ones; it stays null
        /// while creation keeps throwing.
        /// </summary>
        private ExchangeService exchangeService;
        /// <summary>
        /// Lookup items keyed by the parameter's GetHashCodeForAnalyser value. The database, LDAP
        /// and web-service lookup cases all share this one dictionary, and it lasts as long as the
        /// factory.
        /// </summary>
        private Dictionary<int, LookupItem[]> lookupItemArrays = new Dictionary<int, LookupItem[]>();

        /// <summary>
        /// Choices for picking a transformer: Name is the localized label, and Index is the value
        /// GetTransformer switches on.
        /// </summary>
        public static List<TransformerSelector> TransformerSelectors { get; private set; }
        
        static TransformerFactory()
        {
            // Sorted by the localized names, so the list order follows the resource strings and
            // not the index values; entries must be matched by Index, not by position.
            TransformerSelectors = new List<TransformerSelector>
            {
                new TransformerSelector { Name = Resources.TransformDateToNumber, Index = (int)TransformerIndex.DateToNumberTransformer },
                new TransformerSelector { Name = Resources.TransformFactor, Index = (int)TransformerIndex.FactorTransformer },
                new TransformerSelector { Name = Resources.TransformDateToString, Index = (int)TransformerIndex.DateToStringTransformer },
                new TransformerSelector { Name = Resources.TransformerIndexToString, Index = (int)TransformerIndex.IndexToStringTransformer },
                new TransformerSelector { Name = Resources.TransformerTrim, Index = (int)TransformerIndex.TrimTransformer },
                new TransformerSelector { Name = Resources.TransformerConstant, Index = (int)TransformerIndex.ConstantStringTransformer },
                new TransformerSelector { Name = Resources.TransformerFormatString, Index = (int)TransformerIndex.FormatStringTransformer },
                new TransformerSelector { Name = Resources.TransformerCanonicalNumber, Index = (int)TransformerIndex.CanonicalNumberTransformer },
                new TransformerSelector { Name = Resources.TransformerCutText, Index = (int)TransformerIndex.CutTextTransformer },
                new TransformerSelector { Name = Resources.TransformerRandomValue, Index = (int)TransformerIndex.RandomValueTransformer },
                new TransformerSelector { Name = Resources.TransformerVariableValue, Index = (int)TransformerIndex.VariableValueTransformer },
                new TransformerSelector { Name = Resources.TransformerDateToUtc, Index = (int)TransformerIndex.DateToUtcTransformer },
                new TransformerSelector { Name = Resources.TransformerCanonicalNumberDefault, Index = (int)TransformerIndex.CanonicalNumberDefaultTransformer },
                new TransformerSelector { Name = Resources.TransformerLookupTable, Index = (int)TransformerIndex.LookupTableTransformer },
                new TransformerSelector { Name = Resources.TransformerRegexMatch, Index = (int)TransformerIndex.RegexMatchTransformer },
                new TransformerSelector { Name = Resources.TransformerRegexReplace, Index = (int)TransformerIndex.RegexReplaceTransformer },
                new TransformerSelector { Name = Resources.TransformerExToSmtpAddress, Index = (int)TransformerIndex.ExToSmtpTransformer },
                new TransformerSelector { Name = Resources.TransformCascade, Index = (int)TransformerIndex.CascadeTransformer },
                new TransformerSelector { Name = Resources.TransformCountryCode, Index = (int)TransformerIndex.CountryCodeTransformer },
                new TransformerSelector { Name = Resources.TransformRtf, Index = (int)TransformerIndex.RtfTransformer },
                new TransformerSelector { Name = Resources.TransformStringToString, Index = (int)TransformerIndex.StringToStringTransformer },
                new TransformerSelector { Name = Resources.TransformLdapLookupTable, Index = (int)TransformerIndex.LdapLookupTableTransformer },
                new TransformerSelector { Name = Resources.TransformXslt, Index = (int)TransformerIndex.XsltTransformer },
                new TransformerSelector { Name = Resources.TransformWebserviceLookup, Index = (int)TransformerIndex.WebServiceLookupTableTransformer }
            }.OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// Stored for later use; GetTransformer reads it only in the cases that need connection
        /// data or pass it on to a transformer.
        /// </summary>
        public TransformerFactory(Profile profile)
        {
            this.profile = profile;
        }

        /// <summary>
        /// Returns the correct transformer object from the TransformerProperties to use.
        /// </summary>
        /// <param name="transformeProperties">
        /// If transformerProperties is null, the DefaultTransformer will be returned.
        /// </param>
        /// <returns>The correct ITransformer object.</returns>
        public ITransformer GetTransformer(TransformerProperties transformeProperties)
        {
            // No properties means no transformation, so the DefaultTransformer is used.
            if (transformeProperties == null)
            {
                return new DefaultTransformer();
            }
            // Each case casts Parameter to the type its transformer expects. A parameter of
            // another type throws InvalidCastException, while a null Parameter is passed on as
            // null; DateToStringTransformer, for one, then uses its default.
            switch (transformeProperties.Selector.Index)
            {
                case (int)TransformerIndex.DateToNumberTransformer:
                    return new DateToNumberTransformer((DateToNumberParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.FactorTransformer:
                    return new FactorTransformer((FactorParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.DateToStringTransformer:
                    return new DateToStringTransformer((DateToStringParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.IndexToStringTransformer:
                    return new IndexToStringTransformer((IndexToStringParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.TrimTransformer:
                    return new TrimTransformer((TrimParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.ConstantStringTransformer:
                    // The constant-string transformer, like the cascade transformer below, also
                    // receives the profile.
                    return new ConstantStringTransformer((ConstantStringParameter)transformeProperties.Parameter, profile);
                case (int)TransformerIndex.FormatStringTransformer:
                    return new FormatStringTransformer((FormatStringParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.CanonicalNumberTransformer:
                    // The canonical-number index is served by TelFixTransformer, and the default
                    // variant below by TelFixDefaultTransformer.
                    return new TelFixTransformer((TelFixParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.CutTextTransformer:
                    return new CutTransformer((CutParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.RandomValueTransformer:
                    return new RandomValueTransformer((RandomValueParameter) transformeProperties.Parameter);
                case (int)TransformerIndex.VariableValueTransformer:
                    return new VariableValueTransformer((VariableValueParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.DateToUtcTransformer:
                    return new DateToUtcTransformer((DateToUtcParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.CanonicalNumberDefaultTransformer:
                    return new TelFixDefaultTransformer((TelFixDefaultParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.LookupTableTransformer:
                    // get parameters
                    var lookupParameter = (DbLookupTableParameter)transformeProperties.Parameter;
                    // Without a parameter there is nothing to query, so the transformer gets no
                    // lookup items.
                    if (lookupParameter == null)
                    {
                        return new DbLookupTableTransformer((DbLookupTableParameter)transformeProperties.Parameter, null);
                    }
                    // The cache key is the parameter's analyser hash, so parameters with the same
                    // hash value read and write the same entry.
                    int key = transformeProperties.Parameter.GetHashCodeForAnalyser();
                    // no refresh table on each row -> get cached items or create and cache them
                    if (!lookupParameter.RefreshTableOnEachLookup && lookupItemArrays.ContainsKey(key))
                    {
                        // Cached items are reused only when the parameter does not ask for a
                        // refresh; with RefreshTableOnEachLookup set, every call queries again and
                        // overwrites the entry.
                        return new DbLookupTableTransformer((DbLookupTableParameter)transformeProperties.Parameter, lookupItemArrays[key]);
                    }
                    // create new LookupItem array and return the transformer
                    var factory = DbProviderFactories.GetFactory(profile.DbConnection.DbProviderResolved);
                    // Each uncached call builds a new connection from the profile's resolved
                    // provider and decrypted connection string.
                    var dbConnection = factory.CreateConnection();
                    dbConnection.ConnectionString = profile.DbConnection.ConnectionStringDecryptedResolved;
                    var dbCommand = dbConnection.CreateCommand();
                    // The command timeout from the app settings is set only for providers that
                    // Provider reports as supporting it.
                    if (Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
                    {
                        dbCommand.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                    }
                    // this is a SQL statement
                    if (lookupParameter.IsSelectStatement)
                    {
                        // A select statement runs as written, and its result must hold columns
                        // named KeyFieldName and ReturnFieldName, because the items are read by
                        // those names.
                        dbCommand.CommandText = lookupParameter.TableNameOrSelectStatement;
                    }
                    // or the name of a table
                    else
                    {
                        // Each name is wrapped in the connection's quote prefix and suffix. With
                        // "[" and "]", key Id, return field Name and table Codes, this gives
                        // SELECT [Id], [Name] FROM [Codes].
                        dbCommand.CommandText = string.Format("SELECT {0}{2}{1}, {0}{3}{1} FROM {0}{4}{1}",
                            profile.DbConnection.ActualQuotePrefix,
                            profile.DbConnection.ActualQuoteSuffix,
                            lookupParameter.KeyFieldName,
                            lookupParameter.ReturnFieldName,
                            lookupParameter.TableNameOrSelectStatement);
                    }
                    var selectAdapter = factory.CreateDataAdapter();
                    selectAdapter.SelectCommand = dbCommand;
                    var lookupDataTable = new DataTable();
                    // Fill opens the closed connection for the query and closes it again
                    // afterwards.
                    selectAdapter.Fill(lookupDataTable);

                    // Each row becomes one item. Field<object> turns database nulls into null, and
                    // a column name that is not in the result throws.
                    lookupItemArrays[key] = lookupDataTable.AsEnumerable()
                        .Select(x => new LookupItem
                        {
                            Key = x.Field<object>(lookupParameter.KeyFieldName),
                            Value = x.Field<object>(lookupParameter.ReturnFieldName)
                        }).ToArray();

                    // The transformer gets the array just stored, so a later cached call hands out
                    // the same array instance.
                    return new DbLookupTableTransformer((DbLookupTableParameter)transformeProperties.Parameter,
                        lookupItemArrays[key]);
                case (int)TransformerIndex.RegexMatchTransformer:
                    return new RegexMatchTransformer((RegexMatchParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.RegexReplaceTransformer:
                    return new RegexReplaceTransformer((RegexReplaceParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.ExToSmtpTransformer:
                    // Any exception while getting the Exchange service or building the transformer
                    // gives the DefaultTransformer instead of failing the call.
                    try
                    {
                        if (exchangeService == null)
                        {
                            // Reached only while no service is held, so an attempt that threw is
                            // tried again on the next request.
                            exchangeService = EwsConnector.GetService(profile.OutlookConnection, EwsServiceType.Default);
                        }
                        return new ExToSmtpTransformer((ExToSmtpAddressParameter)transformeProperties.Parameter, exchangeService);
                    }
                    catch (Exception)
                    {
                        return new DefaultTransformer();
                    }
                case (int)TransformerIndex.CascadeTransformer:
                    return new CascadeTransformer((CascadeParameter)transformeProperties.Parameter, profile);
                case (int)TransformerIndex.CountryCodeTransformer:
                    return new CountryCodeTransformer((CountryCodeParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.RtfTransformer:
                    return new RtfTransformer((RtfParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.StringToStringTransformer:
                    return new StringToStringTransformer((StringToStringParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.LdapLookupTableTransformer:
                    // get parameters
                    var ldapLookupParameter = (LdapLookupTableParameter)transformeProperties.Parameter;
                    // Without a parameter no LDAP search is made, and the transformer gets no
                    // items.
                    if (ldapLookupParameter == null)
                    {
                        return new LdapLookupTableTransformer((LdapLookupTableParameter)transformeProperties.Parameter, null);
                    }
                    // Uses the same key scheme and shared dictionary as the database lookup.
                    int lookupHashCode = transformeProperties.Parameter.GetHashCodeForAnalyser();
                    // no refresh table on each row -> get cached items or create and cache them
                    if (!ldapLookupParameter.RefreshTableOnEachLookup && lookupItemArrays.ContainsKey(lookupHashCode))
                    {
                        return new LdapLookupTableTransformer((LdapLookupTableParameter)transformeProperties.Parameter, lookupItemArrays[lookupHashCode]);
                    }
                    // create new LookupItem array and return the transformer
                    // get the LDAP data
                    DataTable dataTable = new DataTable();
                    // The reader searches with the profile's LDAP settings and the parameter's
                    // filter and search base, asking for just two attributes.
                    DbLdapReader reader = new DbLdapReader(profile.DbLdap);
                    LdapLookupTableProperties lookupTableProperties = new LdapLookupTableProperties();
                    // The key attribute is requested as a single-valued string, while the return
                    // attribute is requested with the string-array type.
                    LdapFieldProperties keyFieldProperties = new LdapFieldProperties(ldapLookupParameter.KeyFieldName) { AttributeType = LdapAttributeType.StringSingleValued };
                    LdapFieldProperties valueFieldProperties = new LdapFieldProperties(ldapLookupParameter.ReturnFieldName) { AttributeType = LdapAttributeType.StringArray };
                    lookupTableProperties.Fields = new List<LdapFieldProperties>(new LdapFieldProperties[] { keyFieldProperties, valueFieldProperties });
                    lookupTableProperties.Filter = ldapLookupParameter.Filter;
                    lookupTableProperties.SearchBaseDn = ldapLookupParameter.SearchBaseDn;
                    // fill the dataTable with the LDAP data
                    reader.FillDataTable(dataTable, lookupTableProperties);
                    // Items are built from the table as in the database case, with columns named
                    // after the two attributes.
                    lookupItemArrays[lookupHashCode] = dataTable.AsEnumerable()
                        .Select(x => new LookupItem
                        {
                            Key = x.Field<object>(ldapLookupParameter.KeyFieldName),
                            Value = x.Field<object>(ldapLookupParameter.ReturnFieldName)
                        }).ToArray();
                    // As in the database case, the returned transformer shares the cached array.
                    return new LdapLookupTableTransformer((LdapLookupTableParameter)transformeProperties.Parameter,
                        lookupItemArrays[lookupHashCode]);
                case (int)TransformerIndex.XsltTransformer:
                    return new XslTransformer((XsltParameter)transformeProperties.Parameter);
                case (int)TransformerIndex.WebServiceLookupTableTransformer:
                    // get parameters
                    var webServiceLookupParameter = (WebServiceLookupTableParameter)transformeProperties.Parameter;
                    // Without a parameter no request is made, and the transformer gets no items.
                    if (webServiceLookupParameter == null)
                    {
                        return new WebServiceLookupTableTransformer((WebServiceLookupTableParameter)transformeProperties.Parameter, null);
                    }
                    // Web-service items use the same key scheme and shared dictionary.
                    int lookupWebHashCode = transformeProperties.Parameter.GetHashCodeForAnalyser();
                    // no refresh table on each row -> get cached items or create and cache them
                    if (!webServiceLookupParameter.RefreshTableOnEachLookup && lookupItemArrays.ContainsKey(lookupWebHashCode))
                    {
                        return new WebServiceLookupTableTransformer((WebServiceLookupTableParameter)transformeProperties.Parameter, lookupItemArrays[lookupWebHashCode]);
                    }
                    // create new LookupItem array and return the transformer
                    // fill DataTable
                    DataTable webServiceDataTable = new DataTable();
                    // The reader is built for a lookup request on this profile.
                    DbWebServiceDataReader webServiceReader = new DbWebServiceDataReader(profile, WebRequestType.LookupRequest);
                    // The request properties are given the current profile before the reader uses
                    // them, which changes the parameter object itself.
                    webServiceLookupParameter.GetItemsRequestProperties.Profile = profile;
                    XElement dummy;
                    // The XElement returned through the out argument is not used here; only the
                    // filled table matters.
                    webServiceReader.FillDataTableWithWebService(webServiceDataTable, true, out dummy,
                        webServiceLookupParameter.GetItemsRequestProperties, 0);
                    // create LookupItems
                    var lookupItems = new List<LookupItem>();
                    // Rows are copied through the indexer instead of Field<object>, so a database
                    // null stays DBNull.Value in Key or Value.
                    foreach(DataRow dataRow in webServiceDataTable.Rows)
                    {
                        LookupItem item = new LookupItem();
                        item.Key = dataRow[webServiceLookupParameter.KeyFieldName];
                        item.Value = dataRow[webServiceLookupParameter.ReturnFieldName];
                        // if group exist, set it
                        if (!string.IsNullOrWhiteSpace(webServiceLookupParameter.GroupFieldName))
                        {
                            // The group column is read only when a group field name is set, and
                            // Convert.ToString turns a DBNull into an empty string.
                            item.OptionalGroup = Convert.ToString(dataRow[webServiceLookupParameter.GroupFieldName]);
                        }
                        lookupItems.Add(item);
                    }
                    // Stored even when RefreshTableOnEachLookup is set, which replaces any earlier
                    // items under the same key.
                    lookupItemArrays[lookupWebHashCode] = lookupItems.ToArray();
                    return new WebServiceLookupTableTransformer((WebServiceLookupTableParameter)transformeProperties.Parameter,
                        lookupItemArrays[lookupWebHashCode]);
                // Any index without a case gets the DefaultTransformer.
                default:
                    return new DefaultTransformer();
            }
        }

        /// <summary>
        /// Returns a bool indicating if the given transformer index is valid without a corresponding relation.
        /// </summary>
        /// <param name="index">Index of the transformer.</param>
        /// <returns>True if the transformer index is valid without a corresponding relation.</returns>
        public static bool IsValidWithoutRelation(int index)
        {
            // Four indices count as valid without a relation; every other value, including unknown
            // ones, gives false.
            switch (index)
            {
                case (int)TransformerIndex.ConstantStringTransformer:
                case (int)TransformerIndex.RandomValueTransformer:
                case (int)TransformerIndex.VariableValueTransformer:
                case (int)TransformerIndex.CascadeTransformer:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
    }
}
