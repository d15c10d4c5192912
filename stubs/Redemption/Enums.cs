// Stand-in for Redemption (RDO): the enumerations that the program names. Values follow the Outlook object model
// constants of the same meaning where the program depends on them (casts to its own enums, bit masks).
using System;

namespace Redemption
{
    /// <summary>Kind of a message store; the numbering matches the program's own StoreKind, which it casts to.</summary>
    public enum TxStoreKind
    {
        skUnknown = 0,
        skPstAnsi = 1,
        skPstUnicode = 2,
        skPrimaryExchangeMailbox = 3,
        skDelegateExchangeMailbox = 4,
        skPublicFolders = 5
    }

    /// <summary>How the session reaches Exchange.</summary>
    public enum rdoExchangeConnectionMode
    {
        olNoExchange = 0,
        olCachedOffline = 200,
        olCachedDisconnected = 400,
        olCachedConnectedHeaders = 500,
        olCachedConnectedDrizzle = 600,
        olCachedConnectedFull = 700,
        olOnline = 800
    }

    /// <summary>The default folders of a store.</summary>
    public enum rdoDefaultFolders
    {
        olFolderDeletedItems = 3,
        olFolderOutbox = 4,
        olFolderSentMail = 5,
        olFolderInbox = 6,
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderJournal = 11,
        olFolderNotes = 12,
        olFolderTasks = 13,
        olFolderDrafts = 16,
        olFolderJunk = 23
    }

    /// <summary>The kind of item a folder holds by default.</summary>
    public enum rdoDefaultItemType
    {
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        olTaskItem = 3,
        olJournalItem = 4,
        olNoteItem = 5,
        olPostItem = 6,
        olDistributionListItem = 7
    }

    /// <summary>How an item is deleted.</summary>
    public enum redDeleteFlags
    {
        dfSoftDelete = 0,
        dfMoveToDeletedItems = 1,
        dfHardDelete = 2
    }

    /// <summary>Kind of an attachment.</summary>
    public enum rdoAttachmentType
    {
        olByValue = 1
    }

    /// <summary>Type of a user property or folder field.</summary>
    public enum rdoUserPropertyType
    {
        olOutlookInternal = 0,
        olText = 1,
        olNumber = 3,
        olDateTime = 5,
        olYesNo = 6,
        olDuration = 7,
        olKeywords = 11,
        olPercent = 12,
        olCurrency = 14,
        olFormula = 18,
        olCombination = 19,
        olInteger = 20
    }

    /// <summary>Colour of a category; the program maps its colour numbers to these by adding one.</summary>
    public enum rdoCategoryColor
    {
        olCategoryColorNone = -1
    }

    /// <summary>Shortcut key of a category (the program casts its own values).</summary>
    public enum rdoCategoryShortcutKey
    {
        olCategoryShortcutKeyNone = 0
    }

    /// <summary>Kind of change that an ICS synchronisation reports.</summary>
    public enum rdoSyncItemKind
    {
        sikCreated = 1,
        sikDeleted = 2,
        sikReadStatusChanged = 3
    }

    /// <summary>Recurrence type of an appointment.</summary>
    public enum rdoRecurrenceType
    {
        olRecursDaily = 0,
        olRecursWeekly = 1,
        olRecursMonthly = 2,
        olRecursMonthNth = 3,
        olRecursYearly = 5,
        olRecursYearNth = 6
    }

    /// <summary>How a recurrence ends.</summary>
    public enum rdoRecurrenceEndKind
    {
        rekEndByDate = 0,
        rekEndAfterOccurrences = 1,
        rekNoEndDate = 2
    }

    /// <summary>Days of the week as a bit mask (Monday to Friday = 62).</summary>
    [Flags]
    public enum rdoDaysOfWeek
    {
        olSunday = 1,
        olMonday = 2,
        olTuesday = 4,
        olWednesday = 8,
        olThursday = 16,
        olFriday = 32,
        olSaturday = 64
    }

    // The following are only ever cast from and to integers by the program; their numbers are stored as they come.

    /// <summary>File-as rule of a contact.</summary>
    public enum rdoFileUnderId { }

    /// <summary>Gender of a contact.</summary>
    public enum rdoGender { }

    /// <summary>Which address of a contact is the mailing address.</summary>
    public enum rdoMailingAddress { }

    /// <summary>Free/busy status of an appointment.</summary>
    public enum rdoBusyStatus { }

    /// <summary>Meeting status of an appointment.</summary>
    public enum rdoMeetingStatus { }

    /// <summary>Online meeting type of an appointment.</summary>
    public enum rdoNetMeetingType { }

    /// <summary>Colour of a note.</summary>
    public enum rdoNoteColor { }

    /// <summary>Status of a task.</summary>
    public enum rdoTaskStatus { }
}
