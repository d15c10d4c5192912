/*
 * Extracts text bodies from S/MIME-signed mail, strips characters that XML cannot carry, checks
 * contacts for a picture flag, and fetches the on-behalf-of sender address when the attachment
 * path layout needs it. The S/MIME reader takes the first attachment of an IPM.Note.SMIME item and
 * decodes it as CMS signed data. It then parses the signed content as MIME and scans the flattened
 * parts from GetMimePartsRecursive. The XML filter feeds the extended property writes in the other
 * part of the class.
 */
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using Microsoft.Exchange.WebServices.Data;
using MimeKit;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Xml;

namespace OutlookSyncDb.Ews
{
    public partial class EwsItem : IOutlookItem, IOutlookErrorItem
    {
        /// <summary>
        /// Returns true only when a text part of the requested kind is found: plain text when
        /// getHtml is false, HTML when it is true. It needs a mail folder, item class
        /// IPM.Note.SMIME, and a first attachment named smime.p7s or smime.p7m with content type
        /// application/pkcs7-mime. Any other case leaves textFromSmime null and returns false.
        /// </summary>
        private bool getTextFromSmime(bool getHtml, out string textFromSmime)
        {
            textFromSmime = null;
            if (profile.EwsFolder.DefaultItemType==OutlookItemType.olMailItem && item.ItemClass == "IPM.Note.SMIME")
            {
                Attachment mailAttachment = item.Attachments.FirstOrDefault();
                if (mailAttachment != null)
                {
                    if (String.Equals(mailAttachment.Name, "smime.p7s", StringComparison.OrdinalIgnoreCase) || String.Equals(mailAttachment.Name, "smime.p7m", StringComparison.OrdinalIgnoreCase))
                    {
                        FileAttachment fileAttachment = (FileAttachment)(item.Attachments.First());
                        if (String.Equals(mailAttachment.ContentType, "application/pkcs7-mime", StringComparison.OrdinalIgnoreCase))
                        {
                            // Content is only filled after Load fetches the attachment bytes from
                            // the server.
                            fileAttachment.Load();
                            MemoryStream ms = new MemoryStream(fileAttachment.Content);
                            SignedCms signedCms = new SignedCms();
                            try
                            {
                                signedCms.Decode(ms.ToArray());
                            }
                            catch (System.Security.Cryptography.CryptographicException)
                            {
                                // Undecodable CMS data means no text can be extracted, so the
                                // caller gets false rather than an exception.
                                return false;
                            }
                            MimeEntity mimeEntity = MimeEntity.Load(new MemoryStream(signedCms.ContentInfo.Content));
                            // Parts are visited in document order, so when a body holds several
                            // parts of the requested kind the first one wins.
                            foreach (MimePart mimePart in GetMimePartsRecursive(mimeEntity))
                            {
                                if (mimePart is TextPart textPart)
                                {
                                    if (textPart.IsPlain && !getHtml)
                                    {
                                        textFromSmime = textPart.Text;
                                        return true;
                                    }
                                    else if (textPart.IsHtml && getHtml)
                                    {
                                        textFromSmime = textPart.Text;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }


        private String getValidXmlString(object value)
        {
            //https://stackoverflow.com/questions/5485428/xmlconvert-throwing-an-exception/28394261#28394261

            String txt = Convert.ToString(value);
            if (txt == null) return null;
            return new string(txt.Where((ch, i) => System.Xml.XmlConvert.IsXmlChar(ch)
                || (char.IsHighSurrogate(ch) && i + 1 < txt.Length && System.Xml.XmlConvert.IsXmlSurrogatePair(txt[i + 1], ch))
                || (char.IsLowSurrogate(ch) && i > 0 && System.Xml.XmlConvert.IsXmlSurrogatePair(ch, txt[i - 1]))).ToArray());
        }

        /// <summary>
        /// Any exception, such as the item not being a Contact, yields false.
        /// </summary>
        bool hasPicture(Item item)
        {
            bool hasPicture = false;
            try
            {
                hasPicture = ((Contact)item).HasPicture;
            }
            catch (Exception)
            {
            }
            return hasPicture;
        }
        private String getSenderMailAddress()
        {
            // Only the DomainYearPrimaryKeyFileName path layout asks for the
            // SentOnBehalfOfEmailAddress value; every other layout gets null.
            if (profile.AttachmentSettings.PathMethod == PathMethod.DomainYearPrimaryKeyFileName)
            {
                return Convert.ToString(GetPropertyValue(new OutlookFieldProperties { DataType=OutlookFieldType.String, FieldName= "SentOnBehalfOfEmailAddress", ItemType=(int)OutlookItemType.olMailItem }));
            }
            return null;
        }

    }
}
