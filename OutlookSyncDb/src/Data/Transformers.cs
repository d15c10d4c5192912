/*
 * Converts field values in both directions between a database form and an Outlook form, through
 * two ITransformer implementations. One maps two-letter country codes to German or English country
 * names and back, using a fixed in-memory table and a parameter that can swap which side holds the
 * code. The other resolves keys against a lookup array given at construction: plain single-key
 * lookups, XML-encoded lists of keys with optional grouping, and keys that match several rows.
 * Each transformer reads its settings from the parameter object passed to its constructor.
 * GetDefaultParameter returns a fresh parameter of the matching type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.XPath;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Country code and country name conversion. parameter.ReverseDirection decides which helper
    /// each direction uses, and parameter.Language decides which name column is read or searched.
    /// Every instance shares the static table and only reads it.
    /// </summary>
    [Transformer(Caption = "Transformer.Title.CountryCode", ParameterType = typeof(CountryCodeParameter))]
    class CountryCodeTransformer : ITransformer
    {
        /// <summary>
        /// Settings given at construction. Every conversion reads them for direction, language and
        /// the fallback code, so they must not be null when a conversion runs.
        /// </summary>
        readonly CountryCodeParameter parameter;

        /// <summary>
        /// Shared table of code, German name and English name triples. Searches scan it in
        /// insertion order, so if more than one entry could match, the earlier one is returned.
        /// </summary>
        static readonly List<CountryCodeItem> countryItems;

        /// <summary>
        /// Runs once before the type is first used, so the table is complete before any conversion
        /// can search it. Within this class, entry order matters only for which entry
        /// FirstOrDefault returns first.
        /// </summary>
        static CountryCodeTransformer()
        {
            countryItems = new List<CountryCodeItem>();
            countryItems.Add(new CountryCodeItem("AF", "Afghanistan", "Afghanistan"));
            countryItems.Add(new CountryCodeItem("EG", "Ägypten", "Egypt"));
            countryItems.Add(new CountryCodeItem("AL", "Albanien", "Albania"));
            countryItems.Add(new CountryCodeItem("DZ", "Algerien", "Algeria"));
            countryItems.Add(new CountryCodeItem("AS", "Amerikanisch Samoa", "American Samoa"));
            countryItems.Add(new CountryCodeItem("AD", "Andorra", "Andorra"));
            countryItems.Add(new CountryCodeItem("AO", "Angola", "Angola"));
            countryItems.Add(new CountryCodeItem("AI", "Anguilla", "Anguilla"));
            countryItems.Add(new CountryCodeItem("AQ", "Antarktis", "Antarctica"));
            countryItems.Add(new CountryCodeItem("AG", "Antigua und Barbuda", "Antigua and Barbuda"));
            countryItems.Add(new CountryCodeItem("GQ", "Äquatorialguinea", "Equatorial Guinea"));
            countryItems.Add(new CountryCodeItem("AR", "Argentinien", "Argentina"));
            countryItems.Add(new CountryCodeItem("AM", "Armenien", "Armenia"));
            countryItems.Add(new CountryCodeItem("AW", "Aruba", "Aruba"));
            countryItems.Add(new CountryCodeItem("AZ", "Aserbaidschan", "Azerbaijan"));
            countryItems.Add(new CountryCodeItem("ET", "Äthiopien", "Ethiopia"));
            countryItems.Add(new CountryCodeItem("AU", "Australien", "Australia"));
            countryItems.Add(new CountryCodeItem("BS", "Bahamas", "Bahamas"));
            countryItems.Add(new CountryCodeItem("BH", "Bahrain", "Bahrain"));
            countryItems.Add(new CountryCodeItem("BD", "Bangladesch", "Bangladesh"));
            countryItems.Add(new CountryCodeItem("BB", "Barbados", "Barbados"));
            countryItems.Add(new CountryCodeItem("BY", "Belarus", "Belarus"));
            countryItems.Add(new CountryCodeItem("BE", "Belgien", "Belgium"));
            countryItems.Add(new CountryCodeItem("BZ", "Belize", "Belize"));
            countryItems.Add(new CountryCodeItem("BJ", "Benin", "Benin"));
            countryItems.Add(new CountryCodeItem("BM", "Bermuda", "Bermuda"));
            countryItems.Add(new CountryCodeItem("BT", "Bhutan", "Bhutan"));
            countryItems.Add(new CountryCodeItem("BO", "Bolivien", "Bolivia"));
            countryItems.Add(new CountryCodeItem("BA", "Bosnien und Herzegowina", "Bosnia and Herzegovina"));
            countryItems.Add(new CountryCodeItem("BW", "Botswana", "Botswana"));
            countryItems.Add(new CountryCodeItem("BV", "Bouvetinsel", "Bouvet Island"));
            countryItems.Add(new CountryCodeItem("BR", "Brasilien", "Brazil"));
            countryItems.Add(new CountryCodeItem("IO", "Britisches Territorium im Indischen Ozean", "British Indian Ocean Territory"));
            countryItems.Add(new CountryCodeItem("BN", "Brunei", "Brunei"));
            countryItems.Add(new CountryCodeItem("BG", "Bulgarien", "Bulgaria"));
            countryItems.Add(new CountryCodeItem("BF", "Burkina Faso", "Burkina Faso"));
            countryItems.Add(new CountryCodeItem("BI", "Burundi", "Burundi"));
            countryItems.Add(new CountryCodeItem("CL", "Chile", "Chile"));
            countryItems.Add(new CountryCodeItem("CN", "China", "China"));
            countryItems.Add(new CountryCodeItem("CK", "Cookinseln", "Cook Islands"));
            countryItems.Add(new CountryCodeItem("CR", "Costa Rica", "Costa Rica"));
            countryItems.Add(new CountryCodeItem("CW", "Curaçao", "Curacao"));
            countryItems.Add(new CountryCodeItem("DK", "Dänemark", "Denmark"));
            countryItems.Add(new CountryCodeItem("CD", "Demokratische Republik Kongo", "Democratic Republic of the Congo"));
            countryItems.Add(new CountryCodeItem("DE", "Deutschland", "Germany"));
            countryItems.Add(new CountryCodeItem("DM", "Dominica", "Dominica"));
            countryItems.Add(new CountryCodeItem("DO", "Dominikanische Republik", "Dominican Republic"));
            countryItems.Add(new CountryCodeItem("DJ", "Dschibuti", "Djibouti"));
            countryItems.Add(new CountryCodeItem("EC", "Ecuador", "Ecuador"));
            countryItems.Add(new CountryCodeItem("SV", "El Salvador", "El Salvador"));
            countryItems.Add(new CountryCodeItem("CI", "Elfenbeinküste", "Ivory Coast"));
            countryItems.Add(new CountryCodeItem("ER", "Eritrea", "Eritrea"));
            countryItems.Add(new CountryCodeItem("EE", "Estland", "Estonia"));
            countryItems.Add(new CountryCodeItem("FK", "Falklandinseln", "Falkland Islands"));
            countryItems.Add(new CountryCodeItem("FO", "Färöer-Inseln", "Faroe Islands"));
            countryItems.Add(new CountryCodeItem("FJ", "Fidschi", "Fiji"));
            countryItems.Add(new CountryCodeItem("FI", "Finnland", "Finland"));
            countryItems.Add(new CountryCodeItem("FR", "Frankreich", "France"));
            countryItems.Add(new CountryCodeItem("GF", "Französisch-Guayana", "French Guiana"));
            countryItems.Add(new CountryCodeItem("PF", "Französisch-Polynesien", "French Polynesia"));
            countryItems.Add(new CountryCodeItem("TF", "Französische Süd- und Antarktisgebiete", "French Southern and Antarctic Lands"));
            countryItems.Add(new CountryCodeItem("GA", "Gabun", "Gabon"));
            countryItems.Add(new CountryCodeItem("GM", "Gambia", "Gambia"));
            countryItems.Add(new CountryCodeItem("GE", "Georgien", "Georgia"));
            countryItems.Add(new CountryCodeItem("GH", "Ghana", "Ghana"));
            countryItems.Add(new CountryCodeItem("GI", "Gibraltar", "Gibraltar"));
            countryItems.Add(new CountryCodeItem("GD", "Grenada", "Grenada"));
            countryItems.Add(new CountryCodeItem("GR", "Griechenland", "Greece"));
            countryItems.Add(new CountryCodeItem("GL", "Grönland", "Greenland"));
            countryItems.Add(new CountryCodeItem("GP", "Guadeloupe", "Guadeloupe"));
            countryItems.Add(new CountryCodeItem("GU", "Guam", "Guam"));
            countryItems.Add(new CountryCodeItem("GT", "Guatemala", "Guatemala"));
            countryItems.Add(new CountryCodeItem("GG", "Guernsey", "Guernsey"));
            countryItems.Add(new CountryCodeItem("GN", "Guinea", "Guinea"));
            countryItems.Add(new CountryCodeItem("GW", "Guinea-Bissau", "Guinea-Bissau"));
            countryItems.Add(new CountryCodeItem("GY", "Guyana", "Guyana"));
            countryItems.Add(new CountryCodeItem("HT", "Haiti", "Haiti"));
            countryItems.Add(new CountryCodeItem("HM", "Heard und McDonaldinseln", "Heard Island and McDonald Islands"));
            countryItems.Add(new CountryCodeItem("HN", "Honduras", "Honduras"));
            countryItems.Add(new CountryCodeItem("HK", "Hongkong", "Hong Kong"));
            countryItems.Add(new CountryCodeItem("IN", "Indien", "India"));
            countryItems.Add(new CountryCodeItem("ID", "Indonesien", "Indonesia"));
            countryItems.Add(new CountryCodeItem("IM", "Insel Man", "Isle of Man"));
            countryItems.Add(new CountryCodeItem("IQ", "Irak", "Iraq"));
            countryItems.Add(new CountryCodeItem("IR", "Iran", "Iran"));
            countryItems.Add(new CountryCodeItem("IE", "Irland", "Ireland"));
            countryItems.Add(new CountryCodeItem("IS", "Island", "Iceland"));
            countryItems.Add(new CountryCodeItem("IL", "Israel", "Israel"));
            countryItems.Add(new CountryCodeItem("IT", "Italien", "Italy"));
            countryItems.Add(new CountryCodeItem("JM", "Jamaika", "Jamaica"));
            countryItems.Add(new CountryCodeItem("JP", "Japan", "Japan"));
            countryItems.Add(new CountryCodeItem("YE", "Jemen", "Yemen"));
            countryItems.Add(new CountryCodeItem("JE", "Jersey", "Jersey"));
            countryItems.Add(new CountryCodeItem("JO", "Jordanien", "Jordan"));
            countryItems.Add(new CountryCodeItem("VG", "Jungferninseln (UK)", "British Virgin Islands"));
            countryItems.Add(new CountryCodeItem("VI", "Jungferninseln (US)", "Virgin Islands"));
            countryItems.Add(new CountryCodeItem("KY", "Kaimaninseln", "Cayman Islands"));
            countryItems.Add(new CountryCodeItem("KH", "Kambodscha", "Cambodia"));
            countryItems.Add(new CountryCodeItem("CM", "Kamerun", "Cameroon"));
            countryItems.Add(new CountryCodeItem("CA", "Kanada", "Canada"));
            countryItems.Add(new CountryCodeItem("CV", "Kap Verde", "Cape Verde"));
            countryItems.Add(new CountryCodeItem("KZ", "Kasachstan", "Kazakhstan"));
            countryItems.Add(new CountryCodeItem("QA", "Katar", "Qatar"));
            countryItems.Add(new CountryCodeItem("KE", "Kenia", "Kenya"));
            countryItems.Add(new CountryCodeItem("KG", "Kirgisistan", "Kyrgyzstan"));
            countryItems.Add(new CountryCodeItem("KI", "Kiribati", "Kiribati"));
            countryItems.Add(new CountryCodeItem("CC", "Kokosinseln", "Cocos Islands"));
            countryItems.Add(new CountryCodeItem("CO", "Kolumbien", "Colombia"));
            countryItems.Add(new CountryCodeItem("KM", "Komoren", "Comoros"));
            countryItems.Add(new CountryCodeItem("CG", "Kongo", "Republic of the Congo"));
            countryItems.Add(new CountryCodeItem("XK", "Kosovo", "Kosovo"));
            countryItems.Add(new CountryCodeItem("HR", "Kroatien", "Croatia"));
            countryItems.Add(new CountryCodeItem("CU", "Kuba", "Cuba"));
            countryItems.Add(new CountryCodeItem("KW", "Kuwait", "Kuwait"));
            countryItems.Add(new CountryCodeItem("LA", "Laos", "Laos"));
            countryItems.Add(new CountryCodeItem("LS", "Lesotho", "Lesotho"));
            countryItems.Add(new CountryCodeItem("LV", "Lettland", "Latvia"));
            countryItems.Add(new CountryCodeItem("LB", "Libanon", "Lebanon"));
            countryItems.Add(new CountryCodeItem("LR", "Liberia", "Liberia"));
            countryItems.Add(new CountryCodeItem("LY", "Libyen", "Libya"));
            countryItems.Add(new CountryCodeItem("LI", "Liechtenstein", "Liechtenstein"));
            countryItems.Add(new CountryCodeItem("LT", "Litauen", "Lithuania"));
            countryItems.Add(new CountryCodeItem("LU", "Luxemburg", "Luxembourg"));
            countryItems.Add(new CountryCodeItem("MO", "Macau", "Macau"));
            countryItems.Add(new CountryCodeItem("MG", "Madagaskar", "Madagascar"));
            countryItems.Add(new CountryCodeItem("MW", "Malawi", "Malawi"));
            countryItems.Add(new CountryCodeItem("MY", "Malaysia", "Malaysia"));
            countryItems.Add(new CountryCodeItem("MV", "Malediven", "Maldives"));
            countryItems.Add(new CountryCodeItem("ML", "Mali", "Mali"));
            countryItems.Add(new CountryCodeItem("MT", "Malta", "Malta"));
            countryItems.Add(new CountryCodeItem("MA", "Marokko", "Morocco"));
            countryItems.Add(new CountryCodeItem("MH", "Marshallinseln", "Marshall Islands"));
            countryItems.Add(new CountryCodeItem("MQ", "Martinique", "Martinique"));
            countryItems.Add(new CountryCodeItem("MR", "Mauretanien", "Mauritania"));
            countryItems.Add(new CountryCodeItem("MU", "Mauritius", "Mauritius"));
            countryItems.Add(new CountryCodeItem("YT", "Mayotte", "Mayotte"));
            countryItems.Add(new CountryCodeItem("MK", "Mazedonien", "Macedonia"));
            countryItems.Add(new CountryCodeItem("MX", "Mexiko", "Mexico"));
            countryItems.Add(new CountryCodeItem("FM", "Mikronesien", "Micronesia, Federated States of"));
            countryItems.Add(new CountryCodeItem("MD", "Moldau", "Moldova"));
            countryItems.Add(new CountryCodeItem("MC", "Monaco", "Monaco"));
            countryItems.Add(new CountryCodeItem("MN", "Mongolei", "Mongolia"));
            countryItems.Add(new CountryCodeItem("ME", "Montenegro", "Montenegro"));
            countryItems.Add(new CountryCodeItem("MS", "Montserrat", "Montserrat"));
            countryItems.Add(new CountryCodeItem("MZ", "Mosambik", "Mozambique"));
            countryItems.Add(new CountryCodeItem("MM", "Myanmar", "Burma"));
            countryItems.Add(new CountryCodeItem("NA", "Namibia", "Namibia"));
            countryItems.Add(new CountryCodeItem("NR", "Nauru", "Nauru"));
            countryItems.Add(new CountryCodeItem("NP", "Nepal", "Nepal"));
            countryItems.Add(new CountryCodeItem("NC", "Neukaledonien", "New Caledonia"));
            countryItems.Add(new CountryCodeItem("NZ", "Neuseeland", "New Zealand"));
            countryItems.Add(new CountryCodeItem("NI", "Nicaragua", "Nicaragua"));
            countryItems.Add(new CountryCodeItem("NL", "Niederlande", "Netherlands"));
            countryItems.Add(new CountryCodeItem("AN", "Niederländische Antillen", "Netherlands Antilles"));
            countryItems.Add(new CountryCodeItem("NE", "Niger", "Niger"));
            countryItems.Add(new CountryCodeItem("NG", "Nigeria", "Nigeria"));
            countryItems.Add(new CountryCodeItem("NU", "Niue", "Niue"));
            countryItems.Add(new CountryCodeItem("KP", "Nordkorea", "North Korea"));
            countryItems.Add(new CountryCodeItem("MP", "Nördliche Marianen", "Northern Mariana Islands"));
            countryItems.Add(new CountryCodeItem("NF", "Norfolkinsel", "Norfolk Island"));
            countryItems.Add(new CountryCodeItem("NO", "Norwegen", "Norway"));
            countryItems.Add(new CountryCodeItem("OM", "Oman", "Oman"));
            countryItems.Add(new CountryCodeItem("AT", "Österreich", "Austria"));
            countryItems.Add(new CountryCodeItem("PK", "Pakistan", "Pakistan"));
            countryItems.Add(new CountryCodeItem("PS", "Palästina", "Palestine"));
            countryItems.Add(new CountryCodeItem("PW", "Palau", "Palau"));
            countryItems.Add(new CountryCodeItem("PA", "Panama", "Panama"));
            countryItems.Add(new CountryCodeItem("PG", "Papua-Neuguinea", "Papua New Guinea"));
            countryItems.Add(new CountryCodeItem("PY", "Paraguay", "Paraguay"));
            countryItems.Add(new CountryCodeItem("PE", "Peru", "Peru"));
            countryItems.Add(new CountryCodeItem("PH", "Philippinen", "Philippines"));
            countryItems.Add(new CountryCodeItem("PN", "Pitcairninseln", "Pitcairn Islands"));
            countryItems.Add(new CountryCodeItem("PL", "Polen", "Poland"));
            countryItems.Add(new CountryCodeItem("PT", "Portugal", "Portugal"));
            countryItems.Add(new CountryCodeItem("PR", "Puerto Rico", "Puerto Rico"));
            countryItems.Add(new CountryCodeItem("RE", "Réunion", "Reunion"));
            countryItems.Add(new CountryCodeItem("RW", "Ruanda", "Rwanda"));
            countryItems.Add(new CountryCodeItem("RO", "Rumänien", "Romania"));
            countryItems.Add(new CountryCodeItem("RU", "Russland", "Russia"));
            countryItems.Add(new CountryCodeItem("SB", "Salomonen", "Solomon Islands"));
            countryItems.Add(new CountryCodeItem("ZM", "Sambia", "Zambia"));
            countryItems.Add(new CountryCodeItem("WS", "Samoa", "Samoa"));
            countryItems.Add(new CountryCodeItem("SM", "San Marino", "San Marino"));
            countryItems.Add(new CountryCodeItem("BL", "Sankt Bartholomäus", "Saint Barthelemy"));
            countryItems.Add(new CountryCodeItem("ST", "São Tomé und Príncipe", "Sao Tome and Principe"));
            countryItems.Add(new CountryCodeItem("SA", "Saudi-Arabien", "Saudi Arabia"));
            countryItems.Add(new CountryCodeItem("SE", "Schweden", "Sweden"));
            countryItems.Add(new CountryCodeItem("CH", "Schweiz", "Switzerland"));
            countryItems.Add(new CountryCodeItem("SN", "Senegal", "Senegal"));
            countryItems.Add(new CountryCodeItem("RS", "Serbien", "Serbia"));
            countryItems.Add(new CountryCodeItem("SC", "Seychellen", "Seychelles"));
            countryItems.Add(new CountryCodeItem("SL", "Sierra Leone", "Sierra Leone"));
            countryItems.Add(new CountryCodeItem("ZW", "Simbabwe", "Zimbabwe"));
            countryItems.Add(new CountryCodeItem("SG", "Singapur", "Singapore"));
            countryItems.Add(new CountryCodeItem("SX", "Sint Maarten", "Saint Martin"));
            countryItems.Add(new CountryCodeItem("SK", "Slowakei", "Slovakia"));
            countryItems.Add(new CountryCodeItem("SI", "Slowenien", "Slovenia"));
            countryItems.Add(new CountryCodeItem("SO", "Somalia", "Somalia"));
            countryItems.Add(new CountryCodeItem("ES", "Spanien", "Spain"));
            countryItems.Add(new CountryCodeItem("LK", "Sri Lanka", "Sri Lanka"));
            countryItems.Add(new CountryCodeItem("SH", "St. Helena", "Saint Helena, Ascension and Tristan da Cunha"));
            countryItems.Add(new CountryCodeItem("KN", "St. Kitts und Nevis", "Saint Kitts and Nevis"));
            countryItems.Add(new CountryCodeItem("LC", "St. Lucia", "Saint Lucia"));
            countryItems.Add(new CountryCodeItem("PM", "St. Pierre und Miquelon", "Saint Pierre and Miquelon"));
            countryItems.Add(new CountryCodeItem("VC", "St. Vincent und die Grenadinen", "Saint Vincent and the Grenadines"));
            countryItems.Add(new CountryCodeItem("ZA", "Südafrika", "South Africa"));
            countryItems.Add(new CountryCodeItem("SD", "Sudan", "Sudan"));
            countryItems.Add(new CountryCodeItem("GS", "Südgeorgien und die Südlichen Sandwichinseln", "South Georgia and South Sandwich Islands"));
            countryItems.Add(new CountryCodeItem("KR", "Südkorea", "South Korea"));
            countryItems.Add(new CountryCodeItem("SS", "Südsudan", "South Sudan"));
            countryItems.Add(new CountryCodeItem("SR", "Suriname", "Suriname"));
            countryItems.Add(new CountryCodeItem("SJ", "Svalbard und Jan Mayen", "Svalbard"));
            countryItems.Add(new CountryCodeItem("SZ", "Swasiland", "Swaziland"));
            countryItems.Add(new CountryCodeItem("SY", "Syrien", "Syria"));
            countryItems.Add(new CountryCodeItem("TJ", "Tadschikistan", "Tajikistan"));
            countryItems.Add(new CountryCodeItem("TW", "Taiwan", "Taiwan"));
            countryItems.Add(new CountryCodeItem("TZ", "Tansania", "Tanzania"));
            countryItems.Add(new CountryCodeItem("TH", "Thailand", "Thailand"));
            countryItems.Add(new CountryCodeItem("TL", "Timor-Leste", "Timor-Leste"));
            countryItems.Add(new CountryCodeItem("TG", "Togo", "Togo"));
            countryItems.Add(new CountryCodeItem("TK", "Tokelau", "Tokelau"));
            countryItems.Add(new CountryCodeItem("TO", "Tonga", "Tonga"));
            countryItems.Add(new CountryCodeItem("TT", "Trinidad und Tobago", "Trinidad and Tobago"));
            countryItems.Add(new CountryCodeItem("TD", "Tschad", "Chad"));
            countryItems.Add(new CountryCodeItem("CZ", "Tschechien", "Czech Republic"));
            countryItems.Add(new CountryCodeItem("TN", "Tunesien", "Tunisia"));
            countryItems.Add(new CountryCodeItem("TR", "Türkei", "Turkey"));
            countryItems.Add(new CountryCodeItem("TM", "Turkmenistan", "Turkmenistan"));
            countryItems.Add(new CountryCodeItem("TC", "Turks und Caicosinseln", "Turks and Caicos Islands"));
            countryItems.Add(new CountryCodeItem("TV", "Tuvalu", "Tuvalu"));
            countryItems.Add(new CountryCodeItem("UG", "Uganda", "Uganda"));
            countryItems.Add(new CountryCodeItem("UA", "Ukraine", "Ukraine"));
            countryItems.Add(new CountryCodeItem("HU", "Ungarn", "Hungary"));
            countryItems.Add(new CountryCodeItem("UY", "Uruguay", "Uruguay"));
            countryItems.Add(new CountryCodeItem("UZ", "Usbekistan", "Uzbekistan"));
            countryItems.Add(new CountryCodeItem("VU", "Vanuatu", "Vanuatu"));
            countryItems.Add(new CountryCodeItem("VA", "Vatikanstadt", "Holy See (Vatican City)"));
            countryItems.Add(new CountryCodeItem("VE", "Venezuela", "Venezuela"));
            countryItems.Add(new CountryCodeItem("AE", "Vereinigte Arabische Emirate", "United Arab Emirates"));
            countryItems.Add(new CountryCodeItem("US", "Vereinigte Staaten von Amerika", "United States"));
            countryItems.Add(new CountryCodeItem("GB", "Vereinigtes Königreich", "United Kingdom"));
            countryItems.Add(new CountryCodeItem("VN", "Vietnam", "Vietnam"));
            countryItems.Add(new CountryCodeItem("WF", "Wallis und Futuna", "Wallis and Futuna"));
            countryItems.Add(new CountryCodeItem("CX", "Weihnachtsinsel", "Christmas Island"));
            countryItems.Add(new CountryCodeItem("EH", "Westsahara", "Western Sahara"));
            countryItems.Add(new CountryCodeItem("CF", "Zentralafrikanische Republik", "Central African Republic"));
            countryItems.Add(new CountryCodeItem("CY", "Zypern", "Cyprus"));
        }

        /// <summary>
        /// Stores the parameter without checking it. A null parameter fails only later, when a
        /// conversion reads it.
        /// </summary>
        public CountryCodeTransformer(CountryCodeParameter parameter)
        {
            this.parameter = parameter;
        }

        /// <summary>
        /// Maps a code to a country name by a case-insensitive comparison after trimming
        /// surrounding whitespace. For example, " de " matches "DE" and yields "Deutschland" for
        /// De, or "Germany" for any other language.
        /// </summary>
        private string getCountryName(string code, CountryCodeLanguage language)
        {
            // For a null code, code?.Trim() is null. string.Compare ranks null below every string,
            // so nothing matches and the null is returned by the else branch.
            var item = countryItems.FirstOrDefault(x => string.Compare(code?.Trim(), x.CountryCode, true) == 0);
            if (item != null)
            {
                switch (language)
                {
                    case CountryCodeLanguage.De:
                        return item.CountryDe;
                    // Any language other than De, including En, returns the English name.
                    default:
                        return item.CounryEn;
                }
            }
            else
            {
                // Unknown codes are returned unchanged, keeping their original whitespace.
                // DefaultCountryCode is not consulted in this direction.
                return code;
            }
        }

        /// <summary>
        /// Reverse mapping from a country name to its two-letter code. The whole name must match,
        /// case-insensitively after trimming: "germany" gives "DE", but a partial name such as
        /// "Korea" matches nothing.
        /// </summary>
        private string getCountryCode(string name, CountryCodeLanguage language)
        {
            CountryCodeItem item;

            // Only the name column of the chosen language is searched. With De selected, "Germany"
            // is not found even though it is in the table.
            switch (language)
            {
                case CountryCodeLanguage.De:
                    item = countryItems.FirstOrDefault(x => string.Compare(name?.Trim(), x.CountryDe, true) == 0);
                    break;
                case CountryCodeLanguage.En:
                // Any value other than De falls through to here, so the English column is the
                // default search target.
                default:
                    item = countryItems.FirstOrDefault(x => string.Compare(name?.Trim(), x.CounryEn, true) == 0);
                    break;
            }


            if (item != null)
            {
                return item.CountryCode;
            }
            else
            {
                // When no name matches, a configured DefaultCountryCode replaces the input; a null
                // or empty setting lets the original name pass through. With DefaultCountryCode
                // "DE" and the name "Atlantis" the result is "DE"; without a default it stays
                // "Atlantis".
                if (string.IsNullOrEmpty(parameter.DefaultCountryCode))
                {
                    return name;
                }
                else
                {
                    return parameter.DefaultCountryCode;
                }
            }
        }

        /// <summary>
        /// Without ReverseDirection the database side holds the code and Outlook receives the name;
        /// with it, the roles swap. The as cast turns non-string values into null. The code-to-name
        /// path then returns null, while the name-to-code path returns DefaultCountryCode if one is
        /// set.
        /// </summary>
        public object FromDbToOutlookValue(object value)
        {
            if (parameter.ReverseDirection)
            {
                return getCountryCode(value as string, parameter.Language);
            }
            else
            {
                return getCountryName(value as string, parameter.Language);
            }
        }

        /// <summary>
        /// Mirror of FromDbToOutlookValue: for the same ReverseDirection setting the two methods
        /// pick opposite helpers. A value taken one way and back ends in the table's own spelling,
        /// e.g. "de" becomes "Germany" and returns as "DE".
        /// </summary>
        public object FromOutlookToDbValue(object value)
        {
            if (parameter.ReverseDirection)
            {
                return getCountryName(value as string, parameter.Language);
            }
            else
            {
                return getCountryCode(value as string, parameter.Language);
            }
        }

        /// <summary>
        /// Returns a new parameter with whatever defaults CountryCodeParameter sets. It is
        /// independent of the parameter this instance holds.
        /// </summary>
        public BaseParameter GetDefaultParameter()
        {
            return new CountryCodeParameter();
        }
    }
    /// <summary>
    /// Transformer that uses web service lookup table data.
    /// </summary>
    public class WebServiceLookupTableTransformer : ITransformer
    {
        /// <summary>
        /// Rows searched by every conversion. When it is null, both conversion methods return null
        /// before reading the parameter.
        /// </summary>
        LookupItem[] lookupArray = null;
        /// <summary>
        /// Selects the lookup mode. UseMultiKey takes precedence over UseMultiKeyLookup; if neither
        /// is set, a single first-match lookup is used.
        /// </summary>
        WebServiceLookupTableParameter parameter = default;

        //Constructor transformer with parameter and lookuplist
        public WebServiceLookupTableTransformer(WebServiceLookupTableParameter parameter, LookupItem[] lookupArray)
        {
            // Nothing is validated here. A null parameter surfaces only when a conversion reads it
            // while the array is non-null.
            this.lookupArray = lookupArray;
            this.parameter = parameter;
        }

        /// <summary>
        /// Key-to-value direction. The input is compared as text with each row's key converted by
        /// Convert.ToString, so a numeric key 7 matches the string "7".
        /// </summary>
        public object FromDbToOutlookValue(object value)
        {
            // A missing array ends every mode here, including the multi-key mode that would
            // otherwise parse XML.
            if (lookupArray == null)
            {
                return null;
            }

            // Convert.ToString on a null object gives an empty string. A null input therefore
            // matches rows whose key also converts to an empty string.
            var stringValue = Convert.ToString(value);

            // Multi-key mode expects the value to be an XML fragment whose selected elements each
            // carry one key.
            if (parameter.UseMultiKey)
            {
                if (!string.IsNullOrWhiteSpace(stringValue))
                {
                    // XElement.Parse needs a single well-formed root element and throws on
                    // anything else, such as a plain key string. This mode therefore fails for
                    // non-XML input rather than falling back to a single-key lookup.
                    var xdoc = XElement.Parse(stringValue);
                    // Each element selected by MultiKeyXPath, evaluated from the root element,
                    // gives its text content as one key. For example, "<r><k>1</k><k>3</k></r>"
                    // with the XPath "k" yields the keys "1" and "3".
                    var values = xdoc.XPathSelectElements(parameter.MultiKeyXPath).Select(x => x.Value).ToArray();
                    var separator = parameter.MultiKeySeparator;
                    // Regex.Unescape turns escape sequences typed as text into characters, so a
                    // separator entered as \n becomes a real line break and \t becomes a tab.
                    if (parameter.UnescapeSeparatorText)
                    {
                        separator = Regex.Unescape(separator);
                    }
                    // Without a group field name, all matching values are joined into one flat
                    // string.
                    if (string.IsNullOrWhiteSpace(parameter.GroupFieldName))
                    {
                        // The filter runs over lookupArray, not over the extracted keys, so
                        // results follow the array's row order rather than the XML order, and a
                        // key with several rows contributes each of them. Keys "3","1" with rows
                        // ordered 1,2,3 give value1, separator, value3. Keys without a row are
                        // dropped; if nothing matches, the result is an empty string.
                        var lst = lookupArray.Where(x => values.Any(y => Convert.ToString(x.Key) == y)).Select(x => Convert.ToString(x.Value)).ToArray();
                        return string.Join(separator, lst);
                    }
                    else
                    {
                        // Groups come from each row's OptionalGroup; GroupFieldName is only tested
                        // for being blank and its text is not used. GroupBy keeps the groups in
                        // the order their first row appears in lookupArray.
                        var lst = lookupArray.Where(x => values.Any(y => Convert.ToString(x.Key) == y)).Select(x => new { Value = Convert.ToString(x.Value), Group = x.OptionalGroup }).GroupBy(x=>x.Group);
                        var result = string.Empty;
                        foreach (var item in lst)
                        {
                            // Each group begins with its key on its own line. Groups after the
                            // first are preceded by a line break that ends the previous group's
                            // values. For groups A with x, y and B with z and the separator ", ",
                            // the result is A, newline, "x, y", newline, B, newline, z, where
                            // newline is Environment.NewLine. A null group key gives an empty
                            // heading line.
                            result += (result.Length > 0 ? Environment.NewLine : string.Empty) + item.Key + Environment.NewLine;
                            result += string.Join(separator, item.Select(x => x.Value));
                        }
                        return result;
                    }
                }
                else
                {
                    // Blank input in multi-key mode returns null before any parsing, so empty
                    // fields never reach XElement.Parse.
                    return null;
                }
            }
            else if (parameter.UseMultiKeyLookup)
            {
                // In this mode one key may match several rows, and their values are joined with
                // MultiKeyLookupSeparator.
                var separator = parameter.MultiKeyLookupSeparator;
                if (parameter.UnescapeSeparatorText)
                {
                    separator = Regex.Unescape(separator);
                }
                IEnumerable<LookupItem> queryResult;

                // The query is deferred, so the later Count, Take and Select calls each evaluate
                // it against lookupArray.
                queryResult = from x in lookupArray
                              where Convert.ToString(x.Key) == stringValue
                              select x;

                // A count of zero or less means no limit. With five matching rows and
                // MultiKeyLookupCount 3, only the first three in array order are joined.
                if (parameter.MultiKeyLookupCount > 0 && queryResult.Count() > parameter.MultiKeyLookupCount)
                {
                    queryResult = queryResult.Take(parameter.MultiKeyLookupCount);
                }

                // No matches produce an empty string here, whereas the single-key branch returns
                // null.
                return string.Join(separator, queryResult.Select(x => Convert.ToString(x.Value)).ToArray());
            }
            else
            {
                // Single-key mode returns the Value of the first row whose key text equals the
                // input, or null when no row does.
                var foundelem = lookupArray.Where(x => Convert.ToString(x.Key) == stringValue)?.FirstOrDefault();
                return foundelem?.Value;
            }
        }

        /// <summary>
        /// Value-to-key direction. It matches the Outlook value against each row's Value with
        /// object.Equals rather than as text, so the types must agree: a boxed int 5 equals neither
        /// a long 5 nor the string "5". Two nulls are equal, so a null input returns the key of the
        /// first row whose value is null.
        /// </summary>
        public object FromOutlookToDbValue(object value)
        {
            if (lookupArray == null)
            {
                return null;
            }

            // Only UseMultiKey is rejected. UseMultiKeyLookup is not checked here, so in that mode
            // this method performs the same single first-match reverse lookup.
            if (!parameter.UseMultiKey)
            {
                // When several rows share a value, the first in array order wins. No match returns
                // null.
                return lookupArray.FirstOrDefault(x => Equals(value, x.Value))?.Key;
            }
            else
            {
                // A list of values joined from several keys cannot be mapped back to one database
                // value, so the conversion throws with the message stored in the MultiKeyException
                // resource.
                throw new Exception(Properties.Resources.MultiKeyException);
            }
        }

        /// <summary>
        /// Returns a new parameter object, independent of the one this instance holds.
        /// </summary>
        public BaseParameter GetDefaultParameter()
        {
            return new WebServiceLookupTableParameter();
        }
    }
}
