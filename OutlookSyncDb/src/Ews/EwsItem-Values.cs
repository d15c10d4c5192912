/*
 * Reads one synchronizable field from a wrapped Exchange Web Services item and returns it as a
 * plain value for the sync layer. The source is picked by the field's item type first and then by
 * its field name. Contacts, appointments, tasks, notes and journal entries each have their own
 * name switch, and every other item type uses a general switch for messages and shared item
 * properties. Most names read a typed EWS property directly; many others go to getValue,
 * getPhoneNumber or the e-mail and address updaters, and some values are reshaped or replaced by
 * profile settings. Instance state such as pictureHasLoad, isDeletedOccurrence, htmlBodyAssigned,
 * itemHtml, itemRtf and cxriRecurrenceInfo steers several cases, and names without a case, cases
 * that break, and properties that were not loaded all yield the field's DefaultValue.
 */
using OutlookSyncDb.Data;
using OutlookSyncDb.Ews.Extensions;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using System;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.Ews
{
    public partial class EwsItem : IOutlookItem, IOutlookErrorItem
    {
        #region GetValue

        /// <summary>
        /// Resolves a field in two levels, first by ItemType and then by FieldName. A name only
        /// reaches the switch of its own item type. So a name handled only in the general switch,
        /// such as Subject or Body, returns DefaultValue when it is asked for with the contact,
        /// appointment, task, note or journal item type. Casts such as (Contact)this.item assume
        /// the wrapped item matches the requested item type.
        /// </summary>
        public object GetPropertyValue(OutlookFieldProperties fieldProperties)
        {
            // Only these two members steer the dispatch. fieldProperties itself is still passed
            // whole to getValue, so that helper also receives DataType and the other members.
            string propertyName = fieldProperties.FieldName;
            int itemType = fieldProperties.ItemType;
            // The outer try catches only ServiceObjectPropertyException, which the EWS Managed API
            // throws when a property that was not loaded is read. Other exceptions that no inner
            // handler catches propagate to the caller.
            try
            {
                switch (itemType)
                {
                    #region olContactItem

                    // Every contact case reads through a (Contact) cast or hands the raw item to a
                    // helper. A name missing here breaks out to DefaultValue and does not reach
                    // the general switch.
                    case (int)OutlookItemType.olContactItem:

                        switch (propertyName)
                        {
                            #region ExchangeWebServicesAPI

                            case "ContactPicture":
                                {
                                    // hasPicture gates the attachment lookup. With no picture the
                                    // case breaks and the caller gets DefaultValue.
                                    if (this.hasPicture(this.item))
                                    {
                                        try
                                        {
                                            var attachment = ((Contact)this.item).GetContactPictureAttachment();

                                            // pictureHasLoad is kept on the instance, so the
                                            // attachment content is loaded from the server once
                                            // per EwsItem. The flag is set only after Load
                                            // returns, so a Load that throws leaves it false and
                                            // the next call tries again.
                                            if (!this.pictureHasLoad)
                                            {
                                                attachment.Load();
                                                this.pictureHasLoad = true;
                                            }
                                            return attachment.Content;
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure while fetching or loading the picture is
                                            // logged under the ContactPicturePathWarning event id
                                            // and swallowed. The case then breaks, so the caller
                                            // receives DefaultValue instead of an exception.
                                            this.profile.LogWriter.WriteWithRef(Resources.ContactPhotoError, ex, EventIdType.ContactPicturePathWarning);
                                        }
                                    }
                                }
                                break;

                            // Several Outlook-style names map to differently named EWS properties:
                            // Anniversary to WeddingAnniversary, FirstName to GivenName, LastName
                            // to Surname and Spouse to SpouseName.
                            case "Anniversary":
                                return ((Contact)this.item).WeddingAnniversary;

                            case "AssistantName":
                                return ((Contact)this.item).AssistantName;

                            case "Birthday":
                                return ((Contact)this.item).Birthday;

                            case "Children":
                                // Children is a list of strings and is flattened to one
                                // semicolon-separated string. A missing list gives null rather
                                // than DefaultValue.
                                var childrens = ((Contact)this.item).Children;
                                if (childrens != null) return childrens.ToSemicolonSeparatedString();
                                return null;

                            case "CompanyName":
                                return ((Contact)this.item).CompanyName;

                            case "Department":
                                return ((Contact)this.item).Department;

                            case "FileAs":
                                return ((Contact)this.item).FileAs;

                            case "FileUnderId":
                                // FileAsMapping is an enum. The int cast stores its numeric value
                                // instead of the enum name.
                                return (int)((Contact)this.item).FileAsMapping;

                            case "FirstName":
                                return ((Contact)this.item).GivenName;

                            case "FullName":
                                // CompleteName can be absent. Only its FullName part is returned,
                                // and a missing CompleteName gives null.
                                var completeName = ((Contact)this.item).CompleteName;
                                if (completeName != null) return completeName.FullName;
                                return null;

                            case "HasPicture":
                                // Uses the same hasPicture test that gates ContactPicture, so both
                                // fields agree on whether a picture exists.
                                return this.hasPicture(this.item);

                            case "Initials":
                                return ((Contact)this.item).Initials;

                            case "JobTitle":
                                return ((Contact)this.item).JobTitle;

                            case "LastName":
                                return ((Contact)this.item).Surname;

                            case "MiddleName":
                                return ((Contact)this.item).MiddleName;

                            case "NickName":
                                return ((Contact)this.item).NickName;

                            case "OfficeLocation":
                                return ((Contact)this.item).OfficeLocation;

                            case "Profession":
                                return ((Contact)this.item).Profession;

                            case "Spouse":
                                return ((Contact)this.item).SpouseName;

                            case "SelectedMailingAddress":
                                {
                                    // Translates PostalAddressIndex into a numeric code: Business
                                    // is 1, Home 2 and Other 3. None, any other value and an unset
                                    // index all give 0, so a contact whose mailing address is the
                                    // home address yields 2.
                                    var postaladdress = ((Contact)this.item).PostalAddressIndex;
                                    if (postaladdress.HasValue)
                                    {
                                        switch (((Contact)this.item).PostalAddressIndex.Value)
                                        {
                                            case PhysicalAddressIndex.Business:
                                                return 1;

                                            case PhysicalAddressIndex.Home:
                                                return 2;

                                            case PhysicalAddressIndex.Other:
                                                return 3;

                                            case PhysicalAddressIndex.None:
                                            default:
                                                return 0;
                                        }
                                    }
                                    return 0;
                                }

                            #region EmailAddresses

                            // Each e-mail field is one slot, EmailAddress1 to EmailAddress3,
                            // combined with one fragment. Address serves the plain names,
                            // RoutingType the *AddressType names and Name the *DisplayName names,
                            // and EmailAddressUpdater.GetValue reads the value from the raw item.
                            case "Email1Address":
                                return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress1, EmailAddressFragment.Address);

                            case "Email1AddressType":
                                return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress1, EmailAddressFragment.RoutingType);

                            case "Email1DisplayName":
                                return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress1, EmailAddressFragment.Name);

                            case "Email2Address":
                                return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress2, EmailAddressFragment.Address);

                            case "Email2AddressType":
                                return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress2, EmailAddressFragment.RoutingType);

                            case "Email2DisplayName":
                                return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress2, EmailAddressFragment.Name);

                            case "Email3Address":
                                return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress3, EmailAddressFragment.Address);

                            case "Email3AddressType":
                                return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress3, EmailAddressFragment.RoutingType);

                            case "Email3DisplayName":
                                return EmailAddressUpdater.GetValue(this.item, EmailAddressKey.EmailAddress3, EmailAddressFragment.Name);

                            #endregion EmailAdresses

                            #region Addresses

                            // Postal fields pair a PhysicalAddressKey (Business, Home or Other)
                            // with an AddressFragment, and Country maps to CountryOrRegion.
                            // AddressEntryUpdater.GetValue reads the value from the raw item.
                            case "BusinessAddressCity":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Business, AddressFragment.City);

                            case "BusinessAddressCountry":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Business, AddressFragment.CountryOrRegion);

                            case "BusinessAddressPostalCode":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Business, AddressFragment.PostalCode);

                            case "BusinessAddressState":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Business, AddressFragment.State);

                            case "BusinessAddressStreet":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Business, AddressFragment.Street);

                            case "HomeAddressCity":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Home, AddressFragment.City);

                            case "HomeAddressCountry":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Home, AddressFragment.CountryOrRegion);

                            case "HomeAddressPostalCode":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Home, AddressFragment.PostalCode);

                            case "HomeAddressState":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Home, AddressFragment.State);

                            case "HomeAddressStreet":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Home, AddressFragment.Street);

                            case "OtherAddressCity":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Other, AddressFragment.City);

                            case "OtherAddressCountry":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Other, AddressFragment.CountryOrRegion);

                            case "OtherAddressPostalCode":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Other, AddressFragment.PostalCode);

                            case "OtherAddressState":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Other, AddressFragment.State);

                            case "OtherAddressStreet":
                                return AddressEntryUpdater.GetValue(this.item, PhysicalAddressKey.Other, AddressFragment.Street);

                            #endregion Addresses

                            #region phonenumbers

                            // The MailingAddress family is not read through a typed address key
                            // here. It is delegated to getValue with the full field properties.
                            case "MailingAddress":
                            case "MailingAddressState":
                            case "MailingAddressStreet":
                            case "MailingAddressCountry":
                            case "MailingAddressCity":
                            case "MailingAddressPostOfficeBox":
                            case "MailingAddressPostalCode":
                                return this.getValue(fieldProperties);

                            // Each phone field maps to one PhoneNumberKey and is read through
                            // getPhoneNumber. The names do not always match the keys:
                            // TTYTDDTelephoneNumber maps to TtyTddPhone, OtherTelephoneNumber to
                            // OtherTelephone and ISDNNumber to Isdn.
                            case "AssistantTelephoneNumber":
                                return this.getPhoneNumber(PhoneNumberKey.AssistantPhone);

                            case "Business2TelephoneNumber":
                                return this.getPhoneNumber(PhoneNumberKey.BusinessPhone2);

                            case "BusinessFaxNumber":
                                return this.getPhoneNumber(PhoneNumberKey.BusinessFax);

                            case "BusinessTelephoneNumber":
                                return this.getPhoneNumber(PhoneNumberKey.BusinessPhone);

                            case "CallbackTelephoneNumber":
                                return this.getPhoneNumber(PhoneNumberKey.Callback);

                            case "CarTelephoneNumber":
                                return this.getPhoneNumber(PhoneNumberKey.CarPhone);

                            case "CompanyMainTelephoneNumber":
                                return this.getPhoneNumber(PhoneNumberKey.CompanyMainPhone);

                            case "Home2TelephoneNumber":
                                return this.getPhoneNumber(PhoneNumberKey.HomePhone2);

                            case "HomeFaxNumber":
                                return this.getPhoneNumber(PhoneNumberKey.HomeFax);

                            case "HomeTelephoneNumber":
                                return this.getPhoneNumber(PhoneNumberKey.HomePhone);

                            case "ISDNNumber":
                                return this.getPhoneNumber(PhoneNumberKey.Isdn);

                            case "OtherFaxNumber":
                                return this.getPhoneNumber(PhoneNumberKey.OtherFax);

                            case "OtherTelephoneNumber":
                                return this.getPhoneNumber(PhoneNumberKey.OtherTelephone);

                            case "MobileTelephoneNumber":
                                return this.getPhoneNumber(PhoneNumberKey.MobilePhone);

                            case "PagerNumber":
                                return this.getPhoneNumber(PhoneNumberKey.Pager);

                            case "PrimaryTelephoneNumber":
                                return this.getPhoneNumber(PhoneNumberKey.PrimaryPhone);

                            case "RadioTelephoneNumber":
                                return this.getPhoneNumber(PhoneNumberKey.RadioPhone);

                            case "TelexNumber":
                                return this.getPhoneNumber(PhoneNumberKey.Telex);

                            case "TTYTDDTelephoneNumber":
                                return this.getPhoneNumber(PhoneNumberKey.TtyTddPhone);

                            case "FirstNameLastNameCompany":

                                // Builds a label from given name, surname and company, dropping
                                // each part that is null, empty or whitespace. Names carry a
                                // trailing space and the company is put in parentheses: A, B and C
                                // give "A B (C)", A alone gives "A " with its space, and C alone
                                // gives "(C)". With all three missing the result is an empty
                                // string, not null.
                                var firstName = !string.IsNullOrWhiteSpace(((Contact)this.item).GivenName) ? ((Contact)this.item).GivenName + " " : string.Empty;
                                var lastName = !string.IsNullOrWhiteSpace(((Contact)this.item).Surname) ? ((Contact)this.item).Surname + " " : string.Empty;
                                var company = !string.IsNullOrWhiteSpace(((Contact)this.item).CompanyName) ? "(" + ((Contact)this.item).CompanyName + ")" : string.Empty;

                                return firstName + lastName + company;

                            #endregion phonenumbers

                            #region Unassigned

                            // These contact fields have no typed reading here. They all go to
                            // getValue, which receives the full OutlookFieldProperties including
                            // DataType.
                            case "ContactAccount":
                            case "HomeAddress":
                            case "ManagerName":
                            case "YomiFirstName":
                            case "Language":
                            case "CustomerID":
                            case "ReferredBy":
                            case "Gender":
                            case "Suffix":
                            case "IMAddress":
                            case "OrganizationalIDNumber":
                            case "ComputerNetworkName":
                            case "OtherAddressPostOfficeBox":
                            case "BusinessAddress":
                            case "YomiCompanyName":
                            case "ContactPicturePath":
                            case "GovernmentIDNumber":
                            case "BusinessHomePage":
                            case "PersonalHomePage":
                            case "HomeAddressPostOfficeBox":
                            case "InternetFreeBusyAddress":
                            case "BusinessAddressPostOfficeBox":
                            case "RefId":
                            case "Hobby":
                            case "Title":
                            case "User1":
                            case "User2":
                            case "User3":
                            case "User4":
                            case "FTPSite":
                            case "Journal":
                            case "WebPage":
                            case "OtherAddress":
                            case "YomiLastName":
                                return this.getValue(fieldProperties);

                            #endregion Unassigned

                            #endregion ExchangeWebServicesAPI
                        }
                        break;

                    #endregion olContactItem

                    #region olAppointmentItem

                    // Appointment cases read through an (Appointment) cast. Several of them depend
                    // on isDeletedOccurrence and on the profile's time zone and privacy settings.
                    case (int)OutlookItemType.olAppointmentItem:

                        switch (propertyName)
                        {
                            #region ExchangeWebServicesAPI

                            // Returns a numeric recurrence kind, checked in a fixed order. A
                            // deleted occurrence gives 4 before anything else, and an item with
                            // IsNew set returns the stored recurrenceType field. Otherwise
                            // occurrences and exceptions give 3, a recurring master 1, and any
                            // other AppointmentType, such as Single, 0.
                            case "RecurrenceType":
                                if (this.isDeletedOccurrence) return 4;
                                if (this.item.IsNew) return this.recurrenceType;
                                switch (((Appointment)this.item).AppointmentType)
                                {
                                    case AppointmentType.Occurrence:
                                    case AppointmentType.Exception:
                                        return 3;

                                    case AppointmentType.RecurringMaster:
                                        return 1;

                                    default:
                                        return 0;
                                }

                            case "HTMLBodyAttendees":
                                return this.getHtmlBodyWithAttendees();

                            case "OrganizerEmail":
                                // Organizer may be null, and the null-conditional operator then
                                // returns null instead of throwing. The attendee and resource
                                // lists below behave the same way.
                                return ((Appointment)this.item).Organizer?.Address;

                            case "Organizer":
                                return ((Appointment)this.item).Organizer?.Name;

                            case "RequiredAttendeesEmail":
                                // Each list of required attendees, optional attendees and
                                // resources is offered in three forms. The *Email names give
                                // addresses joined by semicolons, the *Xml names give an XML
                                // rendering, and the plain names give display names joined by
                                // semicolons.
                                return ((Appointment)this.item).RequiredAttendees?.ToSemicolonSeparatedEmails();

                            case "RequiredAttendeesXml":
                                return ((Appointment)this.item).RequiredAttendees?.ToXml();

                            case "RequiredAttendees":
                                return ((Appointment)this.item).RequiredAttendees?.ToSemicolonSeparatedNames();

                            case "OptionalAttendeesEmail":
                                return ((Appointment)this.item).OptionalAttendees?.ToSemicolonSeparatedEmails();

                            case "OptionalAttendeesXml":
                                return ((Appointment)this.item).OptionalAttendees?.ToXml();

                            case "OptionalAttendees":
                                return ((Appointment)this.item).OptionalAttendees?.ToSemicolonSeparatedNames();

                            case "ResourcesEmail":
                                return ((Appointment)this.item).Resources?.ToSemicolonSeparatedEmails();

                            case "ResourcesXml":
                                return ((Appointment)this.item).Resources?.ToXml();

                            case "Resources":
                                return ((Appointment)this.item).Resources?.ToSemicolonSeparatedNames();

                            case "DevExpressXmlRecurrenceInfo":
                                // A set RecurrenceIndex means only a reference to the master
                                // series is written, with RecurrenceMasterId as Id. For example,
                                // RecurrenceIndex 3 is written as Index="2".
                                int? index = this.RecurrenceIndex;
                                if (index != null)
                                {
                                    // In EWS, index is allways sorted OrderByDescending, but DX RecurrenceInfo index is sorted by StartTime and an element with index = 0 needs to be added
                                    return string.Format("<RecurrenceInfo Id=\"{0}\" Index=\"{1}\" />", this.RecurrenceMasterId, this.RecurrenceIndex - 1);
                                }
                                else
                                {
                                    // With no index the item's own recurrence pattern is
                                    // serialized by DevExpressXmlConvert and tagged with
                                    // RecurrenceMasterId.
                                    return DevExpressXmlConvert.ConvertRecurrencePatternToXml((Appointment)this.item, this.RecurrenceMasterId);
                                }
                            case "RRule":
                                // RRuleConvert turns the appointment's recurrence pattern into
                                // RRule text.
                                return RRuleConvert.ConvertRecurrencePatternToRRule((Appointment)this.item);

                            case "RMasterId":
                                // The master Guid is passed through
                                // RRuleConvert.JalnorelMasterIdFromGuid to produce this field's
                                // value.
                                return RRuleConvert.JalnorelMasterIdFromGuid(this.RecurrenceMasterId);
                            case "CxriCount":
                                // The Cxri fields read members of the cxriRecurrenceInfo object
                                // held by this instance. Nothing is fetched from the server, so
                                // they reflect whatever that object holds at call time.
                                return this.cxriRecurrenceInfo.Count;

                            case "CxriDayNumber":
                                return this.cxriRecurrenceInfo.DayNumber;

                            case "CxriDayType":
                                return this.cxriRecurrenceInfo.DayType;

                            case "CxriFinish":
                                return this.cxriRecurrenceInfo.Finish;

                            case "CxriIsRecurrence":
                                return this.cxriRecurrenceInfo.IsRecurrence;

                            case "CxriOccurDays":
                                return this.cxriRecurrenceInfo.OccurDays;

                            case "CxriPeriodicity":
                                return this.cxriRecurrenceInfo.Periodicity;

                            case "CxriRecurrence":
                                return this.cxriRecurrenceInfo.Recurrence;

                            case "CxriStart":
                                return this.cxriRecurrenceInfo.Start;

                            case "CxriFlag":
                                // Mirrors the precedence of RecurrenceType with character codes. A
                                // deleted occurrence gives "-", a new item the stored Flag, an
                                // occurrence or exception "k", a recurring master "+", and
                                // anything else an empty string.
                                if (this.isDeletedOccurrence) return "-";

                                if (this.item.IsNew) return this.cxriRecurrenceInfo.Flag;

                                switch (((Appointment)this.item).AppointmentType)
                                {
                                    case AppointmentType.Occurrence:
                                    case AppointmentType.Exception:
                                        return "k";

                                    case AppointmentType.RecurringMaster:
                                        return "+";

                                    default:
                                        return string.Empty;
                                }
                            case "CxriUnr":
                                // Packs the first four bytes of the master Guid into an int,
                                // lowest byte first: bytes 01 02 03 04 give 0x04030201. A fourth
                                // byte of 0x80 or more makes the result negative. Guid.ToByteArray
                                // writes the first 32-bit field of the Guid little-endian, so the
                                // result equals that field read as a signed int. With no master id
                                // the result is null.
                                if (this.RecurrenceMasterId != null)
                                {
                                    byte[] bytes = this.RecurrenceMasterId.Value.ToByteArray();
                                    return bytes[0] | bytes[1] << 8 | bytes[2] << 16 | bytes[3] << 24;
                                }
                                else
                                {
                                    return null;
                                }
                            case "RIndex":
                                // Returns the raw RecurrenceIndex, which may be null, without the
                                // minus-one shift used in DevExpressXmlRecurrenceInfo.
                                return this.RecurrenceIndex;

                            case "ROccurrencesTs":
                                // ToRecurrenceInfo is called with false and may return null, and
                                // null is passed straight through. Otherwise GetTimestamps expands
                                // the recurrence from the appointment's Start.
                                var recurrenceInfo = RRuleConvert.ToRecurrenceInfo((Appointment)this.item, false);
                                if (recurrenceInfo != null)
                                {
                                    return RRuleConvert.GetTimestamps(recurrenceInfo, ((Appointment)this.item).Start);
                                }
                                return null;

                            case "AllDayEvent":
                                return ((Appointment)this.item).IsAllDayEvent;

                            case "BusyStatus":
                                // The free/busy status is returned as the boxed enum, not
                                // converted to a number.
                                return ((Appointment)this.item).LegacyFreeBusyStatus;

                            case "Duration":
                                // With EwsKerioRestrictions set, the duration is computed as End
                                // minus Start instead of reading the Duration property. Either way
                                // the value is total minutes as a double, so 09:00 to 10:30 gives
                                // 90 and a 30-second span gives 0.5.
                                if (this.profile.OutlookConnection.EwsKerioRestrictions)
                                {
                                    var durationEnd = ((Appointment)this.item).End;
                                    var durationK = durationEnd.Subtract(((Appointment)this.item).Start);
                                    return durationK.TotalMinutes;
                                }
                                else
                                {
                                    var duration = ((Appointment)this.item).Duration;
                                    return duration.TotalMinutes;
                                }

                            case "DurationHHmm":
                                // Uses the same choice of source, formatted as hh\:mm. The hh
                                // specifier shows only the hours component of the TimeSpan and
                                // leaves out whole days, so 1 h 30 min gives "01:30" while 26
                                // hours give "02:00".
                                if (this.profile.OutlookConnection.EwsKerioRestrictions)
                                {
                                    var durationEnd = ((Appointment)this.item).End;
                                    var durationK = durationEnd.Subtract(((Appointment)this.item).Start);
                                    return durationK.ToString(@"hh\:mm");
                                }
                                else
                                {
                                    var duration = ((Appointment)this.item).Duration;
                                    return duration.ToString(@"hh\:mm");
                                }

                            case "EndTimeZone":
                                // Only the Id string of the appointment's end time zone is
                                // returned, not the TimeZoneInfo object.
                                return ((Appointment)this.item).EndTimeZone.Id;

                            case "End":
                                // Builds the end in a fixed order: pick the raw end, normalize
                                // all-day events, optionally reinterpret the ticks as UTC and
                                // convert them to local time, and finally convert into the
                                // appointment's time zone. Reordering these steps changes the
                                // result, because the all-day step works on the calendar date
                                // before any zone shift.
                                DateTime end;
                                if (this.isDeletedOccurrence)
                                {
                                    // For a deleted occurrence, the end is rebuilt from
                                    // originalStartFromDeletedOccurrence plus the item's own
                                    // length, End minus Start. A 60-minute length with an original
                                    // start at 14:00 yields 15:00.
                                    end = this.originalStartFromDeletedOccurrence.Add(((Appointment)this.item).End.Subtract(((Appointment)this.item).Start));
                                }
                                else
                                {
                                    end = ((Appointment)this.item).End;
                                }
                                if (this.profile.EwsFolder.NormalizeAllDayEvent)
                                {
                                    if (((Appointment)this.item).IsAllDayEvent)
                                    {
                                        // An all-day end at exactly midnight is treated as
                                        // exclusive. It moves back one day and takes
                                        // NormalizeAllDayEventEndTime, so with an end time of
                                        // 23:59 a one-day event ends at 23:59 on its own day. An
                                        // end at any other time keeps its date and only has its
                                        // time replaced.
                                        if (end.TimeOfDay == new TimeSpan(0, 0, 0))
                                        {
                                            end = end.Date.AddDays(-1).Add(this.profile.EwsFolder.NormalizeAllDayEventEndTime);
                                        }
                                        else
                                        {
                                            end = end.Date.Add(this.profile.EwsFolder.NormalizeAllDayEventEndTime);
                                        }
                                    }
                                }
                                if (this.profile.EwsFolder.NormalizeAllDayEventToLocal)
                                {
                                    // The ticks are relabelled as UTC whatever their original Kind
                                    // was, then converted to the machine's local zone.
                                    end = TimeZoneInfo.ConvertTimeFromUtc(new DateTime(end.Ticks, DateTimeKind.Utc), TimeZoneInfo.Local);
                                }
                                // If the profile maps EndTimeZone, the end is converted from the
                                // connector's zone into the appointment's EndTimeZone. Otherwise,
                                // if StartTimeZone is mapped, it is converted into StartTimeZone,
                                // matching what Start does. With neither mapped it stays in the
                                // connector's zone.
                                if (this.profile.IsFieldAssigned("EndTimeZone"))
                                {
                                    end = TimeZoneInfo.ConvertTime(end, this.connector.TimeZone, ((Appointment)this.item).EndTimeZone);
                                }
                                else if (this.profile.IsFieldAssigned("StartTimeZone"))
                                {
                                    end = TimeZoneInfo.ConvertTime(end, this.connector.TimeZone, ((Appointment)this.item).StartTimeZone);
                                }
                                return end;

                            case "IsOnlineMeeting":
                                return ((Appointment)this.item).IsOnlineMeeting;

                            case "IsRecurring":
                                return ((Appointment)this.item).IsRecurring;

                            case "Location":
                                // The location is replaced by AlternativeAppointmentLocation when
                                // the privacy mode is NoSubjectLocationAndBodyText. It is also
                                // replaced under NoSubjectLocationAndBodyTextOnPrivate when the
                                // item's Sensitivity is Private; the body-only privacy modes leave
                                // the location visible.
                                if (this.profile.EwsFolder.AppointmentPrivacyResolved == AppointmentPrivacyType.NoSubjectLocationAndBodyText ||
                                    (this.profile.EwsFolder.AppointmentPrivacyResolved == AppointmentPrivacyType.NoSubjectLocationAndBodyTextOnPrivate && this.item.Sensitivity == Sensitivity.Private))
                                {
                                    return this.profile.EwsFolder.AlternativeAppointmentLocation;
                                }
                                else
                                {
                                    return ((Appointment)this.item).Location;
                                }
                            case "MeetingWorkspaceURL":
                                return ((Appointment)this.item).MeetingWorkspaceUrl;

                            case "ReminderMinutesBeforeStart":
                                return this.item.ReminderMinutesBeforeStart;

                            case "ResponseRequested":
                                return ((Appointment)this.item).IsResponseRequested;

                            case "StartTimeZone":
                                // Only the Id string of the start time zone is returned, not the
                                // TimeZoneInfo object.
                                return ((Appointment)this.item).StartTimeZone.Id;

                            case "Start":
                                // Follows the same order as End: raw start, all-day normalization,
                                // optional UTC-to-local reinterpretation, then conversion into
                                // StartTimeZone when that field is mapped.
                                DateTime start;
                                if (this.isDeletedOccurrence)
                                {
                                    // A deleted occurrence reports its original start from
                                    // originalStartFromDeletedOccurrence rather than the item's
                                    // Start.
                                    start = this.originalStartFromDeletedOccurrence;
                                }
                                else
                                {
                                    start = ((Appointment)this.item).Start;
                                }
                                if (this.profile.EwsFolder.NormalizeAllDayEvent)
                                {
                                    if (((Appointment)this.item).IsAllDayEvent)
                                    {
                                        // All-day starts are cut to midnight of their date. Unlike
                                        // End, no configured time is applied.
                                        start = start.Date;
                                    }
                                }
                                if (this.profile.EwsFolder.NormalizeAllDayEventToLocal)
                                {
                                    start = TimeZoneInfo.ConvertTimeFromUtc(new DateTime(start.Ticks, DateTimeKind.Utc), TimeZoneInfo.Local);
                                }
                                if (this.profile.IsFieldAssigned("StartTimeZone"))
                                {
                                    start = TimeZoneInfo.ConvertTime(start, this.connector.TimeZone, ((Appointment)this.item).StartTimeZone);
                                }
                                return start;

                            case "GlobalAppointmentID":
                                // The value getValue returns for this field is cast to a byte
                                // array and rendered as text by ByteArrayToHexString.
                                return ByteArrayToHexString((byte[])this.getValue(fieldProperties));

                            case "MyResponseType":
                                // Convert.ToInt32 turns the boxed value into an int, and a null
                                // value gives 0.
                                return Convert.ToInt32(this.getValue(fieldProperties));

                            case "AppointmentIdentifier":
                                // Builds a key of the form globalId__yy-MM-dd HH:mm__profileUid.
                                // The time comes from getValue with an ExceptionReplaceTime date
                                // field built on the spot. When that is null it falls back to
                                // Start in UTC, so a single appointment is keyed by its own start.
                                var exceptionReplaceTime = this.getValue(new OutlookFieldProperties { FieldName = "ExceptionReplaceTime", ItemType = (int)OutlookItemType.olAppointmentItem, DataType = OutlookFieldType.Date });
                                if (exceptionReplaceTime == null) exceptionReplaceTime = ((Appointment)this.item).Start.ToUniversalTime();
                                // getValue is called again with the caller's own fieldProperties,
                                // and its byte result becomes the hex global id part of the key.
                                var globalAid = ByteArrayToHexString((byte[])this.getValue(fieldProperties));
                                // The format keeps minutes but not seconds, so seconds and smaller
                                // parts of the time never appear in the key.
                                return string.Format("{0}__{1:yy-MM-dd HH:mm}__{2}", globalAid, exceptionReplaceTime, this.profile.Uid);

                            case "AppointmentIdentifier2":
                                // For Single appointments the key gets the fixed time part
                                // 00-00-00 00:00, so it depends only on the global id and the
                                // profile Uid and not on the appointment's time. Other appointment
                                // types use the replace time exactly as AppointmentIdentifier
                                // does.
                                if (((Appointment)this.item).AppointmentType == AppointmentType.Single)
                                {
                                    var exceptionReplaceTime3 = this.getValue(new OutlookFieldProperties { FieldName = "ExceptionReplaceTime", ItemType = (int)OutlookItemType.olAppointmentItem, DataType = OutlookFieldType.Date });
                                    if (exceptionReplaceTime3 == null) exceptionReplaceTime3 = ((Appointment)this.item).Start.ToUniversalTime();
                                    var globalAid3 = ByteArrayToHexString((byte[])this.getValue(fieldProperties));
                                    return string.Format("{0}__00-00-00 00:00__{1}", globalAid3, this.profile.Uid);
                                }
                                else
                                {
                                    var exceptionReplaceTime2 = this.getValue(new OutlookFieldProperties { FieldName = "ExceptionReplaceTime", ItemType = (int)OutlookItemType.olAppointmentItem, DataType = OutlookFieldType.Date });
                                    if (exceptionReplaceTime2 == null) exceptionReplaceTime2 = ((Appointment)this.item).Start.ToUniversalTime();
                                    var globalAid2 = ByteArrayToHexString((byte[])this.getValue(fieldProperties));
                                    return string.Format("{0}__{1:yy-MM-dd HH:mm}__{2}", globalAid2, exceptionReplaceTime2, this.profile.Uid);
                                }
                            case "ResponseStatus":

                                // A null response gives 0. Otherwise the value is first treated as
                                // an int and, failing that, as a response name.
                                var responseType = this.getValue(fieldProperties);
                                if (responseType == null) return 0;
                                try
                                {
                                    // Unboxing succeeds only when the boxed value is exactly an
                                    // int. A string raises InvalidCastException and goes on to the
                                    // name lookup below.
                                    return (int)responseType;
                                }
                                catch (InvalidCastException)
                                {
                                    // Maps response names to codes: Unknown 0, Organizer 1,
                                    // Tentative 2, Accept 3, Decline 4 and NoResponseReceived 5.
                                    // Any other string also gives 0.
                                    switch ((string)responseType)
                                    {
                                        case "Unknown":
                                            return 0;

                                        case "Organizer":
                                            return 1;

                                        case "Tentative":
                                            return 2;

                                        case "Accept":
                                            return 3;

                                        case "Decline":
                                            return 4;

                                        case "NoResponseReceived":
                                            return 5;

                                        default:
                                            return 0;
                                    }
                                }

                            case "ApptColor":
                            case "ReplyTime":
                            case "SkypeTeamsMeetingUrl":
                            case "MeetingStatus":
                            case "SendAsICal":
                                // These appointment names have no typed reading here and are
                                // passed to getValue.
                                return this.getValue(fieldProperties);

                            case "ExceptionReplaceTime":

                                // Uses the same fallback to Start in UTC as AppointmentIdentifier,
                                // so the stored replace time agrees with the time inside the
                                // identifier.
                                var dateNeeded = this.getValue(fieldProperties);
                                if (dateNeeded == null) dateNeeded = ((Appointment)this.item).Start.ToUniversalTime();
                                return dateNeeded;

                            #endregion ExchangeWebServicesAPI
                        }
                        break;

                    #endregion olAppointmentItem

                    #region olTaskItem

                    // Task cases read through a (Task) cast. A name missing here breaks to
                    // DefaultValue.
                    case (int)OutlookItemType.olTaskItem:

                        switch (propertyName)
                        {
                            #region ExchangeWebServicesAPI

                            case "ActualWork":
                                return ((Task)this.item).ActualWork;

                            case "Complete":
                                return ((Task)this.item).IsComplete;

                            case "ContactNames":
                                // Returns the Contacts collection object itself. The journal case
                                // of the same name flattens its value to a string instead.
                                return ((Task)this.item).Contacts;

                            case "DateCompleted":
                                return ((Task)this.item).CompleteDate;

                            case "DelegationState":
                                // The delegation state is returned as the boxed enum, not
                                // converted to a number.
                                return ((Task)this.item).DelegationState;

                            case "Delegator":
                                return ((Task)this.item).Delegator;

                            case "DueDate":
                                // UseAlternativeTaskStartAndDueDateProps switches both DueDate and
                                // StartDate from the typed Task properties to getValue. The two
                                // dates therefore always come from the same kind of source.
                                if (this.profile.SyncProperties.UseAlternativeTaskStartAndDueDateProps)
                                {
                                    return this.getValue(fieldProperties);
                                }
                                else
                                {
                                    return ((Task)this.item).DueDate;
                                }
                            case "IsRecurring":
                                return ((Task)this.item).IsRecurring;

                            case "Owner":
                                return ((Task)this.item).Owner;

                            case "PercentComplete":
                                return ((Task)this.item).PercentComplete;

                            case "StartDate":
                                if (this.profile.SyncProperties.UseAlternativeTaskStartAndDueDateProps)
                                {
                                    return this.getValue(fieldProperties);
                                }
                                else
                                {
                                    return ((Task)this.item).StartDate;
                                }
                            case "Status":
                                return ((Task)this.item).Status;

                            case "TeamTask":
                                return ((Task)this.item).IsTeamTask;

                            case "TotalWork":
                                return ((Task)this.item).TotalWork;

                            case "Ownership":
                            // These task fields have no typed reading here and are handed to
                            // getValue.
                            case "Ordinal":
                            case "StatusOnCompletionRecipients":
                            case "StatusUpdateRecipients":
                                return this.getValue(fieldProperties);

                            #endregion ExchangeWebServicesAPI
                        }
                        break;

                    #endregion olTaskItem

                    #region olNote

                    // Every note field is read through getValue; other names break to
                    // DefaultValue.
                    case (int)OutlookItemType.olNoteItem:

                        switch (propertyName)
                        {
                            #region ExchangeWebServicesAPI

                            case "Color":
                            case "Height":
                            case "Left":
                            case "Top":
                            case "Width":
                                return this.getValue(fieldProperties);

                            #endregion ExchangeWebServicesAPI
                        }
                        break;

                    #endregion olNote

                    #region olJournalItem

                    case (int)OutlookItemType.olJournalItem:

                        switch (propertyName)
                        {
                            #region ExchangeWebServicesAPI

                            case "ContactNames":
                                // The as-cast yields null for anything but a string array, and
                                // null is then returned rather than DefaultValue. A real array is
                                // joined with semicolons.
                                var contactNames = this.getValue(fieldProperties) as string[];
                                if (contactNames != null) return contactNames.ToSemicolonSeparatedString();
                                return null;

                            // The remaining journal fields, including its own Start, End and
                            // Duration, come from getValue. They skip the time zone and all-day
                            // handling used by appointments.
                            case "DocPosted":
                            case "DocRouted":
                            case "DocPrinted":
                            case "DocSaved":
                            case "Duration":
                            case "End":
                            case "Start":
                            case "Type":
                                return this.getValue(fieldProperties);

                            #endregion ExchangeWebServicesAPI
                        }
                        break;

                    #endregion olJournalItem

                    #region default

                    // The general switch serves every item type without its own section, so
                    // message-specific cases check or cast the item's class themselves.
                    default:

                        switch (propertyName)
                        {
                            #region ExchangeWebServicesAPI

                            #region AbsoluteUri

                            case "InternetMessageId":
                                // The as-cast makes these return null for items that are not
                                // EmailMessage instead of throwing.
                                return (this.item as EmailMessage)?.InternetMessageId;

                            case "References":
                                return (this.item as EmailMessage)?.References;

                            case "InReplyTo":
                                return this.item.InReplyTo;

                            case "HasAttachments":
                                return this.item.HasAttachments;

                            case "MimeContent":
                                // Content is the raw MIME bytes and CharacterSet its charset, both
                                // taken from the same MimeContent object.
                                return this.item.MimeContent.Content;

                            case "MimeContentCharacterSet":
                                return this.item.MimeContent.CharacterSet;

                            #endregion AbsoluteUri

                            #region Unassigned

                            case "BodyRtfPlain":
                                // Only converts when htmlBodyAssigned is set. The HTML is read
                                // from the separate itemHtml instance, not from item.
                                if (this.htmlBodyAssigned)
                                {
                                    using (RichEditConverter converter = new RichEditConverter())
                                    {
                                        // TryConvertText turns HTML into RTF and reports success
                                        // as a bool; on failure the case breaks to DefaultValue.
                                        // The using block disposes the converter on every path,
                                        // including the early return.
                                        if (converter.TryConvertText(itemHtml.Body.Text, out var rtfText, DataFormat.Html, DataFormat.Rtf))
                                        {
                                            return rtfText;
                                        }
                                    }
                                }
                                break;

                            case "LinkId":

                                byte[] entryId;
                                // The binary extended property is read from the common property
                                // set. TryGetProperty returns false when it is absent, and the
                                // case then breaks to DefaultValue.
                                if (this.item.TryGetProperty(new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x8585, MapiPropertyType.Binary), out entryId))
                                {
                                    // BitConverter reads a 32-bit count at offset 44 in the
                                    // machine's byte order, and that many bytes from offset 48 are
                                    // copied out. A count of 16 copies bytes 48 through 63.
                                    int entryIdLength = BitConverter.ToInt32(entryId, 44); // dlzka
                                    byte[] linkedEntryId = new byte[entryIdLength];
                                    Array.Copy(entryId, 48, linkedEntryId, 0, entryIdLength); // obsah

                                    var entryIdText = ByteArrayToHexString(linkedEntryId);

                                    // The copied bytes, as hex text, are resolved to a link id
                                    // through the profile's ContactLinkSettings.
                                    return this.profile.ContactLinkSettings.GetLinkIdFromEntryId(entryIdText);
                                }

                                break;

                            case "ToRecipientEmailAddress":
                                // Returns only the first To recipient's address. An empty list or
                                // an item that is not a message breaks to DefaultValue.
                                if (this.item is EmailMessage)
                                {
                                    var addresses = ((EmailMessage)this.item).ToRecipients;
                                    if (addresses != null && addresses.Count > 0) return addresses[0].Address;
                                }
                                break;

                            case "ToEmailAddresses":
                                // Joins every To address by appending a semicolon after each one
                                // and trimming the last, so recipients A and B give "A;B". A null
                                // or empty list returns null, while an item that is not a message
                                // breaks to DefaultValue.
                                if (this.item is EmailMessage)
                                {
                                    var addresses = ((EmailMessage)this.item).ToRecipients;
                                    string value = null;
                                    if (addresses != null && addresses.Count > 0)
                                    {
                                        foreach (var emailAddress in addresses)
                                        {
                                            value += emailAddress.Address + ";";
                                        }
                                        if (value.EndsWith(";")) value = value.Substring(0, value.Length - 1);
                                    }
                                    return value;
                                }

                                break;

                            case "CcEmailAddresses":
                                // Joins the Cc addresses the same way as ToEmailAddresses, with
                                // the same null and non-message outcomes.
                                if (this.item is EmailMessage)
                                {
                                    var addresses = ((EmailMessage)this.item).CcRecipients;
                                    string value = null;
                                    if (addresses != null && addresses.Count > 0)
                                    {
                                        foreach (var emailAddress in addresses)
                                        {
                                            value += emailAddress.Address + ";";
                                        }
                                        if (value.EndsWith(";")) value = value.Substring(0, value.Length - 1);
                                    }
                                    return value;
                                }

                                break;

                            case "BccEmailAddresses":
                                // Joins the Bcc addresses the same way as ToEmailAddresses, with
                                // the same null and non-message outcomes.
                                if (this.item is EmailMessage)
                                {
                                    var addresses = ((EmailMessage)this.item).BccRecipients;
                                    string value = null;
                                    if (addresses != null && addresses.Count > 0)
                                    {
                                        foreach (var emailAddress in addresses)
                                        {
                                            value += emailAddress.Address + ";";
                                        }
                                        if (value.EndsWith(";")) value = value.Substring(0, value.Length - 1);
                                    }
                                    return value;
                                }
                                break;

                            case "Body":
                                // Body text is hidden by NoSubjectLocationAndBodyText and
                                // NoBodyText at all times. Their OnPrivate variants hide it only
                                // when the item's Sensitivity is Private.
                                if (this.profile.EwsFolder.AppointmentPrivacyResolved == AppointmentPrivacyType.NoSubjectLocationAndBodyText ||
                                    this.profile.EwsFolder.AppointmentPrivacyResolved == AppointmentPrivacyType.NoBodyText ||
                                    ((this.profile.EwsFolder.AppointmentPrivacyResolved == AppointmentPrivacyType.NoSubjectLocationAndBodyTextOnPrivate ||
                                    this.profile.EwsFolder.AppointmentPrivacyResolved == AppointmentPrivacyType.NoBodyTextOnPrivate)
                                    && this.item.Sensitivity == Sensitivity.Private))
                                {
                                    // Only for Appointment
                                    if (this.profile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
                                    {
                                        return this.profile.EwsFolder.AlternativeAppointmentBody;
                                    }
                                }
                                // If no alternative body was returned, getTextFromSmime is tried
                                // first with false and its text wins when it reports success.
                                // Otherwise the item's plain Body text is used, or null when Body
                                // is missing.
                                if (this.getTextFromSmime(false, out string text))
                                {
                                    return text;
                                }
                                else
                                {
                                    return this.item.Body?.Text;
                                }
                            case "HTMLBody":
                                // HTML is produced only when htmlBodyAssigned is set; otherwise
                                // the case breaks to DefaultValue. The privacy test is the same as
                                // in the Body case.
                                if (this.htmlBodyAssigned)
                                {
                                    if (this.profile.EwsFolder.AppointmentPrivacyResolved == AppointmentPrivacyType.NoSubjectLocationAndBodyText ||
                                        this.profile.EwsFolder.AppointmentPrivacyResolved == AppointmentPrivacyType.NoBodyText ||
                                        ((this.profile.EwsFolder.AppointmentPrivacyResolved == AppointmentPrivacyType.NoSubjectLocationAndBodyTextOnPrivate ||
                                        this.profile.EwsFolder.AppointmentPrivacyResolved == AppointmentPrivacyType.NoBodyTextOnPrivate)
                                        && this.item.Sensitivity == Sensitivity.Private))
                                    {
                                        // Only for Appointment
                                        if (this.profile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
                                        {
                                            return this.profile.EwsFolder.AlternativeAppointmentBody;
                                        }
                                    }


                                    // getTextFromSmime is asked for HTML (true), with itemHtml's
                                    // body as the fallback. Whichever HTML is chosen passes
                                    // through getHtmlBodyWithoutAttachments before it is returned.
                                    if (this.getTextFromSmime(true, out string htmlText))
                                    {
                                        return this.getHtmlBodyWithoutAttachments(htmlText);
                                    }
                                    else
                                    {
                                        return this.getHtmlBodyWithoutAttachments(itemHtml?.Body?.Text);
                                    }
                                }
                                break;

                            case "RTFBodyCompressed":
                                object rtf;
                                // The && order queries itemRtf only after rtfBodyAssigned is true.
                                // The binary property is returned as it is, and its absence breaks
                                // to DefaultValue.
                                if (this.rtfBodyAssigned && this.itemRtf.TryGetProperty(new ExtendedPropertyDefinition(0x1009, MapiPropertyType.Binary), out rtf))
                                {
                                    return rtf;
                                }
                                break;

                            case "Categories":
                            case "Categories2":
                                // Categories and Categories2 give the same semicolon-joined list,
                                // and null categories give null.
                                return this.item.Categories?.ToSemicolonSeparatedString();

                            case "CategoriesXml":
                                // The XML form uses AttendeesXmlRoot as the root and "category" as
                                // the name of each element.
                                return this.item.Categories?.ToXml(AttendeesXmlRoot, "category");

                            case "CC":
                                return this.item.DisplayCc;

                            case "CreationTime":
                                return this.item.DateTimeCreated;

                            case "Importance":
                                // Importance is cast to its numeric value, while Sensitivity and
                                // BusyStatus return the enum itself.
                                return (int)this.item.Importance;

                            case "MessageClass":
                                return this.item.ItemClass;

                            case "ReminderSet":
                                return this.item.IsReminderSet;

                            case "ReminderTime":
                                // When StartTimeZone is mapped, the reminder time is converted
                                // from the connector's zone into the StartTimeZone of the item,
                                // read through an Appointment cast, which keeps it in line with
                                // Start. Otherwise ReminderDueBy is returned unchanged.
                                if (this.profile.IsFieldAssigned("StartTimeZone"))
                                {
                                    return TimeZoneInfo.ConvertTime(this.item.ReminderDueBy, this.connector.TimeZone, ((Appointment)this.item).StartTimeZone);
                                }
                                else
                                {
                                    return this.item.ReminderDueBy;
                                }
                            case "Sensitivity":
                                return this.item.Sensitivity;

                            case "Size":
                                return this.item.Size;

                            case "Subject":
                                // Only the two modes that hide the subject apply here. NoBodyText
                                // and NoBodyTextOnPrivate leave the subject visible.
                                if ((this.profile.EwsFolder.AppointmentPrivacyResolved == AppointmentPrivacyType.NoSubjectLocationAndBodyText) ||
                                    (this.profile.EwsFolder.AppointmentPrivacyResolved == AppointmentPrivacyType.NoSubjectLocationAndBodyTextOnPrivate && this.item.Sensitivity == Sensitivity.Private))
                                {
                                    // Only for Appointment
                                    if (this.profile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
                                    {
                                        return this.profile.EwsFolder.AlternativeAppointmentSubject;
                                    }
                                }
                                return this.item.Subject;

                            case "SubjectLeft":
                                // Splits the subject at the first " | ". For "Alpha | Beta",
                                // SubjectLeft is "Alpha" and SubjectRight is "Beta". Without the
                                // separator, Left is the whole subject and Right is an empty
                                // string; a null subject gives null for both.
                                if (this.item.Subject == null) return null;
                                int posA = this.item.Subject.IndexOf(" | ");
                                // A separator at position 0 does not count, because posA must be
                                // greater than zero. So " | X" gives the whole subject here and an
                                // empty SubjectRight.
                                if (posA > 0)
                                {
                                    return this.item.Subject.Substring(0, posA);
                                }
                                else
                                {
                                    return this.item.Subject;
                                }

                            case "SubjectRight":
                                if (this.item.Subject == null) return null;
                                int posB = this.item.Subject.IndexOf(" | ");
                                if (posB > 0)
                                {
                                    // posB + 3 skips the three separator characters: space, bar
                                    // and space.
                                    return this.item.Subject.Substring(posB + 3);
                                }
                                else
                                {
                                    return string.Empty;
                                }

                            case "SubjectClone1":
                                // Returns the raw subject without the privacy replacement that
                                // Subject applies.
                                return this.item.Subject;

                            case "Submitted":
                                return this.item.IsSubmitted;

                            case "To":
                                return this.item.DisplayTo;

                            case "UnRead":
                                // UnRead is the negation of IsRead and is read only for
                                // EmailMessage and PostItem. Every other item type reports false.
                                if (this.item is EmailMessage)
                                {
                                    return !Convert.ToBoolean(((EmailMessage)this.item).IsRead);
                                }
                                else if (this.item is PostItem)
                                {
                                    return !Convert.ToBoolean(((PostItem)this.item).IsRead);
                                }
                                else
                                {
                                   return false;
                                }
                            case "ConversationIndex":
                            case "ReceivedByEntryID":
                            case "SenderEntryID":
                            case "EntryID":
                            case "ReceivedOnBehalfOfEntryID":
                            case "SentOnBehalfOfEntryID":
                                // BitConverter.ToString writes uppercase hex pairs joined by
                                // dashes, and the dashes are removed, so bytes 0x0A 0x1B give
                                // "0A1B". A value that is not a byte array breaks to DefaultValue.
                                var binaryValue = this.getValue(fieldProperties) as byte[];
                                if (binaryValue != null)
                                    return BitConverter.ToString(binaryValue).Replace("-", string.Empty);
                                break;

                            case "Companies":
                                // A string array is joined with semicolons. Any other value breaks
                                // to DefaultValue.
                                var companies = this.getValue(fieldProperties) as string[];
                                if (companies != null)
                                    return companies.ToSemicolonSeparatedString();
                                break;

                            case "SenderEmailAddress":
                                if (this.item is EmailMessage)
                                {
                                    // The Sender* fields read Sender, while the SentOnBehalfOf*
                                    // fields below read From. Each one returns Address,
                                    // RoutingType or Name, and breaks to DefaultValue when the
                                    // item is not a message or the mailbox is null.
                                    var from = ((EmailMessage)this.item).Sender;
                                    if (from != null)
                                        return from.Address;
                                }
                                break;

                            case "SenderEmailType":
                                if (this.item is EmailMessage)
                                {
                                    var from = ((EmailMessage)this.item).Sender;
                                    if (from != null)
                                        return from.RoutingType;
                                }
                                break;

                            case "SenderName":
                                if (this.item is EmailMessage)
                                {
                                    var from = ((EmailMessage)this.item).Sender;
                                    if (from != null)
                                        return from.Name;
                                }
                                break;

                            case "SentOnBehalfOfEmailAddress":
                                if (this.item is EmailMessage)
                                {
                                    var from = ((EmailMessage)this.item).From;
                                    if (from != null)
                                        return from.Address;
                                }
                                break;

                            case "SentOnBehalfOfEmailType":
                                if (this.item is EmailMessage)
                                {
                                    var from = ((EmailMessage)this.item).From;
                                    if (from != null)
                                        return from.RoutingType;
                                }
                                break;

                            case "SentOnBehalfOfName":
                                if (this.item is EmailMessage)
                                {
                                    var from = ((EmailMessage)this.item).From;
                                    if (from != null)
                                        return from.Name;
                                }
                                break;

                            case "Sent":
                                // Sent and Submitted both report IsSubmitted, so they always
                                // agree.
                                return this.item.IsSubmitted;

                            case "SentOn":
                                return this.item.DateTimeSent;

                            case "UniqueId":
                                // Returns the UniqueId string of the item's EWS Id.
                                return this.item.Id.UniqueId;

                            case "ConversationTopic":
                            case "DeleteAfterSubmit":
                            case "ReminderPlaySound":
                            case "ReminderSoundFile":
                            case "SenderSmtpAddress":
                            case "BodyFormat":
                            case "ExpiryTime":
                            case "FlagStatus":
                            case "FlagDueBy":
                            case "ReceivedByName":
                            case "FlagRequest":
                            case "DisplayName":
                            case "ReminderOverrideDefault":
                            case "ReceivedTime":
                            case "InternetCodepage":
                            case "LastModifierName":
                            case "FlagIcon":
                            case "AutoForwarded":
                            case "HidePaperClip":
                            case "Mileage":
                            case "NoAging":
                            case "AlternateRecipientAllowed":
                            case "BillingInformation":
                            case "BCC":
                            case "DeferredDeliveryTime":
                            case "LastModificationTime":
                            case "ReadReceiptRequested":
                            case "OriginatorDeliveryReportRequested":
                            case "ReceivedOnBehalfOfName":
                            case "RecipientReassignmentProhibited":
                            case "ReplyRecipientNames":

                                // This list of general fields has no typed reading here and is
                                // handed to getValue.
                                return this.getValue(fieldProperties);

                                #endregion Unassigned

                                #endregion ExchangeWebServicesAPI
                        }
                        break;

                        #endregion default
                }
            }
            catch (ServiceObjectPropertyException)
            {
                // A property that was not loaded into the item surfaces as
                // ServiceObjectPropertyException. It gets the field's DefaultValue, the same as an
                // unknown name.
                return fieldProperties.DefaultValue;
            }
            // Reached by every case that breaks, every unmatched name in any item type switch, and
            // every item type switch that finds no match.
            return fieldProperties.DefaultValue;
        }

        #endregion GetValue
    }
}
