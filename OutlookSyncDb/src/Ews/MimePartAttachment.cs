/*
 * Wraps a MIME part as an attachment, reading its metadata straight from the part's headers.
 * Content is decoded on demand into a new byte array on every call. Size is known only after a
 * decode, so the first read of Size decodes the whole part and remembers the length.
 */
using MimeKit;
using OutlookSyncDb.Outlook;
using System;
using System.IO;

namespace OutlookSyncDb.Ews
{
    public class MimePartAttachment : IAttachment
    {
        private MimePart mimePart;
        private DateTime lastModifiedTime;
        private int size;

        public MimePartAttachment(MimePart mimePart, DateTime lastModifiedTime)
        {
            this.mimePart = mimePart;
            this.lastModifiedTime = lastModifiedTime;
        }

        public bool IsInline { get => mimePart.ContentDisposition?.Disposition == "inline"; }

        public string ContentId { get => mimePart.ContentId; }

        public string ContentLocation { get => mimePart.ContentLocation?.ToString(); }

        public string ContentType { get => mimePart.ContentType?.MimeType.ToString(); }

        public DateTime LastModifiedTime { get => lastModifiedTime; }

        public string Name { get { if (mimePart.FileName == null) { return "NoName"; } else { return mimePart.FileName; } }  }

        /// <summary>
        /// Size stays 0 until GetContent runs. A part that decodes to zero bytes is decoded again
        /// on every read.
        /// </summary>
        public int Size { get { if (this.size == 0) { GetContent(); } return size; } }

        public byte[] GetContent()
        {
            var stream = new MemoryStream();
            mimePart.Content.DecodeTo(stream);
            size = (int)stream.Length;
            return stream.ToArray();
        }  

        public void SaveContent(string fileName)
        {
            File.WriteAllBytes(fileName, GetContent());
        }
    }
}
