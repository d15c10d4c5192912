using System;

namespace OutlookSyncDb.Outlook
{
    /// <summary> An attachment of an Outlook item (EWS file/item/MIME part attachment or RDO attachment). </summary>
    public interface IAttachment
    {
        string Name { get; }

        string ContentId { get; }

        string ContentLocation { get; }

        string ContentType { get; }

        DateTime LastModifiedTime { get; }

        int Size { get; }

        bool IsInline { get; }

        byte[] GetContent();

        void SaveContent(string fileName);
    }
}
