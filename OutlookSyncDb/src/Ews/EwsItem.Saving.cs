/*
 * Writes a prepared Exchange Web Services item back to the server after the field setters have
 * filled it. SaveInternal first copies values that the setters only buffered onto the item: the
 * sender, the on-behalf-of sender, the contact e-mail entries and the recurrence info. It then
 * either creates or updates the item, and decides whether meeting requests or mail go out. Every
 * save, update or send that hits a busy server waits the back-off the server gives and tries once
 * more. For an appointment flagged as an online meeting, the item is saved first and then patched
 * through Microsoft Graph by createOnlineMeeting, which needs the saved item's id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Graph;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Graph.Models;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using System.IO.Compression;
using System.Net.Http.Headers;
using System.Net.Http;
using Microsoft.Kiota.Abstractions;
using Microsoft.Kiota.Abstractions.Authentication;
using Microsoft.Kiota.Abstractions.Serialization;
using Microsoft.Identity.Client;
using OutlookSyncDb.Data;
using OutlookSyncDb.Forms;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using System.Xml;
using HtmlAgilityPack;
using IOPath = System.IO.Path;
using WebRequest = System.Net.WebRequest;
using Task = System.Threading.Tasks.Task;
using EmailAddress = Microsoft.Exchange.WebServices.Data.EmailAddress;
using Contact = Microsoft.Exchange.WebServices.Data.Contact;

namespace OutlookSyncDb.Ews
{
    public partial class EwsItem : IOutlookItem, IOutlookErrorItem
    {
        /// <summary>
        /// Must run after SetPropertyValue has been called for every mapped field, because several
        /// of those calls only store values in fields that are read here.
        /// </summary>
        public async Task SaveInternal()
        {
            // Updating sender.
            if (!string.IsNullOrEmpty(senderEmailAddress))
            {
                // Sender is written only when an address was mapped, and the routing type and
                // display name are optional extras. The value is applied only to e-mail messages,
                // so other item types ignore these fields.
                EmailAddress sender = new EmailAddress(senderEmailAddress);
                if (!string.IsNullOrEmpty(senderEmailType))
                {
                    sender.RoutingType = senderEmailType;
                }
                if (!string.IsNullOrEmpty(senderName))
                {
                    sender.Name = senderName;
                }
                if (item is EmailMessage message)
                {
                    message.Sender = sender;
                }
            }

            // Updating send on behalf of.
            if (!string.IsNullOrEmpty(sentOnBehalfOfEmailAddress))
            {
                // The mapped on-behalf-of address becomes the message's From, while the mapped
                // sender went to Sender above, so the two can differ.
                EmailAddress sentOnBehalfOf = new EmailAddress(sentOnBehalfOfEmailAddress);
                if (!string.IsNullOrEmpty(sentOnBehalfOfEmailType))
                {
                    sentOnBehalfOf.RoutingType = sentOnBehalfOfEmailType;
                }
                if (!string.IsNullOrEmpty(sentOnBehalfOfName))
                {
                    sentOnBehalfOf.Name = sentOnBehalfOfName;
                }
                if (item is EmailMessage message)
                {
                    message.From = sentOnBehalfOf;
                }
            }

            // Updating email address and subject.
            if (item is Contact)
            {
                string updatedSubject = getContactSubject();
                // The non-short-circuit | makes all three updaters run even after one has reported
                // a change, so every address entry is applied; the subject is only considered when
                // at least one of them changed.
                if (emailAddress1Updater.
                    UpdateIfNeeded(item, updatedSubject) | 
                    emailAddress2Updater.UpdateIfNeeded(item, updatedSubject) |
                    emailAddress3Updater.UpdateIfNeeded(item, updatedSubject))
                {
                    // A field mapped to Subject takes precedence. The computed contact subject is
                    // written only when no mapping targets Subject and the computed value is
                    // non-empty.
                    bool subjectMapped = profile.StdFieldRelations.AssignedFullList.
                        Any(x => x.OutlookField.FieldName == "Subject");
                    if (!subjectMapped && !string.IsNullOrEmpty(updatedSubject))
                    {
                        item.Subject = updatedSubject.Trim();
                    }
                }

                // Updating FileAs.
                bool fileUnderMapped = profile.StdFieldRelations.AssignedFullList.
                    Any(x => x.OutlookField.FieldName == "FileUnderId");
                // When neither FileUnderId nor FileAs is mapped, the contact falls back to
                // last-comma-first filing. A mapped FileUnderId sets FileAsMapping itself in
                // SetPropertyValue.
                if (!fileUnderMapped)
                {
                    bool fileAsMapped = profile.StdFieldRelations.AssignedFullList.
                        Any(x => x.OutlookField.FieldName == "FileAs");
                    if (!fileAsMapped)
                    {
                        ((Contact)item).FileAsMapping = FileAsMapping.LastCommaFirst;
                    }
                }
            }

            // Update recurrence pattern
            Appointment appointmentCast = item as Appointment;
            if (appointmentCast != null)
            {
                // Applies the recurrence values gathered by the Cxri cases of SetPropertyValue
                // before the appointment is saved or updated.
                CxriRecurrenceInfo.SetRecurrencePattern(cxriRecurrenceInfo, ref appointmentCast);
            }

            // New items are created in the connector's folder; existing ones are updated in place.
            if (item.IsNew)
            {
                if (item is Appointment)
                {
                    if (isOnlineMeeting)
                    {
                        try
                        {
                            // The online-meeting path first saves without sending anything,
                            // because createOnlineMeeting translates the saved item's id for Graph
                            // and so needs the item to exist on the server.
                            item.Save(connector.FolderId, SendInvitationsMode.SendToNone);
                        }
                        catch (ServerBusyException ee)
                        {
                            // Waits the back-off the server asked for, then retries once; a second
                            // failure propagates to the caller.
                            Thread.Sleep(ee.BackOffMilliseconds);
                            item.Save(connector.FolderId, SendInvitationsMode.SendToNone);
                        }
                        catch (ServiceRequestException ex)
                        {
                            // The exception is handed to connector.RefreshOAuthIfNeeded before the
                            // single retry.
                            connector.RefreshOAuthIfNeeded(ex);
                            item.Save(connector.FolderId, SendInvitationsMode.SendToNone);
                        }

                        // Attendees go into the Graph patch only when invitations will be sent,
                        // and only then does the following Update send to all attendees and keep a
                        // copy. createOnlineMeeting logs its own errors and returns null, so this
                        // path continues even if the Graph call failed.
                        bool mustSend = mustSendMeetingRequest((Appointment)item);
                        await createOnlineMeeting(mustSend ? GetAttendees((Appointment)item) : null);
                        if (mustSend)
                        {
                            try
                            {
                                // Runs after the Graph patch, which has changed the server copy
                                // since the save above.
                                item.Update(ConflictResolutionMode.AutoResolve, SendInvitationsOrCancellationsMode.SendToAllAndSaveCopy);
                            }
                            catch (ServerBusyException ee)
                            {
                                Thread.Sleep(ee.BackOffMilliseconds);
                                item.Update(ConflictResolutionMode.AutoResolve, SendInvitationsOrCancellationsMode.SendToAllAndSaveCopy);
                            }
                            catch (ServiceRequestException ex)
                            {
                                connector.RefreshOAuthIfNeeded(ex);
                                item.Update(ConflictResolutionMode.AutoResolve, SendInvitationsOrCancellationsMode.SendToAllAndSaveCopy);
                            }
                        }
                    }
                    else
                    {
                        // Without an online meeting, a single save both creates the item and, when
                        // mustSendMeetingRequest agrees, sends invitations to all attendees with a
                        // copy saved.
                        if (mustSendMeetingRequest((Appointment)item))
                        {
                            try
                            {
                                item.Save(connector.FolderId, SendInvitationsMode.SendToAllAndSaveCopy);
                            }
                            catch (ServerBusyException ee)
                            {
                                Thread.Sleep(ee.BackOffMilliseconds);
                                item.Save(connector.FolderId, SendInvitationsMode.SendToAllAndSaveCopy);
                            }
                            catch (ServiceRequestException ex)
                            {
                                connector.RefreshOAuthIfNeeded(ex);
                                item.Save(connector.FolderId, SendInvitationsMode.SendToAllAndSaveCopy);
                            }
                        }
                        else
                        {
                            try
                            {
                                item.Save(connector.FolderId, SendInvitationsMode.SendToNone);
                            }
                            catch (ServerBusyException ee)
                            {
                                Thread.Sleep(ee.BackOffMilliseconds);
                                item.Save(connector.FolderId, SendInvitationsMode.SendToNone);
                            }
                            catch (ServiceRequestException ex)
                            {
                                connector.RefreshOAuthIfNeeded(ex);
                                item.Save(connector.FolderId, SendInvitationsMode.SendToNone);
                            }
                        }
                    }
                }
                else if (item is EmailMessage)
                {
                    EmailMessage emailMessage = (EmailMessage)item;
                    // The integer extended property 0x0E07 is set to 1 only when the profile
                    // neither sends mail nor leaves it unsent. It is set before the first save so
                    // it is stored with the new item.
                    if (!profile.EwsFolder.EwsSendMail && !profile.EwsFolder.EwsLeaveNotSend)
                    {
                        item.SetExtendedProperty(new ExtendedPropertyDefinition(0x0E07, MapiPropertyType.Integer), "1");
                    }
                    try
                    {
                        // The message is saved to the folder before any send, so it exists there
                        // even if the send below fails.
                        item.Save(connector.FolderId);
                    }
                    catch (ServerBusyException ee)
                    {
                        Thread.Sleep(ee.BackOffMilliseconds);
                        item.Save(connector.FolderId);
                    }
                    catch (ServiceRequestException ex)
                    {
                        connector.RefreshOAuthIfNeeded(ex);
                        item.Save(connector.FolderId);
                    }

                    // With EwsSendMail set, the saved message is then sent and a copy is kept.
                    if (profile.EwsFolder.EwsSendMail)
                    {
                        try
                        {
                            emailMessage.SendAndSaveCopy(connector.FolderId);
                        }
                        catch (ServerBusyException ee)
                        {
                            Thread.Sleep(ee.BackOffMilliseconds);
                            emailMessage.SendAndSaveCopy(connector.FolderId);
                        }
                        catch (ServiceRequestException ex)
                        {
                            connector.RefreshOAuthIfNeeded(ex);
                            emailMessage.SendAndSaveCopy(connector.FolderId);
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Item types other than appointments and e-mail are simply created in the
                        // folder.
                        item.Save(connector.FolderId);
                    }
                    catch (ServerBusyException ee)
                    {
                        Thread.Sleep(ee.BackOffMilliseconds);
                        item.Save(connector.FolderId);
                    }
                    catch (ServiceRequestException ex)
                    {
                        connector.RefreshOAuthIfNeeded(ex);
                        item.Save(connector.FolderId);
                    }
                }

                // Storing information about web store attachments to sync.
                if (webStoreAttachmentList != null
                    && webStoreAttachmentList.Count > 0)
                {
                    // Web-store attachment links are recorded only for newly created items and
                    // only after the save, because each row stores item.Id.UniqueId, which a new
                    // item receives from the server. One SaveChanges writes the rows for the whole
                    // list together.
                    using (SyncStateDataContext context =
                        new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
                    {
                        foreach (WebStoreAttachmentInfo attInfo in webStoreAttachmentList)
                        {
                            context.PagedAttachments.Add(new PagedAttachment()
                            {
                                ProfileId = profile.Uid,
                                KeyText = attInfo.Id,
                                OutlookSourceKey = item.Id.UniqueId,
                                LinkName = attInfo.LinkName,
                                Url = attInfo.Url
                            });
                        }
                        context.SaveChanges();
                    }
                }
            }
            else
            {
                // Existing items are updated with AlwaysOverwrite, so the values set here replace
                // whatever the server copy holds.
                if (item is Appointment)
                {
                    // An online meeting is created only when requested and the server copy is not
                    // already one. No attendees are passed here, so the Graph patch leaves the
                    // attendees as they are.
                    if (isOnlineMeeting && !((Appointment)item).IsOnlineMeeting)
                    {
                        await createOnlineMeeting();
                    }

                    // Update notices go to all attendees only when mustSendMeetingRequest says so;
                    // otherwise the change is saved without notifying anyone.
                    if (mustSendMeetingRequest((Appointment)item))
                    {
                        try
                        {
                            item.Update(ConflictResolutionMode.AlwaysOverwrite, SendInvitationsOrCancellationsMode.SendToAllAndSaveCopy);
                        }
                        catch (ServerBusyException ee)
                        {
                            Thread.Sleep(ee.BackOffMilliseconds);
                            item.Update(ConflictResolutionMode.AlwaysOverwrite, SendInvitationsOrCancellationsMode.SendToAllAndSaveCopy);
                        }
                    }
                    else
                    {
                        try
                        {
                            item.Update(ConflictResolutionMode.AlwaysOverwrite, SendInvitationsOrCancellationsMode.SendToNone);
                        }
                        catch (ServerBusyException ee)
                        {
                            Thread.Sleep(ee.BackOffMilliseconds);
                            item.Update(ConflictResolutionMode.AlwaysOverwrite, SendInvitationsOrCancellationsMode.SendToNone);
                        }
                    }
                }
                else
                {
                    try
                    {
                        item.Update(ConflictResolutionMode.AlwaysOverwrite);
                    }
                    catch (ServerBusyException ee)
                    {
                        Thread.Sleep(ee.BackOffMilliseconds);
                        item.Update(ConflictResolutionMode.AlwaysOverwrite);
                    }
                }
            }
            // Removes the temporary thumbnail file that the contact picture cases of
            // SetPropertyValue create, once the save has finished.
            deleteTempPicture();
        }

        /// <summary>
        /// Turns the saved appointment into a Teams online meeting through Microsoft Graph and
        /// returns the patched event, or null on any failure. The EWS id is first translated to a
        /// REST id, the form Graph uses to address events, and the single translated TargetId is
        /// then patched. The /me endpoints are used when GetServiceClient reports isMe; otherwise
        /// the call goes to the /users endpoints of the resolved account. Errors, including an
        /// empty translation result, are logged and not rethrown.
        /// </summary>
        private async Task<Microsoft.Graph.Models.Event> createOnlineMeeting(List<Microsoft.Graph.Models.Attendee> attendees = null)
        {
            // Installs a plain SynchronizationContext on the current thread, so the awaits below
            // resume on the thread pool instead of posting back to the caller's context.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Threading.SynchronizationContext());

            try
            {
                GraphServiceClient graphClient = OAuthHelper.GetServiceClient(profile.OutlookConnection, out bool isMe);
                if (isMe)
                {
                    // Converting uniqueId into a modernId.
                    var convertIdPostRequestBody = new Microsoft.Graph.Me.TranslateExchangeIds.TranslateExchangeIdsPostRequestBody
                    {
                        InputIds = new List<string>
                        {
                            item.Id.ToString()
                        },
                        SourceIdType = ExchangeIdFormat.EwsId,
                        TargetIdType = ExchangeIdFormat.RestId
                    };

                    var result = await graphClient.Me.TranslateExchangeIds.PostAsync(convertIdPostRequestBody);
                    var patchEvent = new Microsoft.Graph.Models.Event
                    {
                        IsOnlineMeeting = true,
                        OnlineMeetingProvider = OnlineMeetingProviderType.TeamsForBusiness
                    };
                    // Attendees are added to the patch only when given. A PATCH changes only the
                    // properties it carries, so a null list leaves the event's attendees
                    // untouched.
                    if (attendees != null)
                    {
                        patchEvent.Attendees = attendees;
                    }

                    return await graphClient.Me.Events[result.Value.First().TargetId].PatchAsync(patchEvent);
                }
                else
                {
                    // Converting uniqueId into a modernId.
                    var convertIdPostRequestBody = new Microsoft.Graph.Users.Item.TranslateExchangeIds.TranslateExchangeIdsPostRequestBody
                    {
                        InputIds = new List<string>
                        {
                            item.Id.ToString()
                        },
                        SourceIdType = ExchangeIdFormat.EwsId,
                        TargetIdType = ExchangeIdFormat.RestId
                    };

                    // Same flow as the branch above, addressed to the user named by
                    // GraphOAuthAccountResolved instead of /me.
                    var result = await graphClient.Users[profile.OutlookConnection.GraphOAuthAccountResolved]
                        .TranslateExchangeIds.PostAsync(convertIdPostRequestBody);

                    Microsoft.Graph.Models.Event patchEvent;
                    if (attendees != null)
                    {
                        patchEvent = new Microsoft.Graph.Models.Event
                        {
                            IsOnlineMeeting = true,
                            OnlineMeetingProvider = OnlineMeetingProviderType.TeamsForBusiness,
                            Attendees = attendees
                        };
                    }
                    else
                    {
                        patchEvent = new Microsoft.Graph.Models.Event
                        {
                            IsOnlineMeeting = true,
                            OnlineMeetingProvider = OnlineMeetingProviderType.TeamsForBusiness
                        };
                    }
                    return await graphClient.Users[profile.OutlookConnection.GraphOAuthAccountResolved]
                        .Events[result.Value.First().TargetId].PatchAsync(patchEvent);
                }
            }
            catch (Exception ex)
            {
                // The failure is logged with the CreateOnlineMeetingError event id and reported as
                // null; SaveInternal does not look at the result and carries on.
                profile.LogWriter.WriteWithRef(
                        Properties.Resources.ErrorCreateOnlineMeeting,
                        ex, EventIdType.CreateOnlineMeetingError);
                return null;
            }
        }
    }
}
