/*
 * Works out which EWS properties an item must fetch for a synchronization profile, loads them, and
 * offers small conversion helpers for the loaded values. getPropertySet turns the profile's
 * assigned fields, attachment settings and folder options into one PropertySet. loadProperties
 * loads that set into the shared item field with a plain-text body. When the profile needs them,
 * it also binds separate itemHtml and itemRtf instances of the same item for the HTML body and the
 * compressed RTF property. getValue then reads single fields from the loaded item, falling back to
 * each field's default. The item, profile, connector and body flags are instance state shared
 * across the partial class, so these methods need item and profile to be set first.
 */
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace OutlookSyncDb.Ews
{
    public partial class EwsItem : IOutlookItem, IOutlookErrorItem
    {
        #region Functions

        /// <summary>
        /// Starts from a fixed base of Subject and Attachments, then adds properties for profile
        /// options and for every assigned standard, calculated and user field. Calculated fields
        /// are not requested themselves; each is mapped to the source properties it depends on, and
        /// a calculated name with no mapping for its item type throws. The result depends on both
        /// the profile and the runtime type of item, so one profile can yield different sets for
        /// mail and appointments.
        /// </summary>
        private PropertySet getPropertySet(Profile profile)
        {
            PropertySet propertySet = new PropertySet(ItemSchema.Subject, ItemSchema.Attachments);

            // The MAPI entry ID is requested only when the profile does not use dummy entry IDs.
            if (!profile.UseDummyEntryId)
            {
                propertySet.Add(EntryIDPropertyDefinition);
            }
            // Start and end time zones are requested only for appointments, and only when
            // hasExchange2010OrHigherSchema reports a schema of Exchange 2010 or later.
            if (item is Appointment && hasExchange2010OrHigherSchema)
            {
                propertySet.Add(AppointmentSchema.StartTimeZone);
                propertySet.Add(AppointmentSchema.EndTimeZone);
            }
            if (profile.EwsFolder.DefaultItemType == OutlookItemType.olMailItem)
            {
                propertySet.Add(ItemSchema.ItemClass);
            }
            // MIME content is fetched only when the web service's post-insert request is set to
            // post it.
            if (profile.DbWebService.PostInsertItemRequest.DoPostMimeContent)
            {
                propertySet.Add(ItemSchema.MimeContent);
            }
            if (item is PostItem || item is EmailMessage)
            {
                propertySet.Add(EmailMessageSchema.IsRead);
                // From is requested only when attachments are active, synced to the file system
                // and stored with the DomainYearPrimaryKeyFileName path method; any other
                // combination leaves the sender unloaded.
                if (profile.AttachmentSettings.IsActivated &&
                    profile.AttachmentSettings.PathMethod == PathMethod.DomainYearPrimaryKeyFileName &&
                    profile.AttachmentSettings.SyncType == SyncType.FileSystem)
                {
                    propertySet.Add(EmailMessageSchema.From);
                }
            }
            if (item is Appointment)
            {
                // Under EwsKerioRestrictions, Start and End are loaded explicitly whenever
                // Duration or DurationHHmm is assigned, so both times are present for those
                // fields.
                if (profile.OutlookConnection.EwsKerioRestrictions)
                {
                    if (profile.GetAssignedOutlookFieldProperties().Any(x => x.FieldName == "Duration" || x.FieldName == "DurationHHmm"))
                    {
                        propertySet.Add(AppointmentSchema.Start);
                        propertySet.Add(AppointmentSchema.End);
                    }
                }
                // Meeting workflow or any attendee field needs the user's own response type, the
                // meeting flag and the organizer; the per-field loop below adds MyResponseType and
                // Organizer again for the same attendee fields.
                if (profile.EwsFolder.EwsMeetingWorkflowActiveResolved ||
                    profile.GetAssignedOutlookFieldProperties().Any(x => x.FieldName == "RequiredAttendeesEmail" || x.FieldName == "RequiredAttendeesXml" ||
                                                                         x.FieldName == "OptionalAttendeesEmail" || x.FieldName == "OptionalAttendeesXml" ||
                                                                         x.FieldName == "ResourcesEmail" || x.FieldName == "ResourcesXml"))
                {
                    propertySet.Add(AppointmentSchema.MyResponseType);
                    propertySet.Add(AppointmentSchema.IsMeeting);
                    propertySet.Add(AppointmentSchema.Organizer);
                }
                // Sensitivity is needed to recognise private appointments under the two privacy
                // modes that strip text from them.
                if (profile.EwsFolder.AppointmentPrivacy == AppointmentPrivacyType.NoBodyTextOnPrivate ||
                    profile.EwsFolder.AppointmentPrivacy == AppointmentPrivacyType.NoSubjectLocationAndBodyTextOnPrivate)
                {
                    propertySet.Add(ItemSchema.Sensitivity);
                }
                // AppointmentIdentifier needs Start and ExceptionReplaceTime loaded; the latter is
                // resolved through GetPropertyDefinition from a field description built here
                // rather than one assigned in the profile.
                if (profile.GetAssignedOutlookFieldProperties().Any(x => x.FieldName == "AppointmentIdentifier"))
                {
                    propertySet.Add(AppointmentSchema.Start);
                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                    {
                        FieldName = "ExceptionReplaceTime",
                        DataType = OutlookFieldType.Date,
                        ItemType = (int)OutlookItemType.olAppointmentItem
                    }));
                }
                // AppointmentIdentifier2 needs the same two values plus AppointmentType; when both
                // identifiers are assigned, Start and ExceptionReplaceTime are passed to Add
                // twice.
                if (profile.GetAssignedOutlookFieldProperties().Any(x => x.FieldName == "AppointmentIdentifier2"))
                {
                    propertySet.Add(AppointmentSchema.Start);
                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                    {
                        FieldName = "ExceptionReplaceTime",
                        DataType = OutlookFieldType.Date,
                        ItemType = (int)OutlookItemType.olAppointmentItem
                    }));
                    propertySet.Add(AppointmentSchema.AppointmentType);
                }
            }

            // Both lists are read once here for the loops; the checks above call
            // GetAssignedOutlookFieldProperties again for each test.
            List<OutlookFieldProperties> assignedOutlookFieldProperties = profile.GetAssignedOutlookFieldProperties();
            List<UserFieldProperties> assignedUserFieldProperties = profile.GetAssignedUserFieldProperties();

            // Extended entries are calculated fields whose values come from other properties, so
            // the switch below requests those source properties instead of the field itself.
            foreach (OutlookFieldProperties fieldProperties in assignedOutlookFieldProperties)
            {
                if (fieldProperties.IsExtendedProperty)
                {
                    // Fields whose names start with DbPreset are skipped and request nothing.
                    if (fieldProperties.FieldName.StartsWith("DbPreset"))
                        continue;

                    OutlookItemType itemType = (OutlookItemType)fieldProperties.ItemType;
                    // This switch has no default branch, so a calculated field of any item type
                    // not listed below adds nothing and does not throw.
                    switch (itemType)
                    {
                        case OutlookItemType.olTaskItem:
                            // A task field marked as a body field always maps to Body, whatever
                            // its name, and leaves the task branch without consulting the name
                            // switch.
                            if (fieldProperties.IsBodyField == true)
                            {
                                propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                {
                                    DataType = OutlookFieldType.Date,
                                    ItemType = (int)OutlookItemType.olTaskItem,
                                    FieldName = "Body"
                                }));
                                break;
                            }
                            switch (fieldProperties.FieldName)
                            {
                                // Both the date part and the time part are taken from the single
                                // ReminderTime property.
                                case "ReminderTime_Date":
                                case "ReminderTime_Time":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.Date,
                                        ItemType = (int)OutlookItemType.olTaskItem,
                                        FieldName = "ReminderTime"
                                    }));
                                    break;
                                // Every task body variant and clone is derived from Body, so one
                                // request covers any number of them.
                                case "Body0":
                                case "Body1":
                                case "Body2":
                                case "Body3":
                                case "BodyClone1":
                                case "BodyClone2":
                                case "BodyClone3":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.Date,
                                        ItemType = (int)OutlookItemType.olTaskItem,
                                        FieldName = "Body"
                                    }));
                                    break;
                                default:
                                    // An unlisted task calculated field aborts building the set
                                    // with an exception naming it, e.g. "Calculated property Foo
                                    // not found".
                                    throw new Exception(string.Format("Calculated property {0} not found", fieldProperties.FieldName));
                            }
                            break;
                        case OutlookItemType.olAppointmentItem:
                            switch (fieldProperties.FieldName)
                            {
                                // Start_Date and Start_Time share Start, while End_Date, End_Time
                                // and End23h all share End.
                                case "Start_Date":
                                case "Start_Time":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.Date,
                                        ItemType = (int)OutlookItemType.olAppointmentItem,
                                        FieldName = "Start"
                                    }));
                                    break;
                                case "End_Date":
                                case "End_Time":
                                case "End23h":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.Date,
                                        ItemType = (int)OutlookItemType.olAppointmentItem,
                                        FieldName = "End"
                                    }));
                                    break;
                                default:
                                    throw new Exception(string.Format("Calculated property {0} not found", fieldProperties.FieldName));
                            }
                            break;
                        case OutlookItemType.olContactItem:
                            switch (fieldProperties.FieldName)
                            {
                                // Both name combinations need FirstName and LastName.
                                case "LastNameFirstName":
                                case "NameCombine":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "FirstName"
                                    }));
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "LastName"
                                    }));
                                    break;
                                // EmailCombine adds Email2Address and Email3Address here; the
                                // first address is requested only when Email1Address is itself
                                // assigned, through the non-calculated branch below.
                                case "EmailCombine":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "Email2Address"
                                    }));
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "Email3Address"
                                    }));
                                    break;
                                // The combined number draws on the business, assistant, mobile and
                                // home numbers.
                                case "TelephoneNumberCombine":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "BusinessTelephoneNumber"
                                    }));
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "AssistantTelephoneNumber"
                                    }));
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "MobileTelephoneNumber"
                                    }));
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "HomeTelephoneNumber"
                                    }));
                                    break;
                                // Name1, Name2 and NameAssignmentKind all depend on CompanyName,
                                // LastName and FirstName together.
                                case "Name1":
                                case "Name2":
                                case "NameAssignmentKind":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "CompanyName"
                                    }));
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "LastName"
                                    }));
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "FirstName"
                                    }));
                                    break;
                                // Parts of a business address, such as a house number split from
                                // the street or a single address line, are all derived from
                                // BusinessAddressStreet. For example, BusinessAddressHouseNumber
                                // requests only BusinessAddressStreet.
                                case "BusinessAddressStreetWithoutHouseNumber":
                                case "BusinessAddressHouseNumber":
                                case "BusinessAddressHouseNumberWithoutExtension":
                                case "BusinessAddressHouseNumberExtension":
                                case "BusinessAddressLine1":
                                case "BusinessAddressLine2":
                                case "BusinessAddressLine3":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "BusinessAddressStreet"
                                    }));
                                    break;
                                // Home, other and mailing address parts follow the same rule, each
                                // with its own street property.
                                case "HomeAddressHouseNumber":
                                case "HomeAddressStreetWithoutHouseNumber":
                                case "HomeAddressHouseNumberWithoutExtension":
                                case "HomeAddressHouseNumberExtension":
                                case "HomeAddressLine1":
                                case "HomeAddressLine2":
                                case "HomeAddressLine3":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "HomeAddressStreet"
                                    }));
                                    break;
                                case "OtherAddressLine1":
                                case "OtherAddressLine2":
                                case "OtherAddressLine3":
                                case "OtherAddressHouseNumberWithoutExtension":
                                case "OtherAddressStreetWithoutHouseNumber":
                                case "OtherAddressHouseNumber":
                                case "OtherAddressHouseNumberExtension":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "OtherAddressStreet"
                                    }));
                                    break;
                                case "MailingAddressLine1":
                                case "MailingAddressLine2":
                                case "MailingAddressLine3":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "MailingAddressStreet"
                                    }));
                                    break;
                                // Country code, area code and subscriber parts of a number are
                                // derived from the whole number. For example,
                                // BusinessTelephoneNumberAreaCode loads BusinessTelephoneNumber,
                                // and the fax, home and mobile cases below work the same way.
                                case "BusinessTelephoneNumberAreaCode":
                                case "BusinessTelephoneNumberCountryCode":
                                case "BusinessTelephoneNumberSubscriberAndExtensionNumber":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "BusinessTelephoneNumber"
                                    }));
                                    break;
                                case "BusinessFaxNumberCountryCode":
                                case "BusinessFaxNumberAreaCode":
                                case "BusinessFaxNumberSubscriberAndExtensionNumber":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "BusinessFaxNumber"
                                    }));
                                    break;
                                case "HomeTelephoneNumberCountryCode":
                                case "HomeTelephoneNumberAreaCode":
                                case "HomeTelephoneNumberSubscriberAndExtensionNumber":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "HomeTelephoneNumber"
                                    }));
                                    break;
                                case "MobileTelephoneNumberCountryCode":
                                case "MobileTelephoneNumberAreaCode":
                                case "MobileTelephoneNumberSubscriberAndExtensionNumber":
                                    propertySet.Add(GetPropertyDefinition(new OutlookFieldProperties
                                    {
                                        DataType = OutlookFieldType.String,
                                        ItemType = (int)OutlookItemType.olContactItem,
                                        FieldName = "MobileTelephoneNumber"
                                    }));
                                    break;
                                default:
                                    throw new Exception(string.Format("Calculated property {0} not found", fieldProperties.FieldName));
                            }
                            break;
                        // Post, mail and note items have no calculated fields, so any extended
                        // field of these types throws.
                        case OutlookItemType.olPostItem:
                        case OutlookItemType.olMailItem:
                        case OutlookItemType.olNoteItem:
                            throw new Exception(string.Format("Calculated property {0} not found", fieldProperties.FieldName));
                    }
                }
                else
                {
                    // These body, workflow and category fields are kept out of the main set.
                    // HTMLBody, BodyRtfPlain and RTFBodyCompressed are fetched instead by the
                    // separate binds in loadProperties.
                    if (fieldProperties.FieldName != "HTMLBody" && fieldProperties.FieldName != "BodyRtfPlain" &&
                        fieldProperties.FieldName != "RTFBodyCompressed" && fieldProperties.FieldName != "MeetingWorkflowActive" &&
                        !fieldProperties.FieldName.StartsWith("MainCategory"))
                    {
                        // Names listed in onlyValidForEMailMessagePropertyNames are requested only
                        // when item is an EmailMessage, using an exact, case-sensitive match. The
                        // extra requests below still run for such names.
                        if (item is EmailMessage || !onlyValidForEMailMessagePropertyNames.Any(x => string.Compare(x, fieldProperties.FieldName) == 0))
                        {
                            propertySet.Add(GetPropertyDefinition(fieldProperties));
                        }
                        // Contact picture fields also need the HasPicture flag and the attachment
                        // collection.
                        if (fieldProperties.FieldName.StartsWith("ContactPicture"))
                        {
                            propertySet.Add(ContactSchema.HasPicture);
                            propertySet.Add(ItemSchema.Attachments);
                        }
                        // DevExpressXmlRecurrenceInfo and RRule also need the all-day flag.
                        if (fieldProperties.FieldName == "DevExpressXmlRecurrenceInfo" || fieldProperties.FieldName == "RRule")
                        {
                            propertySet.Add(AppointmentSchema.IsAllDayEvent);
                        }
                        // To brings in an extra MAPI string property addressed by its numeric tag.
                        if (fieldProperties.FieldName == "To")
                        {
                            propertySet.Add(new ExtendedPropertyDefinition(3588, MapiPropertyType.String));
                        }
                        // LinkId brings in a binary named property from the Common property set.
                        if (fieldProperties.FieldName == "LinkId")
                        {
                            propertySet.Add(new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Common, 34181, MapiPropertyType.Binary));
                        }
                        // Each contact e-mail slot adds the extended definitions that
                        // EmailAddressUpdater lists for its key, alongside the standard field.
                        if (fieldProperties.FieldName == "Email1Address")
                        {
                            propertySet.AddRange(EmailAddressUpdater.GetExtendedPropertyDefinitions(EmailAddressKey.EmailAddress1));
                        }
                        if (fieldProperties.FieldName == "Email2Address")
                        {
                            propertySet.AddRange(EmailAddressUpdater.GetExtendedPropertyDefinitions(EmailAddressKey.EmailAddress2));
                        }
                        if (fieldProperties.FieldName == "Email3Address")
                        {
                            propertySet.AddRange(EmailAddressUpdater.GetExtendedPropertyDefinitions(EmailAddressKey.EmailAddress3));
                        }
                        // Attendee fields add MyResponseType and Organizer here as well, which
                        // also covers items that are not an Appointment and so skipped the
                        // appointment checks above.
                        if (fieldProperties.FieldName == "ResourcesEmail" || fieldProperties.FieldName == "ResourcesXml" ||
                            fieldProperties.FieldName == "OptionalAttendeesEmail" || fieldProperties.FieldName == "OptionalAttendeesXml" ||
                            fieldProperties.FieldName == "RequiredAttendeesEmail" || fieldProperties.FieldName == "RequiredAttendeesXml")
                        {
                            propertySet.Add(AppointmentSchema.MyResponseType);
                            propertySet.Add(AppointmentSchema.Organizer);
                        }
                        // FirstNameLastNameCompany needs GivenName and CompanyName in addition to
                        // its own definition.
                        if (fieldProperties.FieldName == "FirstNameLastNameCompany")
                        {
                            propertySet.Add(ContactSchema.GivenName);
                            propertySet.Add(ContactSchema.CompanyName);
                        }
                    }
                }
            }
            // Every user-defined field maps to one extended property through
            // GetExtendedPropertyDefinition, with no filtering.
            foreach (UserFieldProperties userFieldProperties in assignedUserFieldProperties)
            {
                propertySet.Add(GetExtendedPropertyDefinition(userFieldProperties));
            }
            return propertySet;
        }
        /// <summary>
        /// Reads one field from the loaded item. When TryGetProperty reports the property absent,
        /// for instance because getPropertySet did not request it, the field's DefaultValue is
        /// returned instead of an error.
        /// </summary>
        private object getValue(OutlookFieldProperties fieldProperties)
        {
            object value;

            PropertyDefinitionBase propertyDefinitionBase = GetPropertyDefinition(fieldProperties);
            if (item.TryGetProperty(propertyDefinitionBase, out value))
            {
                return value;
            }
            return fieldProperties.DefaultValue;
        }
        /// <summary>
        /// Null stays null. Anything else goes through Convert.ToDateTime, so a DateTime passes
        /// through, a string is parsed, and a value that cannot be converted throws.
        /// </summary>
        private DateTime? getNullableDate(object value)
        {
            if (value == null)
            {
                return null;
            }
            return Convert.ToDateTime(value);
        }
        /// <summary>
        /// Deletes the temporary picture file and clears pictureTempPath only after the delete
        /// succeeds. Every exception is swallowed, so a failed delete leaves the path set for a
        /// later call.
        /// </summary>
        private void deleteTempPicture()
        {
            try
            {
                if (!string.IsNullOrEmpty(pictureTempPath))
                {
                    File.Delete(pictureTempPath);
                    pictureTempPath = null;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Loads the main properties into item, then binds HTML and RTF instances when needed. Each
        /// request gets one retry: after a ServerBusyException it waits the server's back-off, and
        /// after a ServiceRequestException it lets the connector refresh OAuth. A second failure of
        /// the main load propagates to the caller.
        /// </summary>
        private void loadProperties()
        {
            PropertySet propertySet = getPropertySet(profile);
            // The main load asks for the body as plain text. A PropertySet carries only one
            // RequestedBodyType, so the HTML body needs its own request below.
            propertySet.RequestedBodyType = BodyType.Text;

            try
            {
                item.Load(propertySet);
            }
            catch (ServerBusyException sbe)
            {
                Thread.Sleep(sbe.BackOffMilliseconds);
                item.Load(propertySet);
            }
            catch (ServiceRequestException sre)
            {
                // The exception is handed over so the connector can decide whether a refresh is
                // due; the load is then retried once either way.
                connector.RefreshOAuthIfNeeded(sre);
                item.Load(propertySet);
            }

            try
            {
                // The HTML instance is needed for HTMLBody, BodyRtfPlain or HTMLBodyAttendees, or
                // for any body field when the profile prefers HTML bodies.
                if (profile.GetAssignedOutlookFieldProperties().Any(x => x.FieldName == "HTMLBody" ||
                                                                          x.FieldName == "BodyRtfPlain" ||
                                                                          x.FieldName == "HTMLBodyAttendees" ||
                                                                          (profile.BodyFieldSettings.UseHtmlBody && x.IsBodyField)))
                {
                    PropertySet propertySetHtml = new PropertySet(ItemSchema.Body)
                    {
                        RequestedBodyType = BodyType.HTML
                    };

                    // HTMLBodyAttendees also needs the attendee lists, organizer, resources and
                    // meeting flag on the HTML instance.
                    if (profile.GetAssignedOutlookFieldProperties().Any(x => x.FieldName == "HTMLBodyAttendees"))
                    {
                        propertySetHtml.Add(AppointmentSchema.RequiredAttendees);
                        propertySetHtml.Add(AppointmentSchema.OptionalAttendees);
                        propertySetHtml.Add(AppointmentSchema.Organizer);
                        propertySetHtml.Add(AppointmentSchema.Resources);
                        propertySetHtml.Add(AppointmentSchema.IsMeeting);
                    }

                    try
                    {
                        // Bind fetches a new instance by the same Id, so itemHtml is separate from
                        // item and holds only the properties requested here.
                        itemHtml = Item.Bind(item.Service, item.Id, propertySetHtml);
                    }
                    catch (ServerBusyException sbe)
                    {
                        Thread.Sleep(sbe.BackOffMilliseconds);
                        itemHtml = Item.Bind(item.Service, item.Id, propertySetHtml);
                    }
                    catch (ServiceRequestException sre)
                    {
                        connector.RefreshOAuthIfNeeded(sre);
                        itemHtml = Item.Bind(item.Service, item.Id, propertySetHtml);
                    }

                    // The flag is set only after a bind succeeds. If both attempts fail, the outer
                    // catch swallows the error and htmlBodyAssigned keeps whatever value it had.
                    htmlBodyAssigned = true;
                }
            }
            catch (Exception)
            {
            }
            try
            {
                // RTFBodyCompressed is read as a binary MAPI property through its own bind into
                // itemRtf, with the same retry and the same silent fallback as the HTML instance.
                if (profile.GetAssignedOutlookFieldProperties().Any(x => x.FieldName == "RTFBodyCompressed"))
                {
                    PropertySet propertySetRtf = new PropertySet(new ExtendedPropertyDefinition(4105, MapiPropertyType.Binary));

                    try
                    {
                        itemRtf = Item.Bind(item.Service, item.Id, propertySetRtf);
                    }
                    catch (ServerBusyException sbe)
                    {
                        Thread.Sleep(sbe.BackOffMilliseconds);
                        itemRtf = Item.Bind(item.Service, item.Id, propertySetRtf);
                    }
                    catch (ServiceRequestException sre)
                    {
                        connector.RefreshOAuthIfNeeded(sre);
                        itemRtf = Item.Bind(item.Service, item.Id, propertySetRtf);
                    }

                    rtfBodyAssigned = true;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Turns a hex string into bytes two characters at a time, starting a pair at each even
        /// index. For example, "0aff" gives indices 0 and 2, parsed as 0x0a and 0xff, so the result
        /// is {10, 255}. An odd length makes the last Substring run past the end and throw, and a
        /// non-hex pair makes Convert.ToByte throw.
        /// </summary>
        private byte[] getBytesFromHex(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }
        /// <summary>
        /// Reverses getBytesFromHex by writing each byte as two lowercase hex digits, so {10, 255}
        /// gives "0aff". Null returns null, an empty array returns an empty string, and the builder
        /// is sized to exactly twice the byte count.
        /// </summary>
        public static string ByteArrayToHexString(byte[] ba)
        {
            if (ba == null) return null;
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }
        #endregion
    }
}
