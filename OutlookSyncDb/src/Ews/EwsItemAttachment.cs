/*
 * Exposes an EWS item attachment, such as an attached message, as an IAttachment whose content is
 * the attached item's MIME form. That content is loaded once in the constructor and later returned
 * as bytes or written to a file. Each instance draws a random hex tag that is built into its .eml
 * file name, so attachments with equal or missing names still get different names.
 */
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Outlook;
using System;
using System.IO;

namespace OutlookSyncDb.Ews
{
    public class EwsItemAttachment : IAttachment
    {
        private ItemAttachment attachment;
        private string identifier;
        private static Random random = new Random(); 

        public EwsItemAttachment(ItemAttachment attachment)
        {
            this.attachment = attachment;
            attachment.Load(ItemSchema.MimeContent);
            // Next returns 0x111111 to 0xfffffe, so the hex text always has exactly six digits.
            identifier = random.Next(0x111111, 0xffffff).ToString("x2");
        }

        public bool IsInline => attachment.IsInline;

        public string ContentId => attachment.ContentId;

        public string ContentLocation => attachment.ContentLocation;

        public string ContentType => attachment.ContentType;

        public DateTime LastModifiedTime => attachment.LastModifiedTime;

        public string Name 
        { 
            get 
            { 
                if (attachment.Name == null)
                {
                    return identifier + ".eml";
                }
                return FileHelpers.RemoveInvalidCharsFromFileName(attachment.Name) + " (" + identifier + ").eml"; 
            } 
        }

        public int Size => attachment.Size;

        public byte[] GetContent()
        {
            return attachment.Item.MimeContent.Content;
        }

        public void SaveContent(string fileName)
        {
            File.WriteAllBytes(fileName, attachment.Item.MimeContent.Content);
        }
    }
}
