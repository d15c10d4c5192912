// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): the schema classes with the property
// definitions that 003 names.
using System;

namespace Microsoft.Exchange.WebServices.Data
{
    public abstract class ServiceObjectSchema
    {
        internal static PropertyDefinition P<T>(string name) => new PropertyDefinition(name, typeof(T));
    }

    public class ItemSchema : ServiceObjectSchema
    {
        public static readonly PropertyDefinition Id = P<ItemId>("Id");
        public static readonly PropertyDefinition Attachments = P<AttachmentCollection>("Attachments");
        public static readonly PropertyDefinition HasAttachments = P<bool>("HasAttachments");
        public static readonly PropertyDefinition Body = P<MessageBody>("Body");
        public static readonly PropertyDefinition Categories = P<StringList>("Categories");
        public static readonly PropertyDefinition DateTimeCreated = P<DateTime>("DateTimeCreated");
        public static readonly PropertyDefinition DateTimeSent = P<DateTime>("DateTimeSent");
        public static readonly PropertyDefinition DisplayCc = P<string>("DisplayCc");
        public static readonly PropertyDefinition DisplayTo = P<string>("DisplayTo");
        public static readonly PropertyDefinition Importance = P<Importance>("Importance");
        public static readonly PropertyDefinition InReplyTo = P<string>("InReplyTo");
        public static readonly PropertyDefinition IsReminderSet = P<bool>("IsReminderSet");
        public static readonly PropertyDefinition IsSubmitted = P<bool>("IsSubmitted");
        public static readonly PropertyDefinition ItemClass = P<string>("ItemClass");
        public static readonly PropertyDefinition MimeContent = P<MimeContent>("MimeContent");
        public static readonly PropertyDefinition ReminderDueBy = P<DateTime>("ReminderDueBy");
        public static readonly PropertyDefinition ReminderMinutesBeforeStart = P<int>("ReminderMinutesBeforeStart");
        public static readonly PropertyDefinition Sensitivity = P<Sensitivity>("Sensitivity");
        public static readonly PropertyDefinition Size = P<int>("Size");
        public static readonly PropertyDefinition Subject = P<string>("Subject");
    }

    public class EmailMessageSchema : ItemSchema
    {
        public static readonly PropertyDefinition BccRecipients = P<EmailAddressCollection>("BccRecipients");
        public static readonly PropertyDefinition CcRecipients = P<EmailAddressCollection>("CcRecipients");
        public static readonly PropertyDefinition ToRecipients = P<EmailAddressCollection>("ToRecipients");
        public static readonly PropertyDefinition From = P<EmailAddress>("From");
        public static readonly PropertyDefinition Sender = P<EmailAddress>("Sender");
        public static readonly PropertyDefinition InternetMessageId = P<string>("InternetMessageId");
        public static readonly PropertyDefinition IsRead = P<bool>("IsRead");
        public static readonly PropertyDefinition References = P<string>("References");
    }

    public class AppointmentSchema : ItemSchema
    {
        public static readonly PropertyDefinition AppointmentType = P<AppointmentType>("AppointmentType");
        public static readonly PropertyDefinition DeletedOccurrences = P<DeletedOccurrenceInfoCollection>("DeletedOccurrences");
        public static readonly PropertyDefinition ModifiedOccurrences = P<OccurrenceInfoCollection>("ModifiedOccurrences");
        public static readonly PropertyDefinition LastOccurrence = P<OccurrenceInfo>("LastOccurrence");
        public static readonly PropertyDefinition Duration = P<TimeSpan>("Duration");
        public static readonly PropertyDefinition Start = P<DateTime>("Start");
        public static readonly PropertyDefinition End = P<DateTime>("End");
        public static readonly PropertyDefinition StartTimeZone = P<TimeZoneInfo>("StartTimeZone");
        public static readonly PropertyDefinition EndTimeZone = P<TimeZoneInfo>("EndTimeZone");
        public static readonly PropertyDefinition IsAllDayEvent = P<bool>("IsAllDayEvent");
        public static readonly PropertyDefinition IsMeeting = P<bool>("IsMeeting");
        public static readonly PropertyDefinition IsOnlineMeeting = P<bool>("IsOnlineMeeting");
        public static readonly PropertyDefinition IsRecurring = P<bool>("IsRecurring");
        public static readonly PropertyDefinition IsResponseRequested = P<bool>("IsResponseRequested");
        public static readonly PropertyDefinition LegacyFreeBusyStatus = P<LegacyFreeBusyStatus>("LegacyFreeBusyStatus");
        public static readonly PropertyDefinition Location = P<string>("Location");
        public static readonly PropertyDefinition MeetingWorkspaceUrl = P<string>("MeetingWorkspaceUrl");
        public static readonly PropertyDefinition MyResponseType = P<MeetingResponseType>("MyResponseType");
        public static readonly PropertyDefinition Organizer = P<EmailAddress>("Organizer");
        public static readonly PropertyDefinition RequiredAttendees = P<AttendeeCollection>("RequiredAttendees");
        public static readonly PropertyDefinition OptionalAttendees = P<AttendeeCollection>("OptionalAttendees");
        public static readonly PropertyDefinition Resources = P<AttendeeCollection>("Resources");
        public static readonly PropertyDefinition Recurrence = P<Recurrence>("Recurrence");
    }

    public class ContactSchema : ItemSchema
    {
        /// <summary>
        /// This is internal in this stub, so code outside it cannot name ContactSchema.DisplayName,
        /// which the EWS Managed API makes public.
        /// </summary>
        internal static readonly PropertyDefinition DisplayName = P<string>("DisplayName");
        public static readonly PropertyDefinition FileAs = P<string>("FileAs");
        public static readonly PropertyDefinition FileAsMapping = P<FileAsMapping>("FileAsMapping");
        public static readonly PropertyDefinition GivenName = P<string>("GivenName");
        public static readonly PropertyDefinition MiddleName = P<string>("MiddleName");
        public static readonly PropertyDefinition Surname = P<string>("Surname");
        public static readonly PropertyDefinition Initials = P<string>("Initials");
        public static readonly PropertyDefinition NickName = P<string>("NickName");
        internal static readonly PropertyDefinition Title = P<string>("Title");
        internal static readonly PropertyDefinition Suffix = P<string>("Suffix");
        public static readonly PropertyDefinition CompleteName = P<CompleteName>("CompleteName");
        public static readonly PropertyDefinition CompanyName = P<string>("CompanyName");
        public static readonly PropertyDefinition Department = P<string>("Department");
        public static readonly PropertyDefinition JobTitle = P<string>("JobTitle");
        public static readonly PropertyDefinition OfficeLocation = P<string>("OfficeLocation");
        public static readonly PropertyDefinition Profession = P<string>("Profession");
        public static readonly PropertyDefinition AssistantName = P<string>("AssistantName");
        public static readonly PropertyDefinition SpouseName = P<string>("SpouseName");
        public static readonly PropertyDefinition Children = P<StringList>("Children");
        public static readonly PropertyDefinition Birthday = P<DateTime?>("Birthday");
        public static readonly PropertyDefinition WeddingAnniversary = P<DateTime?>("WeddingAnniversary");
        public static readonly PropertyDefinition HasPicture = P<bool>("HasPicture");
        public static readonly PropertyDefinition PostalAddressIndex = P<PhysicalAddressIndex>("PostalAddressIndex");
        /// <summary>
        /// These three dictionary definitions are internal in this stub but public in the EWS
        /// Managed API.
        /// </summary>
        internal static readonly PropertyDefinition EmailAddresses = P<EmailAddressDictionary>("EmailAddresses");
        internal static readonly PropertyDefinition PhoneNumbers = P<PhoneNumberDictionary>("PhoneNumbers");
        internal static readonly PropertyDefinition PhysicalAddresses = P<PhysicalAddressDictionary>("PhysicalAddresses");

        // Indexed properties: the stand-in loads the whole dictionary they belong to.
        public static readonly PropertyDefinition EmailAddress1 = P<EmailAddressDictionary>("EmailAddresses");
        /// <summary>
        /// In the EWS Managed API, EmailAddress1 to EmailAddress3 and the phone and address fields
        /// below are indexed definitions that each pick one entry of their dictionary. In this stub
        /// each is a plain definition with the same name and type as the whole dictionary, so it is
        /// no different from its siblings.
        /// </summary>
        public static readonly PropertyDefinition EmailAddress2 = P<EmailAddressDictionary>("EmailAddresses");
        public static readonly PropertyDefinition EmailAddress3 = P<EmailAddressDictionary>("EmailAddresses");
        public static readonly PropertyDefinition AssistantPhone = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition BusinessFax = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition BusinessPhone = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition BusinessPhone2 = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition Callback = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition CarPhone = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition CompanyMainPhone = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition HomeFax = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition HomePhone = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition HomePhone2 = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition Isdn = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition MobilePhone = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition OtherFax = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition OtherTelephone = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition Pager = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition PrimaryPhone = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition RadioPhone = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition Telex = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition TtyTddPhone = P<PhoneNumberDictionary>("PhoneNumbers");
        public static readonly PropertyDefinition BusinessAddressCity = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition BusinessAddressCountryOrRegion = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition BusinessAddressPostalCode = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition BusinessAddressState = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition BusinessAddressStreet = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition HomeAddressCity = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition HomeAddressCountryOrRegion = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition HomeAddressPostalCode = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition HomeAddressState = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition HomeAddressStreet = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition OtherAddressCity = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition OtherAddressCountryOrRegion = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition OtherAddressPostalCode = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition OtherAddressState = P<PhysicalAddressDictionary>("PhysicalAddresses");
        public static readonly PropertyDefinition OtherAddressStreet = P<PhysicalAddressDictionary>("PhysicalAddresses");
    }

    public class ContactGroupSchema : ItemSchema
    {
        public static readonly PropertyDefinition DisplayName = P<string>("DisplayName");
        public static readonly PropertyDefinition Members = P<GroupMemberCollection>("Members");
    }

    public class TaskSchema : ItemSchema
    {
        public static readonly PropertyDefinition ActualWork = P<int?>("ActualWork");
        public static readonly PropertyDefinition TotalWork = P<int?>("TotalWork");
        public static readonly PropertyDefinition CompleteDate = P<DateTime?>("CompleteDate");
        public static readonly PropertyDefinition StartDate = P<DateTime?>("StartDate");
        public static readonly PropertyDefinition DueDate = P<DateTime?>("DueDate");
        public static readonly PropertyDefinition Contacts = P<StringList>("Contacts");
        public static readonly PropertyDefinition DelegationState = P<TaskDelegationState>("DelegationState");
        public static readonly PropertyDefinition Delegator = P<string>("Delegator");
        public static readonly PropertyDefinition IsComplete = P<bool>("IsComplete");
        public static readonly PropertyDefinition IsRecurring = P<bool>("IsRecurring");
        public static readonly PropertyDefinition IsTeamTask = P<bool>("IsTeamTask");
        public static readonly PropertyDefinition Owner = P<string>("Owner");
        public static readonly PropertyDefinition PercentComplete = P<double>("PercentComplete");
        public static readonly PropertyDefinition Status = P<TaskStatus>("Status");
    }

    public class FolderSchema : ServiceObjectSchema
    {
        public static readonly PropertyDefinition ParentFolderId = P<FolderId>("ParentFolderId");
        public static readonly PropertyDefinition DisplayName = P<string>("DisplayName");
        public static readonly PropertyDefinition FolderClass = P<string>("FolderClass");
        public static readonly PropertyDefinition ChildFolderCount = P<int>("ChildFolderCount");
        public static readonly PropertyDefinition TotalCount = P<int>("TotalCount");
    }
}
