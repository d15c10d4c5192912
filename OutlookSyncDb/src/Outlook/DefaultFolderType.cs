/*
 * Defines the folder kinds the sync code knows and translates them to and from Outlook item types,
 * Redemption default-folder constants and EWS well-known folder names. Each helper is a stateless
 * switch, so the helpers can be called in any order. The item-type mappings fall back to mail and
 * Inbox instead of failing. The Redemption and EWS mappings accept only eleven of the fifteen
 * folder kinds and throw for the rest. Converting a folder kind to an item type and back does not
 * always return the same kind: Drafts gives olMailItem, which maps back to Inbox.
 */
using System;

namespace OutlookSyncDb.Outlook
{
    /// <summary> This enum comprises the possible default folders for MAPI as well for EWS </summary>
    public enum DefaultFolderType
    {
        /// <summary> Virtual searchfolders</summary>
        SearchFolders,
        /// <summary> The Outlook calendar folder </summary>
        Calendar,
        /// <summary> The Outlook contan folder </summary>
        Contacts,
        /// <summary> The folder with the deleted objects </summary>
        DeletedItems,
        /// <summary> The Drafts folder </summary>
        Drafts,
        /// <summary> The Inbox of the eMail-folders</summary>
        Inbox,
        /// <summary> The Journal Folder </summary>
        Journal,
        /// <summary> The folder for junk mail </summary>
        Junk,
        /// <summary> The note folder</summary>
        Notes,
        /// <summary> The outbox for unsent mails </summary>
        Outbox,
        /// sent mails
        SentMail,
        /// task folder
        Task,
        /// <summary> Group mail boxes</summary>
        Groups,
        /// <summary> RSS Feeds folder </summary>
        RssFeeds,
        /// <summary> Local Mail on the Mailserver. ( Offline users) </summary>
        Local
    }

    /// <summary>
    /// Static conversions keyed on DefaultFolderType; none of them reads or keeps any shared data.
    /// </summary>
    public static class DefaultFolderTypeHelpers
    {

        /// <summary>
        /// Returns the item type normally stored in a folder kind. Only Calendar, Contacts,
        /// Journal, Notes and Task have their own item type. Every other value, including Inbox,
        /// Drafts, SearchFolders, Groups, RssFeeds and Local, falls to the default branch and
        /// yields olMailItem, so this method never throws.
        /// </summary>
        public static OutlookItemType GetDefaultItemType(DefaultFolderType defaultFolder)
        {
            switch (defaultFolder)
            {
                case DefaultFolderType.Calendar:
                    return OutlookItemType.olAppointmentItem;
                case DefaultFolderType.Contacts:
                    return OutlookItemType.olContactItem;
                case DefaultFolderType.Journal:
                    return OutlookItemType.olJournalItem;
                case DefaultFolderType.Notes:
                    return OutlookItemType.olNoteItem;
                case DefaultFolderType.Task:
                    return OutlookItemType.olTaskItem;
                default:
                    return OutlookItemType.olMailItem;
            }
        }

        /// <summary>
        /// Works in the opposite direction to GetDefaultItemType. Mail and post items both go to
        /// Inbox, and any unlisted item type also lands in Inbox instead of raising an error. For
        /// example, olTaskItem gives Task and GetDefaultItemType(Task) gives olTaskItem back, but
        /// olPostItem gives Inbox, which maps to olMailItem.
        /// </summary>
        public static DefaultFolderType GetDefaultFolderType(OutlookItemType itemType)
        {
            switch (itemType)
            {
                case OutlookItemType.olMailItem:
                case OutlookItemType.olPostItem:
                    return DefaultFolderType.Inbox;
                case OutlookItemType.olAppointmentItem:
                    return DefaultFolderType.Calendar;
                case OutlookItemType.olContactItem:
                    return DefaultFolderType.Contacts;
                case OutlookItemType.olTaskItem:
                    return DefaultFolderType.Task;
                case OutlookItemType.olJournalItem:
                    return DefaultFolderType.Journal;
                case OutlookItemType.olNoteItem:
                    return DefaultFolderType.Notes;
                default:
                    return DefaultFolderType.Inbox;
            }
        }

        /// <summary>
        /// Maps a folder kind to the Redemption rdoDefaultFolders constant; note that Task becomes
        /// the plural olFolderTasks.
        /// </summary>
        public static Redemption.rdoDefaultFolders GetRdoDefaultFolderType(DefaultFolderType type)
        {
            switch (type)
            {
                case DefaultFolderType.Calendar:
                    return Redemption.rdoDefaultFolders.olFolderCalendar;
                case DefaultFolderType.Contacts:
                    return Redemption.rdoDefaultFolders.olFolderContacts;
                case DefaultFolderType.DeletedItems:
                    return Redemption.rdoDefaultFolders.olFolderDeletedItems;
                case DefaultFolderType.Drafts:
                    return Redemption.rdoDefaultFolders.olFolderDrafts;
                case DefaultFolderType.Inbox:
                    return Redemption.rdoDefaultFolders.olFolderInbox;
                case DefaultFolderType.Journal:
                    return Redemption.rdoDefaultFolders.olFolderJournal;
                case DefaultFolderType.Junk:
                    return Redemption.rdoDefaultFolders.olFolderJunk;
                case DefaultFolderType.Notes:
                    return Redemption.rdoDefaultFolders.olFolderNotes;
                case DefaultFolderType.Outbox:
                    return Redemption.rdoDefaultFolders.olFolderOutbox;
                case DefaultFolderType.SentMail:
                    return Redemption.rdoDefaultFolders.olFolderSentMail;
                case DefaultFolderType.Task:
                    return Redemption.rdoDefaultFolders.olFolderTasks;
            }
            // Reached for SearchFolders, Groups, RssFeeds and Local, which have no case above, so
            // callers passing these values get an ArgumentException.
            throw new ArgumentException("Wrong default folder");
        }

        /// <summary>
        /// EWS counterpart of GetRdoDefaultFolderType covering the same eleven values. Where EWS
        /// uses its own terms the names differ: Junk becomes JunkEmail, SentMail becomes SentItems
        /// and Task becomes Tasks.
        /// </summary>
        public static Microsoft.Exchange.WebServices.Data.WellKnownFolderName GetWellKnowFolderName(DefaultFolderType type)
        {
            switch (type)
            {
                case DefaultFolderType.Calendar:
                    return Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Calendar;
                case DefaultFolderType.Contacts:
                    return Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Contacts;
                case DefaultFolderType.DeletedItems:
                    return Microsoft.Exchange.WebServices.Data.WellKnownFolderName.DeletedItems;
                case DefaultFolderType.Drafts:
                    return Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Drafts;
                case DefaultFolderType.Inbox:
                    return Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Inbox;
                case DefaultFolderType.Journal:
                    return Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Journal;
                case DefaultFolderType.Junk:
                    return Microsoft.Exchange.WebServices.Data.WellKnownFolderName.JunkEmail;
                case DefaultFolderType.Notes:
                    return Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Notes;
                case DefaultFolderType.Outbox:
                    return Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Outbox;
                case DefaultFolderType.SentMail:
                    return Microsoft.Exchange.WebServices.Data.WellKnownFolderName.SentItems;
                case DefaultFolderType.Task:
                    return Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Tasks;
            }
            // As in the Redemption mapping, the four folder kinds without a case end here. A new
            // enum member needs a case in both methods to avoid this exception.
            throw new ArgumentException("Wrong default folder");
        }
    }
}
