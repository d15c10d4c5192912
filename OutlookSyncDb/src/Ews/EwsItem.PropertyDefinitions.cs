/*
 * Translates one synced Outlook field, described by an OutlookFieldProperties value, into the
 * Exchange Web Services property definition used to read or write that field on an item.
 * GetPropertyDefinition first turns the field's declared data type into a MapiPropertyType, then
 * switches on the item kind and then on the field name. A name with a built-in schema member
 * returns that member. Other names build a new ExtendedPropertyDefinition, either from a bare
 * property tag or from an id or name inside a property set. Any combination that is not matched
 * ends in an ArgumentOutOfRangeException.
 */
using System;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using Resources=OutlookSyncDb.Properties.Resources;

#pragma warning disable 612

// ReSharper disable once RedundantArgumentName
// ReSharper disable once ConvertPropertyToLambdaExpression
namespace OutlookSyncDb.Ews
{
	public partial class EwsItem: IOutlookItem, IOutlookErrorItem
	{
		/// <summary>
		/// Returns the definition for fieldProperties, chosen by its ItemType and then its
		/// FieldName. Name matching uses exact, case-sensitive string case labels, and lookups are
		/// made per item kind, so a name listed only for mail throws when it is asked for on a
		/// contact. For example, a Date field named "ReceivedTime" on a mail item sets mapiDataType
		/// to SystemTime and returns a tag-based definition of that type, while "Subject" returns
		/// ItemSchema.Subject and its DataType is never used. Profile settings are read only for
		/// the two task date fields.
		/// </summary>
		PropertyDefinitionBase GetPropertyDefinition(OutlookFieldProperties fieldProperties)
		{
			// Every branch of the next switch assigns this, so it is definitely assigned. Only the
			// extended-property cases read it, and some of those pass a fixed type instead.
			MapiPropertyType mapiDataType;

			// Maps the field's declared type to the MAPI type used for extended properties.
			// Integer and Long both become MapiPropertyType.Integer, and Decimal becomes Currency
			// rather than a floating type.
			switch (fieldProperties.DataType)
			{
			case OutlookFieldType.Integer:
				mapiDataType=MapiPropertyType.Integer;
				break;
			case OutlookFieldType.Decimal:
				mapiDataType=MapiPropertyType.Currency;
				break;
			case OutlookFieldType.Boolean:
				mapiDataType=MapiPropertyType.Boolean;
				break;
			case OutlookFieldType.String:
				mapiDataType=MapiPropertyType.String;
				break;
			case OutlookFieldType.Date:
				mapiDataType=MapiPropertyType.SystemTime;
				break;
			case OutlookFieldType.Double:
				mapiDataType=MapiPropertyType.Double; // double precision float
				break;
			case OutlookFieldType.Long:
				mapiDataType=MapiPropertyType.Integer; // 32-bit integer
				break;
			case OutlookFieldType.Binary:
				mapiDataType=MapiPropertyType.Binary;
				break;
			default:
				// An unlisted data type leaves Null. A field with such a type that reaches a case
				// using mapiDataType gets a Null-typed definition, and nothing fails at this
				// point.
				mapiDataType=MapiPropertyType.Null;
				break;
			}

			// ItemType is cast to OutlookItemType. A value matching none of the six kinds below
			// skips every case and reaches the throw at the end. Inside each kind, an unlisted
			// field name breaks out of the inner switch and hits the same throw, and so does a
			// null FieldName, because it matches no case label.
			switch ((OutlookItemType)fieldProperties.ItemType)
			{
			// Mail fields. Several names collapse onto one schema member: the three body variants
			// onto ItemSchema.Body, MimeContent and its character set onto ItemSchema.MimeContent,
			// and the four subject variants onto ItemSchema.Subject.
			case OutlookItemType.olMailItem:
				switch (fieldProperties.FieldName)
				{
				// https://msdn.microsoft.com/en-us/library/office/aa493236(v=exchg.150).aspx
				case "InternetMessageId":
					return EmailMessageSchema.InternetMessageId;

				case "References":
					return EmailMessageSchema.References;

				case "InReplyTo":
					return ItemSchema.InReplyTo;

				case "HasAttachments":
					return ItemSchema.HasAttachments;

				case "MimeContent":
				case "MimeContentCharacterSet":
					return ItemSchema.MimeContent;

				case "ToEmailAddresses":
					return EmailMessageSchema.ToRecipients;

				case "CcEmailAddresses":
					return EmailMessageSchema.CcRecipients;

				case "BccEmailAddresses":
					return EmailMessageSchema.BccRecipients;

				// ToRecipientEmailAddress returns the same ToRecipients definition as
				// ToEmailAddresses, so both address one recipient collection.
				case "ToRecipientEmailAddress":
					return EmailMessageSchema.ToRecipients;

				case "BodyRtfPlain":
				case "HTMLBody":
				case "Body":
					return ItemSchema.Body;

				// this is odd, plus the Outlook 2010 OM documentation doesn't even list this field, while the C# code treats it as writable
				case "Categories":
					return ItemSchema.Categories;

				// Outlook Add-in OM
				// The Categories property of an MailItem is a delimited list that corresponds to the pidNameKeywords custom MAPI property. 
				//This depends on the custom property begin the same for each individual item. Otherwise you will get an array returned. 
				//When setting the the delimiter is the first character of the string returned by:
				//
				//  Application.Session.GetCategories(ltStringDelimeters) 

				// Exchange Server OM
				// Categories object is an optional proptype_Array_String property used in a DAV PROPFIND query on items to return the PR_CATEGORIES. 
				//The contents of the Categories element are zero or more category elements. If no category element is present, then no categories are mapped 
				//to the item. A category element is an optionalproptype_string property into which WebDAV clients can encode mapped category names or IDs.
				case "Categories2":
					// Categories, Categories2, CategoriesXml and MainCategory all resolve to
					// ItemSchema.Categories, so the returned definition alone cannot tell these
					// four fields apart.
					return ItemSchema.Categories;

				case "CategoriesXml":
					return ItemSchema.Categories;

				case "MainCategory":
					return ItemSchema.Categories;
				
				case "CC":
					return ItemSchema.DisplayCc;
				
				// Not writable in OOM or MFCOM
				case "CreationTime":
					return ItemSchema.DateTimeCreated;

				case "Importance":
					return ItemSchema.Importance;

				case "MessageClass":
					return ItemSchema.ItemClass;

				case "ReminderSet":
					return ItemSchema.IsReminderSet;

				case "ReminderTime":
					return ItemSchema.ReminderDueBy;

				case "Sensitivity":
					return ItemSchema.Sensitivity;

				// Not writable in OOM or MFCOM
				case "Size":
					return ItemSchema.Size;

				case "SubjectLeft":
				case "SubjectRight":
				case "SubjectClone1":
				case "Subject":
					return ItemSchema.Subject;
				
				case "Submitted":
					return ItemSchema.IsSubmitted;

				case "To":
					return ItemSchema.DisplayTo;

				case "LinkId":
					// From here on, most mail fields are built as ExtendedPropertyDefinition
					// objects. The two-argument form addresses a property by tag, and the
					// three-argument form with DefaultExtendedPropertySet.Common addresses a named
					// property by id within that set. A new instance is created on every call.
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x8586, mapiDataType);

				case "AlternateRecipientAllowed":
					return new ExtendedPropertyDefinition(0x0002, mapiDataType);

				case "AutoForwarded":
					return new ExtendedPropertyDefinition(0x0005, mapiDataType);

				case "BCC":
					return new ExtendedPropertyDefinition(0x0E02, mapiDataType);

				case "BillingInformation":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x8535, mapiDataType);

				case "Companies":
					// Companies is typed StringArray regardless of the field's DataType.
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x8539, MapiPropertyType.StringArray);

				case "ConversationIndex":
					// ConversationIndex and the four entry-id fields further down fix the type to
					// Binary, whatever DataType says. Those four are ReceivedByEntryID,
					// ReceivedOnBehalfOfEntryID, SenderEntryID and SentOnBehalfOfEntryID.
					return new ExtendedPropertyDefinition(0x0071, MapiPropertyType.Binary);

				case "ConversationTopic":
					return new ExtendedPropertyDefinition(0x0070, mapiDataType);

				case "DeferredDeliveryTime":
					return new ExtendedPropertyDefinition(0x000F, mapiDataType);

				case "DeleteAfterSubmit":
					return new ExtendedPropertyDefinition(0x0E01, mapiDataType);

				case "EntryID":
					// Returns EntryIDPropertyDefinition, a member of this class, instead of
					// constructing a definition here.
					return EntryIDPropertyDefinition;

				case "ExpiryTime":
					return new ExtendedPropertyDefinition(0x0015, mapiDataType);

				case "FlagDueBy":
					// Uses the same Task-set named id, 33029, that the task DueDate case chooses
					// when the alternative task date setting is on.
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Task, 33029, mapiDataType);

				case "FlagIcon":
					return new ExtendedPropertyDefinition(0x1095, mapiDataType);

				case "FlagRequest":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x8530, mapiDataType);

				case "FlagStatus":
					return new ExtendedPropertyDefinition(0x1090, mapiDataType);

				case "HidePaperClip":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x8514, mapiDataType);

				case "InternetCodepage":
					return new ExtendedPropertyDefinition(0x3FDE, mapiDataType);

				case "LastModificationTime":
					return new ExtendedPropertyDefinition(0x3008, mapiDataType);

				case "LastModifierName":
					return new ExtendedPropertyDefinition(0x3FFA, mapiDataType);

				case "Mileage":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x8534, mapiDataType);

				case "NoAging":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x850E, mapiDataType);

				case "OriginatorDeliveryReportRequested":
					return new ExtendedPropertyDefinition(0x0023, mapiDataType);

				case "ReadReceiptRequested":
					return new ExtendedPropertyDefinition(0x0029, mapiDataType);

				case "ReceivedByEntryID":
					return new ExtendedPropertyDefinition(0x003F, MapiPropertyType.Binary);

				case "ReceivedByName":
					return new ExtendedPropertyDefinition(0x0040, mapiDataType);

				case "ReceivedTime":
					return new ExtendedPropertyDefinition(0x0E06, mapiDataType);

				case "ReceivedOnBehalfOfEntryID":
					return new ExtendedPropertyDefinition(0x0043, MapiPropertyType.Binary);

				case "ReceivedOnBehalfOfName":
					return new ExtendedPropertyDefinition(0x0044, mapiDataType);

				case "RecipientReassignmentProhibited":
					return new ExtendedPropertyDefinition(0x002B, mapiDataType);

				case "ReminderOverrideDefault":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x851C, mapiDataType);

				case "ReminderPlaySound":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x851E, mapiDataType);

				case "ReminderSoundFile":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x851F, mapiDataType);

				case "ReplyRecipientNames":
					return new ExtendedPropertyDefinition(0x0050, mapiDataType);

				case "RTFBodyCompressed":
					return new ExtendedPropertyDefinition(0x1009, mapiDataType);

				case "SenderName":
				case "SenderEmailAddress":
				case "SenderEmailType":
					// The three sender names share EmailMessageSchema.Sender. The definition alone
					// cannot separate name, address and type, so that distinction has to be made
					// on the value.
					return EmailMessageSchema.Sender;

				case "SenderEntryID":
					return new ExtendedPropertyDefinition(0x0C19, MapiPropertyType.Binary);

				case "Sent":
					// Sent returns the same ItemSchema.IsSubmitted definition as Submitted above.
					return ItemSchema.IsSubmitted;

				case "SentOn":
					return ItemSchema.DateTimeSent;

				case "SentOnBehalfOfEmailType":
				case "SentOnBehalfOfName":
				case "SentOnBehalfOfEmailAddress":
					// As with the sender group, the three on-behalf-of names share
					// EmailMessageSchema.From and differ only in what is taken from its value.
					return EmailMessageSchema.From;

				case "SentOnBehalfOfEntryID":
					return new ExtendedPropertyDefinition(0x0041, MapiPropertyType.Binary);

				case "UnRead":
					return EmailMessageSchema.IsRead;

				case "SenderSmtpAddress":
					return new ExtendedPropertyDefinition(0x5D01, mapiDataType);

				case "DisplayName":
					return new ExtendedPropertyDefinition(0x3001, mapiDataType);

				case "UniqueId":
					// UniqueId returns the EWS item identifier, ItemSchema.Id, rather than a MAPI
					// tag.
					return ItemSchema.Id;
				} break;

			// Appointment fields. RecurrenceType and CxriFlag both return
			// AppointmentSchema.AppointmentType, and all the recurrence-related names return
			// AppointmentSchema.Recurrence.
			case OutlookItemType.olAppointmentItem:
				switch (fieldProperties.FieldName)
				{
				case "MyResponseType":
					return AppointmentSchema.MyResponseType;

				case "HTMLBodyAttendees":
					return ItemSchema.Body;

				case "RecurrenceType":
					return AppointmentSchema.AppointmentType;

				case "CxriRecurrence":
				case "DevExpressXmlRecurrenceInfo":
				case "CxriCount":
				case "CxriStart":
				case "CxriDayNumber":
				case "CxriOccurDays":
				case "CxriDayType":
				case "CxriFinish":
				case "CxriIsRecurrence":
				case "CxriPeriodicity":
				case "CxriUnr":
				case "RRule":
					// Twelve names share this single Recurrence definition, so reading any one of
					// them fetches the whole recurrence pattern of the appointment.
					return AppointmentSchema.Recurrence;

				case "CxriFlag":
					return AppointmentSchema.AppointmentType;

				case "AllDayEvent":
					return AppointmentSchema.IsAllDayEvent;

				case "BusyStatus":
					return AppointmentSchema.LegacyFreeBusyStatus;

				case "Duration":
				case "DurationHHmm":
					// Duration and DurationHHmm receive the identical AppointmentSchema.Duration
					// definition.
					return AppointmentSchema.Duration;

				case "End":
					return AppointmentSchema.End;

				case "EndTimeZone":
					return AppointmentSchema.EndTimeZone;

				case "IsOnlineMeeting":
					return AppointmentSchema.IsOnlineMeeting;

				case "IsRecurring":
					return AppointmentSchema.IsRecurring;

				case "Location":
					return AppointmentSchema.Location;

				case "SkypeTeamsMeetingUrl":
					// A named string property in the PublicStrings set, addressed by name rather
					// than by numeric id. Its type is String whatever DataType says.
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.PublicStrings, "SkypeTeamsMeetingUrl", MapiPropertyType.String);

				case "MeetingWorkspaceURL":
					return AppointmentSchema.MeetingWorkspaceUrl;

				case "ReminderMinutesBeforeStart":
					return ItemSchema.ReminderMinutesBeforeStart;

				case "ResponseRequested":
					return AppointmentSchema.IsResponseRequested;

				case "Start":
					return AppointmentSchema.Start;

				case "StartTimeZone":
					return AppointmentSchema.StartTimeZone;

				case "OrganizerEmail":
				case "Organizer":
					return AppointmentSchema.Organizer;

				case "OptionalAttendees":
				case "OptionalAttendeesXml":
				case "OptionalAttendeesEmail":
					// Each attendee group maps its plain, Xml and Email names to one schema
					// collection property. The required and resource groups below follow the same
					// pattern.
					return AppointmentSchema.OptionalAttendees;

				case "RequiredAttendees":
				case "RequiredAttendeesXml":
				case "RequiredAttendeesEmail":
					return AppointmentSchema.RequiredAttendees;

				case "ResourcesEmail":
				case "Resources":
				case "ResourcesXml":
					return AppointmentSchema.Resources;

				case "ApptColor":
					// Appointment-set named properties are written with decimal ids such as 33300.
					// The constructor takes a plain int, so the notation has no effect on the
					// result.
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Appointment, 33300, mapiDataType);

				case "GlobalAppointmentID":
				case "AppointmentIdentifier2":
				case "AppointmentIdentifier":
					// The three identifier names share GlobalAppointmentIdPropertyDefinition, a
					// member of this class.
					return GlobalAppointmentIdPropertyDefinition;

				case "MeetingStatus":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Appointment, 33303, mapiDataType);

				case "ReplyTime":
					return new ExtendedPropertyDefinition(0x0030, mapiDataType);

				case "ExceptionReplaceTime":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Appointment, 33320, mapiDataType);

				case "ResponseStatus":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Appointment, 33304, mapiDataType);

				case "SendAsICal":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Appointment, 33280, mapiDataType);
				} break;

			// Contact fields: built-in ContactSchema members first, then the phone, e-mail and
			// address groups, then extended properties addressed by tag or by named id in the
			// Address set.
			case OutlookItemType.olContactItem:
				switch (fieldProperties.FieldName)
				{
				case "Anniversary":
					return ContactSchema.WeddingAnniversary;

				case "AssistantName":
					return ContactSchema.AssistantName;

				case "Birthday":
					return ContactSchema.Birthday;

				case "BusinessHomePage":
					// BusinessHomePage and WebPage are built from the same tag and are both typed
					// String, so they address one stored property.
					return new ExtendedPropertyDefinition(0x3A51, MapiPropertyType.String);

				case "Children":
					return ContactSchema.Children;

				case "CompanyName":
					return ContactSchema.CompanyName;

				case "Department":
					return ContactSchema.Department;

				case "FileAs":
					return ContactSchema.FileAs;

				case "FileUnderId":
					return ContactSchema.FileAsMapping;

				case "FirstName":
					return ContactSchema.GivenName;

				case "FullName":
					return ContactSchema.CompleteName;

				case "HasPicture":
					return ContactSchema.HasPicture;

				case "Initials":
					return ContactSchema.Initials;
				
				case "JobTitle":
					return ContactSchema.JobTitle;

				case "LastName":
					return ContactSchema.Surname;

				case "MiddleName":
					return ContactSchema.MiddleName;
				
				case "NickName":
					return ContactSchema.NickName;

				case "OfficeLocation":
					return ContactSchema.OfficeLocation;

				case "Profession":
					return ContactSchema.Profession;

				case "Spouse":
					return ContactSchema.SpouseName;

				case "WebPage":
					return new ExtendedPropertyDefinition(0x3A51, MapiPropertyType.String);

				case "SelectedMailingAddress":
					return ContactSchema.PostalAddressIndex;

				case "ContactPicturePathEntry":
				case "ContactPicturePath":
					// Both picture path names use one PublicStrings named string property, and
					// RefId below uses another with its own name. Both are addressed by name
					// rather than by numeric id.
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.PublicStrings, "OutlookSyncDbContactPicturePath", MapiPropertyType.String);

				case "RefId":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.PublicStrings, "OutlookSyncDbRefId", MapiPropertyType.String);

				case "ContactPicture":
					// ContactPicture returns ContactSchema.HasPicture, the same definition as the
					// HasPicture field above.
					return ContactSchema.HasPicture;

				#region Phone Fields
				case "AssistantTelephoneNumber":
					return ContactSchema.AssistantPhone;

				case "Business2TelephoneNumber":
					return ContactSchema.BusinessPhone2;

				case "BusinessFaxNumber":
					return ContactSchema.BusinessFax;

				case "BusinessTelephoneNumber":
					return ContactSchema.BusinessPhone;
				
				case "CallbackTelephoneNumber":
					return ContactSchema.Callback;

				case "CarTelephoneNumber":
					return ContactSchema.CarPhone;

				case "CompanyMainTelephoneNumber":
					return ContactSchema.CompanyMainPhone;

				case "Home2TelephoneNumber":
					return ContactSchema.HomePhone2;

				case "HomeFaxNumber":
					return ContactSchema.HomeFax;
				
				case "HomeTelephoneNumber":
					return ContactSchema.HomePhone;

				case "ISDNNumber":
					return ContactSchema.Isdn;

				case "MobileTelephoneNumber":
					return ContactSchema.MobilePhone;

				case "OtherFaxNumber":
					return ContactSchema.OtherFax;

				case "OtherTelephoneNumber":
					return ContactSchema.OtherTelephone;

				case "PagerNumber":
					return ContactSchema.Pager;

				case "PrimaryTelephoneNumber":
					return ContactSchema.PrimaryPhone;

				case "RadioTelephoneNumber":
					return ContactSchema.RadioPhone;
				
				case "TelexNumber":
					return ContactSchema.Telex;

				case "TTYTDDTelephoneNumber":
					return ContactSchema.TtyTddPhone;
				#endregion

				case "Email1Address":
				case "Email1DisplayName":
				case "Email1AddressType":
					// For each of the three e-mail slots, the address, display name and address
					// type names all return that slot's EmailAddressN definition, so the
					// definition cannot tell them apart.
					return ContactSchema.EmailAddress1;

				case "Email2Address":
				case "Email2DisplayName":
				case "Email2AddressType":
					return ContactSchema.EmailAddress2;

				case "Email3Address":
				case "Email3DisplayName":
				case "Email3AddressType":
					return ContactSchema.EmailAddress3;

				#region Address Fields
				case "BusinessAddressCity":
					return ContactSchema.BusinessAddressCity;

				case "BusinessAddressCountry":
					return ContactSchema.BusinessAddressCountryOrRegion;

				case "BusinessAddressPostalCode":
					return ContactSchema.BusinessAddressPostalCode;

				case "BusinessAddressState":
					return ContactSchema.BusinessAddressState;

				case "BusinessAddressStreet":
					return ContactSchema.BusinessAddressStreet;
				
				case "HomeAddressCity":
					return ContactSchema.HomeAddressCity;

				case "HomeAddressCountry":
					return ContactSchema.HomeAddressCountryOrRegion;

				case "HomeAddressPostalCode":
					return ContactSchema.HomeAddressPostalCode;

				case "HomeAddressState":
					return ContactSchema.HomeAddressState;

				case "HomeAddressStreet":
					return ContactSchema.HomeAddressStreet;

				case "OtherAddressCity":
					return ContactSchema.OtherAddressCity;

				case "OtherAddressCountry":
					return ContactSchema.OtherAddressCountryOrRegion;

				case "OtherAddressPostalCode":
					return ContactSchema.OtherAddressPostalCode;

				case "OtherAddressState":
					return ContactSchema.OtherAddressState;

				case "OtherAddressStreet":
					return ContactSchema.OtherAddressStreet;

				case "BusinessAddress":
					// BusinessAddress and BusinessAddressPostOfficeBox are named ids in the
					// Address set, unlike the schema-backed address parts above.
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x801B, mapiDataType);

				case "BusinessAddressPostOfficeBox":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x804A, mapiDataType);
				#endregion

				case "FirstNameLastNameCompany":
					// FirstNameLastNameCompany returns ContactSchema.Surname, the same definition
					// as LastName.
					return ContactSchema.Surname;

				#region Custom Fields
				case "ComputerNetworkName":
					return new ExtendedPropertyDefinition(0x3A49, mapiDataType);

				case "ContactAccount":
					return new ExtendedPropertyDefinition(0x3A00, mapiDataType);

				case "CustomerID":
					return new ExtendedPropertyDefinition(0x3A4A, mapiDataType);

				case "FTPSite":
					return new ExtendedPropertyDefinition(0x3A4C, mapiDataType);

				case "Gender":
					// Gender is fixed to MapiPropertyType.Short, a 16-bit integer, regardless of
					// DataType.
					return new ExtendedPropertyDefinition(0x3A4D, MapiPropertyType.Short);

				case "GovernmentIDNumber":
					return new ExtendedPropertyDefinition(0x3A07, mapiDataType);

				case "Hobby":
					return new ExtendedPropertyDefinition(0x3A43, mapiDataType);

				case "HomeAddress":
					// HomeAddress is a named Address-set id, while HomeAddressPostOfficeBox next
					// to it is a bare tag. The two constructor forms mix freely within this group.
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x801A, mapiDataType);

				case "HomeAddressPostOfficeBox":
					return new ExtendedPropertyDefinition(0x3A5E, mapiDataType);

				case "IMAddress":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8062, mapiDataType);

				case "InternetFreeBusyAddress":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x80D8, mapiDataType);

				case "Journal":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8025, mapiDataType);

				case "Language":
					return new ExtendedPropertyDefinition(0x3A0C, mapiDataType);

				case "MailingAddress":
					return new ExtendedPropertyDefinition(0x3A15, mapiDataType);

				case "MailingAddressCity":
					return new ExtendedPropertyDefinition(0x3A27, mapiDataType);

				case "MailingAddressCountry":
					return new ExtendedPropertyDefinition(0x3A26, mapiDataType);

				case "MailingAddressPostalCode":
					return new ExtendedPropertyDefinition(0x3A2A, mapiDataType);

				case "MailingAddressPostOfficeBox":
					return new ExtendedPropertyDefinition(0x3A2B, mapiDataType);

				case "MailingAddressState":
					return new ExtendedPropertyDefinition(0x3A28, mapiDataType);

				case "MailingAddressStreet":
					return new ExtendedPropertyDefinition(0x3A29, mapiDataType);

				case "ManagerName":
					return new ExtendedPropertyDefinition(0x3A4E, mapiDataType);
				
				case "OrganizationalIDNumber":
					return new ExtendedPropertyDefinition(0x3A10, mapiDataType);
				
				case "OtherAddress":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x801C, mapiDataType);

				case "OtherAddressPostOfficeBox":
					return new ExtendedPropertyDefinition(0x3A64, mapiDataType);

				case "PersonalHomePage":
					return new ExtendedPropertyDefinition(0x3A50, mapiDataType);

				case "ReferredBy":
					return new ExtendedPropertyDefinition(0x3A47, mapiDataType);

				case "Suffix":
					return new ExtendedPropertyDefinition(0x3A05, mapiDataType);

				case "Title":
					return new ExtendedPropertyDefinition(0x3A45, mapiDataType);

				case "User1":
					// User1 to User4 are consecutive named ids in the Address set, 0x804F to
					// 0x8052.
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x804F, mapiDataType);

				case "User2":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8050, mapiDataType);

				case "User3":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8051, mapiDataType);

				case "User4":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8052, mapiDataType);
				
				case "YomiCompanyName":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x802E, mapiDataType);

				case "YomiFirstName":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x802C, mapiDataType);

				case "YomiLastName":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x802D, mapiDataType);
				#endregion
				} break;

			// Task fields. Only DueDate and StartDate depend on configuration:
			// UseAlternativeTaskStartAndDueDateProps switches them from TaskSchema members to the
			// Task-set named ids 33029 and 33028.
			case OutlookItemType.olTaskItem:
				switch (fieldProperties.FieldName)
				{
				case "ActualWork":
					return TaskSchema.ActualWork;

				case "Complete":
					return TaskSchema.IsComplete;

				case "ContactNames":
					return TaskSchema.Contacts;

				case "DateCompleted":
					return TaskSchema.CompleteDate;

				case "DelegationState":
					return TaskSchema.DelegationState;

				case "Delegator":
					return TaskSchema.Delegator;

				case "DueDate":
					// With the setting on, the named property is typed by mapiDataType, so a Date
					// field gives SystemTime. With it off, the schema member's own type applies
					// and DataType is not consulted.
					if (profile.SyncProperties.UseAlternativeTaskStartAndDueDateProps)
						// DueDate is actually the "Task Due Date" (PidLidTaskDueDate, PidLidOldTaskDueDate, PidLidToDoTitle) in MFCMAPI, not "Common End" (PidLidTaskEndDate, PidLidTaskEndDateRecurring)
						return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Task, 33029, mapiDataType);
					else
						return TaskSchema.DueDate;

				case "IsRecurring":
					return TaskSchema.IsRecurring;

				case "Owner":
					return TaskSchema.Owner;

				case "PercentComplete":
					return TaskSchema.PercentComplete;

				case "StartDate":
					// Same switch as DueDate, using id 33028. Both task date fields follow the one
					// profile flag, so they always change together.
					if (profile.SyncProperties.UseAlternativeTaskStartAndDueDateProps)
						// StartDate is actually the "Task Start Date" (PidLidTaskStartDate, PidLidOldTaskStartDate) in MFCMAPI, not the "Common Start" (PidLidTaskStartDate, PidLidTaskStartDateRecurring)
						return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Task, 33028, mapiDataType);
					else
						return TaskSchema.StartDate;

				case "Status":
					return TaskSchema.Status;

				case "TeamTask":
					return TaskSchema.IsTeamTask;

				case "TotalWork":
					return TaskSchema.TotalWork;
				
				case "Ordinal": // NamedPropertyTag
					// This field and the three after it are Task-set named ids typed by
					// mapiDataType.
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Task, 33059, mapiDataType);

				case "Ownership":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Task, 33065, mapiDataType);

				case "StatusOnCompletionRecipients":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Task, 33049, mapiDataType);

				case "StatusUpdateRecipients":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Task, 33051, mapiDataType);
				} break;
			
			// Note fields are named ids in the MapiHelpers.PropertySetNote set. Color, Width,
			// Height, Left and Top use 0x8B00, 0x8B02, 0x8B03, 0x8B04 and 0x8B05, all typed by
			// mapiDataType.
			case OutlookItemType.olNoteItem:
				switch (fieldProperties.FieldName)
				{
				case "Color":
					return new ExtendedPropertyDefinition(OutlookSyncDb.Outlook.MapiHelpers.PropertySetNote, 0x8B00, mapiDataType);

				case "Height":
					return new ExtendedPropertyDefinition(OutlookSyncDb.Outlook.MapiHelpers.PropertySetNote, 0x8B03, mapiDataType);

				case "Left":
					return new ExtendedPropertyDefinition(OutlookSyncDb.Outlook.MapiHelpers.PropertySetNote, 0x8B04, mapiDataType);

				case "Top":
					return new ExtendedPropertyDefinition(OutlookSyncDb.Outlook.MapiHelpers.PropertySetNote, 0x8B05, mapiDataType);

				case "Width":
					return new ExtendedPropertyDefinition(OutlookSyncDb.Outlook.MapiHelpers.PropertySetNote, 0x8B02, mapiDataType);
				} break;
			
			// property listed in WebDAV
			case OutlookItemType.olJournalItem:
				// Journal fields are named ids in MapiHelpers.PropertySetLog, except ContactNames,
				// which is a Common-set StringArray whatever DataType says.
				switch (fieldProperties.FieldName)
				{
				case "ContactNames":
					return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 0x853A, MapiPropertyType.StringArray);

				case "DocPosted":
					return new ExtendedPropertyDefinition(OutlookSyncDb.Outlook.MapiHelpers.PropertySetLog, 0x8711, mapiDataType);

				case "DocPrinted":
					return new ExtendedPropertyDefinition(OutlookSyncDb.Outlook.MapiHelpers.PropertySetLog, 0x870E, mapiDataType);

				case "DocRouted":
					return new ExtendedPropertyDefinition(OutlookSyncDb.Outlook.MapiHelpers.PropertySetLog, 0x8710, mapiDataType);

				case "DocSaved":
					return new ExtendedPropertyDefinition(OutlookSyncDb.Outlook.MapiHelpers.PropertySetLog, 0x870F, mapiDataType);

				// Exchange Server OM doesn't consider this writable; same above
				case "Duration":
					return new ExtendedPropertyDefinition(OutlookSyncDb.Outlook.MapiHelpers.PropertySetLog, 0x8707, mapiDataType);

				// Exchange Server OM says the following item fields are not writable: read-only after the first save: ItemProperty, Recipients, Categories, CreationTime, Submitted, Start, and End
				case "End":
					return new ExtendedPropertyDefinition(OutlookSyncDb.Outlook.MapiHelpers.PropertySetLog, 0x8708, mapiDataType);

				case "Start":
					return new ExtendedPropertyDefinition(OutlookSyncDb.Outlook.MapiHelpers.PropertySetLog, 0x8706, mapiDataType);

				case "Type":
					return new ExtendedPropertyDefinition(OutlookSyncDb.Outlook.MapiHelpers.PropertySetLog, 0x8712, mapiDataType);
				} break;
			}

			// Reached whenever no case returned: an unknown item kind, an unlisted field name, or
			// a null name. The message is Resources.Unavailable formatted with the field name, and
			// nameof keeps the parameter name in step with the signature.
			throw new ArgumentOutOfRangeException(nameof(fieldProperties), string.Format(Resources.Unavailable, fieldProperties.FieldName));
		}
	}
}

#pragma warning restore 612
