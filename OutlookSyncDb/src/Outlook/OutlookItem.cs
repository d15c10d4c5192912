/*
 * Wraps an EWS, RDO or other IOutlookItem and layers virtual "extended" fields over its real
 * Outlook properties for contacts, appointments and the remaining item types. Reading an extended
 * field derives its value from one or more base properties, for example by splitting a street,
 * parsing a phone number or cutting a date into parts. Writing one buffers the part in
 * per-instance helper objects and writes the base property once the helper is complete or the last
 * part arrives. Named body fields are read from tagged regions of the body, buffered on write and
 * merged into the body only in Save. Every other field and member passes straight to the wrapped
 * item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using TelteZa.TelFix;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Log;
using OutlookSyncDb.Oem;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeProfile;
using Item = Microsoft.Exchange.WebServices.Data.Item;

namespace OutlookSyncDb.Outlook
{
    /// <summary>
    /// Ein Element aus Outlook.
    /// </summary>
    public class OutlookItem : IOutlookItem, IOutlookErrorItem
    {
        /// <summary>
        /// The wrapped item that every call is forwarded to. Only the constructors assign it, so it
        /// never changes for the life of this instance.
        /// </summary>
        private IOutlookItem item;
        /// <summary>
        /// Static, so it is chosen once for the type and shared by all instances: the OEM phone
        /// parse settings when they are non-null, otherwise the application defaults. Every
        /// PhoneNumber parse in the getters and setters uses it.
        /// </summary>
        private static IParseSettings telFixParseSettings = OemHelpers.Settings.TelFixSettings == null ?  AppSettings.Default.TelFixParseSettings : OemHelpers.Settings.TelFixSettings;
        /// <summary>
        /// Buffers for date and time parts that arrive as separate writes. The combined Start, End
        /// or ReminderTime is written only when the helper reports IsCompleteSet, so both parts
        /// must be written to this same instance.
        /// </summary>
        private DateTimeCombine appointmentStart = new DateTimeCombine();
        private DateTimeCombine appointmentEnd = new DateTimeCombine();
        private DateTimeCombine reminderTime = new DateTimeCombine();
        /// <summary>
        /// Collects the Name1, Name2 and NameAssignmentKind writes. The helper itself writes the
        /// contact's name properties once it reports IsCompleteSet.
        /// </summary>
        private NameCombine names = new NameCombine();
        /// <summary>
        /// Parsed phone numbers. A getter fills each one lazily from the base property, and a
        /// setter replaces it after the subscriber part arrives. Once filled, the getters reuse the
        /// cached parse and do not reread the item.
        /// </summary>
        private PhoneNumber businessTelephoneNumber = null;
        private PhoneNumber homeTelephoneNumber = null;
        private PhoneNumber mobileTelephoneNumber = null;
        private PhoneNumber businessFaxNumber = null;
        /// <summary>
        /// Text built from the country, area and subscriber parts in the order they are written.
        /// Each starts null, and concatenating onto null yields just the appended part. Nothing in
        /// this class clears them after the number is written.
        /// </summary>
        private string businessTelephoneNumberText = null;
        private string homeTelephoneNumberText = null;
        private string mobileTelephoneNumberText = null;
        private string businessFaxNumberText = null;
        /// <summary>
        /// Buffers for each address covering three forms: street plus house number, street plus
        /// house number plus extension, and three address lines. Each writes its target street
        /// property when it reports IsCompleteSet.
        /// </summary>
        private StreetHouseNumberCombine homeAddressStreet = new StreetHouseNumberCombine();
        private StreetHouseNumberCombine businessAddressStreet = new StreetHouseNumberCombine();
        private StreetHouseNumberCombine otherAddressStreet = new StreetHouseNumberCombine();
        private StreetHouseNumberExtensionCombine homeAddressStreetEx = new StreetHouseNumberExtensionCombine();
        private StreetHouseNumberExtensionCombine businessAddressStreetEx = new StreetHouseNumberExtensionCombine();
        private StreetHouseNumberExtensionCombine otherAddressStreetEx = new StreetHouseNumberExtensionCombine();
        private AdressLineCombine homeAddressLines = new AdressLineCombine();
        private AdressLineCombine businessAddressLines = new AdressLineCombine();
        private AdressLineCombine otherAddressLines = new AdressLineCombine();
        private AdressLineCombine mailingAddressLines = new AdressLineCombine();
        /// <summary>
        /// Parts of the plain body written as Body0 to Body2. They are used only when Body3 arrives
        /// and the HTML body is built.
        /// </summary>
        private string body0;
        private string body1;
        private string body2;
        /// <summary>
        /// Values of BodyField1 to BodyField20 at indexes 0 to 19. initBodyValues preloads them
        /// from the existing body, and Save writes them back as a whole.
        /// </summary>
        private string[] namedBodyFields = new string[20];
        /// <summary>
        /// Supplies the body field settings, the dummy EntryID switch and the time base date. It
        /// must be set before initBodyValues runs.
        /// </summary>
        private Profile profile;
        /// <summary>
        /// Set by the first BodyField write and never reset. Once set, every later Save on this
        /// instance rebuilds the body from namedBodyFields.
        /// </summary>
        private bool namedBodyFieldUsed;
        
        /// <summary>
        /// Text user property that holds the whole combined phone value next to the four split
        /// numbers. The getter passes it to TelephoneNumberCombineConvert, so the name string must
        /// stay as it is to find values already stored on items.
        /// </summary>
        private UserFieldProperties telephoneNrCombineUserProbs = new UserFieldProperties { Name = "OutlookSyncDbPhoneCombine",
                                                                                            Type = UserPropertyType.olText };

        /// <summary>
        /// Text user property for the combined e-mail value. The string is used as it stands both
        /// when reading and when writing.
        /// </summary>
        private UserFieldProperties emailCombineUserProbs = new UserFieldProperties { Name = "OutlookSynDbEmailCombine",
                                                                                      Type = UserPropertyType.olText };

        /// <summary>
        /// Erzeugt ein OutlookItem Objekt.
        /// </summary>
        /// <param name="item">Das Outlook Item.</param>
        /// <param name="profile">Das verwendete Profil.</param>
        /// <param name="connector">Der Verwendete Connector (EWS).</param>
        /// <param name="recurrenceMasterId">Die Serien-ID dieses Eintrags ist Teil von Wiederholungstermin.</param>
        /// <param name="recurrenceIndex">Die Ausnahme ist eine Ausnahme zum Wiederholungstermin.</param>
        public OutlookItem(Item item, Profile profile, EwsConnector connector, Guid? recurrenceMasterId, int? recurrenceIndex)
        {
            // The profile is assigned before initBodyValues runs because that method reads the
            // profile's body field settings. This overload also passes the recurrence master ID
            // and index to the EwsItem.
            this.profile = profile;
            this.item = new EwsItem(item, profile, connector, recurrenceMasterId, recurrenceIndex);
            initBodyValues();
        }

        /// <summary>
        /// Erzeugt ein OutlookItem Objekt.
        /// </summary>
        /// <param name="item">Das Outlook Item.</param>
        /// <param name="profile">Das verwendete Profil.</param>
        /// <param name="connector">Der Verwendete Connector (EWS).</param>
        public OutlookItem(Item item, Profile profile, EwsConnector connector)
        {
            // Same order as above, but without recurrence data.
            this.profile = profile;
            this.item = new EwsItem(item, profile, connector);
            initBodyValues();
        }

        /// <summary>
        /// Erzeugt ein OutlookItem Objekt.
        /// </summary>
        /// <param name="item">Das Outlook Item.</param>
        /// <param name="profile">Das verwendete Profil.</param>
        /// <param name="connector">Der Verwendete Connector (RDO).</param>
        public OutlookItem(Redemption.RDOMail item, Profile profile, RdoConnector connector)
        {
            // The RDO item is built from the connector alone. Because the wrapped item is an
            // RdoItem, initBodyValues always reads the body here, whether or not body fields are
            // assigned.
            this.profile = profile;
            this.item = new RdoItem(item, connector);
            initBodyValues();
        }

        /// <summary>
        /// Erzeugt ein OutlookItem Objekt.
        /// </summary>
        /// <param name="item">Das Outlook Item.</param>
        /// <param name="profile">Das verwendete Profil.</param>
        public OutlookItem(IOutlookItem item, Profile profile)
        {
            // Wraps an existing item unchanged. initBodyValues preloads body fields only if that
            // item is an EwsItem or an RdoItem.
            this.profile = profile;
            this.item = item;
            initBodyValues();
        }

        /// <summary>
        /// Ruft die Klasse der E-Mail als von der DB angenommen ab.
        /// </summary>
        public string ConvertedEMailMessageClass
        {
            get { return item.ConvertedEMailMessageClass; }
        }

        /// <summary>
        /// Ruft das interne Basiselement ab.
        /// </summary>
        public IOutlookItem BaseItem
        {
            get { return item; }
        }

        /// <summary>
        /// Setzt die Anlagen.
        /// </summary>
        /// <param name="dataTable">Die Anlagen.</param>
        public void SetAttachments(DataTable dataTable)
        {
            item.SetAttachments(dataTable);
        }

        /// <summary>
        /// Ruft sie Anlagen ab.
        /// </summary>
        public IEnumerable<IAttachment> Attachments
        {
            get { return item.Attachments; }
        }

        /// <summary>
        /// Ruft den Hash für die Anlagen ab.
        /// </summary>
        /// <returns>Der Hash.</returns>
        public int GetAttachmentsHashCode()
        {
            return item.GetAttachmentsHashCode();
        }

        /// <summary>
        /// Ruft ab, ob der Eintrag gelesen wurde.
        /// </summary>
        public bool? IsRead
        {
            get { return item.IsRead; }
        }

        /// <summary>
        /// Ruft die Eintragskennung (die aktuelle EntryId) ab.
        /// </summary>
        public string EntryID
        {
            get {
                // For EWS items the ID is computed on every read from the underlying EWS item and
                // honours the profile's UseDummyEntryId switch. Other kinds of item report their
                // own EntryID.
                if ((item is EwsItem))
                    return EwsItem.GetEntryID(((EwsItem)item).Item, profile.UseDummyEntryId);
                return item.EntryID; }
        }

        /// <summary>
        /// Ruft die Quellschlüsselkennung ab.
        /// </summary>
        public string SourceKey
        {
            get { 
                return item.SourceKey; }
        }

        /// <summary>
        /// Ruft den Änderungsschlüssel ab.
        /// </summary>
        public string ChangeKey  
        {
            get
            {
                return item.ChangeKey;
            }
        }

        /// <summary>
        /// Ruft den Betreff ab.
        /// </summary>
        public string Subject
        {
            get
            {
                return item.Subject;
            }
        }

        /// <summary>
        /// Ruft einen Eigenschaftswert ab.
        /// </summary>
        /// <param name="fieldProperties">Die Feldeigenschaften.</param>
        /// <returns>Der Eigenschaftswert.</returns>
        public object GetPropertyValue(OutlookFieldProperties fieldProperties)
        {
            // Extended properties are virtual and are derived here from base properties. Anything
            // else reaches the wrapped item through the call at the end.
            if (fieldProperties.IsExtendedProperty)
            {
                // The item type is checked first, so a field name has meaning only inside its
                // type. For example, a BodyField request on a contact returns null.
                switch (fieldProperties.ItemType)
                {
                    case Constants.olContact:
                        switch (fieldProperties.FieldName)
                        {
                            // Returns the first and last name merged by NameCombineConvert. The
                            // setter splits the value back with GetName(0) for FirstName and
                            // GetName(1) for LastName.
                            case "NameCombine":
                                return NameCombineConvert.GetCombineValue(getBasePropertyValue("FirstName", fieldProperties.ItemType, OutlookFieldType.String) as string, 
                                                                          getBasePropertyValue("LastName", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "EmailCombine":
                                // Merges Email2Address, Email3Address and the stored combined user
                                // property. The setter writes the two addresses back as parts 0
                                // and 1.
                                return EmailCombineConvert.GetCombineValue(getBasePropertyValue("Email2Address", fieldProperties.ItemType, OutlookFieldType.String) as string, 
                                                                           getBasePropertyValue("Email3Address", fieldProperties.ItemType, OutlookFieldType.String) as string,
                                                                           GetUserPropertyValue(emailCombineUserProbs) as string);
                            case "TelephoneNumberCombine":
                                // The argument order Business, Assistant, Mobile, Home matches
                                // indexes 0 to 3 that the setter passes to GetNrFromCombine.
                                return TelephoneNumberCombineConvert.GetCombineValue(getBasePropertyValue("BusinessTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string,
                                                                                    getBasePropertyValue("AssistantTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string,
                                                                                    getBasePropertyValue("MobileTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string,
                                                                                    getBasePropertyValue("HomeTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string,
                                                                                    GetUserPropertyValue(telephoneNrCombineUserProbs) as string);

                            #region Spezielle Outlook Erweiterungen

                            // Name1 is the company name when there is one, otherwise the last
                            // name, so one field carries the main name for both kinds of contact.
                            case "Name1":
                                if (string.IsNullOrEmpty(getBasePropertyValue("CompanyName", fieldProperties.ItemType, OutlookFieldType.String) as string))
                                    return getBasePropertyValue("LastName", fieldProperties.ItemType, OutlookFieldType.String) as string;
                                else
                                    return getBasePropertyValue("CompanyName", fieldProperties.ItemType, OutlookFieldType.String) as string;
                            // Name2 carries the first name only for persons. For contacts with a
                            // company name it is null.
                            case "Name2":
                                if (string.IsNullOrEmpty(getBasePropertyValue("CompanyName", fieldProperties.ItemType, OutlookFieldType.String) as string))
                                    return getBasePropertyValue("FirstName", fieldProperties.ItemType, OutlookFieldType.String) as string;
                                else
                                    return null;
                            case "NameAssignmentKind":
                                // Returns 1 when CompanyName is null or empty, meaning a person,
                                // and 0 when a company name is set. This is the same test as in
                                // Name1 and Name2.
                                return string.IsNullOrEmpty(getBasePropertyValue("CompanyName", fieldProperties.ItemType, OutlookFieldType.String) as string) ? 1 : 0;  // person or company name
                            case "LastNameFirstName":
                                // Arguments are swapped in the format string: FirstName F and
                                // LastName L give "L, F". Null parts format as empty, so a contact
                                // with neither name gives ", ".
                                return string.Format("{1}, {0}", getBasePropertyValue("FirstName", fieldProperties.ItemType, OutlookFieldType.String), getBasePropertyValue("LastName", fieldProperties.ItemType, OutlookFieldType.String));

                            // The street getters reread and split the base street on every call.
                            // Unlike the phone numbers below, nothing is cached.
                            case "BusinessAddressStreetWithoutHouseNumber":
                                return StreetHouseNumberCombine.GetStreetWithoutHouseNumber(getBasePropertyValue("BusinessAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "BusinessAddressHouseNumber":
                                return StreetHouseNumberCombine.GetHouseNumber(getBasePropertyValue("BusinessAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "HomeAddressStreetWithoutHouseNumber":
                                return StreetHouseNumberCombine.GetStreetWithoutHouseNumber(getBasePropertyValue("HomeAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "HomeAddressHouseNumber":
                                return StreetHouseNumberCombine.GetHouseNumber(getBasePropertyValue("HomeAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "OtherAddressStreetWithoutHouseNumber":
                                return StreetHouseNumberCombine.GetStreetWithoutHouseNumber(getBasePropertyValue("OtherAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "OtherAddressHouseNumber":
                                return StreetHouseNumberCombine.GetHouseNumber(getBasePropertyValue("OtherAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);

                            // These variants split the same base street with
                            // StreetHouseNumberExtensionCombine into the house number and its
                            // extension.
                            case "BusinessAddressHouseNumberWithoutExtension":
                                return StreetHouseNumberExtensionCombine.GetHouseNumber(getBasePropertyValue("BusinessAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "BusinessAddressHouseNumberExtension":
                                return StreetHouseNumberExtensionCombine.GetExtension(getBasePropertyValue("BusinessAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "HomeAddressHouseNumberWithoutExtension":
                                return StreetHouseNumberExtensionCombine.GetHouseNumber(getBasePropertyValue("HomeAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "HomeAddressHouseNumberExtension":
                                return StreetHouseNumberExtensionCombine.GetExtension(getBasePropertyValue("HomeAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "OtherAddressHouseNumberWithoutExtension":
                                return StreetHouseNumberExtensionCombine.GetHouseNumber(getBasePropertyValue("OtherAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "OtherAddressHouseNumberExtension":
                                return StreetHouseNumberExtensionCombine.GetExtension(getBasePropertyValue("OtherAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);

                            // Address lines are taken from the street value of the matching
                            // address by line position. The mailing address uses
                            // MailingAddressStreet.
                            case "BusinessAddressLine1":
                                return AdressLineCombine.GetLine1(getBasePropertyValue("BusinessAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "BusinessAddressLine2":
                                return AdressLineCombine.GetLine2(getBasePropertyValue("BusinessAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "BusinessAddressLine3":
                                return AdressLineCombine.GetLine3(getBasePropertyValue("BusinessAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "HomeAddressLine1":
                                return AdressLineCombine.GetLine1(getBasePropertyValue("HomeAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "HomeAddressLine2":
                                return AdressLineCombine.GetLine2(getBasePropertyValue("HomeAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "HomeAddressLine3":
                                return AdressLineCombine.GetLine3(getBasePropertyValue("HomeAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "OtherAddressLine1":
                                return AdressLineCombine.GetLine1(getBasePropertyValue("OtherAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "OtherAddressLine2":
                                return AdressLineCombine.GetLine2(getBasePropertyValue("OtherAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "OtherAddressLine3":
                                return AdressLineCombine.GetLine3(getBasePropertyValue("OtherAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "MailingAddressLine1":
                                return AdressLineCombine.GetLine1(getBasePropertyValue("MailingAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "MailingAddressLine2":
                                return AdressLineCombine.GetLine2(getBasePropertyValue("MailingAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);
                            case "MailingAddressLine3":
                                return AdressLineCombine.GetLine3(getBasePropertyValue("MailingAddressStreet", fieldProperties.ItemType, OutlookFieldType.String) as string);


                            // The first getter call for a number parses the base property and
                            // caches the result in the field. The other parts of the same number
                            // reuse that parse.
                            case "BusinessTelephoneNumberCountryCode":
                                if (businessTelephoneNumber == null)
                                    businessTelephoneNumber = new PhoneNumber(getBasePropertyValue("BusinessTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                // Country and area code are returned without a HasError check, so
                                // for an unparsable number they hold whatever the parser left in
                                // them.
                                return businessTelephoneNumber.CountryCode;
                            case "BusinessTelephoneNumberAreaCode":
                                if (businessTelephoneNumber == null)
                                    businessTelephoneNumber = new PhoneNumber(getBasePropertyValue("BusinessTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                return businessTelephoneNumber.AreaCode;
                            // After a valid parse this returns subscriber and extension joined by
                            // a hyphen, for example subscriber 12345 and extension 6 give
                            // "12345-6". With no extension it returns the subscriber alone.
                            case "BusinessTelephoneNumberSubscriberAndExtensionNumber":
                                if (businessTelephoneNumber == null)
                                    businessTelephoneNumber = new PhoneNumber(getBasePropertyValue("BusinessTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                if (!businessTelephoneNumber.HasError)
                                {
                                    if (businessTelephoneNumber == null)
                                        businessTelephoneNumber = new PhoneNumber(getBasePropertyValue("BusinessTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                    if (!string.IsNullOrEmpty(businessTelephoneNumber.ExtensionNumber))
                                        return string.Format("{0}-{1}", businessTelephoneNumber.SubscriberNumber, businessTelephoneNumber.ExtensionNumber);
                                    else
                                        return businessTelephoneNumber.SubscriberNumber;
                                }
                                // If the parse failed, the raw base value is returned whole, so
                                // the digits still reach the caller.
                                return getBasePropertyValue("BusinessTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string;
                            // Same pattern as the business telephone number, applied to
                            // BusinessFaxNumber and its own cache.
                            case "BusinessFaxNumberCountryCode":
                                if (businessFaxNumber == null)
                                    businessFaxNumber = new PhoneNumber(getBasePropertyValue("BusinessFaxNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                return businessFaxNumber.CountryCode;
                            case "BusinessFaxNumberAreaCode":
                                if (businessFaxNumber == null)
                                    businessFaxNumber = new PhoneNumber(getBasePropertyValue("BusinessFaxNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                return businessFaxNumber.AreaCode;
                            case "BusinessFaxNumberSubscriberAndExtensionNumber":
                                if (businessFaxNumber == null)
                                    businessFaxNumber = new PhoneNumber(getBasePropertyValue("BusinessFaxNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                if (!businessFaxNumber.HasError)
                                {
                                    if (businessFaxNumber == null)
                                        businessFaxNumber = new PhoneNumber(getBasePropertyValue("BusinessFaxNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                    if (!string.IsNullOrEmpty(businessFaxNumber.ExtensionNumber))
                                        return string.Format("{0}-{1}", businessFaxNumber.SubscriberNumber, businessFaxNumber.ExtensionNumber);
                                    else
                                        return businessFaxNumber.SubscriberNumber;
                                }
                                return getBasePropertyValue("BusinessFaxNumber", fieldProperties.ItemType, OutlookFieldType.String) as string;
                            // Same pattern, applied to HomeTelephoneNumber.
                            case "HomeTelephoneNumberCountryCode":
                                if (homeTelephoneNumber == null)
                                    homeTelephoneNumber = new PhoneNumber(getBasePropertyValue("HomeTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                return homeTelephoneNumber.CountryCode;
                            case "HomeTelephoneNumberAreaCode":
                                if (homeTelephoneNumber == null)
                                    homeTelephoneNumber = new PhoneNumber(getBasePropertyValue("HomeTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                return homeTelephoneNumber.AreaCode;
                            case "HomeTelephoneNumberSubscriberAndExtensionNumber":
                                if (homeTelephoneNumber == null)
                                    homeTelephoneNumber = new PhoneNumber(getBasePropertyValue("HomeTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                if (!homeTelephoneNumber.HasError)
                                {
                                    if (homeTelephoneNumber == null)
                                        homeTelephoneNumber = new PhoneNumber(getBasePropertyValue("HomeTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                    if (!string.IsNullOrEmpty(homeTelephoneNumber.ExtensionNumber))
                                        return string.Format("{0}-{1}", homeTelephoneNumber.SubscriberNumber, homeTelephoneNumber.ExtensionNumber);
                                    else
                                        return homeTelephoneNumber.SubscriberNumber;
                                }
                                return getBasePropertyValue("HomeTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string;
                            // Same pattern, applied to MobileTelephoneNumber.
                            case "MobileTelephoneNumberCountryCode":
                                if (mobileTelephoneNumber == null)
                                    mobileTelephoneNumber = new PhoneNumber(getBasePropertyValue("MobileTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                return mobileTelephoneNumber.CountryCode;
                            case "MobileTelephoneNumberAreaCode":
                                if (mobileTelephoneNumber == null)
                                    mobileTelephoneNumber = new PhoneNumber(getBasePropertyValue("MobileTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                return mobileTelephoneNumber.AreaCode;
                            case "MobileTelephoneNumberSubscriberAndExtensionNumber":
                                if (mobileTelephoneNumber == null)
                                    mobileTelephoneNumber = new PhoneNumber(getBasePropertyValue("MobileTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                if (!mobileTelephoneNumber.HasError)
                                {
                                    if (mobileTelephoneNumber == null)
                                        mobileTelephoneNumber = new PhoneNumber(getBasePropertyValue("MobileTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string, telFixParseSettings);
                                    if (!string.IsNullOrEmpty(mobileTelephoneNumber.ExtensionNumber))
                                        return string.Format("{0}-{1}", mobileTelephoneNumber.SubscriberNumber, mobileTelephoneNumber.ExtensionNumber);
                                    else
                                        return mobileTelephoneNumber.SubscriberNumber;
                                }
                                return getBasePropertyValue("MobileTelephoneNumber", fieldProperties.ItemType, OutlookFieldType.String) as string;
                            #endregion
                        }
                        // Unknown extended contact fields yield null.
                        return null;
                    case Constants.olAppointment:
                        switch (fieldProperties.FieldName)
                        {
                            case "End23h":
                                // An end at exactly 00:00 is reported as 23:00 of the day before;
                                // seconds are not checked. The setter adds the hour back for
                                // 23:00, so an appointment that ends at midnight comes back
                                // unchanged after a round trip.
                                DateTime? e = getBasePropertyValue("End", fieldProperties.ItemType, OutlookFieldType.Date) as DateTime?;
                                if (e.HasValue && e.Value.Hour == 0 && e.Value.Minute == 0)
                                    return e.Value.AddHours(-1);
                                return e;
                            case "Start_Date":
                                // Returns the date part only. A missing start leaves the switch
                                // and returns null.
                                DateTime? s = getBasePropertyValue("Start", fieldProperties.ItemType, OutlookFieldType.Date) as DateTime?;
                                if (s.HasValue)  return s.Value.Date;
                                break;
                            case "Start_Time":
                                // Puts the time of day on the base date from getTimeBaseDate. For
                                // example, a start at 14:30 becomes that base date at 14:30,
                                // whatever day the appointment is on.
                                DateTime? st = getBasePropertyValue("Start", fieldProperties.ItemType, OutlookFieldType.Date) as DateTime?;
                                if (st.HasValue)
                                    return getTimeBaseDate().Add(st.Value.TimeOfDay);
                                break;
                            case "End_Date":
                                DateTime? e1 = getBasePropertyValue("End", fieldProperties.ItemType, OutlookFieldType.Date) as DateTime?;
                                if (e1.HasValue)  return e1.Value.Date;
                                break;
                            case "End_Time":
                                DateTime? e2 = getBasePropertyValue("End", fieldProperties.ItemType, OutlookFieldType.Date) as DateTime?;
                                if (e2.HasValue)
                                    return getTimeBaseDate().Add(e2.Value.TimeOfDay);
                                break;
                        }
                        // Reached when Start or End is missing or the field name is unknown, and
                        // returns null in both cases.
                        return null;
                    // Tasks, journal entries and notes have no extended fields, so every request
                    // returns null.
                    case (int)OutlookItemType.olTaskItem:
                    case (int)OutlookItemType.olJournalItem:
                    case (int)OutlookItemType.olNoteItem:
                        return null;
                    // Every other item type gets the reminder date and time parts and the body
                    // fields.
                    default:
                        switch (fieldProperties.FieldName)
                        {
                            case "ReminderTime_Date":
                                // Split in the same way as the appointment start: the date part
                                // alone, or the time of day on the base date.
                                DateTime? r = getBasePropertyValue("ReminderTime", fieldProperties.ItemType, OutlookFieldType.Date) as DateTime?;
                                if (r.HasValue) return r.Value.Date;
                                break;
                            case "ReminderTime_Time":
                                DateTime? r1 = getBasePropertyValue("ReminderTime", fieldProperties.ItemType, OutlookFieldType.Date) as DateTime?;
                                if (r1.HasValue)
                                    return getTimeBaseDate().Add(r1.Value.TimeOfDay);
                                break;
                        }
                        // A reminder part with a value has already returned above. A missing
                        // reminder leaves the first switch, falls through here and ends as null.
                        switch (fieldProperties.FieldName)
                        {
                            // All clone and BodyN names return the whole plain Body. The split
                            // into Body0 to Body3 exists only when writing.
                            case "BodyClone1":
                            case "BodyClone2":
                            case "BodyClone3":
                            case "Body0":
                            case "Body1":
                            case "Body2":
                            case "Body3":
                                return getBasePropertyValue("Body", fieldProperties.ItemType, OutlookFieldType.String);
                        }
                        // BodyFieldN reads the tagged region from the item's current body, not
                        // from namedBodyFields, so a value that was written but not yet saved is
                        // not returned.
                        if (fieldProperties.FieldName.StartsWith("BodyField"))
                            return getBodyField(fieldProperties.FieldName);
                        // Unknown field names on these item types return null.
                        return null;
                }
            }

            // Non-extended properties are read directly from the wrapped item.
            return item.GetPropertyValue(fieldProperties);
        }

        /// <summary>
        /// Setzt einen Eigenschaftswert.
        /// </summary>
        /// <param name="fieldProperties">Die Feldeigenschaften.</param>
        /// <param name="value">Der Wert.</param>
        public void SetPropertyValue(OutlookFieldProperties fieldProperties, object value)
        {
            // Extended fields are turned into one or more base property writes. Everything else is
            // written through unchanged in the else branch.
            if (fieldProperties.IsExtendedProperty)
            {
                switch (fieldProperties.ItemType)
                {
                    case Constants.olContact:
                        #region Spezielle Outlook Erweiterungen

                        switch (fieldProperties.FieldName)
                        {
                            case "NameCombine":
                                // Splits the combined name into FirstName (part 0) and LastName
                                // (part 1). A null value reaches the converter as an empty string
                                // through Convert.ToString.
                                item.SetPropertyValue(new OutlookFieldProperties { FieldName = "FirstName", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, NameCombineConvert.GetName(0, Convert.ToString(value)));
                                item.SetPropertyValue(new OutlookFieldProperties { FieldName = "LastName", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, NameCombineConvert.GetName(1, Convert.ToString(value)));
                                break;
                            case "EmailCombine":
                                // Writes both split addresses and also stores the whole combined
                                // value as a named MAPI user property. The getter reads that
                                // property back as its third argument.
                                item.SetPropertyValue(new OutlookFieldProperties { FieldName = "Email2Address", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, EmailCombineConvert.GetEmailAddress(0, Convert.ToString(value)));
                                item.SetPropertyValue(new OutlookFieldProperties { FieldName = "Email3Address", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, EmailCombineConvert.GetEmailAddress(1, Convert.ToString(value)));
                                item.SetUserPropertyValue(emailCombineUserProbs, value, UserPropertyAddMethod.SetOnlyNamedMapiProperty);
                                break;
                            case "TelephoneNumberCombine":
                                // Writes the four numbers by index: 0 Business, 1 Assistant, 2
                                // Mobile, 3 Home. It then stores the whole value in the user
                                // property that the getter reads.
                                item.SetPropertyValue(new OutlookFieldProperties { FieldName = "BusinessTelephoneNumber", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, TelephoneNumberCombineConvert.GetNrFromCombine(0, Convert.ToString(value)));
                                item.SetPropertyValue(new OutlookFieldProperties { FieldName = "AssistantTelephoneNumber", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, TelephoneNumberCombineConvert.GetNrFromCombine(1, Convert.ToString(value)));
                                item.SetPropertyValue(new OutlookFieldProperties { FieldName = "MobileTelephoneNumber", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, TelephoneNumberCombineConvert.GetNrFromCombine(2, Convert.ToString(value)));
                                item.SetPropertyValue(new OutlookFieldProperties { FieldName = "HomeTelephoneNumber", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, TelephoneNumberCombineConvert.GetNrFromCombine(3, Convert.ToString(value)));
                                item.SetUserPropertyValue(telephoneNrCombineUserProbs, value, UserPropertyAddMethod.SetOnlyNamedMapiProperty);
                                break;
                            case "Name1":
                                // Name parts reach the item only through names.SetProperties.
                                // Whichever of the three writes makes the helper complete triggers
                                // that call.
                                names.Name1 = Convert.ToString(value);
                                if (names.IsCompleteSet)
                                    names.SetProperties(item);
                                break;
                            case "Name2":
                                names.Name2 = Convert.ToString(value);
                                if (names.IsCompleteSet)
                                    names.SetProperties(item);
                                break;
                            case "NameAssignmentKind":
                                names.NameAssignmentKind = Convert.ToInt32(value);
                                if (names.IsCompleteSet)
                                    names.SetProperties(item);
                                break;
                            case "LastNameFirstName":
                                // Splits at the first comma: "L, F" gives LastName "L" and
                                // FirstName "F", and "A, B, C" gives "A" and "B, C". Without a
                                // comma the trimmed text becomes the last name and FirstName is
                                // set to empty. A null value becomes "" and so clears both names.
                                string lastName = string.Empty;
                                string firstName = string.Empty;
                                string text = Convert.ToString(value);
                                var lIndex = text.IndexOf(',');
                                if (lIndex >= 0)
                                    firstName = text.Substring(lIndex + 1).Trim();
                                else
                                    lIndex = text.Length;
                                lastName = text.Substring(0, lIndex).Trim();

                                item.SetPropertyValue(new OutlookFieldProperties { FieldName = "LastName", ItemType = Constants.olContact }, lastName);
                                item.SetPropertyValue(new OutlookFieldProperties { FieldName = "FirstName", ItemType = Constants.olContact }, firstName);
                                break;

                            case "BusinessAddressHouseNumberWithoutExtension":
                                // House number and extension have their own buffers, separate from
                                // the plain street buffers. The street setters below feed both
                                // helpers, so either splitting form can become complete.
                                businessAddressStreetEx.HouseNumber = Convert.ToString(value);
                                if (businessAddressStreetEx.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "BusinessAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, businessAddressStreetEx.Value);
                                break;
                            case "BusinessAddressHouseNumberExtension":
                                businessAddressStreetEx.Extension = Convert.ToString(value);
                                if (businessAddressStreetEx.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "BusinessAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, businessAddressStreetEx.Value);
                                break;
                            case "HomeAddressHouseNumberWithoutExtension":
                                homeAddressStreetEx.HouseNumber = Convert.ToString(value);
                                if (homeAddressStreetEx.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "HomeAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, homeAddressStreetEx.Value);
                                break;
                            case "HomeAddressHouseNumberExtension":
                                homeAddressStreetEx.Extension = Convert.ToString(value);
                                if (homeAddressStreetEx.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "HomeAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, homeAddressStreetEx.Value);
                                break;
                            case "OtherAddressHouseNumberWithoutExtension":
                                otherAddressStreetEx.HouseNumber = Convert.ToString(value);
                                if (otherAddressStreetEx.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "OtherAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, otherAddressStreetEx.Value);
                                break;
                            case "OtherAddressHouseNumberExtension":
                                otherAddressStreetEx.Extension = Convert.ToString(value);
                                if (otherAddressStreetEx.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "OtherAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, otherAddressStreetEx.Value);
                                break;
                            
                            case "BusinessAddressStreetWithoutHouseNumber":
                                // The street without house number belongs to both splitting forms,
                                // so it is stored in both helpers. If both are complete, the
                                // extension form is written second and its value is what remains.
                                businessAddressStreet.Street = Convert.ToString(value);
                                if (businessAddressStreet.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "BusinessAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, businessAddressStreet.Value);
                                businessAddressStreetEx.Street = Convert.ToString(value);
                                if (businessAddressStreetEx.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "BusinessAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, businessAddressStreetEx.Value);
                                break;
                            case "BusinessAddressHouseNumber":
                                businessAddressStreet.HouseNumber = Convert.ToString(value);
                                if (businessAddressStreet.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "BusinessAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, businessAddressStreet.Value);
                                break;
                            case "HomeAddressStreetWithoutHouseNumber":
                                homeAddressStreet.Street = Convert.ToString(value);
                                if (homeAddressStreet.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "HomeAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, homeAddressStreet.Value);
                                homeAddressStreetEx.Street = Convert.ToString(value);
                                if (homeAddressStreetEx.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "HomeAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, homeAddressStreetEx.Value);
                                break;
                            case "HomeAddressHouseNumber":
                                homeAddressStreet.HouseNumber = Convert.ToString(value);
                                if (homeAddressStreet.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "HomeAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, homeAddressStreet.Value);
                                break;
                            case "OtherAddressStreetWithoutHouseNumber":
                                otherAddressStreet.Street = Convert.ToString(value);
                                if (otherAddressStreet.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "OtherAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, otherAddressStreet.Value);
                                otherAddressStreetEx.Street = Convert.ToString(value);
                                if (otherAddressStreetEx.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "OtherAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, otherAddressStreetEx.Value);
                                break;
                            case "OtherAddressHouseNumber":
                                otherAddressStreet.HouseNumber = Convert.ToString(value);
                                if (otherAddressStreet.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "OtherAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, otherAddressStreet.Value);
                                break;

                            
                            case "BusinessAddressLine1":
                                // Lines are buffered for each address. The street property is
                                // written only when the helper for that address reports
                                // IsCompleteSet.
                                businessAddressLines.Line1 = Convert.ToString(value);
                                if (businessAddressLines.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "BusinessAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, businessAddressLines.Value);
                                break;
                            case "BusinessAddressLine2":
                                businessAddressLines.Line2 = Convert.ToString(value);
                                if (businessAddressLines.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "BusinessAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, businessAddressLines.Value);
                                break;
                            case "BusinessAddressLine3":
                                businessAddressLines.Line3 = Convert.ToString(value);
                                if (businessAddressLines.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "BusinessAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, businessAddressLines.Value);
                                break;
                            case "HomeAddressLine1":
                                homeAddressLines.Line1 = Convert.ToString(value);
                                if (homeAddressLines.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "HomeAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, homeAddressLines.Value);
                                break;
                            case "HomeAddressLine2":
                                homeAddressLines.Line2 = Convert.ToString(value);
                                if (homeAddressLines.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "HomeAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, homeAddressLines.Value);
                                break;
                            case "HomeAddressLine3":
                                homeAddressLines.Line3 = Convert.ToString(value);
                                if (homeAddressLines.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "HomeAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, homeAddressLines.Value);
                                break;
                            case "OtherAddressLine1":
                                otherAddressLines.Line1 = Convert.ToString(value);
                                if (otherAddressLines.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "OtherAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, otherAddressLines.Value);
                                break;
                            case "OtherAddressLine2":
                                otherAddressLines.Line2 = Convert.ToString(value);
                                if (otherAddressLines.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "OtherAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, otherAddressLines.Value);
                                break;
                            case "OtherAddressLine3":
                                otherAddressLines.Line3 = Convert.ToString(value);
                                if (otherAddressLines.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "OtherAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, otherAddressLines.Value);
                                break;
                            case "MailingAddressLine1":
                                mailingAddressLines.Line1 = Convert.ToString(value);
                                if (mailingAddressLines.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "MailingAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, mailingAddressLines.Value);
                                break;
                            case "MailingAddressLine2":
                                mailingAddressLines.Line2 = Convert.ToString(value);
                                if (mailingAddressLines.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "MailingAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, mailingAddressLines.Value);
                                break;
                            case "MailingAddressLine3":
                                mailingAddressLines.Line3 = Convert.ToString(value);
                                if (mailingAddressLines.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "MailingAddressStreet", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, mailingAddressLines.Value);
                                break;
                            

                            case "BusinessTelephoneNumberCountryCode":
                                // Parts are appended as text with no separator, so the country and
                                // area code must be written before the subscriber part, which
                                // triggers the parse. For example "+49", "30" and "12345-6" become
                                // "+493012345-6". A null part throws here, because ToString is
                                // called on it directly.
                                businessTelephoneNumberText += value.ToString();
                                break;
                            case "BusinessTelephoneNumberAreaCode":
                                businessTelephoneNumberText += value.ToString();
                                break;
                            case "BusinessTelephoneNumberSubscriberAndExtensionNumber":
                                // The last part triggers a parse of the collected text. A valid
                                // number is stored in canonical form, otherwise the raw text is
                                // stored. The new parse also replaces the getter cache.
                                businessTelephoneNumberText += value.ToString();
                                businessTelephoneNumber = new PhoneNumber(businessTelephoneNumberText, telFixParseSettings);
                                if (!businessTelephoneNumber.HasError)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "BusinessTelephoneNumber", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, businessTelephoneNumber.CanonicalPhoneNumber);
                                else
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "BusinessTelephoneNumber", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, businessTelephoneNumberText);
                                break;
                            case "BusinessFaxNumberCountryCode":
                                // Same collection and parse as the business telephone number, for
                                // BusinessFaxNumber.
                                businessFaxNumberText += value.ToString();
                                break;
                            case "BusinessFaxNumberAreaCode":
                                businessFaxNumberText += value.ToString();
                                break;
                            case "BusinessFaxNumberSubscriberAndExtensionNumber":
                                businessFaxNumberText += value.ToString();
                                businessFaxNumber = new PhoneNumber(businessFaxNumberText, telFixParseSettings);
                                if (!businessFaxNumber.HasError)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "BusinessFaxNumber", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, businessFaxNumber.CanonicalPhoneNumber);
                                else
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "BusinessFaxNumber", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, businessFaxNumberText);
                                break;
                            case "HomeTelephoneNumberCountryCode":
                                // Same collection and parse, for HomeTelephoneNumber.
                                homeTelephoneNumberText += value.ToString();
                                break;
                            case "HomeTelephoneNumberAreaCode":
                                homeTelephoneNumberText += value.ToString();
                                break;
                            case "HomeTelephoneNumberSubscriberAndExtensionNumber":
                                homeTelephoneNumberText += value.ToString();
                                homeTelephoneNumber = new PhoneNumber(homeTelephoneNumberText, telFixParseSettings);
                                if (!homeTelephoneNumber.HasError)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "HomeTelephoneNumber", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, homeTelephoneNumber.CanonicalPhoneNumber);
                                else
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "HomeTelephoneNumber", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, homeTelephoneNumberText);
                                break;
                            case "MobileTelephoneNumberCountryCode":
                                // Same collection and parse, for MobileTelephoneNumber.
                                mobileTelephoneNumberText += value.ToString();
                                break;
                            case "MobileTelephoneNumberAreaCode":
                                mobileTelephoneNumberText += value.ToString();
                                break;
                            case "MobileTelephoneNumberSubscriberAndExtensionNumber":
                                mobileTelephoneNumberText += value.ToString();
                                mobileTelephoneNumber = new PhoneNumber(mobileTelephoneNumberText, telFixParseSettings);
                                if (!mobileTelephoneNumber.HasError)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "MobileTelephoneNumber", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, mobileTelephoneNumber.CanonicalPhoneNumber);
                                else
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "MobileTelephoneNumber", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, mobileTelephoneNumberText);
                                break;
                        }
                        #endregion
                        break;
                    case Constants.olAppointment:
                        switch (fieldProperties.FieldName)
                        {
                            case "End23h":
                                // Reverses the getter: 23:00 becomes 00:00 of the next day. Any
                                // other time, 23:30 included, is written unchanged. A null value
                                // becomes DateTime.MinValue through Convert.ToDateTime.
                                DateTime end = Convert.ToDateTime(value);
                                if (end.Hour == 23 && end.Minute == 0)
                                   end = end.AddHours(1);
                                item.SetPropertyValue(new OutlookFieldProperties {FieldName = "End", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.Date}, end);
                                break;
                            case "Start_Date":
                                // Only the date part of the value is kept. Start is written once
                                // appointmentStart reports IsCompleteSet.
                                DateTime sd = Convert.ToDateTime(value);
                                appointmentStart.Date = sd.Date;
                                if (appointmentStart.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "Start", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.Date }, appointmentStart.Value);
                                break;
                            case "Start_Time":
                                // Only the time of day is kept, so the base date that the getter
                                // added is dropped again.
                                DateTime st = Convert.ToDateTime(value);
                                appointmentStart.Time = st.TimeOfDay;
                                if (appointmentStart.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "Start", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.Date }, appointmentStart.Value);
                                break;
                            case "End_Date":
                                // End is built the same way from its date and time parts. This is
                                // separate from End23h, which writes End directly.
                                DateTime ed = Convert.ToDateTime(value);
                                appointmentEnd.Date = ed.Date;
                                if (appointmentEnd.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "End", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.Date }, appointmentEnd.Value);
                                break;
                            case "End_Time":
                                DateTime et = Convert.ToDateTime(value);
                                appointmentEnd.Time = et.TimeOfDay;
                                if (appointmentEnd.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "End", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.Date }, appointmentEnd.Value);
                                break;
                        }
                        break;
                    // Writes of extended fields on tasks, journal entries and notes are ignored.
                    case (int)OutlookItemType.olTaskItem:
                    case (int)OutlookItemType.olJournalItem:
                    case (int)OutlookItemType.olNoteItem:
                        break;
                    default:
                        #region Spezielle Outlook Erweiterungen

                        switch (fieldProperties.FieldName)
                        {
                            // Reminder parts are combined like the appointment start and end and
                            // written as ReminderTime.
                            case "ReminderTime_Date":
                                DateTime rd = Convert.ToDateTime(value);
                                reminderTime.Date = rd.Date;
                                if (reminderTime.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "ReminderTime", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.Date }, reminderTime.Value);
                                break;
                            case "ReminderTime_Time":
                                DateTime rt = Convert.ToDateTime(value);
                                reminderTime.Time = rt.TimeOfDay;
                                if (reminderTime.IsCompleteSet)
                                    item.SetPropertyValue(new OutlookFieldProperties { FieldName = "ReminderTime", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.Date }, reminderTime.Value);
                                break;
                        }

                        #endregion
                        // Body0 to Body2 are only buffered, so they must be written before Body3
                        // for their text to be included.
                        switch (fieldProperties.FieldName)
                        {
                            case "Body0":
                                body0 = Convert.ToString(value);
                                break;
                            case "Body1":
                                body1 = Convert.ToString(value);
                                break;
                            case "Body2":
                                body2 = Convert.ToString(value);
                                break;
                            case "Body3":
                                // Body3 completes the body: body0 to body2 and this value are
                                // joined, HTML-encoded, line feeds replaced by <br> and wrapped in
                                // html and body tags. For example "A", "B\n", an unset part and
                                // "C" give "<html><body>AB<br>C</body></html>". The result is
                                // written as HTMLBody.
                                string body = string.Format("{0}{1}{2}{3}", body0, body1, body2, value);
                                string htmlBody = "<html><body>" + System.Web.HttpUtility.HtmlEncode(body).Replace("\n", @"<br>") + "</body></html>";
                                item.SetPropertyValue(new OutlookFieldProperties { FieldName = "HTMLBody", ItemType = fieldProperties.ItemType, DataType = OutlookFieldType.String }, htmlBody);
                                break;
                        }

                        // BodyFieldN values are only buffered here; the item's body changes in
                        // Save.
                        if (fieldProperties.FieldName.StartsWith("BodyField"))
                        {
                            setBody(value, fieldProperties.FieldName);
                            break;
                        }
                        break;
                }
            }
            else
                item.SetPropertyValue(fieldProperties, value);
        }

        /// <summary>
        /// Ruft eine Benutzereigenschaft ab.
        /// </summary>
        /// <param name="userfieldProperties">Die Benutzerfeldeigenschaften.</param>
        public object GetUserPropertyValue(UserFieldProperties userfieldProperties)
        {
            return item.GetUserPropertyValue(userfieldProperties);
        }

        /// <summary>
        /// Löscht das Element.
        /// </summary>
        /// <param name="flag">Das Löschflag.</param>
        public void Delete(DeleteFlag flag)
        {
            item.Delete(flag);
        }

        /// <summary>
        /// Speichert das Element.
        /// </summary>
        public void Save()
        {
            // If any body field was written, the whole Body or HTMLBody is rebuilt from
            // namedBodyFields using the profile settings. Fields not written this time keep the
            // values preloaded by initBodyValues. The text must be set before item.Save runs, or
            // it would not be part of the save.
            if (namedBodyFieldUsed)
                item.SetPropertyValue(new OutlookFieldProperties { FieldName = profile.BodyFieldSettings.UseHtmlBody ? "HTMLBody" : "Body", ItemType = Constants.olMail, DataType = OutlookFieldType.String },
                                      profile.BodyFieldSettings.GetBodyText(namedBodyFields));
            item.Save();
        }

        /// <summary>
        /// Setzt den Wert einer Benutzereigenschaft.
        /// </summary>
        /// <param name="userfieldProperties">Die Benutzerfeldeigenschaften.</param>
        /// <param name="value">Der Wert der Eigenschaft.</param>
        /// <param name="method">Die Methode mit der die Eigenschaft hinzugefügt wird.</param>
        public void SetUserPropertyValue(UserFieldProperties userfieldProperties, object value, UserPropertyAddMethod method)
        {
            item.SetUserPropertyValue(userfieldProperties, value, method);
        }

        /// <summary>
        /// Löscht alle Wiederholungen eines Termins.
        /// </summary>
        public void DeleteRecurrences()
        {
            item.DeleteRecurrences();
        }

        /// <summary>
        /// Ruft ein Objekt ab, das eine vorhandene Serienausnahme darstellt.
        /// </summary>
        /// <param name="index">Die Index der Ausnahme (erster Index: 0).</param>
        /// <returns>Das Ausnahmeobjekt als <see cref="OutlookItem"/> oder null.</returns>
        public IOutlookItem GetOccurrenceItem(int index)
        {
            return item.GetOccurrenceItem(index);
        }

        /// <summary>
        /// Ruft ein Objekt ab, das eine neue Serienausnahme darstellt.
        /// </summary>
        /// <param name="index">Die Index der Ausnahme (erster Index: 0).</param>
        /// <param name="originalStart">Das ursprüngliche Startdatum des Elements.</param>
        /// <returns>Das Ausnahmeobjekt als <see cref="OutlookItem"/> oder null.</returns>
        public IOutlookItem GetDeletedOccurrenceItem(int index, DateTime originalStart)
        {
            return item.GetDeletedOccurrenceItem(index, originalStart);
        }

        /// <summary>
        /// Maps "BodyField1" to index 0 and "BodyField20" to 19. A suffix that is not a number
        /// throws FormatException, and an index outside the array throws when it is used.
        /// </summary>
        private int getBodyFieldIndex(string fieldName)
        {
            return Convert.ToInt32(fieldName.Substring("BodyField".Length)) - 1;
        }

        private string getBodyField(string fieldName)
        {
            // Reads Body or HTMLBody, depending on the settings, as a mail-type base property. A
            // null body makes the method return null.
            string baseBody = getBasePropertyValue(profile.BodyFieldSettings.UseHtmlBody ? "HTMLBody" : "Body", Constants.olMail, OutlookFieldType.String) as string;
            if (baseBody != null)
            {
                int index = getBodyFieldIndex(fieldName);
                var settings = profile.BodyFieldSettings;
                // Lookbehind and lookahead leave the tags out of the value, the lazy match stops
                // at the first end tag, and Singleline lets the value span lines. Tag text is
                // escaped by the settings with the UseHtmlBody flag before it goes into the
                // pattern.
                Match match =  Regex.Match(baseBody, "(?<=" + settings.EscapeTagText(settings.GetStartTag(index), settings.UseHtmlBody) + ").*?(?="
                                                   + settings.EscapeTagText(settings.GetEndTag(index), settings.UseHtmlBody) + ")",
                                          RegexOptions.Singleline);
                // Only the first match counts and it is trimmed. If the tags are not found, the
                // method returns null.
                if (match.Success)
                    return match.Value?.Trim();
            }

            return null;
        }

        private void setBody(Object value, string fieldName)
        {
            // Only records the value; the flag makes Save write the rebuilt body.
            namedBodyFieldUsed = true;
            namedBodyFields[getBodyFieldIndex(fieldName)] = Convert.ToString(value);
        }

        private object getBasePropertyValue(string fieldName, int type, OutlookFieldType dataType)
        {
            // Reads a base property of the wrapped item by name, without the extended field logic.
            // Every derived value above is built from such reads.
            return item.GetPropertyValue(new OutlookFieldProperties { FieldName = fieldName, ItemType = type, DataType = dataType } );
        }

        private DateTime getTimeBaseDate()
        {
            // Fixed date that the time-only getters attach a time of day to, chosen by the
            // profile. Any value not listed falls back to the date of DateTime.MinValue.
            switch (profile.SyncProperties.TimePartBaseDate)
            {
                case TimePartBase.D01011753:
                    return new DateTime(1753, 1, 1);
                case TimePartBase.D01011754:
                    return new DateTime(1754, 1, 1);
                case TimePartBase.D01011900:
                    return new DateTime(1900, 1, 1);
                case TimePartBase.D01011970:
                    return new DateTime(1970, 1, 1);
                case TimePartBase.D01011904:
                    return new DateTime(1904, 1, 1);
                case TimePartBase.D30121899:
                    return new DateTime(1899, 12, 30);
                default:
                    return new DateTime(1, 1, 1);
            }
        }

        private void initBodyValues()
        {
            // Preloads namedBodyFields from the current body so that Save keeps the body fields
            // not written during this sync.
            string bodyValue = null;
            // Operator precedence groups this as (body fields assigned and an EWS item that is not
            // new) or any RdoItem. New EWS items and items of other kinds skip the read.
            if (profile.HasBodyFieldsAssigned() && item is EwsItem && !((EwsItem)item).Item.IsNew || item is RdoItem )
                bodyValue = item.GetPropertyValue(new OutlookFieldProperties { FieldName = profile.BodyFieldSettings.UseHtmlBody ? "HTMLBody" : "Body", ItemType = Constants.olMail, DataType = OutlookFieldType.String }) as string;
            // Without a body text, namedBodyFields keeps its initial null slots.
            if (bodyValue != null)
                namedBodyFields = profile.BodyFieldSettings.GetBodyValues(bodyValue);
        }
    }
}
