using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Outlook
{
    /// <summary> The item types of Outlook, with the numbers Outlook gives them (OlItemType). </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum OutlookItemType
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
}
