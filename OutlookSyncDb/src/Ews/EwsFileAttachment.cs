/*
 * Wraps an EWS FileAttachment behind the IAttachment interface. The constructor loads the
 * attachment from the server at once. Every property and GetContent then read from that loaded
 * object without further calls, except SaveContent, which loads again and writes to a file.
 */
using System;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.Ews
{
    public class EwsFileAttachment : IAttachment
    {
        private Microsoft.Exchange.WebServices.Data.FileAttachment attachment;
        public EwsFileAttachment(Microsoft.Exchange.WebServices.Data.FileAttachment attachment)
        {
            this.attachment = attachment;
            // Load happens here so that Content and the other values are already filled when
            // GetContent is called. Each wrapper created therefore costs one server call.
            this.attachment.Load();
        }
        public bool IsInline
        {
            get
            {
                return this.attachment.IsInline;
            }
        }
        public string ContentId
        {
            get
            {
                return this.attachment.ContentId;
            }
        }
        public string ContentLocation
        {
            get
            {
                return this.attachment.ContentLocation;
            }
        }
        public string ContentType
        {
            get
            {
                return this.attachment.ContentType;
            }
        }
        public DateTime LastModifiedTime
        {
            get
            {
                return this.attachment.LastModifiedTime;
            }
        }
        public string Name
        {
            get
            {
                if (this.attachment.Name == null)
                {
                    // A missing name is reported as "NoName", so callers that build file names
                    // from it always get text. An empty name is still passed through unchanged.
                    return "NoName";
                }
                return this.attachment.Name;
            }
        }
        public int Size
        {
            get
            {
                return this.attachment.Size;
            }
        }
        public byte[] GetContent()
        {
            return this.attachment.Content;
        }

        public void SaveContent(string fileName)
        {
            // Uses the EWS Load overload that saves the attachment content to the given file path,
            // which is a second round trip apart from the constructor's load.
            this.attachment.Load(fileName);
        }
    }
}
