/*
 * Wraps one Exchange Web Services item so the sync engine can read its identity, read state,
 * subject and attachments, and write extended properties on it. The constructor fixes the item's
 * start and end time zones and its recurrence info once. On Exchange 2007 SP1 servers it rebinds
 * the appointment to get a time zone. It also builds updaters for three physical addresses and
 * three e-mail addresses. Attachment enumeration can unwrap an S/MIME container into its inner
 * MIME parts, flattened by GetMimePartsRecursive, before it falls back to the item's own file and
 * item attachments.
 */
namespace OutlookSyncDb.Ews
{
    using MimeKit;
    using MimeKit.Cryptography;
    using Microsoft.Exchange.WebServices.Data;
    using OutlookSyncDb.Data;
    using OutlookSyncDb.Log;
    using OutlookSyncDb.Outlook;
    using OutlookSyncDb.SynchronizeProfile;
    using OutlookSyncDb.SynchronizeProfile.Attachments;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Cryptography.Pkcs;
    using System.Threading;
    using System.Xml;

    public partial class EwsItem : IOutlookItem, IOutlookErrorItem
    {
        /// <summary>
        /// Existing items load their properties at once. New items skip loading, leave both time
        /// zones null and get an empty CxriRecurrenceInfo. recurrenceMasterId and recurrenceIndex
        /// are stored as given, and the shorter overload passes null for both.
        /// </summary>
        public EwsItem(Item item, Profile profile, EwsConnector connector, Guid? recurrenceMasterId, int? recurrenceIndex)
        {
            this.RecurrenceMasterId = recurrenceMasterId;
            this.RecurrenceIndex = recurrenceIndex;
            this.item = item;
            this.profile = profile;
            this.connector = connector;
            if (!item.IsNew)
            {
                this.loadProperties();
                // Only appointments get time zones and recurrence info, so an existing item of any
                // other type leaves cxriRecurrenceInfo null.
                var eventItem = item as Appointment;

                if (eventItem != null)
                {
                    if (this.hasExchange2010OrHigherSchema)
                    {
                        this.loadedItemStartTimeZone = eventItem.StartTimeZone;
                        this.loadedItemEndTimeZone = eventItem.EndTimeZone;
                    }
                    else
                    {
                        // Each bind is retried at most once: after waiting the server's requested
                        // back-off, or after calling the connector's RefreshOAuthIfNeeded. A
                        // second failure, like any other exception here, falls back to the
                        // connector's time zone.
                        try
                        {
                            Appointment app;
                            try
                            {
                                app = Appointment.Bind(connector.Service, item.Id,
                                                new PropertySet(AppointmentSchema.StartTimeZone)); // otherwise no error on calculation of start and end time
                            }
                            catch (ServerBusyException eb)
                            {
                                Thread.Sleep(eb.BackOffMilliseconds);
                                app = Appointment.Bind(connector.Service, item.Id,
                                                new PropertySet(AppointmentSchema.StartTimeZone)); // otherwise no error on calculation of start and end time
                            }
                            catch (ServiceRequestException ex)
                            {
                                connector.RefreshOAuthIfNeeded(ex);
                                app = Appointment.Bind(connector.Service, item.Id,
                                                new PropertySet(AppointmentSchema.StartTimeZone)); // otherwise no error on calculation of start and end time
                            }

                            this.loadedItemStartTimeZone = app.StartTimeZone;
                        }
                        catch (Exception)
                        {
                            this.loadedItemStartTimeZone = connector.TimeZone;
                        }

                        // A bind that succeeds but returns no zone also falls back to the
                        // connector's time zone.
                        if (this.loadedItemStartTimeZone == null)
                        {
                            this.loadedItemStartTimeZone = connector.TimeZone;
                        }

                        // Only the start zone is fetched on this schema, so the end zone copies
                        // it.
                        this.loadedItemEndTimeZone = this.loadedItemStartTimeZone;
                    }

                    // Recurrence details are computed only when the profile maps the
                    // CxriIsRecurrence field to a database field. Otherwise an empty
                    // CxriRecurrenceInfo is used and that work is skipped.
                    if (profile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "CxriIsRecurrence" && x.DbField != null))
                    {
                        this.cxriRecurrenceInfo = CxriRecurrenceInfo.GetCxriRecurrenceInfo(eventItem);
                    }
                    else
                    {
                        this.cxriRecurrenceInfo = new CxriRecurrenceInfo();
                    }
                }
            }
            else
            {
                this.cxriRecurrenceInfo = new CxriRecurrenceInfo();
            }

            // Updaters are built for every item, new or existing, each bound to the same
            // underlying Item.
            this.businessAddressEntryUpdater = new AddressEntryUpdater(item, PhysicalAddressKey.Business);
            this.homeAddressEntryUpdater = new AddressEntryUpdater(item, PhysicalAddressKey.Home);
            this.otherAddressEntryUpdater = new AddressEntryUpdater(item, PhysicalAddressKey.Other);
            this.emailAddress1Updater = new EmailAddressUpdater(item, EmailAddressKey.EmailAddress1);
            this.emailAddress2Updater = new EmailAddressUpdater(item, EmailAddressKey.EmailAddress2);
            this.emailAddress3Updater = new EmailAddressUpdater(item, EmailAddressKey.EmailAddress3);
        }

        /// <summary>
        /// Both recurrence values stay null through this overload.
        /// </summary>
        public EwsItem(Item item, Profile profile, EwsConnector connector)
            : this(item, profile, connector, null, null)
        {
        }

        public IOutlookItem BaseItem
        {
            get
            {
                return this;
            }
        }
        public Item Item
        {
            get
            {
                return this.item;
            }
        }
        /// <summary>
        /// In a mail folder, returns the item class when it does not start with IPM.Note. So
        /// IPM.Schedule.Meeting.Request is returned, while IPM.Note.SMIME gives null. Non-mail
        /// folders and any exception also give null.
        /// </summary>
        public string ConvertedEMailMessageClass
        {
            get
            {
                try
                {
                    var messageClass = item.ItemClass;
                    if (profile.EwsFolder.DefaultItemType == OutlookItemType.olMailItem && !messageClass.StartsWith("IPM.Note"))
                    {
                        return item.ItemClass;
                    }
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        public bool? IsRead
        {
            get
            {
                try
                {
                    // A new item reports null until isReadIsSet marks an explicit assignment, so
                    // an unsaved item shows no read state until one is set.
                    if (item.IsNew && !this.isReadIsSet)
                    {
                        return null;
                    }
                    // Only EmailMessage and PostItem are read for IsRead; every other item type
                    // and any exception give null.
                    if (item is EmailMessage)
                    {
                        return ((EmailMessage)item).IsRead;
                    }
                    if (item is PostItem)
                    {
                        return ((PostItem)item).IsRead;
                    }
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Each of these three static properties builds a new definition object on every access.
        /// </summary>
        public static ExtendedPropertyDefinition JournalTypePropertyDefinition
        {
            get
            {
                return new ExtendedPropertyDefinition(MapiHelpers.PropertySetLog, 0x8700, MapiPropertyType.String);
            }
        }

        public static ExtendedPropertyDefinition EntryIDPropertyDefinition
        {
            get
            {
                return new ExtendedPropertyDefinition(0x0FFF, MapiPropertyType.Binary/*exchange 2010: literally as type binary*/);
            }
        }

        public static ExtendedPropertyDefinition GlobalAppointmentIdPropertyDefinition
        {
            get
            {
                return new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Meeting, 0x23, MapiPropertyType.Binary);
            }
        }

        public string EntryID
        {
            get
            {
                return GetEntryID(this.item, false);
            }
        }
        /// <summary>
        /// An item counts as unsaved when it is new or still has no Id.
        /// </summary>
        public bool IsNotSaved
        {
            get
            {
                return item.IsNew || item.Id == null;
            }
        }
        /// <summary>
        /// Gives the EWS UniqueId of a saved item and an empty string for a new or unidentified
        /// one.
        /// </summary>
        public string SourceKey
        {
            get
            {
                if (!item.IsNew && item.Id != null)
                {
                    return item.Id.UniqueId;
                }
                return string.Empty;
            }
        }
        public string ChangeKey
        {
            get
            {
                // Reads Id without a null check, so this needs an item that already has an Id.
                return this.item.Id.ChangeKey;
            }
        }
        public string Subject
        {
            get
            {
                string subject = string.Empty;
                // Any exception while reading the subject leaves the empty string as the result.
                try
                {
                    subject = this.item.Subject;
                }
                catch (Exception) { }
                return subject;
            }
        }

        public Guid? RecurrenceMasterId { get; private set; }
        public int? RecurrenceIndex { get; private set; }

        private bool hasExchange2010OrHigherSchema
        {
            get
            {
                // Every server version other than Exchange2007_SP1 counts as 2010 or higher.
                return (this.profile.OutlookConnection.EwsServerVersion != ExchangeVersion.Exchange2007_SP1);
            }
        }

        /// <summary>
        /// Flattens a MIME tree depth-first in document order. Multipart children are walked in
        /// sequence, an embedded message contributes the parts of its body, and any other entity is
        /// a leaf cast to MimePart. For multipart/mixed holding a text part and then an alternative
        /// with plain and HTML, the result is text, plain, HTML.
        /// </summary>
        private static IEnumerable<MimePart> GetMimePartsRecursive(MimeEntity entity)
        {
            var items = new List<MimePart>();
            if (entity is Multipart multipart)
            {
                for (var i = 0; i < multipart.Count; i++)
                {
                    var addedItems = GetMimePartsRecursive(multipart[i]);
                    if (addedItems != null)
                    {
                        items.AddRange(addedItems);
                    }
                }
                return items;
            }

            if (entity is MessagePart msg)
            {
                var addedItems = GetMimePartsRecursive(msg.Message.Body);
                if (addedItems != null)
                {
                    items.AddRange(addedItems);
                }
                return items;
            }

            items.Add((MimePart)entity);
            return items;
        }
        /// <summary>
        /// When ConvertSignedMimeParts is on and the first attachment is smime.p7s or smime.p7m,
        /// the inner MIME parts of that container replace the EWS attachments. Each wrapper takes
        /// the container's LastModifiedTime. The result is lazy, so every enumeration builds new
        /// wrapper objects.
        /// </summary>
        public IEnumerable<IAttachment> Attachments
        {
            get
            {
                var smimeAttachment = this.item.Attachments.FirstOrDefault();

                if (this.profile.AttachmentSettings.ConvertSignedMimeParts && smimeAttachment != null)
                {
                    if (string.Equals(smimeAttachment.Name, "smime.p7s", StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(smimeAttachment.Name, "smime.p7m", StringComparison.OrdinalIgnoreCase))
                    {
                        var attachmentList = new List<MimePart>();
                        var smimeFileAttachment = (FileAttachment)this.item.Attachments.First();

                        // For multipart/signed, child 0 holds the signed content and child 1 the
                        // signature, so only child 0 is scanned. Content that does not parse as
                        // MultipartSigned returns an empty list, not the EWS attachments.
                        if (string.Equals(smimeAttachment.ContentType, "multipart/signed", StringComparison.OrdinalIgnoreCase))
                        {
                            smimeFileAttachment.Load();
                            var multipartSigned = MimeEntity.Load(new MemoryStream(smimeFileAttachment.Content)) as MultipartSigned;

                            if (multipartSigned != null)
                            {
                                foreach (var mimePart in GetMimePartsRecursive(multipartSigned[0]))
                                {
                                    // A part is kept when MimeKit flags it as an attachment or
                                    // when it carries a non-empty file name, so unnamed inline
                                    // body text is skipped.
                                    if (!mimePart.IsAttachment && (mimePart == null || string.IsNullOrEmpty(mimePart.FileName)))
                                        continue;

                                    attachmentList.Add(mimePart);
                                }
                            }

                            return attachmentList.Select(x => new MimePartAttachment(x, smimeFileAttachment.LastModifiedTime));
                        }

                        // A pkcs7-mime container is decoded as CMS signed data. If decoding fails,
                        // or the content type matches neither case, control falls through to the
                        // ordinary EWS attachments.
                        if (string.Equals(smimeAttachment.ContentType, "application/pkcs7-mime", StringComparison.OrdinalIgnoreCase))
                        {
                            smimeFileAttachment.Load();
                            var memoryStream = new MemoryStream(smimeFileAttachment.Content);
                            var signedCms = new SignedCms();
                            try
                            {
                                signedCms.Decode(memoryStream.ToArray());
                            }
                            catch (CryptographicException)
                            {
                                signedCms = null;
                            }

                            if (signedCms != null)
                            {
                                foreach (var mimePart in GetMimePartsRecursive(MimeEntity.Load(new MemoryStream(signedCms.ContentInfo.Content))))
                                {
                                    if (!mimePart.IsAttachment && (mimePart == null || string.IsNullOrEmpty(mimePart.FileName)))
                                        continue;

                                    attachmentList.Add(mimePart);
                                }

                                return attachmentList.Select(x => new MimePartAttachment(x, smimeFileAttachment.LastModifiedTime));
                            }
                        }
                    }
                }

                // File attachments come first, then item attachments, each wrapped in its EWS
                // adapter; Union then drops duplicates by the wrappers' default equality.
                var fileAttachments = this.item.Attachments.Where(x => x is FileAttachment).Cast<FileAttachment>().Select(x => new EwsFileAttachment(x));
                var itemAttachments = this.item.Attachments.Where(x => x is ItemAttachment).Cast<ItemAttachment>().Select(x => new EwsItemAttachment(x));

                return fileAttachments.Union<IAttachment>(itemAttachments);
            }
        }

        private void setPropertyValueWithExtendedPropertyDefinition(object value, OutlookFieldProperties fieldProperties)
        {
            // A null or empty string removes the extended property instead of writing an empty
            // value. Other strings are stripped of characters XML cannot carry, since EWS sends
            // values inside XML requests. Non-string values are written unchanged.
            if (value == null || (value is string && string.IsNullOrEmpty(value as string)))
            {
                this.item.RemoveExtendedProperty(this.GetPropertyDefinition(fieldProperties));
                return;
            }

            if (value is string)
            {
                this.item.SetExtendedProperty(this.GetPropertyDefinition(fieldProperties), this.getValidXmlString(value));
                return;
            }
            else
            {
                this.item.SetExtendedProperty(this.GetPropertyDefinition(fieldProperties), value);
                return;
            }
        }
        public const string AttendeesXmlRoot = "root";
        public const string AttendeesXmlElement = "attendee";
        public const string AttendeesXmlEmail = "email";
        public const string AttendeesXmlResponseType = "responsetype";

        /// <summary>
        /// Each start and end pair is an HTML comment, so the markers do not render in an HTML body
        /// yet stay unique text that can be found in it.
        /// </summary>
        private const string startCommentForAttendeesInBody = @"<!-- #start# attendees from outlook sync db -->";
        private const string endCommentForAttendeesInBody = @"<!-- #end# attendees from outlook sync db -->";
        private const string startCommentForAttachmentsInBody = @"<!-- #start# attachments from outlook sync db -->";
        private const string endCommentForAttachmentsInBody = @"<!-- #end# attachments from outlook sync db -->";
        private string pictureTempPath;
        /// <summary>
        /// Starts true for every item.
        /// </summary>
        private bool ewsMeetingWorkflowActivePerItemActive = true;
        private bool isRecurring;
        private bool isOnlineMeeting;
        private bool htmlBodyAssigned;
        private bool rtfBodyAssigned;
        private Item item;
        private Item itemHtml;
        private Item itemRtf;
        private EwsConnector connector;
        private Profile profile;
        private bool pictureHasLoad;
        private bool hasAttachments;
        private int recurrenceType;
        private bool isDeletedOccurrence;
        private DateTime originalStartFromDeletedOccurrence;
        /// <summary>
        /// Readonly and assigned only by the constructor, separate from the writable toSet zones
        /// below.
        /// </summary>
        private readonly TimeZoneInfo loadedItemStartTimeZone;
        private readonly TimeZoneInfo loadedItemEndTimeZone;
        private TimeZoneInfo toSetStartTimeZone;
        private TimeZoneInfo toSetEndTimeZone;
        private bool isReadIsSet;
        private bool isAttendeesSet;
        private List<WebStoreAttachmentInfo> webStoreAttachmentList;
        /// <summary>
        /// Starts empty, so the category list is not null after construction.
        /// </summary>
        private StringList categoriesList = new StringList();
        private string senderEmailAddress;
        private string senderEmailType;
        private string senderName;
        private string sentOnBehalfOfEmailAddress;
        private string sentOnBehalfOfEmailType;
        private string sentOnBehalfOfName;
        private readonly AddressEntryUpdater businessAddressEntryUpdater;
        private readonly AddressEntryUpdater homeAddressEntryUpdater;
        private readonly AddressEntryUpdater otherAddressEntryUpdater;
        private readonly EmailAddressUpdater emailAddress1Updater;
        private readonly EmailAddressUpdater emailAddress2Updater;
        private readonly EmailAddressUpdater emailAddress3Updater;
        /// <summary>
        /// Stays null for an existing item that is not an appointment; otherwise the constructor
        /// always sets it.
        /// </summary>
        private readonly CxriRecurrenceInfo cxriRecurrenceInfo;
        private string subjectLeft;
    }
}
