using System;
using System.Collections.Generic;
using System.Data;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Outlook
{
    /// <summary>
    /// One Outlook item as the analyser and the sync worker see it, whatever the backend (EWS, RDO) or decorator
    /// (<see cref="OutlookItem"/>) behind it.
    /// </summary>
    public interface IOutlookItem
    {
        string EntryID { get; }

        string SourceKey { get; }

        string ChangeKey { get; }

        string Subject { get; }

        bool? IsRead { get; }

        string ConvertedEMailMessageClass { get; }

        /// <summary> The wrapped item of a decorator; the item itself otherwise. </summary>
        IOutlookItem BaseItem { get; }

        IEnumerable<IAttachment> Attachments { get; }

        void SetAttachments(DataTable dataTable);

        int GetAttachmentsHashCode();

        object GetPropertyValue(OutlookFieldProperties fieldProperties);

        void SetPropertyValue(OutlookFieldProperties fieldProperties, object value);

        object GetUserPropertyValue(UserFieldProperties userfieldProperties);

        void SetUserPropertyValue(UserFieldProperties userfieldProperties, object value, UserPropertyAddMethod method);

        void Delete(DeleteFlag flag);

        void Save();

        void DeleteRecurrences();

        IOutlookItem GetOccurrenceItem(int index);

        IOutlookItem GetDeletedOccurrenceItem(int index, DateTime originalStart);
    }
}
