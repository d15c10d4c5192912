// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): the enumerations that 003 uses.
namespace Microsoft.Exchange.WebServices.Data
{
    public enum ExchangeVersion { Exchange2007_SP1, Exchange2010, Exchange2010_SP1, Exchange2010_SP2, Exchange2013, Exchange2013_SP1, Exchange2016 }

    public enum WellKnownFolderName
    {
        Calendar, Contacts, DeletedItems, Drafts, Inbox, Journal, Notes, Outbox, SentItems, Tasks, MsgFolderRoot,
        PublicFoldersRoot, Root, JunkEmail
    }

    public enum BasePropertySet { IdOnly, FirstClassProperties }
    public enum BodyType { HTML, Text }
    public enum ChangeType { Create, Update, Delete, ReadFlagChange }
    public enum ConflictResolutionMode { NeverOverwrite, AutoResolve, AlwaysOverwrite }
    public enum DeleteMode { HardDelete, SoftDelete, MoveToDeletedItems }
    public enum SendInvitationsMode { SendToNone, SendOnlyToAll, SendToAllAndSaveCopy }
    public enum SendInvitationsOrCancellationsMode { SendToNone, SendOnlyToAll, SendOnlyToChanged, SendToAllAndSaveCopy, SendToChangedAndSaveCopy }
    public enum SendCancellationsMode { SendToNone, SendOnlyToAll, SendToAllAndSaveCopy }
    public enum AppointmentType { Single, Occurrence, Exception, RecurringMaster }
    public enum LegacyFreeBusyStatus { Free, Tentative, Busy, OOF, WorkingElsewhere, NoData }
    public enum MeetingResponseType { Unknown, Organizer, Tentative, Accept, Decline, NoResponseReceived }
    public enum Sensitivity { Normal, Personal, Private, Confidential }
    public enum Importance { Low, Normal, High }
    public enum FolderTraversal { Shallow, Deep, SoftDeleted }
    public enum LogicalOperator { And, Or }
    public enum SyncFolderItemsScope { NormalItems, NormalAndAssociatedItems }
    public enum IdFormat { EwsLegacyId, EwsId, EntryId, HexEntryId, StoreId, OwaId }
    public enum ConnectingIdType { PrincipalName, SID, SmtpAddress }
    public enum EmailAddressKey { EmailAddress1, EmailAddress2, EmailAddress3 }
    public enum PhysicalAddressKey { Business, Home, Other }
    public enum PhysicalAddressIndex { None, Business, Home, Other }
    public enum FileAsMapping
    {
        None, LastCommaFirst, FirstSpaceLast, Company, LastCommaFirstCompany, CompanyLastFirst, LastFirst,
        LastFirstCompany, CompanyLastCommaFirst, LastFirstSuffix, LastSpaceFirstCompany, CompanyLastSpaceFirst,
        LastSpaceFirst, DisplayName, FirstName, LastFirstMiddleSuffix, LastName, Empty
    }
    public enum PhoneNumberKey
    {
        AssistantPhone, BusinessFax, BusinessPhone, BusinessPhone2, Callback, CarPhone, CompanyMainPhone, HomeFax,
        HomePhone, HomePhone2, Isdn, MobilePhone, OtherFax, OtherTelephone, Pager, PrimaryPhone, RadioPhone, Telex,
        TtyTddPhone
    }
    /// <summary>
    /// ImAddressKey is internal in this stub but public in the library.
    /// </summary>
    internal enum ImAddressKey { ImAddress1, ImAddress2, ImAddress3 }
    public enum DayOfTheWeek { Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Day, Weekday, WeekendDay }
    public enum DayOfTheWeekIndex { First, Second, Third, Fourth, Last }
    public enum Month { January = 1, February, March, April, May, June, July, August, September, October, November, December }
    public enum TaskStatus { NotStarted, InProgress, Completed, WaitingOnOthers, Deferred }
    public enum TaskDelegationState { NoMatch, OwnNew, Owned, Accepted, Declined, Max }
    public enum MapiPropertyType
    {
        ApplicationTime, ApplicationTimeArray, Binary, BinaryArray, Boolean, CLSID, CLSIDArray, Currency, CurrencyArray,
        Double, DoubleArray, Error, Float, FloatArray, Integer, IntegerArray, Long, LongArray, Null, Object, ObjectArray,
        Short, ShortArray, SystemTime, SystemTimeArray, String, StringArray
    }
    public enum DefaultExtendedPropertySet { Meeting, Appointment, Common, PublicStrings, Address, InternetHeaders, CalendarAssistant, UnifiedMessaging, Task, Sharing }
    public enum EventType { Status, NewMail, Deleted, Modified, Moved, Copied, Created, FreeBusyChanged }
    [System.Flags]
    public enum TraceFlags : long
    {
        None = 0, EwsRequest = 1, EwsResponse = 2, EwsResponseHttpHeaders = 4, AutodiscoverRequest = 8,
        AutodiscoverResponse = 16, AutodiscoverResponseHttpHeaders = 32, AutodiscoverConfiguration = 64,
        DebugMessage = 128, EwsRequestHttpHeaders = 256, AutodiscoverRequestHttpHeaders = 512, All = long.MaxValue
    }
    /// <summary>
    /// MailboxType is internal in this stub but public in the library, where EmailAddress exposes
    /// it.
    /// </summary>
    internal enum MailboxType { Unknown, OneOff, Mailbox, PublicFolder, PublicGroup, ContactGroup, Contact }
    /// <summary>
    /// Only a few error codes are listed, so their numeric values differ from the library's much
    /// longer ServiceError. Casts between this enum and integers will not match the library.
    /// </summary>
    public enum ServiceError
    {
        NoError, ErrorItemNotFound, ErrorFolderNotFound, ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange,
        ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRangeOld, ErrorCalendarOccurrenceIsDeletedFromRecurrence,
        ErrorOccurrenceCrossingBoundary, ErrorOccurrenceTimeSpanTooBig, ErrorAttachmentSizeLimitExceeded,
        ErrorInvalidSyncStateData, ErrorInvalidIdMalformed, ErrorInvalidOperation, ErrorIrresolvableConflict,
        ErrorNonExistentMailbox, ErrorAccessDenied, ErrorFolderExists, ErrorInvalidPropertyRequest
    }
}
