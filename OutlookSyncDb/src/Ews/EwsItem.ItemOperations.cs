/*
 * Carries out the EWS operations on one wrapped item: removing an appointment's recurrence,
 * getting or marking single occurrences, loading attachments from database rows, hashing
 * attachments, reading the entry id, reading and writing user properties, deleting and saving.
 * Most server calls share one retry pattern: a ServerBusyException waits the back-off the server
 * asks for, a ServiceRequestException refreshes OAuth when needed, then the call is repeated once
 * and a second failure propagates. SetAttachments collects links to files uploaded to the web
 * store in webStoreAttachmentList and hands them to the body helpers of the same class. Whether
 * Delete sends meeting cancellations is decided by mustSendMeetingRequest from the profile's
 * meeting-workflow settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using Attendee = Microsoft.Exchange.WebServices.Data.Attendee;

namespace OutlookSyncDb.Ews
{
    public partial class EwsItem : IOutlookItem, IOutlookErrorItem
    {
        /// <summary>
        /// Clears the recurrence and writes it at once, overwriting server changes and sending no
        /// invitations or cancellations.
        /// </summary>
        public void DeleteRecurrences()
        {
            (item as Appointment).Recurrence = null;
            try
            {
                (item as Appointment).Update(ConflictResolutionMode.AlwaysOverwrite, SendInvitationsOrCancellationsMode.SendToNone);
            }
            catch (ServerBusyException ex)
            {
                Thread.Sleep(ex.BackOffMilliseconds);
                (item as Appointment).Update(ConflictResolutionMode.AlwaysOverwrite, SendInvitationsOrCancellationsMode.SendToNone);
            }
            catch (ServiceRequestException ex)
            {
                connector.RefreshOAuthIfNeeded(ex);
                (item as Appointment).Update(ConflictResolutionMode.AlwaysOverwrite, SendInvitationsOrCancellationsMode.SendToNone);
            }
        }

        /// <summary>
        /// Binds the occurrence with the given index of this recurring item on the server and wraps
        /// it with the same profile, connector and master id, so the occurrence is handled like a
        /// normal item that knows its series.
        /// </summary>
        public IOutlookItem GetOccurrenceItem(int index)
        {
            Appointment occurrence;
            try
            {
                occurrence = Appointment.BindToOccurrence(connector.Service, item.Id, index);
            }
            catch (ServerBusyException ex)
            {
                Thread.Sleep(ex.BackOffMilliseconds);
                occurrence = Appointment.BindToOccurrence(connector.Service, item.Id, index);
            }
            catch (ServiceRequestException ex)
            {
                connector.RefreshOAuthIfNeeded(ex);
                occurrence = Appointment.BindToOccurrence(connector.Service, item.Id, index);
            }
            
            return new OutlookItem(occurrence, profile, connector, this.RecurrenceMasterId, index);
        }

        public IOutlookItem GetDeletedOccurrenceItem(int index, DateTime originalStart)
        {
            // A deleted occurrence can no longer be bound, so the master item itself is wrapped
            // and flagged, and the original start keeps which occurrence it stood for.
            var deletedItem = new OutlookItem(item, profile, connector, this.RecurrenceMasterId, index);
            (deletedItem.BaseItem as EwsItem).isDeletedOccurrence = true;
            (deletedItem.BaseItem as EwsItem).originalStartFromDeletedOccurrence = originalStart;
            return deletedItem;
        }

        /// <summary>
        /// Rebuilds the item's attachments from the rows: existing attachments are cleared first,
        /// so the rows form the complete new set. Each row is either uploaded to the web store or
        /// added as a file attachment from a blob, from Base64 text or from a file path.
        /// </summary>
        public void SetAttachments(DataTable dataTable)
        {
            var settings = this.profile.AttachmentSettings;
            this.item.Attachments.Clear();
            webStoreAttachmentList = new List<WebStoreAttachmentInfo>();
            long cumulatedAttacmentLength = 0;
            switch (settings.SyncType)
            {
                case SyncType.BinaryBlob:
                case SyncType.Base64Coded:
                    cumulatedAttacmentLength =
                        dataTable.AsEnumerable().Sum(x => (x[settings.DataField] as byte[])?.Length ?? 0);
                    break;
                case SyncType.FileSystem:
                    foreach (DataRow row in dataTable.Rows)
                    {
                        string fullPath = settings.GetFileName(row, getSenderMailAddress());
                        if (File.Exists(fullPath))
                        {
                            var fi = new FileInfo(fullPath);
                            cumulatedAttacmentLength += fi.Length;
                        }
                    }
                    break;
            }
            
            cumulatedAttacmentLength = 0;
            foreach (DataRow row in dataTable.Rows)
            {
                // Set for every row, including rows that end up without an attachment.
                hasAttachments = true;
                // A row counts as an image when its inline field is true, or when its content type
                // starts with image/ and it has a content id or content location; such rows stay
                // real attachments even with the web store active.
                bool isImageFile = ((settings.IsInlineFieldIsSet &&
                                     Convert.ToBoolean(row[settings.IsInlineField])) || 
                                    (settings.ContentTypeFieldIsSet &&
                                     !string.IsNullOrEmpty(Convert.ToString(row[settings.ContentTypeField])) &&
                                     Convert.ToString(row[settings.ContentTypeField]).StartsWith("image/", StringComparison.InvariantCultureIgnoreCase) &&
                                     (settings.ContentIdFieldIsSet &&
                                      !string.IsNullOrEmpty(Convert.ToString(row[settings.ContentIdField])) ||
                                      settings.ContentLocationFieldIsSet &&
                                      !string.IsNullOrEmpty(Convert.ToString(row[settings.ContentLocationField])))));
                if (settings.WebStoreSettings.TransferFilesToWebStore && !isImageFile)
                {
                    // Only new items upload; for an existing item a non-image row adds nothing
                    // here, and its links are found through the sync-state store when the body is
                    // built.
                    if (this.item.IsNew)
                    {
                        try
                        {
                            // The web store id joins item key and attachment number with a colon,
                            // e.g. key 42 and number 3 give "42:3"; it also becomes the Id of the
                            // link info.
                            var fileString =
                                $"{row[settings.ItemKeyField]}:{row[settings.NumberField]}";
                            using (WebClient c = new WebClient())
                            {
                            System.Collections.Specialized.NameValueCollection param =
                                new System.Collections.Specialized.NameValueCollection();
                            param.Add(settings.WebStoreSettings.IdParameter, fileString);
                            param.Add(settings.WebStoreSettings.FileNameParameter,
                                System.Web.HttpUtility.UrlEncode($"{row[settings.NameField]}"));
                            var data = (byte[]) row[settings.DataField];
                            if (!string.IsNullOrWhiteSpace(settings.WebStoreSettings.UserName))
                            {
                                c.Credentials = new NetworkCredential(settings.WebStoreSettings.UserName,
                                    settings.WebStoreSettings.Password);
                            }

                            NetHelper.SetSslCertificateValidation(settings.WebStoreSettings.CertificateCheckMethod);
                            // The form values are posted and the reply is read as JSON through the
                            // JSON reader into XML; First throws when the reply lacks the URL or
                            // link-name field, which the catch below logs and rethrows.
                            XElement x = XElement.Load(JsonReaderWriterFactory.CreateJsonReader(
                                c.UploadValues(profile.AttachmentSettings.WebStoreSettings.AttachFileUrl, param),
                                new XmlDictionaryReaderQuotas()));
                            var urlElement = x.Elements(settings.WebStoreSettings.UrlField).First();
                            var linkNameElement = x.Elements(settings.WebStoreSettings.LinkNameField).First();
                            var webStoreAttachmentInfo = new WebStoreAttachmentInfo()
                            {
                                Url = urlElement.Value,
                                LinkName = linkNameElement.Value,
                                Id = fileString
                            };
                            webStoreAttachmentList.Add(webStoreAttachmentInfo);
                            }
                        }
                        catch (Exception e)
                        {
                            // Rethrowing ends SetAttachments, so the remaining rows are not
                            // processed.
                            profile.LogWriter.WriteWithRef(Properties.Resources.ErrorSentAttachment, e,
                                EventIdType.AttachmentWebStoreError);
                            throw;
                        }
                    }
                }
                else
                {
                    FileAttachment fileAttachment = null;
                    switch (settings.SyncType)
                    {
                        case SyncType.BinaryBlob:
                            // The size limit counts a running total, and a row that would pass it
                            // is skipped but still counted: with a limit of 100 KB (102400 bytes)
                            // and files of 60000, 50000 and 10000 bytes, only the first is added,
                            // since the totals 110000 and 120000 exceed the limit. A limit of zero
                            // or less means no limit.
                            cumulatedAttacmentLength += ((byte[]) row[settings.DataField]).Length;
                            if (profile.OutlookConnection.MaxEwsSaveAttachmentSizeInKb <= 0 ||
                                cumulatedAttacmentLength <= profile.OutlookConnection.MaxEwsSaveAttachmentSizeInKb *
                                1024)
                            {
                                fileAttachment = item.Attachments.AddFileAttachment(row[settings.NameField].ToString(),
                                    (byte[]) row[settings.DataField]);
                            }

                            break;
                        case SyncType.Base64Coded:
                            cumulatedAttacmentLength += Convert.FromBase64String(row[settings.DataField].ToString()).Length;
                            if (profile.OutlookConnection.MaxEwsSaveAttachmentSizeInKb <= 0 ||
                                cumulatedAttacmentLength <= profile.OutlookConnection.MaxEwsSaveAttachmentSizeInKb *
                                1024)
                            {
                                fileAttachment = item.Attachments.AddFileAttachment(row[settings.NameField].ToString(),
                                    Convert.FromBase64String(row[settings.DataField].ToString()));
                            }

                            break;
                        case SyncType.FileSystem:
                            var filePath = settings.GetFileName(row, getSenderMailAddress());
                            // A missing file fails the whole call, while a file over the size
                            // limit is only skipped.
                            if (!File.Exists(filePath))
                                throw new FileNotFoundException(
                                    string.Format(Properties.Resources.AttachmentFileNotFound, filePath));
                            var fileInfo = new FileInfo(filePath);
                            cumulatedAttacmentLength += fileInfo.Length;
                            if (profile.OutlookConnection.MaxEwsSaveAttachmentSizeInKb <= 0 ||
                                cumulatedAttacmentLength <= profile.OutlookConnection.MaxEwsSaveAttachmentSizeInKb *
                                1024)
                            {
                                fileAttachment = item.Attachments.AddFileAttachment(filePath);
                            }

                            break;
                        default:
                            // Other sync types add nothing and skip the metadata below.
                            continue;
                    }

                    // Null when the size limit skipped the row; otherwise each mapped field
                    // overrides what AddFileAttachment set, such as the name taken from the path.
                    if (fileAttachment != null)
                    {
                        if (settings.IsInlineFieldIsSet)
                            fileAttachment.IsInline = Convert.ToBoolean(row[settings.IsInlineField]);
                        if (settings.NameFieldIsSet)
                            fileAttachment.Name = Convert.ToString(row[settings.NameField]);
                        if (settings.ContentIdFieldIsSet)
                            fileAttachment.ContentId = Convert.ToString(row[settings.ContentIdField]);
                        if (settings.ContentLocationFieldIsSet)
                            fileAttachment.ContentLocation = Convert.ToString(row[settings.ContentLocationField]);
                        if (settings.ContentTypeFieldIsSet)
                            fileAttachment.ContentType = Convert.ToString(row[settings.ContentTypeField]);
                    }
                }
            }

            if (webStoreAttachmentList.Count > 0)
            {
                // Links are added only when files were uploaded in this call, and the body becomes
                // HTML even if it was plain text before.
                this.item.Body = new MessageBody(BodyType.HTML, getHtmlBodyWithAttachmentsLinks(webStoreAttachmentList, this.item.Body.Text));
            }
        }
        
        /// <summary>
        /// Combines name, size and last-modified time of each file attachment with XOR, so the
        /// result does not depend on attachment order; the time is cut to the minute, so changes
        /// within one minute leave it unchanged. For Exchange 2007 SP1 only names count, and item
        /// attachments never count.
        /// </summary>
        public int GetAttachmentsHashCode()
        {
            int hashCode = 0;
            foreach (Microsoft.Exchange.WebServices.Data.Attachment attachment in item.Attachments)
            {
                if (attachment is FileAttachment)
                {
                    FileAttachment fileAttachment = attachment as FileAttachment;
                    if (fileAttachment.Name != null)
                        hashCode ^= fileAttachment.Name.GetHashCode();
                    if (profile.OutlookConnection.EwsServerVersion != ExchangeVersion.Exchange2007_SP1)
                    {
                        hashCode ^= fileAttachment.Size.GetHashCode();
                        hashCode ^= fileAttachment.LastModifiedTime.ToString("dd.MM.yy HH:mm").GetHashCode();
                    }
                }
            }
            return hashCode;
        }

        /// <summary>
        /// Returns the MAPI entry id as upper-case hex without dashes, e.g. bytes 0x0A and 0xFF
        /// give "0AFF". When resolveDummyId is set, or the id cannot be read even after binding the
        /// item for that one property, "NA#" plus the MD5 hash of the EWS unique id is returned.
        /// </summary>
        public static string GetEntryID(Item item, bool resolveDummyId)
        {
            if (resolveDummyId)
            {
                return "NA#" + SecurityHelper.GetMD5Hash(item.Id.UniqueId, true);
            }
            object propertyValue;
            if (item.TryGetProperty(EntryIDPropertyDefinition, out propertyValue))
                return BitConverter.ToString(propertyValue as byte[]).Replace("-", string.Empty);
            Item bindItem;
            try
            {
                // Loads only the entry id, retrying once when the server is busy.
                bindItem = Item.Bind(item.Service, item.Id, new PropertySet(EntryIDPropertyDefinition));
            }
            catch (ServerBusyException ex)
            {
                Thread.Sleep(ex.BackOffMilliseconds);
                bindItem = Item.Bind(item.Service, item.Id, new PropertySet(EntryIDPropertyDefinition));
            }
            
            if (bindItem.TryGetProperty(EntryIDPropertyDefinition, out propertyValue))
                return BitConverter.ToString(propertyValue as byte[]).Replace("-", string.Empty);
            // If entryID is null, use md5 from Id.UniqueId
            return "NA#" + SecurityHelper.GetMD5Hash(item.Id.UniqueId, true);
        }

        /// <summary>
        /// Null and empty strings are not written, so the property keeps its earlier value rather
        /// than being cleared.
        /// </summary>
        public void SetUserPropertyValue(UserFieldProperties userfieldProperties, object value, UserPropertyAddMethod method)
        {
            if (value != null && !(value is string && string.IsNullOrEmpty(value as string)))
            {
                item.SetExtendedProperty(GetExtendedPropertyDefinition(userfieldProperties), value);
            }
        }

        public object GetUserPropertyValue(UserFieldProperties userfieldProperties)
        {
            object propValue;
            var propertyDefinition = GetExtendedPropertyDefinition(userfieldProperties);
            // Null when the property is not loaded or not set on the item.
            if (item.TryGetProperty(propertyDefinition, out propValue))
            {
                return propValue;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Flag values not listed keep SoftDelete.
        /// </summary>
        public void Delete(DeleteFlag flag)
        {
            DeleteMode deleteMode = DeleteMode.SoftDelete;
            switch (flag)
            {
                case DeleteFlag.SoftDelete:
                    deleteMode = DeleteMode.SoftDelete;
                    break;
                case DeleteFlag.MoveToDeletedItem:
                    deleteMode = DeleteMode.MoveToDeletedItems;
                    break;
                case DeleteFlag.HardDelete:
                    deleteMode = DeleteMode.HardDelete;
                    break;
            }

            if (item is Appointment)
            {
                // Appointments under the meeting workflow are deleted with cancellations to all
                // attendees and a saved copy; all other appointments are deleted without any
                // notice.
                if (mustSendMeetingRequest(item as Appointment))
                {
                    try
                    {
                        (item as Appointment).Delete(deleteMode, SendCancellationsMode.SendToAllAndSaveCopy);
                    }
                    catch (ServerBusyException ex)
                    {
                        Thread.Sleep(ex.BackOffMilliseconds);
                        (item as Appointment).Delete(deleteMode, SendCancellationsMode.SendToAllAndSaveCopy);
                    }
                    catch (ServiceRequestException ex)
                    {
                        connector.RefreshOAuthIfNeeded(ex);
                        (item as Appointment).Delete(deleteMode, SendCancellationsMode.SendToAllAndSaveCopy);
                    }                      
                }
                else
                {
                    try
                    {
                        (item as Appointment).Delete(deleteMode, SendCancellationsMode.SendToNone);
                    }
                    catch (ServerBusyException ex)
                    {
                        Thread.Sleep(ex.BackOffMilliseconds);
                        (item as Appointment).Delete(deleteMode, SendCancellationsMode.SendToNone);
                    }
                    catch (ServiceRequestException ex)
                    {
                        connector.RefreshOAuthIfNeeded(ex);
                        (item as Appointment).Delete(deleteMode, SendCancellationsMode.SendToNone);
                    }
                }
            }
            else
            {
                try
                {
                    item.Delete(deleteMode);
                }
                catch (ServerBusyException ex)
                {
                    Thread.Sleep(ex.BackOffMilliseconds);
                    item.Delete(deleteMode);
                }
                catch (ServiceRequestException ex)
                {
                    connector.RefreshOAuthIfNeeded(ex);
                    item.Delete(deleteMode);
                }
            }
        }

        /// <summary>
        /// Joins given name, middle name and surname, each only when the profile maps the matching
        /// Outlook field and the contact has a value; each part is followed by a space, so a given
        /// name and a surname give both with a space after each. Null when no part applies, and an
        /// exception keeps the parts built so far.
        /// </summary>
        private string getContactSubject()
        {
            string subject = null;
            try
            {
                if (profile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "FirstName") && !string.IsNullOrEmpty(((Contact)item).GivenName))
                    subject += ((Contact)item).GivenName + " ";

                if (profile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "MiddleName") && 
                    !string.IsNullOrEmpty(((Contact) item).MiddleName))
                    subject += ((Contact) item).MiddleName + " ";

                if (profile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "LastName") && !string.IsNullOrEmpty(((Contact)item).Surname))
                    subject += ((Contact)item).Surname + " ";
            }
            catch (Exception)
            {
                // ignored
            }

            return subject;
        }

        private bool mustSendMeetingRequest(Appointment appointment)
        {
            // True only when the workflow is active for the profile and for this item, the
            // appointment starts today or later if the workflow is limited to future items, and
            // either attendees were set during this sync or an existing meeting is organized by
            // this mailbox.
            if (profile.EwsFolder.EwsMeetingWorkflowActiveResolved && ewsMeetingWorkflowActivePerItemActive)
            {
                if (!profile.EwsFolder.EwsMeetingWorkflowFutureOnly || (appointment).Start >= DateTime.Today)
                {
                    if ((isAttendeesSet || (!appointment.IsNew && appointment.IsMeeting && appointment.MyResponseType == MeetingResponseType.Organizer)))
                        return true;
                    return false;
                }
                return false;
            }
            return false;
        }

        public void Save()
        {
            // Blocks until the asynchronous save finishes; Wait wraps its errors in an
            // AggregateException.
            SaveInternal().Wait();
        }

        /// <summary>
        /// Copies required, optional and resource attendees, in that order, into Microsoft Graph
        /// attendees that carry only the address and the type.
        /// </summary>
        private List<Microsoft.Graph.Models.Attendee> GetAttendees(Appointment appointment)
        {
            List<Microsoft.Graph.Models.Attendee> attendeeList = new List<Microsoft.Graph.Models.Attendee>();
            foreach (Attendee a in appointment.RequiredAttendees)
            {
                attendeeList.Add(new Microsoft.Graph.Models.Attendee()
                {
                    EmailAddress = new Microsoft.Graph.Models.EmailAddress(){Address = a.Address}, 
                    Type = Microsoft.Graph.Models.AttendeeType.Required
                });
            }
            foreach (Attendee a in appointment.OptionalAttendees)
            {
                attendeeList.Add(new Microsoft.Graph.Models.Attendee()
                {
                    EmailAddress = new Microsoft.Graph.Models.EmailAddress() { Address = a.Address },
                    Type = Microsoft.Graph.Models.AttendeeType.Optional
                });
            }
            foreach (Attendee a in appointment.Resources)
            {
                attendeeList.Add(new Microsoft.Graph.Models.Attendee()
                {
                    EmailAddress = new Microsoft.Graph.Models.EmailAddress() { Address = a.Address },
                    Type = Microsoft.Graph.Models.AttendeeType.Resource 
                });
            }

            return attendeeList;
        }
    }
}
