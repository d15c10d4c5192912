/*
 * Builds and strips the extra HTML placed in an item's body: a block naming a meeting's organizer
 * and attendees, and a block of links to attachments kept on a web store. Each block sits between
 * its own start and end comment markers and goes in just before </body>, or into a minimal HTML
 * page when there is no body text. The two getHtmlBodyWithout methods take a block out again by
 * matching from marker to marker. Phone-number access for contacts and the mapping of Outlook
 * user-field types to EWS extended properties live here too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using OutlookSyncDb.Ews.Extensions;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeAnalysis;
using System.Text.RegularExpressions;

namespace OutlookSyncDb.Ews
{
    public partial class EwsItem : IOutlookItem, IOutlookErrorItem
    {
        /// <summary>
        /// Returns null until an HTML body has been assigned. For a meeting, the organizer,
        /// required, optional and resource lines are added in that order, each HTML-encoded, and a
        /// part that is missing or empty is left out.
        /// </summary>
        private string getHtmlBodyWithAttendees()
        {
            if (!htmlBodyAssigned)
            {
                return null;
            }

            if (((Appointment) itemHtml).IsMeeting)
            {
                // Starts as null so that a meeting without any of these parts can be told apart;
                // += on a null string gives just the added text.
                string htmlBodyText = null;

                var organizer = ((Appointment)itemHtml).Organizer;

                if ((object)organizer != null)
                {
                    // The name comes first and the address in brackets: "<p>Organizer: Name
                    // (address)</p>".
                    htmlBodyText += string.Format("<p>Organizer: {1} ({0})</p>", WebUtility.HtmlEncode(organizer.Address), WebUtility.HtmlEncode(organizer.Name));
                }

                var requiredAttendees = ((Appointment)itemHtml).RequiredAttendees;

                if ((object)requiredAttendees != null && (requiredAttendees.Count > 0))
                {
                    htmlBodyText += string.Format("<p>\r\nRequired: {0}</p>", WebUtility.HtmlEncode(requiredAttendees.ToSemicolonSeparatedNamesAndEMailAddresses()));
                }

                var optionalAttendees = ((Appointment)itemHtml).OptionalAttendees;

                if ((object)optionalAttendees != null && (optionalAttendees.Count > 0))
                {
                    htmlBodyText += string.Format("<p>\r\nOptional: {0}</p>", WebUtility.HtmlEncode(optionalAttendees.ToSemicolonSeparatedNamesAndEMailAddresses()));
                }

                var resources = ((Appointment)itemHtml).Resources;

                if ((object)resources != null && (resources.Count > 0))
                {
                    htmlBodyText += string.Format("<p>\r\nResources: {0}</p>", WebUtility.HtmlEncode(resources.ToSemicolonSeparatedNamesAndEMailAddresses()));
                }

                // With both meeting data and body text, the block goes in before </body>; if the
                // text has no </body>, Replace changes nothing and no block is added.
                if ((htmlBodyText != null) && (!string.IsNullOrEmpty(itemHtml.Body.Text)))
                {
                    return itemHtml.Body.Text.Replace("</body>", string.Format("{1}{0}{2}\r\n</body>", htmlBodyText,
                        startCommentForAttendeesInBody, endCommentForAttendeesInBody));
                }

                if (htmlBodyText != null)
                {
                    return string.Format("<html>\r\n<head></head><body>{1}{0}{2}\r\n</body>\r\n</html>", htmlBodyText,
                        startCommentForAttendeesInBody, endCommentForAttendeesInBody);
                }

                // A meeting without organizer or attendees keeps its body text unchanged.
                return itemHtml.Body.Text;
            }

            // A non-meeting gets its body as it stands, converted to its text.
            return itemHtml.Body;
        }

        /// <summary>
        /// Formats one link per attachment with the profile's link template ({0} the HTML-encoded
        /// link name, {1} the escaped URL), then wraps all links in the region template's {0}. The
        /// region goes in like the attendee block: before &lt;/body&gt; of existing text, or into a
        /// new page when the text is empty. Without attachments the text comes back as given, null
        /// included.
        /// </summary>
        private string getHtmlBodyWithAttachmentsLinks(IEnumerable<WebStoreAttachmentInfo> webStoreAttachmentInfos, string htmlBodyText)
        {
            string attachmentsInfo = string.Empty;

            foreach (WebStoreAttachmentInfo webStoreAttachmentInfo in webStoreAttachmentInfos)
            {
                attachmentsInfo += string.Format(profile.AttachmentSettings.WebStoreSettings.AttachmentLinkTemplate,
                    WebUtility.HtmlEncode(webStoreAttachmentInfo.LinkName), Uri.EscapeUriString(webStoreAttachmentInfo.Url));
            }

            if (!string.IsNullOrEmpty(attachmentsInfo) && !string.IsNullOrEmpty(htmlBodyText))
            {
                return htmlBodyText.Replace("</body>", string.Format("{1}{0}{2}\r\n</body>", 
                    string.Format(profile.AttachmentSettings.WebStoreSettings.AttachmentRegionTemplate, attachmentsInfo), 
                    startCommentForAttachmentsInBody, endCommentForAttachmentsInBody));
            }

            if (!string.IsNullOrEmpty(attachmentsInfo))
            {
                return string.Format("<html>\r\n<head></head><body>{1}{0}{2}\r\n</body>\r\n</html>",
                    string.Format(profile.AttachmentSettings.WebStoreSettings.AttachmentRegionTemplate, attachmentsInfo),
                    startCommentForAttachmentsInBody, endCommentForAttachmentsInBody);
            }

            return htmlBodyText;
        }

        private string getHtmlBodyWithAttachments(string bodyText)
        {
            // Only existing items are looked up here; new items get their links when
            // SetAttachments uploads their files. The links come from the sync-state store,
            // filtered by profile and by the item's unique id.
            if (!item.IsNew && profile.AttachmentSettings.IsActivated && profile.AttachmentSettings.WebStoreSettings.TransferFilesToWebStore)
            {
                using (SyncStateDataContext syncStateDataContext = new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
                {
                    // All paged attachments of the profile are fetched first (ToArray), so the
                    // case-sensitive comparison with the item id runs in memory.
                    IEnumerable<WebStoreAttachmentInfo> webStoreAttachmentInfos = 
                        from x in syncStateDataContext.PagedAttachments.Where(x => x.ProfileId == profile.Uid).ToArray()
                            where String.Equals(x.OutlookSourceKey, item.Id.UniqueId, StringComparison.InvariantCulture)
                            select new WebStoreAttachmentInfo()
                            {
                                Id = x.KeyText,
                                Url = x.Url,
                                LinkName = x.LinkName
                            };

                    return getHtmlBodyWithAttachmentsLinks(webStoreAttachmentInfos, bodyText);
                }
            }

            return bodyText;
        }

        private string getHtmlBodyWithoutAttachments(string bodyText)
        {
            if (bodyText != null)
            {
                // Singleline lets . cross line breaks, and the greedy .* removes everything from
                // the first start marker to the last end marker, so several blocks go together
                // with any text between them.
                return Regex.Replace(bodyText, string.Format("{0}.*{1}", startCommentForAttachmentsInBody, endCommentForAttachmentsInBody), string.Empty, RegexOptions.Singleline);
            }
            return null;
        }

        private string getHtmlBodyWithoutAttendees(string bodyText)
        {
            if (bodyText != null)
            {
                return Regex.Replace(bodyText, string.Format("{0}.*{1}", startCommentForAttendeesInBody, endCommentForAttendeesInBody), string.Empty, RegexOptions.Singleline);
            }
            return null;
        }

        private string getPhoneNumber(PhoneNumberKey phoneNumberKey)
        {
            string phoneNumber;
            // Null when the contact has no entry for this key.
            return ((Contact) item).PhoneNumbers.TryGetValue(phoneNumberKey, out phoneNumber) ? phoneNumber : null;
        }

        private void setPhoneNumber(PhoneNumberKey phoneNumberKey, object value)
        {
            string phoneNumber;
            string val = Convert.ToString(value);
            // Null or empty text for a key the contact lacks leaves it alone; for a key it has,
            // any different value is written, and whitespace-only text is written as null.
            bool containsKey = ((Contact) item).PhoneNumbers.TryGetValue(phoneNumberKey, out phoneNumber);

            //------ only assign given telephone number if it is an update and the value does not match or is not an update and the value is not null
            if ((containsKey && (phoneNumber != val)) || (!containsKey && !string.IsNullOrEmpty(val)))
            {
                ((Contact) item).PhoneNumbers[phoneNumberKey] = !string.IsNullOrWhiteSpace(val) ? val : null;
            }
        }

        public static ExtendedPropertyDefinition GetExtendedPropertyDefinition(UserFieldProperties userFieldProperties)
        {
            // Types not listed below stay a MAPI string, as olText does.
            MapiPropertyType mapiPropertyType = MapiPropertyType.String;
            switch (userFieldProperties.Type)
            {
                case UserPropertyType.olText:
                    mapiPropertyType = MapiPropertyType.String;
                    break;
                case UserPropertyType.olNumber:
                    mapiPropertyType = MapiPropertyType.Double;
                    break;
                case UserPropertyType.olDateTime:
                    mapiPropertyType = MapiPropertyType.SystemTime;
                    break;
                case UserPropertyType.olYesNo:
                    mapiPropertyType = MapiPropertyType.Boolean;
                    break;
                case UserPropertyType.olDuration:
                    mapiPropertyType = MapiPropertyType.Integer;
                    break;
                case UserPropertyType.olKeywords:
                    mapiPropertyType = MapiPropertyType.StringArray;
                    break;
                case UserPropertyType.olPercent:
                    mapiPropertyType = MapiPropertyType.Double;
                    break;
                case UserPropertyType.olCurrency:
                    mapiPropertyType = MapiPropertyType.Currency;
                    break;
                case UserPropertyType.olInteger:
                    mapiPropertyType = MapiPropertyType.Integer;
                    break;
            }

            // The property lives in the public-strings set under the user field's name, so the
            // same name and type give the same definition for reading and for writing.
            return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.PublicStrings, userFieldProperties.Name, mapiPropertyType);
        }
    }
}
