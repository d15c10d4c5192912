// Stand-in for Redemption (RDO): the item kinds that the program reads and writes (contact, appointment with its
// recurrence pattern, task, journal entry, note, distribution list). Their properties live in the item's bag and
// are written with the item's Save.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Redemption
{
    /// <summary>A contact.</summary>
    public class RDOContactItem : RDOMail
    {
        private const string PicturePrefix = "ContactPicture.";

        public string AssistantName { get { return GetString(nameof(AssistantName)); } set { SetRaw(nameof(AssistantName), value); } }
        public string AssistantTelephoneNumber { get { return GetString(nameof(AssistantTelephoneNumber)); } set { SetRaw(nameof(AssistantTelephoneNumber), value); } }
        public string Business2TelephoneNumber { get { return GetString(nameof(Business2TelephoneNumber)); } set { SetRaw(nameof(Business2TelephoneNumber), value); } }
        public string BusinessAddress { get { return GetString(nameof(BusinessAddress)); } set { SetRaw(nameof(BusinessAddress), value); } }
        public string BusinessAddressCity { get { return GetString(nameof(BusinessAddressCity)); } set { SetRaw(nameof(BusinessAddressCity), value); } }
        public string BusinessAddressCountry { get { return GetString(nameof(BusinessAddressCountry)); } set { SetRaw(nameof(BusinessAddressCountry), value); } }
        public string BusinessAddressPostOfficeBox { get { return GetString(nameof(BusinessAddressPostOfficeBox)); } set { SetRaw(nameof(BusinessAddressPostOfficeBox), value); } }
        public string BusinessAddressPostalCode { get { return GetString(nameof(BusinessAddressPostalCode)); } set { SetRaw(nameof(BusinessAddressPostalCode), value); } }
        public string BusinessAddressState { get { return GetString(nameof(BusinessAddressState)); } set { SetRaw(nameof(BusinessAddressState), value); } }
        public string BusinessAddressStreet { get { return GetString(nameof(BusinessAddressStreet)); } set { SetRaw(nameof(BusinessAddressStreet), value); } }
        public string BusinessFaxNumber { get { return GetString(nameof(BusinessFaxNumber)); } set { SetRaw(nameof(BusinessFaxNumber), value); } }
        public string BusinessHomePage { get { return GetString(nameof(BusinessHomePage)); } set { SetRaw(nameof(BusinessHomePage), value); } }
        public string BusinessTelephoneNumber { get { return GetString(nameof(BusinessTelephoneNumber)); } set { SetRaw(nameof(BusinessTelephoneNumber), value); } }
        public string CallbackTelephoneNumber { get { return GetString(nameof(CallbackTelephoneNumber)); } set { SetRaw(nameof(CallbackTelephoneNumber), value); } }
        public string CarTelephoneNumber { get { return GetString(nameof(CarTelephoneNumber)); } set { SetRaw(nameof(CarTelephoneNumber), value); } }
        public string Children { get { return GetString(nameof(Children)); } set { SetRaw(nameof(Children), value); } }
        public string CompanyMainTelephoneNumber { get { return GetString(nameof(CompanyMainTelephoneNumber)); } set { SetRaw(nameof(CompanyMainTelephoneNumber), value); } }
        public string CompanyName { get { return GetString(nameof(CompanyName)); } set { SetRaw(nameof(CompanyName), value); } }
        public string ComputerNetworkName { get { return GetString(nameof(ComputerNetworkName)); } set { SetRaw(nameof(ComputerNetworkName), value); } }
        public string ContactAccount { get { return GetString(nameof(ContactAccount)); } set { SetRaw(nameof(ContactAccount), value); } }
        public string CustomerID { get { return GetString(nameof(CustomerID)); } set { SetRaw(nameof(CustomerID), value); } }
        public string Department { get { return GetString(nameof(Department)); } set { SetRaw(nameof(Department), value); } }
        public string Email1Address { get { return GetString(nameof(Email1Address)); } set { SetRaw(nameof(Email1Address), value); } }
        public string Email1AddressType { get { return GetString(nameof(Email1AddressType)); } set { SetRaw(nameof(Email1AddressType), value); } }
        public string Email1DisplayName { get { return GetString(nameof(Email1DisplayName)); } set { SetRaw(nameof(Email1DisplayName), value); } }
        public string Email1EntryID { get { return GetString(nameof(Email1EntryID)); } set { SetRaw(nameof(Email1EntryID), value); } }
        public string Email2Address { get { return GetString(nameof(Email2Address)); } set { SetRaw(nameof(Email2Address), value); } }
        public string Email2AddressType { get { return GetString(nameof(Email2AddressType)); } set { SetRaw(nameof(Email2AddressType), value); } }
        public string Email2DisplayName { get { return GetString(nameof(Email2DisplayName)); } set { SetRaw(nameof(Email2DisplayName), value); } }
        public string Email2EntryID { get { return GetString(nameof(Email2EntryID)); } set { SetRaw(nameof(Email2EntryID), value); } }
        public string Email3Address { get { return GetString(nameof(Email3Address)); } set { SetRaw(nameof(Email3Address), value); } }
        public string Email3AddressType { get { return GetString(nameof(Email3AddressType)); } set { SetRaw(nameof(Email3AddressType), value); } }
        public string Email3DisplayName { get { return GetString(nameof(Email3DisplayName)); } set { SetRaw(nameof(Email3DisplayName), value); } }
        public string Email3EntryID { get { return GetString(nameof(Email3EntryID)); } set { SetRaw(nameof(Email3EntryID), value); } }
        public string FTPSite { get { return GetString(nameof(FTPSite)); } set { SetRaw(nameof(FTPSite), value); } }
        public string FirstName { get { return GetString(nameof(FirstName)); } set { SetRaw(nameof(FirstName), value); } }
        public string GovernmentIDNumber { get { return GetString(nameof(GovernmentIDNumber)); } set { SetRaw(nameof(GovernmentIDNumber), value); } }
        public string Hobby { get { return GetString(nameof(Hobby)); } set { SetRaw(nameof(Hobby), value); } }
        public string Home2TelephoneNumber { get { return GetString(nameof(Home2TelephoneNumber)); } set { SetRaw(nameof(Home2TelephoneNumber), value); } }
        public string HomeAddress { get { return GetString(nameof(HomeAddress)); } set { SetRaw(nameof(HomeAddress), value); } }
        public string HomeAddressCity { get { return GetString(nameof(HomeAddressCity)); } set { SetRaw(nameof(HomeAddressCity), value); } }
        public string HomeAddressCountry { get { return GetString(nameof(HomeAddressCountry)); } set { SetRaw(nameof(HomeAddressCountry), value); } }
        public string HomeAddressPostOfficeBox { get { return GetString(nameof(HomeAddressPostOfficeBox)); } set { SetRaw(nameof(HomeAddressPostOfficeBox), value); } }
        public string HomeAddressPostalCode { get { return GetString(nameof(HomeAddressPostalCode)); } set { SetRaw(nameof(HomeAddressPostalCode), value); } }
        public string HomeAddressState { get { return GetString(nameof(HomeAddressState)); } set { SetRaw(nameof(HomeAddressState), value); } }
        public string HomeAddressStreet { get { return GetString(nameof(HomeAddressStreet)); } set { SetRaw(nameof(HomeAddressStreet), value); } }
        public string HomeFaxNumber { get { return GetString(nameof(HomeFaxNumber)); } set { SetRaw(nameof(HomeFaxNumber), value); } }
        public string HomeTelephoneNumber { get { return GetString(nameof(HomeTelephoneNumber)); } set { SetRaw(nameof(HomeTelephoneNumber), value); } }
        public string IMAddress { get { return GetString(nameof(IMAddress)); } set { SetRaw(nameof(IMAddress), value); } }
        public string ISDNNumber { get { return GetString(nameof(ISDNNumber)); } set { SetRaw(nameof(ISDNNumber), value); } }
        public string Initials { get { return GetString(nameof(Initials)); } set { SetRaw(nameof(Initials), value); } }
        public string InternetFreeBusyAddress { get { return GetString(nameof(InternetFreeBusyAddress)); } set { SetRaw(nameof(InternetFreeBusyAddress), value); } }
        public string JobTitle { get { return GetString(nameof(JobTitle)); } set { SetRaw(nameof(JobTitle), value); } }
        public string Language { get { return GetString(nameof(Language)); } set { SetRaw(nameof(Language), value); } }
        public string LastName { get { return GetString(nameof(LastName)); } set { SetRaw(nameof(LastName), value); } }
        public string MailingAddress { get { return GetString(nameof(MailingAddress)); } set { SetRaw(nameof(MailingAddress), value); } }
        public string MailingAddressCity { get { return GetString(nameof(MailingAddressCity)); } set { SetRaw(nameof(MailingAddressCity), value); } }
        public string MailingAddressCountry { get { return GetString(nameof(MailingAddressCountry)); } set { SetRaw(nameof(MailingAddressCountry), value); } }
        public string MailingAddressPostOfficeBox { get { return GetString(nameof(MailingAddressPostOfficeBox)); } set { SetRaw(nameof(MailingAddressPostOfficeBox), value); } }
        public string MailingAddressPostalCode { get { return GetString(nameof(MailingAddressPostalCode)); } set { SetRaw(nameof(MailingAddressPostalCode), value); } }
        public string MailingAddressState { get { return GetString(nameof(MailingAddressState)); } set { SetRaw(nameof(MailingAddressState), value); } }
        public string MailingAddressStreet { get { return GetString(nameof(MailingAddressStreet)); } set { SetRaw(nameof(MailingAddressStreet), value); } }
        public string ManagerName { get { return GetString(nameof(ManagerName)); } set { SetRaw(nameof(ManagerName), value); } }
        public string MiddleName { get { return GetString(nameof(MiddleName)); } set { SetRaw(nameof(MiddleName), value); } }
        public string MobileTelephoneNumber { get { return GetString(nameof(MobileTelephoneNumber)); } set { SetRaw(nameof(MobileTelephoneNumber), value); } }
        public string NetMeetingAlias { get { return GetString(nameof(NetMeetingAlias)); } set { SetRaw(nameof(NetMeetingAlias), value); } }
        public string NetMeetingServer { get { return GetString(nameof(NetMeetingServer)); } set { SetRaw(nameof(NetMeetingServer), value); } }
        public string NickName { get { return GetString(nameof(NickName)); } set { SetRaw(nameof(NickName), value); } }
        public string OfficeLocation { get { return GetString(nameof(OfficeLocation)); } set { SetRaw(nameof(OfficeLocation), value); } }
        public string OrganizationalIDNumber { get { return GetString(nameof(OrganizationalIDNumber)); } set { SetRaw(nameof(OrganizationalIDNumber), value); } }
        public string OtherAddress { get { return GetString(nameof(OtherAddress)); } set { SetRaw(nameof(OtherAddress), value); } }
        public string OtherAddressCity { get { return GetString(nameof(OtherAddressCity)); } set { SetRaw(nameof(OtherAddressCity), value); } }
        public string OtherAddressCountry { get { return GetString(nameof(OtherAddressCountry)); } set { SetRaw(nameof(OtherAddressCountry), value); } }
        public string OtherAddressPostOfficeBox { get { return GetString(nameof(OtherAddressPostOfficeBox)); } set { SetRaw(nameof(OtherAddressPostOfficeBox), value); } }
        public string OtherAddressPostalCode { get { return GetString(nameof(OtherAddressPostalCode)); } set { SetRaw(nameof(OtherAddressPostalCode), value); } }
        public string OtherAddressState { get { return GetString(nameof(OtherAddressState)); } set { SetRaw(nameof(OtherAddressState), value); } }
        public string OtherAddressStreet { get { return GetString(nameof(OtherAddressStreet)); } set { SetRaw(nameof(OtherAddressStreet), value); } }
        public string OtherFaxNumber { get { return GetString(nameof(OtherFaxNumber)); } set { SetRaw(nameof(OtherFaxNumber), value); } }
        public string OtherTelephoneNumber { get { return GetString(nameof(OtherTelephoneNumber)); } set { SetRaw(nameof(OtherTelephoneNumber), value); } }
        public string PagerNumber { get { return GetString(nameof(PagerNumber)); } set { SetRaw(nameof(PagerNumber), value); } }
        public string PersonalHomePage { get { return GetString(nameof(PersonalHomePage)); } set { SetRaw(nameof(PersonalHomePage), value); } }
        public string PrimaryTelephoneNumber { get { return GetString(nameof(PrimaryTelephoneNumber)); } set { SetRaw(nameof(PrimaryTelephoneNumber), value); } }
        public string Profession { get { return GetString(nameof(Profession)); } set { SetRaw(nameof(Profession), value); } }
        public string RadioTelephoneNumber { get { return GetString(nameof(RadioTelephoneNumber)); } set { SetRaw(nameof(RadioTelephoneNumber), value); } }
        public string ReferredBy { get { return GetString(nameof(ReferredBy)); } set { SetRaw(nameof(ReferredBy), value); } }
        public string Spouse { get { return GetString(nameof(Spouse)); } set { SetRaw(nameof(Spouse), value); } }
        public string Suffix { get { return GetString(nameof(Suffix)); } set { SetRaw(nameof(Suffix), value); } }
        public string TTYTDDTelephoneNumber { get { return GetString(nameof(TTYTDDTelephoneNumber)); } set { SetRaw(nameof(TTYTDDTelephoneNumber), value); } }
        public string TelexNumber { get { return GetString(nameof(TelexNumber)); } set { SetRaw(nameof(TelexNumber), value); } }
        public string Title { get { return GetString(nameof(Title)); } set { SetRaw(nameof(Title), value); } }
        public string User1 { get { return GetString(nameof(User1)); } set { SetRaw(nameof(User1), value); } }
        public string User2 { get { return GetString(nameof(User2)); } set { SetRaw(nameof(User2), value); } }
        public string User3 { get { return GetString(nameof(User3)); } set { SetRaw(nameof(User3), value); } }
        public string User4 { get { return GetString(nameof(User4)); } set { SetRaw(nameof(User4), value); } }
        public string WebPage { get { return GetString(nameof(WebPage)); } set { SetRaw(nameof(WebPage), value); } }
        public string YomiCompanyName { get { return GetString(nameof(YomiCompanyName)); } set { SetRaw(nameof(YomiCompanyName), value); } }
        public string YomiFirstName { get { return GetString(nameof(YomiFirstName)); } set { SetRaw(nameof(YomiFirstName), value); } }
        public string YomiLastName { get { return GetString(nameof(YomiLastName)); } set { SetRaw(nameof(YomiLastName), value); } }
        public DateTime Anniversary { get { return GetDate(nameof(Anniversary)); } set { SetRaw(nameof(Anniversary), value); } }
        public DateTime Birthday { get { return GetDate(nameof(Birthday)); } set { SetRaw(nameof(Birthday), value); } }
        public bool Journal { get { return GetBool(nameof(Journal)); } set { SetRaw(nameof(Journal), value); } }
        public rdoFileUnderId FileUnderId { get { return (rdoFileUnderId)GetInt(nameof(FileUnderId)); } set { SetRaw(nameof(FileUnderId), (int)value); } }
        public rdoGender Gender { get { return (rdoGender)GetInt(nameof(Gender)); } set { SetRaw(nameof(Gender), (int)value); } }
        public rdoMailingAddress SelectedMailingAddress { get { return (rdoMailingAddress)GetInt(nameof(SelectedMailingAddress)); } set { SetRaw(nameof(SelectedMailingAddress), (int)value); } }

        /// <summary>The full name as set, else made of first, middle and last name and suffix.</summary>
        public string FullName
        {
            get
            {
                string stored = GetString(nameof(FullName));
                return stored.Length > 0 ? stored : Join(" ", FirstName, MiddleName, LastName, Suffix);
            }
            set { SetRaw(nameof(FullName), value); }
        }

        /// <summary>The file-as text as set, else "Last, First".</summary>
        public string FileAs
        {
            get
            {
                string stored = GetString(nameof(FileAs));
                return stored.Length > 0 ? stored : LastFirstComma;
            }
            set { SetRaw(nameof(FileAs), value); }
        }

        public string LastNameAndFirstName { get { return LastFirstComma; } }
        public string LastFirstNoSpace { get { return LastName + FirstName; } }
        public string LastFirstSpaceOnly { get { return Join(" ", LastName, FirstName); } }
        public string LastFirstAndSuffix { get { return Join(" ", LastFirstComma, Suffix); } }
        public string LastFirstNoSpaceAndSuffix { get { return Join(" ", LastFirstNoSpace, Suffix); } }
        public string LastFirstNoSpaceCompany { get { return WithSecond(LastFirstNoSpace, CompanyName); } }
        public string LastFirstSpaceOnlyCompany { get { return WithSecond(LastFirstSpaceOnly, CompanyName); } }
        public string CompanyAndFullName { get { return WithSecond(CompanyName, FullName); } }
        public string FullNameAndCompany { get { return WithSecond(FullName, CompanyName); } }
        public string CompanyLastFirstNoSpace { get { return WithSecond(CompanyName, LastFirstNoSpace); } }
        public string CompanyLastFirstSpaceOnly { get { return WithSecond(CompanyName, LastFirstSpaceOnly); } }

        private string LastFirstComma
        {
            get { return LastName.Length > 0 && FirstName.Length > 0 ? LastName + ", " + FirstName : LastName + FirstName; }
        }

        private static string Join(string separator, params string[] parts)
        {
            return string.Join(separator, parts.Where(p => !string.IsNullOrEmpty(p)));
        }

        private static string WithSecond(string first, string second)
        {
            if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second))
            {
                return (first ?? string.Empty) + (second ?? string.Empty);
            }
            return first + " (" + second + ")";
        }

        /// <summary>True when the contact has a picture attachment.</summary>
        public bool HasPicture
        {
            get { return AttachmentList.Any(a => a.FileName.StartsWith(PicturePrefix, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>Sets the contact's picture from an image file (attached as ContactPicture.&lt;ext&gt;).</summary>
        public void AddPicture(string Path)
        {
            RemovePicture();
            string extension = System.IO.Path.GetExtension(Path);
            var attachment = Attachments.Add(File.ReadAllBytes(Path), null, null, PicturePrefix + (extension.Length > 1 ? extension.Substring(1) : "jpg"));
            attachment.Hidden = true;
        }

        public void RemovePicture()
        {
            if (AttachmentList.RemoveAll(a => a.FileName.StartsWith(PicturePrefix, StringComparison.OrdinalIgnoreCase)) > 0)
            {
                SetRaw("0x0E1B", AttachmentList.Count > 0);
            }
        }
    }

    /// <summary>An appointment. Start and End are local times; the recurrence pattern is part of the item, and so are the
    /// changed (exceptions) and deleted instances of the series, keyed by the instance's original start.</summary>
    public class RDOAppointmentItem : RDOMail
    {
        internal const string RecurrencePrefix = "Recurrence.";
        internal const string ExceptionPrefix = RecurrencePrefix + "Exception.";
        internal const string DeletedPrefix = RecurrencePrefix + "Deleted.";

        /// <summary>Set on an occurrence: the series it belongs to and the instance's original start.</summary>
        internal RDOAppointmentItem Series;
        internal DateTime OriginalStart;

        public bool AllDayEvent { get { return GetBool(nameof(AllDayEvent)); } set { SetRaw(nameof(AllDayEvent), value); } }
        public bool ForceUpdateToAllAttendees { get { return GetBool(nameof(ForceUpdateToAllAttendees)); } set { SetRaw(nameof(ForceUpdateToAllAttendees), value); } }
        public bool IsOnlineMeeting { get { return GetBool(nameof(IsOnlineMeeting)); } set { SetRaw(nameof(IsOnlineMeeting), value); } }
        public bool NetMeetingAutoStart { get { return GetBool(nameof(NetMeetingAutoStart)); } set { SetRaw(nameof(NetMeetingAutoStart), value); } }
        public bool ResponseRequested { get { return GetBool(nameof(ResponseRequested)); } set { SetRaw(nameof(ResponseRequested), value); } }
        public bool SendAsICal { get { return GetBool(nameof(SendAsICal)); } set { SetRaw(nameof(SendAsICal), value); } }
        public string Location { get { return GetString(nameof(Location)); } set { SetRaw(nameof(Location), value); } }
        public string MeetingWorkspaceURL { get { return GetString(nameof(MeetingWorkspaceURL)); } set { SetRaw(nameof(MeetingWorkspaceURL), value); } }
        public string NetMeetingDocPathName { get { return GetString(nameof(NetMeetingDocPathName)); } set { SetRaw(nameof(NetMeetingDocPathName), value); } }
        public string NetMeetingOrganizerAlias { get { return GetString(nameof(NetMeetingOrganizerAlias)); } set { SetRaw(nameof(NetMeetingOrganizerAlias), value); } }
        public string NetMeetingServer { get { return GetString(nameof(NetMeetingServer)); } set { SetRaw(nameof(NetMeetingServer), value); } }
        public string NetShowURL { get { return GetString(nameof(NetShowURL)); } set { SetRaw(nameof(NetShowURL), value); } }
        public string OptionalAttendees { get { return GetString(nameof(OptionalAttendees)); } set { SetRaw(nameof(OptionalAttendees), value); } }
        public string RequiredAttendees { get { return GetString(nameof(RequiredAttendees)); } set { SetRaw(nameof(RequiredAttendees), value); } }
        public string Resources { get { return GetString(nameof(Resources)); } set { SetRaw(nameof(Resources), value); } }
        public DateTime Start { get { return GetDate(nameof(Start)); } set { SetRaw(nameof(Start), value); } }
        public DateTime End { get { return GetDate(nameof(End)); } set { SetRaw(nameof(End), value); } }
        public DateTime ReplyTime { get { return GetDate(nameof(ReplyTime)); } set { SetRaw(nameof(ReplyTime), value); } }
        public rdoBusyStatus BusyStatus { get { return (rdoBusyStatus)GetInt(nameof(BusyStatus)); } set { SetRaw(nameof(BusyStatus), (int)value); } }
        public rdoMeetingStatus MeetingStatus { get { return (rdoMeetingStatus)GetInt(nameof(MeetingStatus)); } set { SetRaw(nameof(MeetingStatus), (int)value); } }
        public rdoNetMeetingType NetMeetingType { get { return (rdoNetMeetingType)GetInt(nameof(NetMeetingType)); } set { SetRaw(nameof(NetMeetingType), (int)value); } }

        internal override void OnCreated()
        {
            SetRaw(nameof(GlobalAppointmentID), "040000008200E00074C5B7101A82E008" + StoreRoot.NewId());
            SetRaw(nameof(ReminderMinutesBeforeStart), 15);
        }

        internal override void OnSaving()
        {
            if (GetRaw(nameof(Organizer)) == null)
            {
                SetRaw(nameof(Organizer), Store.UserName);
            }
        }

        public int ReminderMinutesBeforeStart { get { return GetInt(nameof(ReminderMinutesBeforeStart)); } set { SetRaw(nameof(ReminderMinutesBeforeStart), value); } }
        public string GlobalAppointmentID { get { return GetString(nameof(GlobalAppointmentID)); } }
        public string Organizer { get { return GetString(nameof(Organizer)); } }
        public int ResponseStatus { get { return GetInt(nameof(ResponseStatus)); } }

        /// <summary>Length in minutes; setting it moves End.</summary>
        public int Duration
        {
            get { return (int)Math.Round((End - Start).TotalMinutes); }
            set { End = Start.AddMinutes(value); }
        }

        /// <summary>
        /// In this stub the start and end time zones are always the machine's local zone, so these
        /// properties simply give and set Start and End. In Outlook they read and write the time in
        /// the appointment's own StartTimeZone and EndTimeZone, which may differ from the local
        /// zone.
        /// </summary>
        public DateTime StartInStartTimeZone { get { return Start; } set { Start = value; } }
        public DateTime EndInEndTimeZone { get { return End; } set { End = value; } }

        public DateTime StartUTC
        {
            get { return DateTime.SpecifyKind(Start, DateTimeKind.Local).ToUniversalTime(); }
            set { Start = DateTime.SpecifyKind(value, DateTimeKind.Utc).ToLocalTime(); }
        }

        public DateTime EndUTC
        {
            get { return DateTime.SpecifyKind(End, DateTimeKind.Local).ToUniversalTime(); }
            set { End = DateTime.SpecifyKind(value, DateTimeKind.Utc).ToLocalTime(); }
        }

        public bool IsRecurring
        {
            get { return Series != null || GetRaw(RecurrencePrefix + nameof(RDORecurrencePattern.RecurrenceType)) != null; }
        }

        /// <summary>0 = not recurring, 1 = master of a series, 2 = an occurrence, 3 = a changed occurrence (exception).</summary>
        public int RecurrenceState
        {
            get
            {
                if (Series != null)
                {
                    string prefix = ExceptionPrefix + Stamp(OriginalStart);
                    return Series.PropertyKeys.Any(k => k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) ? 3 : 2;
                }
                return IsRecurring ? 1 : 0;
            }
        }

        /// <summary>The recurrence pattern (an occurrence gives its series'); an appointment that has none becomes a weekly
        /// series on its start day.</summary>
        public RDORecurrencePattern GetRecurrencePattern()
        {
            if (Series != null)
            {
                return Series.GetRecurrencePattern();
            }
            var pattern = new RDORecurrencePattern(this);
            if (!IsRecurring)
            {
                DateTime start = Start == PropValues.NoDate ? DateTime.Today : Start;
                pattern.RecurrenceType = rdoRecurrenceType.olRecursWeekly;
                pattern.Interval = 1;
                pattern.DayOfWeekMask = 1 << (int)start.DayOfWeek;
                pattern.PatternStartDate = start.Date;
                pattern.PatternEndKind = rdoRecurrenceEndKind.rekNoEndDate;
                pattern.Duration = Math.Max(0, Duration);
            }
            return pattern;
        }

        public void ClearRecurrencePattern()
        {
            RemoveWhere(k => k.StartsWith(RecurrencePrefix, StringComparison.OrdinalIgnoreCase));
        }

        internal static string Stamp(DateTime originalStart)
        {
            return originalStart.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture) + ".";
        }

        /// <summary>An instance of the series: the series' values at the instance's time, with the instance's changes.</summary>
        internal RDOAppointmentItem CreateOccurrence(DateTime originalStart)
        {
            var occurrence = new RDOAppointmentItem { Series = this, OriginalStart = originalStart, Store = Store, FolderId = FolderId, ObjectId = ObjectId, IsSaved = true };
            foreach (string key in PropertyKeys.Where(k => !k.StartsWith(RecurrencePrefix, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                occurrence.SetRaw(key, GetRaw(key));
            }
            occurrence.Start = originalStart;
            occurrence.End = originalStart + (End - Start);
            string prefix = ExceptionPrefix + Stamp(originalStart);
            foreach (string key in PropertyKeys.Where(k => k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                occurrence.SetRaw(key.Substring(prefix.Length), GetRaw(key));
            }
            occurrence.RecipientList.AddRange(RecipientList);
            occurrence.AttachmentList.AddRange(AttachmentList);
            occurrence.ClearDirty();
            return occurrence;
        }

        /// <summary>Keeps the changed values of an occurrence as an exception of the series and saves the series.</summary>
        internal void SaveOccurrence(RDOAppointmentItem occurrence, IEnumerable<string> changedKeys)
        {
            string prefix = ExceptionPrefix + Stamp(occurrence.OriginalStart);
            foreach (string key in changedKeys.ToList())
            {
                SetRaw(prefix + key, occurrence.GetRaw(key));
            }
            Save();
        }

        /// <summary>Removes an instance (and its changes) from the series and saves the series.</summary>
        internal void DeleteOccurrence(DateTime originalStart)
        {
            string stamp = Stamp(originalStart);
            RemoveWhere(k => k.StartsWith(ExceptionPrefix + stamp, StringComparison.OrdinalIgnoreCase));
            SetRaw(DeletedPrefix + stamp, true);
            Save();
        }
    }

    /// <summary>The recurrence pattern of an appointment; values are written with the appointment's Save.</summary>
    public class RDORecurrencePattern
    {
        private readonly RDOAppointmentItem owner;

        internal RDORecurrencePattern(RDOAppointmentItem owner)
        {
            this.owner = owner;
        }

        private int Get(string name, int fallback = 0)
        {
            return owner.GetInt(RDOAppointmentItem.RecurrencePrefix + name, fallback);
        }

        private void Set(string name, object value)
        {
            owner.SetRaw(RDOAppointmentItem.RecurrencePrefix + name, value);
        }

        public rdoRecurrenceType RecurrenceType { get { return (rdoRecurrenceType)Get(nameof(RecurrenceType)); } set { Set(nameof(RecurrenceType), (int)value); } }
        public rdoRecurrenceEndKind PatternEndKind { get { return (rdoRecurrenceEndKind)Get(nameof(PatternEndKind), (int)rdoRecurrenceEndKind.rekNoEndDate); } set { Set(nameof(PatternEndKind), (int)value); } }
        public int Interval { get { return Get(nameof(Interval), 1); } set { Set(nameof(Interval), value); } }
        public int DayOfWeekMask { get { return Get(nameof(DayOfWeekMask)); } set { Set(nameof(DayOfWeekMask), value); } }
        public int DayOfMonth { get { return Get(nameof(DayOfMonth)); } set { Set(nameof(DayOfMonth), value); } }
        public int MonthOfYear { get { return Get(nameof(MonthOfYear)); } set { Set(nameof(MonthOfYear), value); } }
        public int Instance { get { return Get(nameof(Instance)); } set { Set(nameof(Instance), value); } }
        public int Occurrences { get { return Get(nameof(Occurrences)); } set { Set(nameof(Occurrences), value); } }
        public int Duration { get { return Get(nameof(Duration)); } set { Set(nameof(Duration), value); } }
        public DateTime PatternStartDate { get { return owner.GetDate(RDOAppointmentItem.RecurrencePrefix + nameof(PatternStartDate)); } set { Set(nameof(PatternStartDate), value); } }
        public DateTime PatternEndDate { get { return owner.GetDate(RDOAppointmentItem.RecurrencePrefix + nameof(PatternEndDate)); } set { Set(nameof(PatternEndDate), value); } }

        public bool NoEndDate
        {
            get { return PatternEndKind == rdoRecurrenceEndKind.rekNoEndDate; }
            set { PatternEndKind = value ? rdoRecurrenceEndKind.rekNoEndDate : rdoRecurrenceEndKind.rekEndByDate; }
        }

        /// <summary>An instance of the series by its 1-based index or by its date (either may be passed): the series'
        /// values at the instance's time, with the changes saved for it. Saving the instance keeps its changes as an
        /// exception of the series; deleting it removes it from the series. No instance there (or a deleted one) is an
        /// error.</summary>
        public RDOAppointmentItem GetOccurence(object StartDate)
        {
            DateTime start = default(DateTime);
            if (StartDate is DateTime date)
            {
                start = Instances().TakeWhile(x => x.Date <= date.Date).FirstOrDefault(x => x.Date == date.Date);
            }
            else if (Convert.ToInt32(StartDate, CultureInfo.InvariantCulture) >= 1)
            {
                start = Instances().Skip(Convert.ToInt32(StartDate, CultureInfo.InvariantCulture) - 1).FirstOrDefault();
            }
            if (!owner.IsRecurring || start == default(DateTime) || owner.GetRaw(RDOAppointmentItem.DeletedPrefix + RDOAppointmentItem.Stamp(start)) != null)
            {
                throw new System.Runtime.InteropServices.COMException("MAPI_E_NOT_FOUND: the series has no instance " + StartDate, unchecked((int)0x8004010F));
            }
            return owner.CreateOccurrence(start);
        }

        /// <summary>The start times of the series' instances in order, deleted ones included.</summary>
        internal IEnumerable<DateTime> Instances()
        {
            DateTime first = (PatternStartDate == PropValues.NoDate ? owner.Start : PatternStartDate).Date;
            int count = 0;
            for (DateTime day = first; day.Year < 4500; day = day.AddDays(1))
            {
                if (PatternEndKind == rdoRecurrenceEndKind.rekEndByDate && day > PatternEndDate.Date
                    || PatternEndKind == rdoRecurrenceEndKind.rekEndAfterOccurrences && count >= Occurrences)
                {
                    yield break;
                }
                if (Matches(day, first))
                {
                    count++;
                    yield return day + owner.Start.TimeOfDay;
                }
            }
        }

        private bool Matches(DateTime day, DateTime first)
        {
            int interval = Math.Max(1, Interval);
            int months = (day.Year - first.Year) * 12 + day.Month - first.Month;
            int dayOfMonth = DayOfMonth > 0 ? DayOfMonth : first.Day;
            bool inMonth = day.Month == (MonthOfYear > 0 ? MonthOfYear : first.Month) && (day.Year - first.Year) % interval == 0;
            switch (RecurrenceType)
            {
                case rdoRecurrenceType.olRecursDaily:
                    return DayOfWeekMask == 62 ? InMask(day) : (day - first).Days % interval == 0;
                case rdoRecurrenceType.olRecursWeekly:
                    return InMask(day) && ((day - first).Days + (int)first.DayOfWeek) / 7 % interval == 0;
                case rdoRecurrenceType.olRecursMonthly:
                    return months % interval == 0 && day.Day == Math.Min(dayOfMonth, DateTime.DaysInMonth(day.Year, day.Month));
                case rdoRecurrenceType.olRecursMonthNth:
                    return months % interval == 0 && IsNth(day);
                case rdoRecurrenceType.olRecursYearly:
                    return inMonth && day.Day == Math.Min(dayOfMonth, DateTime.DaysInMonth(day.Year, day.Month));
                default:
                    return inMonth && IsNth(day);
            }
        }

        private bool InMask(DateTime day)
        {
            return (DayOfWeekMask & (1 << (int)day.DayOfWeek)) != 0;
        }

        /// <summary>The day is the Instance-th day of its month that the mask names (Instance 5: the last one).</summary>
        private bool IsNth(DateTime day)
        {
            int daysInMonth = DateTime.DaysInMonth(day.Year, day.Month);
            return InMask(day) && (Instance >= 5
                ? !Enumerable.Range(day.Day + 1, daysInMonth - day.Day).Any(d => InMask(new DateTime(day.Year, day.Month, d)))
                : Enumerable.Range(1, day.Day).Count(d => InMask(new DateTime(day.Year, day.Month, d))) == Instance);
        }
    }

    /// <summary>A task.</summary>
    public class RDOTaskItem : RDOMail
    {
        public int ActualWork { get { return GetInt(nameof(ActualWork)); } set { SetRaw(nameof(ActualWork), value); } }
        public int Ordinal { get { return GetInt(nameof(Ordinal)); } set { SetRaw(nameof(Ordinal), value); } }
        public int PercentComplete { get { return GetInt(nameof(PercentComplete)); } set { SetRaw(nameof(PercentComplete), value); } }
        public int TotalWork { get { return GetInt(nameof(TotalWork)); } set { SetRaw(nameof(TotalWork), value); } }
        public string CardData { get { return GetString(nameof(CardData)); } set { SetRaw(nameof(CardData), value); } }
        public string Owner { get { return GetString(nameof(Owner)); } set { SetRaw(nameof(Owner), value); } }
        public string Role { get { return GetString(nameof(Role)); } set { SetRaw(nameof(Role), value); } }
        public string SchedulePlusPriority { get { return GetString(nameof(SchedulePlusPriority)); } set { SetRaw(nameof(SchedulePlusPriority), value); } }
        public string StatusOnCompletionRecipients { get { return GetString(nameof(StatusOnCompletionRecipients)); } set { SetRaw(nameof(StatusOnCompletionRecipients), value); } }
        public bool Complete { get { return GetBool(nameof(Complete)); } set { SetRaw(nameof(Complete), value); } }
        public bool TeamTask { get { return GetBool(nameof(TeamTask)); } set { SetRaw(nameof(TeamTask), value); } }
        public DateTime DateCompleted { get { return GetDate(nameof(DateCompleted)); } set { SetRaw(nameof(DateCompleted), value); } }
        public DateTime DueDate { get { return GetDate(nameof(DueDate)); } set { SetRaw(nameof(DueDate), value); } }
        public DateTime StartDate { get { return GetDate(nameof(StartDate)); } set { SetRaw(nameof(StartDate), value); } }
        public rdoTaskStatus Status { get { return (rdoTaskStatus)GetInt(nameof(Status)); } set { SetRaw(nameof(Status), (int)value); } }

        public string ContactNames { get { return LinkNames; } }
        public int DelegationState { get { return GetInt(nameof(DelegationState)); } }
        public string Delegator { get { return GetString(nameof(Delegator)); } }
        public bool IsRecurring { get { return GetBool(nameof(IsRecurring)); } }
        public int Ownership_ { get { return GetInt(nameof(Ownership_)); } }
        public int RecurrenceState { get { return GetInt(nameof(RecurrenceState)); } }
        public string StatusUpdateRecipients { get { return GetString(nameof(StatusUpdateRecipients)); } }
    }

    /// <summary>A journal entry.</summary>
    public class RDOJournalItem : RDOMail
    {
        public bool DocPosted { get { return GetBool(nameof(DocPosted)); } set { SetRaw(nameof(DocPosted), value); } }
        public bool DocPrinted { get { return GetBool(nameof(DocPrinted)); } set { SetRaw(nameof(DocPrinted), value); } }
        public bool DocRouted { get { return GetBool(nameof(DocRouted)); } set { SetRaw(nameof(DocRouted), value); } }
        public bool DocSaved { get { return GetBool(nameof(DocSaved)); } set { SetRaw(nameof(DocSaved), value); } }
        public int Duration { get { return GetInt(nameof(Duration)); } set { SetRaw(nameof(Duration), value); } }
        public DateTime Start { get { return GetDate(nameof(Start)); } set { SetRaw(nameof(Start), value); } }
        public DateTime End { get { return GetDate(nameof(End)); } set { SetRaw(nameof(End), value); } }

        public string ContactNames { get { return LinkNames; } }
    }

    /// <summary>A note.</summary>
    public class RDONoteItem : RDOMail
    {
        public rdoNoteColor Color { get { return (rdoNoteColor)GetInt(nameof(Color)); } set { SetRaw(nameof(Color), (int)value); } }
        public int Height { get { return GetInt(nameof(Height)); } set { SetRaw(nameof(Height), value); } }
        public int Left { get { return GetInt(nameof(Left)); } set { SetRaw(nameof(Left), value); } }
        public int Top { get { return GetInt(nameof(Top)); } set { SetRaw(nameof(Top), value); } }
        public int Width { get { return GetInt(nameof(Width)); } set { SetRaw(nameof(Width), value); } }
    }

    /// <summary>A distribution list; its members are written with the item's Save.</summary>
    public class RDODistListItem : RDOMail, IRDODistListItem
    {
        /// <summary>The list's name (its subject).</summary>
        public string DLName
        {
            get { return Subject; }
            set { Subject = value; }
        }

        public RDOAddressEntries Members
        {
            get { return new RDOAddressEntries(MemberList.ToList()); }
        }

        public void AddMemberEx(string Name, string Address, string AddressType)
        {
            MemberList.Add(new RecipientData { Name = Name, Address = Address, AddressType = AddressType, Type = 1 });
            SetRaw("Members", MemberList.Count);
        }

        /// <summary>Removes the members with the given address (or addresses); returns how many went.</summary>
        public int RemoveMemberEx(object RecipientsAddressEntriesAddresses)
        {
            var addresses = RecipientsAddressEntriesAddresses is string one
                ? new[] { one }
                : ((IEnumerable)RecipientsAddressEntriesAddresses).Cast<object>().Select(o => o is RDOAddressEntry e ? e.Address : Convert.ToString(o, CultureInfo.InvariantCulture)).ToArray();
            int removed = MemberList.RemoveAll(m => addresses.Any(a => string.Equals(a, m.Address, StringComparison.OrdinalIgnoreCase)));
            SetRaw("Members", MemberList.Count);
            return removed;
        }
    }
}
