/*
 * Groups standard fields by item kind or purpose, such as email, contact, calendar, address, name
 * and body fields.
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    public enum StdFieldCategory
    {
        General, EmailFields, ContactFields, CalendarFields, TaskFields, JournalFields, NoteFields
        , AttachmentFields, DbPresetFields, AddressFields, EmailAddressFields, NumberFields, NameFields, NameReadOnlyFields, BodyFields, CxriCalendarFields
    }
}
