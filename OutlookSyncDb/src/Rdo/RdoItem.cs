/*
 * Adapts one Redemption RDOMail item to the program's IOutlookItem interface so that a sync run
 * can read and write fields by name. GetPropertyValue and SetPropertyValue take a field name and
 * an item type, let MapiHelpers.ModifyTypeIfNeeded adjust the type against the message class, and
 * then choose a per-type switch. That switch maps the name to a typed RDO property, to a MAPI
 * property read through the item indexer, or to a converter for scheduler or journal data. Setters
 * change only the in-memory item; Save or DeleteRecurrences writes it to the store. For contacts,
 * Save first rebuilds full addresses and the FileAs text from flags and values that the setters
 * left in fields of this object. An appointment's IsRecurring must therefore be written before its
 * blob recurrence, and all of a contact's fields before Save.
 */
namespace OutlookSyncDb.Rdo {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using OutlookSyncDb.Log;
    using OutlookSyncDb.Outlook;
    using Redemption;

    /// <summary>
    /// Each instance wraps one RDOMail and the connector it came from. The connector supplies the
    /// session, the profile settings, the log writer and the MAPI helpers used below. Instance
    /// fields record what the setters did so that Save can act on it, so one object carries state
    /// for one round of edits to one item.
    /// </summary>
    public class RdoItem : IOutlookItem, IOutlookErrorItem {
        /// <summary>
        /// Named-property namespace prefix: appending a name gives the schema URL that the item
        /// indexer resolves to a named MAPI property. GetUserPropertyValue builds the same prefix
        /// from a literal of its own, so both must stay equal for user fields to round-trip.
        /// </summary>
        private const string PublicStringsNamespace = "http://schemas.microsoft.com/mapi/string/{00020329-0000-0000-C000-000000000046}/";
        /// <summary>
        /// The sync reference ID and a contact picture's source path are kept in named string
        /// properties under that prefix. They stay on the item, and GetPropertyValue reads them
        /// back.
        /// </summary>
        private const string RefIdProperty = PublicStringsNamespace + "OutlookSyncDbRefId";
        private const string ContactPicturePathProperty = PublicStringsNamespace + "OutlookSyncDbContactPicturePath";
        /// <summary>
        /// These constants address properties by ID or by tag URL, which this class reads and
        /// writes through the indexer instead of through typed members: appointment colour, journal
        /// type and its description, icon index, compressed RTF and last modifier name.
        /// </summary>
        private const string ApptColorProperty = "http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/82140003";
        private const string JournalTypeDescProperty = "http://schemas.microsoft.com/mapi/id/{0006200A-0000-0000-C000-000000000046}/8712001F";
        private const string JournalTypeProperty = "http://schemas.microsoft.com/mapi/id/{0006200A-0000-0000-C000-000000000046}/8700001F";
        private const string IconIndexProperty = "http://schemas.microsoft.com/mapi/proptag/0x10800003";
        private const string RtfCompressedProperty = "http://schemas.microsoft.com/mapi/proptag/0x10090102";
        private const string LastModifierNameProperty = "http://schemas.microsoft.com/mapi/proptag/0x3FFA001F";

        /// <summary>
        /// Setting the whole address text sets the matching IsSet flag. Writing a street, city,
        /// state, postal code or country part sets the matching FieldIsSet flag. Save rebuilds a
        /// full address only when parts were written and the whole text was not. Post office box
        /// writes set neither flag, and the flags are never reset, so they cover every write made
        /// through this object.
        /// </summary>
        private bool homeAddressIsSet;
        private bool businessAddressIsSet;
        private bool otherAddressIsSet;
        private bool homeAddressFieldIsSet;
        private bool businessAddressFieldIsSet;
        private bool otherAddressFieldIsSet;
        private bool mailingAddressIsSet;
        /// <summary>
        /// Written only by the IsRecurring appointment field and read when a blob recurrence
        /// arrives. Writing it does not change the item itself.
        /// </summary>
        private bool isRecurring;
        /// <summary>
        /// The last FileUnderIdReplacement value written, 0 until then. Values 4 and 5 make Save
        /// compose the FileAs text itself; any other value leaves FileAs as it is.
        /// </summary>
        private int fileUnderIdReplacement;
        private string firstName;
        private string lastName;
        /// <summary>
        /// The wrapped message. SetAppointmentPropertyValue passes it by ref to the recurrence
        /// converters, so the field can be reassigned there and later calls then act on whatever
        /// they put in.
        /// </summary>
        private RDOMail item;
        /// <summary>
        /// Source of the profile, session and MapiUtils. SetMailPropertyValue also uses its session
        /// to build a second connector for linked contacts.
        /// </summary>
        private RdoConnector connector;

        /// <summary>
        /// Stores both references without checking or saving them. Nothing is read from the item
        /// until a member is used.
        /// </summary>
        public RdoItem(RDOMail item, RdoConnector connector) {
            this.item = item;
            this.connector = connector;
        }

        /// <summary>
        /// Always null for this wrapper, whatever the item's class.
        /// </summary>
        public string ConvertedEMailMessageClass {
            get {
                return null;
            }
        }

        /// <summary>
        /// Returns the wrapper itself. SetMailPropertyValue relies on this to get back from an
        /// IOutlookItem to an RdoItem and so to its RDOMail.
        /// </summary>
        public IOutlookItem BaseItem {
            get {
                return this;
            }
        }

        /// <summary>
        /// Inverse of the item's UnRead flag. The nullable type comes from the interface; this
        /// getter never returns null.
        /// </summary>
        public bool? IsRead {
            get {
                return !item.UnRead;
            }
        }

        public string EntryID {
            get {
                return item.EntryID;
            }
        }

        public string Subject {
            get {
                return item.Subject;
            }
        }

        /// <summary>
        /// Reads the binary PR_SOURCE_KEY through the indexer and turns it into text with the
        /// connector's MapiUtils.HrArrayToString. An item without the property yields an empty
        /// string rather than null, so callers get a string in both cases.
        /// </summary>
        public string SourceKey {
            get {
                object sourceKey = item[MAPITags.PR_SOURCE_KEY];
                if (sourceKey != null) {
                    return connector.MapiUtils.HrArrayToString(sourceKey);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Same conversion and the same empty-string rule as SourceKey, applied to PR_CHANGE_KEY.
        /// </summary>
        public string ChangeKey {
            get {
                object changeKey = item[MAPITags.PR_CHANGE_KEY];
                if (changeKey != null) {
                    return connector.MapiUtils.HrArrayToString(changeKey);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Only by-value attachments are exposed, each wrapped in a new RdoAttachment. The LINQ
        /// query is lazy, so the item's collection is read again on every enumeration and reflects
        /// changes made after this getter returned.
        /// </summary>
        public IEnumerable<IAttachment> Attachments {
            get {
                return item.Attachments.Cast<RDOAttachment>()
                    .Where(x => x.Type == rdoAttachmentType.olByValue)
                    .Select(x => new RdoAttachment(x));
            }
        }

        /// <summary>
        /// Replaces every attachment with one per data-table row. The profile's AttachmentSettings
        /// decide how a row's data column becomes content: raw bytes, base64 text decoded to bytes,
        /// or a file path from GetFileName. Optional columns then set the hidden flag, file name,
        /// content ID, content location and MIME tag, each only when its IsSet flag says the column
        /// is mapped. Nothing is saved here; the changes wait for Save.
        /// </summary>
        public void SetAttachments(DataTable dataTable) {
            var settings = connector.Profile.AttachmentSettings;
            // Clearing first removes every attachment, including the kinds that the Attachments
            // getter skips. An empty table therefore leaves the item with no attachments at all.
            item.Attachments.Clear();
            foreach (DataRow row in dataTable.Rows) {
                RDOAttachment attachment = null;
                switch (settings.SyncType) {
                    case OutlookSyncDb.SynchronizeProfile.Attachments.SyncType.BinaryBlob:
                        // The column value is passed to Add unchanged, so it must already be
                        // content that Add accepts, such as a byte array.
                        attachment = item.Attachments.Add(row[settings.DataField], Type.Missing, Type.Missing, Type.Missing);
                        break;
                    case OutlookSyncDb.SynchronizeProfile.Attachments.SyncType.Base64Coded:
                        // The column is read as text and decoded first; for example, the row value
                        // "AQID" becomes the three bytes 1, 2 and 3. Text that is not valid base64
                        // makes Convert.FromBase64String throw, and the loop stops at that row.
                        attachment = item.Attachments.Add(Convert.FromBase64String(row[settings.DataField].ToString()), Type.Missing, Type.Missing, Type.Missing);
                        break;
                    case OutlookSyncDb.SynchronizeProfile.Attachments.SyncType.FileSystem:
                        // GetFileName receives the row and null, and the path it returns is passed
                        // to Add as the attachment source.
                        attachment = item.Attachments.Add(settings.GetFileName(row, null), Type.Missing, Type.Missing, Type.Missing);
                        break;
                }
                // The inline column maps onto the attachment's Hidden flag through
                // Convert.ToBoolean, so a null cell gives false.
                if (settings.IsInlineFieldIsSet) {
                    attachment.Hidden = Convert.ToBoolean(row[settings.IsInlineField]);
                }
                if (settings.NameFieldIsSet) {
                    // A mapped name column overrides the file name that Add gave the attachment;
                    // Convert.ToString turns a null cell into an empty string.
                    attachment.FileName = Convert.ToString(row[settings.NameField]);
                }
                if (settings.ContentIdFieldIsSet) {
                    // Content ID, content location and MIME tag are copied as text in the same
                    // way, each independent of the others.
                    attachment.ContentID = Convert.ToString(row[settings.ContentIdField]);
                }
                if (settings.ContentLocationFieldIsSet) {
                    attachment.ContentLocation = Convert.ToString(row[settings.ContentLocationField]);
                }
                if (settings.ContentTypeFieldIsSet) {
                    attachment.MimeTag = Convert.ToString(row[settings.ContentTypeField]);
                }
            }
        }

        /// <summary>
        /// Builds a fingerprint of the by-value attachments by XOR-ing hashes of file name, size
        /// and last modification time. XOR makes the result independent of attachment order. With
        /// no by-value attachments the result is 0.
        /// </summary>
        public int GetAttachmentsHashCode() {
            int hashCode = 0;
            foreach (RDOAttachment attachment in item.Attachments) {
                if (attachment.Type == rdoAttachmentType.olByValue) {
                    hashCode ^= attachment.FileName.GetHashCode();
                    hashCode ^= attachment.FileSize.GetHashCode();
                    // The time is formatted only down to the minute, so a change of seconds alone
                    // leaves the hash unchanged.
                    hashCode ^= attachment.LastModificationTime.ToString("dd.MM.yy HH:mm").GetHashCode();
                }
            }
            return hashCode;
        }

        public object GetUserPropertyValue(OutlookSyncDb.SynchronizeProfile.UserFieldProperties userfieldProperties) {
            // Reads the named property that carries the user field's name in the same namespace
            // that the SetOnlyNamedMapiProperty path writes to. The braces are doubled because the
            // text goes through string.Format.
            return item[string.Format("http://schemas.microsoft.com/mapi/string/{{00020329-0000-0000-C000-000000000046}}/{0}", userfieldProperties.Name)];
        }

        /// <summary>
        /// Writes a user field in one of two ways. With SetOnlyNamedMapiProperty, it builds a
        /// property tag and writes the value straight through the indexer, creating no
        /// UserProperties entry. Otherwise it adds a user property with the field's name, type and
        /// display format. In that case the AddToFolderFields method sets the flag that also adds
        /// the field to the folder.
        /// </summary>
        public void SetUserPropertyValue(OutlookSyncDb.SynchronizeProfile.UserFieldProperties userfieldProperties, object value, UserPropertyAddMethod method) {
            if (method == UserPropertyAddMethod.SetOnlyNamedMapiProperty) {
                // Looks up the ID of the named property in the namespace that GetUserPropertyValue
                // reads from.
                int propertyId = item.GetIDsFromNames("{00020329-0000-0000-C000-000000000046}", userfieldProperties.Name);
                // Each user property type is mapped to a numeric type code. Number and percent
                // share one code, as do duration and integer. olOutlookInternal and any unlisted
                // type leave the code at 0.
                int propertyType = 0;
                switch (userfieldProperties.Type) {
                    case UserPropertyType.olText:
                        propertyType = 30;
                        break;
                    case UserPropertyType.olNumber:
                        propertyType = 5;
                        break;
                    case UserPropertyType.olDateTime:
                        propertyType = 64;
                        break;
                    case UserPropertyType.olYesNo:
                        propertyType = 11;
                        break;
                    case UserPropertyType.olDuration:
                        propertyType = 3;
                        break;
                    case UserPropertyType.olKeywords:
                        propertyType = 4126;
                        break;
                    case UserPropertyType.olPercent:
                        propertyType = 5;
                        break;
                    case UserPropertyType.olCurrency:
                        propertyType = 6;
                        break;
                    case UserPropertyType.olInteger:
                        propertyType = 3;
                        break;
                    case UserPropertyType.olOutlookInternal:
                        break;
                }
                // The ID and the type code are combined by bitwise OR, so the type part of the tag
                // comes from the switch above. With code 0, the tag is the ID alone.
                int propertyTag = propertyId | propertyType;
                // The value is written as given, with no conversion, so its runtime type should
                // suit the chosen code.
                item[propertyTag] = value;
                // Returning here keeps the named-property path from also adding a UserProperties
                // entry below.
                return;
            }
            // The program's property type is cast directly to Redemption's enum, so the two must
            // use the same numbers. Value is assigned on the property object that Add returns.
            item.UserProperties.Add(userfieldProperties.Name, (rdoUserPropertyType)userfieldProperties.Type, method == UserPropertyAddMethod.AddToFolderFields, userfieldProperties.DisplayFormat).Value = value;
        }

        /// <summary>
        /// Maps the program's delete flag to Redemption's and deletes at once, without waiting for
        /// Save. An unlisted flag keeps the soft-delete default.
        /// </summary>
        public void Delete(DeleteFlag flag) {
            redDeleteFlags deleteFlags = redDeleteFlags.dfSoftDelete;
            switch (flag) {
                case DeleteFlag.SoftDelete:
                    deleteFlags = redDeleteFlags.dfSoftDelete;
                    break;
                case DeleteFlag.MoveToDeletedItem:
                    deleteFlags = redDeleteFlags.dfMoveToDeletedItems;
                    break;
                case DeleteFlag.HardDelete:
                    deleteFlags = redDeleteFlags.dfHardDelete;
                    break;
            }
            item.Delete(deleteFlags);
        }

        // An occurrence of the series, from its recurrence pattern by the 1-based index (as EWS counts them).
        public IOutlookItem GetOccurrenceItem(int index) {
            // The cast throws when the wrapped item is not an appointment. The occurrence is
            // wrapped in OutlookItem with this connector's profile, not in a new RdoItem.
            return new OutlookItem(((RDOAppointmentItem)item).GetRecurrencePattern().GetOccurence(index), connector.Profile, connector);
        }

        // A deleted occurrence is gone from the series: as in EwsItem, it shows the series' values at its original
        // start, here on a copy of the series that is never saved.
        public IOutlookItem GetDeletedOccurrenceItem(int index, DateTime originalStart) {
            // Opening the series again by EntryID gives a separate object. Clearing its pattern
            // below therefore leaves the item this wrapper holds untouched, and the copy is never
            // saved.
            var copy = (RDOAppointmentItem)connector.Session.GetMessageFromID(item.EntryID);
            // The length is taken before the pattern is cleared and is reapplied at the original
            // start. A 90-minute series with originalStart at 14:00 yields a copy that runs from
            // 14:00 to 15:30.
            TimeSpan duration = copy.End - copy.Start;
            copy.ClearRecurrencePattern();
            copy.Start = originalStart;
            copy.End = originalStart + duration;
            return new OutlookItem(copy, connector.Profile, connector);
        }

        /// <summary>
        /// Unlike the field setters, this saves at once, so the series becomes a single appointment
        /// immediately. It throws on an item that is not an appointment.
        /// </summary>
        public void DeleteRecurrences() {
            ((RDOAppointmentItem)item).ClearRecurrencePattern();
            item.Save();
        }

        /// <summary>
        /// For contact items, fills in derived fields before writing. Each full address is rebuilt
        /// from its parts when only parts were set through this object, and FileAs is composed for
        /// replacement values 4 and 5. Any other item goes straight to item.Save.
        /// </summary>
        public void Save() {
            // All three tests are needed. The message class must exist and start with the contact
            // class, and the object must really be an RDOContactItem before the cast below.
            if (item.MessageClass != null && item.MessageClass.StartsWith("IPM.Contact") && item is RDOContactItem) {
                var contact = (RDOContactItem)item;
                // An address written whole through this object wins over its parts.
                // ContactFieldsHelper.GetAddressString builds the text from the contact's current
                // part fields, so parts stored earlier on the item are included as well.
                if (!businessAddressIsSet && businessAddressFieldIsSet) {
                    contact.BusinessAddress = ContactFieldsHelper.GetAddressString(contact, AddressKind.Business);
                }
                if (!homeAddressIsSet && homeAddressFieldIsSet) {
                    contact.HomeAddress = ContactFieldsHelper.GetAddressString(contact, AddressKind.Home);
                }
                if (!otherAddressIsSet && otherAddressFieldIsSet) {
                    contact.OtherAddress = ContactFieldsHelper.GetAddressString(contact, AddressKind.Other);
                }
                // Only values 4 and 5 produce text here. The FileUnderIdReplacement setter has
                // also written the value into FileUnderId, and the FileAs set here is applied on
                // top of that.
                if (fileUnderIdReplacement == 4 || fileUnderIdReplacement == 5) {
                    string fileAs = string.Empty;
                    if (fileUnderIdReplacement == 4) {
                        // With LastName "Last", FirstName "First", MiddleName "Mid" and
                        // CompanyName "Corp", value 4 gives "Last, First Mid", then a line break,
                        // then "Corp". When the middle name is empty, it and its leading space are
                        // left out.
                        fileAs = string.Format("{0}, {1}{2}\r\n{3}", contact.LastName, contact.FirstName, string.IsNullOrEmpty(contact.MiddleName) ? "" : " " + contact.MiddleName, contact.CompanyName);
                    } else if (fileUnderIdReplacement == 5) {
                        // Value 5 puts the company first: "Corp ", then a line break, then "Last,
                        // First Mid". The middle name is passed even when it is empty, which
                        // leaves a trailing space for the Trim below to remove.
                        fileAs = string.Format("{3} \r\n{0}, {1} {2}", contact.LastName, contact.FirstName, contact.MiddleName, contact.CompanyName);
                    }
                    // Trimming spaces, commas and line breaks from both ends removes the leftovers
                    // of empty parts. With no company, value 4 gives "Last, First\r\n", which is
                    // trimmed to "Last, First". With every name and the company empty, the result
                    // is an empty string. Separators inside the text are kept, such as the space
                    // after "Corp".
                    fileAs = fileAs.Trim(' ', ',', '\r', '\n');
                    contact.FileAs = fileAs;
                }
            }
            // The store is written only here. Every setter before this call changes the item in
            // memory alone.
            item.Save();
        }

        /// <summary>
        /// Reads one field by name. The item type from the field settings picks the branch, after
        /// ModifyTypeIfNeeded may have changed it against the message class. Each branch casts the
        /// item to its RDO type and maps names to properties. A name not listed in the chosen
        /// branch returns null. The general mail fields are reached only through the default
        /// branch, so Subject read with the contact type, for example, returns null.
        /// </summary>
        public object GetPropertyValue(OutlookFieldProperties fieldProperties) {
            string fieldName = fieldProperties.FieldName;
            int itemType = fieldProperties.ItemType;
            // The adjusted type, not the configured one, decides which cast happens below.
            MapiHelpers.ModifyTypeIfNeeded(item.MessageClass, ref itemType);
            switch (itemType) {
                case (int)OutlookItemType.olContactItem: {
                    var contact = (RDOContactItem)item;
                    switch (fieldName) {
                        case "RefId":
                            // RefId lives in the named property written by the setter. The as
                            // string conversion gives null when the property is missing or is not
                            // a string.
                            return item[RefIdProperty] as string;
                        case "ContactPicture":
                            // The picture is taken from the first attachment whose name starts
                            // with "ContactPicture.", and its bytes come through AsArray. When
                            // HasPicture is false or no attachment matches, the case breaks out
                            // and the method returns null.
                            if (contact.HasPicture) {
                                RDOAttachment picture = null;
                                foreach (RDOAttachment attachment in contact.Attachments) {
                                    if (attachment.FileName.StartsWith("ContactPicture.")) {
                                        picture = attachment;
                                        break;
                                    }
                                }
                                if (picture != null) {
                                    return picture.AsArray;
                                }
                            }
                            break;
                        case "ContactPicturePath":
                            return item[ContactPicturePathProperty] as string;
                        case "Anniversary":
                            // Dates are returned as the RDO object gives them; the setters write 1
                            // January 4501 for a null date, and reading returns that value as
                            // stored.
                            return contact.Anniversary;
                        case "AssistantName":
                            return contact.AssistantName;
                        case "AssistantTelephoneNumber":
                            return contact.AssistantTelephoneNumber;
                        case "Birthday":
                            return contact.Birthday;
                        case "Business2TelephoneNumber":
                            return contact.Business2TelephoneNumber;
                        case "BusinessAddress":
                            // The full address text is returned as stored, which after Save may be
                            // the version rebuilt from the parts.
                            return contact.BusinessAddress;
                        case "BusinessAddressCity":
                            return contact.BusinessAddressCity;
                        case "BusinessAddressCountry":
                            return contact.BusinessAddressCountry;
                        case "BusinessAddressPostalCode":
                            return contact.BusinessAddressPostalCode;
                        case "BusinessAddressPostOfficeBox":
                            return contact.BusinessAddressPostOfficeBox;
                        case "BusinessAddressState":
                            return contact.BusinessAddressState;
                        case "BusinessAddressStreet":
                            return contact.BusinessAddressStreet;
                        case "BusinessFaxNumber":
                            return contact.BusinessFaxNumber;
                        case "BusinessHomePage":
                            return contact.BusinessHomePage;
                        case "BusinessTelephoneNumber":
                            return contact.BusinessTelephoneNumber;
                        case "CallbackTelephoneNumber":
                            return contact.CallbackTelephoneNumber;
                        case "CarTelephoneNumber":
                            return contact.CarTelephoneNumber;
                        case "Children":
                            return contact.Children;
                        case "CompanyAndFullName":
                            // The composed name forms are only read here; SetContactPropertyValue
                            // has no case for them, so writes to these names are ignored.
                            return contact.CompanyAndFullName;
                        case "CompanyLastFirstNoSpace":
                            return contact.CompanyLastFirstNoSpace;
                        case "CompanyLastFirstSpaceOnly":
                            return contact.CompanyLastFirstSpaceOnly;
                        case "CompanyMainTelephoneNumber":
                            return contact.CompanyMainTelephoneNumber;
                        case "CompanyName":
                            return contact.CompanyName;
                        case "ComputerNetworkName":
                            return contact.ComputerNetworkName;
                        case "ContactAccount":
                            return contact.ContactAccount;
                        case "CustomerID":
                            return contact.CustomerID;
                        case "Department":
                            return contact.Department;
                        case "Email1Address":
                            return contact.Email1Address;
                        case "Email1AddressType":
                            return contact.Email1AddressType;
                        case "Email1DisplayName":
                            return contact.Email1DisplayName;
                        case "Email1EntryID":
                            return contact.Email1EntryID;
                        case "Email2Address":
                            return contact.Email2Address;
                        case "Email2AddressType":
                            return contact.Email2AddressType;
                        case "Email2DisplayName":
                            return contact.Email2DisplayName;
                        case "Email2EntryID":
                            return contact.Email2EntryID;
                        case "Email3Address":
                            return contact.Email3Address;
                        case "Email3AddressType":
                            return contact.Email3AddressType;
                        case "Email3DisplayName":
                            return contact.Email3DisplayName;
                        case "Email3EntryID":
                            return contact.Email3EntryID;
                        case "FileAs":
                            return contact.FileAs;
                        case "FileUnderId":
                        case "FileUnderIdReplacement":
                            // Both names read the stored FileUnderId. The replacement value itself
                            // is kept only in this object and is not read back.
                            return contact.FileUnderId;
                        case "FirstName":
                            return contact.FirstName;
                        case "FTPSite":
                            return contact.FTPSite;
                        case "FullName":
                            return contact.FullName;
                        case "FullNameAndCompany":
                            return contact.FullNameAndCompany;
                        case "Gender":
                            return contact.Gender;
                        case "GovernmentIDNumber":
                            return contact.GovernmentIDNumber;
                        case "HasPicture":
                            return contact.HasPicture;
                        case "Hobby":
                            return contact.Hobby;
                        case "Home2TelephoneNumber":
                            return contact.Home2TelephoneNumber;
                        case "HomeAddress":
                            return contact.HomeAddress;
                        case "HomeAddressCity":
                            return contact.HomeAddressCity;
                        case "HomeAddressCountry":
                            return contact.HomeAddressCountry;
                        case "HomeAddressPostalCode":
                            return contact.HomeAddressPostalCode;
                        case "HomeAddressPostOfficeBox":
                            return contact.HomeAddressPostOfficeBox;
                        case "HomeAddressState":
                            return contact.HomeAddressState;
                        case "HomeAddressStreet":
                            return contact.HomeAddressStreet;
                        case "HomeFaxNumber":
                            return contact.HomeFaxNumber;
                        case "HomeTelephoneNumber":
                            return contact.HomeTelephoneNumber;
                        case "IMAddress":
                            return contact.IMAddress;
                        case "Initials":
                            return contact.Initials;
                        case "InternetFreeBusyAddress":
                            return contact.InternetFreeBusyAddress;
                        case "ISDNNumber":
                            return contact.ISDNNumber;
                        case "JobTitle":
                            return contact.JobTitle;
                        case "Journal":
                            return contact.Journal;
                        case "Language":
                            return contact.Language;
                        case "LastFirstAndSuffix":
                            return contact.LastFirstAndSuffix;
                        case "LastFirstNoSpace":
                            return contact.LastFirstNoSpace;
                        case "LastFirstNoSpaceAndSuffix":
                            return contact.LastFirstNoSpaceAndSuffix;
                        case "LastFirstNoSpaceCompany":
                            return contact.LastFirstNoSpaceCompany;
                        case "LastFirstSpaceOnly":
                            return contact.LastFirstSpaceOnly;
                        case "LastFirstSpaceOnlyCompany":
                            return contact.LastFirstSpaceOnlyCompany;
                        case "LastName":
                            return contact.LastName;
                        case "LastNameAndFirstName":
                            return contact.LastNameAndFirstName;
                        case "MailingAddress":
                            return contact.MailingAddress;
                        case "MailingAddressCity":
                            return contact.MailingAddressCity;
                        case "MailingAddressCountry":
                            return contact.MailingAddressCountry;
                        case "MailingAddressPostalCode":
                            return contact.MailingAddressPostalCode;
                        case "MailingAddressPostOfficeBox":
                            return contact.MailingAddressPostOfficeBox;
                        case "MailingAddressState":
                            return contact.MailingAddressState;
                        case "MailingAddressStreet":
                            return contact.MailingAddressStreet;
                        case "ManagerName":
                            return contact.ManagerName;
                        case "MiddleName":
                            return contact.MiddleName;
                        case "MobileTelephoneNumber":
                            return contact.MobileTelephoneNumber;
                        case "NetMeetingAlias":
                            return contact.NetMeetingAlias;
                        case "NetMeetingServer":
                            return contact.NetMeetingServer;
                        case "NickName":
                            return contact.NickName;
                        case "OfficeLocation":
                            return contact.OfficeLocation;
                        case "OrganizationalIDNumber":
                            return contact.OrganizationalIDNumber;
                        case "OtherAddress":
                            return contact.OtherAddress;
                        case "OtherAddressCity":
                            return contact.OtherAddressCity;
                        case "OtherAddressCountry":
                            return contact.OtherAddressCountry;
                        case "OtherAddressPostalCode":
                            return contact.OtherAddressPostalCode;
                        case "OtherAddressPostOfficeBox":
                            return contact.OtherAddressPostOfficeBox;
                        case "OtherAddressState":
                            return contact.OtherAddressState;
                        case "OtherAddressStreet":
                            return contact.OtherAddressStreet;
                        case "OtherFaxNumber":
                            return contact.OtherFaxNumber;
                        case "OtherTelephoneNumber":
                            return contact.OtherTelephoneNumber;
                        case "PagerNumber":
                            return contact.PagerNumber;
                        case "PersonalHomePage":
                            return contact.PersonalHomePage;
                        case "PrimaryTelephoneNumber":
                            return contact.PrimaryTelephoneNumber;
                        case "Profession":
                            return contact.Profession;
                        case "RadioTelephoneNumber":
                            return contact.RadioTelephoneNumber;
                        case "ReferredBy":
                            return contact.ReferredBy;
                        case "SelectedMailingAddress":
                            return contact.SelectedMailingAddress;
                        case "Spouse":
                            return contact.Spouse;
                        case "Suffix":
                            return contact.Suffix;
                        case "TelexNumber":
                            return contact.TelexNumber;
                        case "Title":
                            return contact.Title;
                        case "TTYTDDTelephoneNumber":
                            return contact.TTYTDDTelephoneNumber;
                        case "User1":
                            return contact.User1;
                        case "User2":
                            return contact.User2;
                        case "User3":
                            return contact.User3;
                        case "User4":
                            return contact.User4;
                        case "WebPage":
                            return contact.WebPage;
                        case "YomiCompanyName":
                            return contact.YomiCompanyName;
                        case "YomiFirstName":
                            return contact.YomiFirstName;
                        case "YomiLastName":
                            return contact.YomiLastName;
                    }
                    break;
                }
                case (int)OutlookItemType.olAppointmentItem: {
                    var appointment = (RDOAppointmentItem)item;
                    switch (fieldName) {
                        case "DevExpressBlobRecurrenceInfo":
                            // Recurrence and reminder are converted into the scheduler formats by
                            // the DevExpress converters, which receive the whole appointment
                            // rather than a single property.
                            return OutlookSyncDb.Data.DevExpressBlobConvert.ConvertRecurrencePatternToBlob(appointment);
                        case "DevExpressXmlRecurrenceInfo":
                            return OutlookSyncDb.Data.DevExpressXmlConvert.ConvertRecurrencePatternToXml(appointment);
                        case "DevExpressXmlReminder":
                            return OutlookSyncDb.Data.DevExpressXmlConvert.ConvertReminderPropertiesToXml(appointment);
                        case "DevExpressBinSchedulerOptions":
                            // The value 2 is always set, 1 is added for an all-day event, and 4 is
                            // added for a set reminder. An all-day appointment with a reminder
                            // gives 2 | 1 | 4 = 7; one with neither gives 2.
                            int options = 2;
                            if (appointment.AllDayEvent) {
                                options |= 1;
                            }
                            if (appointment.ReminderSet) {
                                options |= 4;
                            }
                            return options;
                        case "ApptColor":
                            // The colour is read by ID through the indexer, so its type is
                            // whatever the store holds; the setter writes an integer there.
                            return item[ApptColorProperty];
                        case "Organizer":
                            return appointment.Organizer;
                        case "RequiredAttendees":
                            // Attendee lists come back as the RDO text properties, separate from
                            // the recipient-based address fields in the default branch.
                            return appointment.RequiredAttendees;
                        case "OptionalAttendees":
                            return appointment.OptionalAttendees;
                        case "Resources":
                            return appointment.Resources;
                        case "AllDayEvent":
                            return appointment.AllDayEvent;
                        case "BusyStatus":
                            return appointment.BusyStatus;
                        case "Duration":
                            return appointment.Duration;
                        case "End":
                            return appointment.End;
                        case "EndInEndTimeZone":
                            return appointment.EndInEndTimeZone;
                        case "EndUTC":
                            return appointment.EndUTC;
                        case "GlobalAppointmentID":
                            return appointment.GlobalAppointmentID;
                        case "IsOnlineMeeting":
                            return appointment.IsOnlineMeeting;
                        case "IsRecurring":
                            // This reads the item's own flag, while the IsRecurring setter only
                            // records a value in this object.
                            return appointment.IsRecurring;
                        case "Location":
                            return appointment.Location;
                        case "MeetingStatus":
                            return appointment.MeetingStatus;
                        case "MeetingWorkspaceURL":
                            return appointment.MeetingWorkspaceURL;
                        case "NetMeetingAutoStart":
                            return appointment.NetMeetingAutoStart;
                        case "NetMeetingDocPathName":
                            return appointment.NetMeetingDocPathName;
                        case "NetMeetingOrganizerAlias":
                            return appointment.NetMeetingOrganizerAlias;
                        case "NetMeetingServer":
                            return appointment.NetMeetingServer;
                        case "NetMeetingType":
                            return appointment.NetMeetingType;
                        case "NetShowURL":
                            return appointment.NetShowURL;
                        case "RecurrenceState":
                            return appointment.RecurrenceState;
                        case "ReminderMinutesBeforeStart":
                            return appointment.ReminderMinutesBeforeStart;
                        case "ReplyTime":
                            return appointment.ReplyTime;
                        case "ResponseRequested":
                            return appointment.ResponseRequested;
                        case "ResponseStatus":
                            return appointment.ResponseStatus;
                        case "SendAsICal":
                            return appointment.SendAsICal;
                        case "Start":
                            return appointment.Start;
                        case "StartInStartTimeZone":
                            return appointment.StartInStartTimeZone;
                        case "StartUTC":
                            return appointment.StartUTC;
                    }
                    break;
                }
                case (int)OutlookItemType.olTaskItem: {
                    // Task fields. Several names here, such as DelegationState or
                    // StatusUpdateRecipients, have no case in SetTaskPropertyValue, so they are
                    // read-only through this class.
                    var task = (RDOTaskItem)item;
                    switch (fieldName) {
                        case "ActualWork":
                            return task.ActualWork;
                        case "CardData":
                            return task.CardData;
                        case "Complete":
                            return task.Complete;
                        case "ContactNames":
                            return task.ContactNames;
                        case "DateCompleted":
                            return task.DateCompleted;
                        case "DelegationState":
                            return task.DelegationState;
                        case "Delegator":
                            return task.Delegator;
                        case "DueDate":
                            return task.DueDate;
                        case "IsRecurring":
                            return task.IsRecurring;
                        case "Ordinal":
                            return task.Ordinal;
                        case "Owner":
                            return task.Owner;
                        case "Ownership":
                            // The task's ownership value comes from the RDO member named
                            // Ownership_.
                            return task.Ownership_;
                        case "PercentComplete":
                            return task.PercentComplete;
                        case "RecurrenceState":
                            return task.RecurrenceState;
                        case "Role":
                            return task.Role;
                        case "SchedulePlusPriority":
                            return task.SchedulePlusPriority;
                        case "StartDate":
                            return task.StartDate;
                        case "Status":
                            return task.Status;
                        case "StatusOnCompletionRecipients":
                            return task.StatusOnCompletionRecipients;
                        case "StatusUpdateRecipients":
                            return task.StatusUpdateRecipients;
                        case "TeamTask":
                            return task.TeamTask;
                        case "TotalWork":
                            return task.TotalWork;
                    }
                    break;
                }
                case (int)OutlookItemType.olNoteItem: {
                    // Note colour and geometry are returned as the RDO object gives them; the
                    // setter writes integers.
                    var note = (RDONoteItem)item;
                    switch (fieldName) {
                        case "Color":
                            return note.Color;
                        case "Height":
                            return note.Height;
                        case "Left":
                            return note.Left;
                        case "Top":
                            return note.Top;
                        case "Width":
                            return note.Width;
                    }
                    break;
                }
                case (int)OutlookItemType.olJournalItem: {
                    var journal = (RDOJournalItem)item;
                    switch (fieldName) {
                        case "ContactNames":
                            return journal.ContactNames;
                        case "DocPosted":
                            return journal.DocPosted;
                        case "DocPrinted":
                            return journal.DocPrinted;
                        case "DocRouted":
                            return journal.DocRouted;
                        case "DocSaved":
                            return journal.DocSaved;
                        case "Duration":
                            return journal.Duration;
                        case "End":
                            return journal.End;
                        case "Start":
                            return journal.Start;
                        case "Type":
                            // Type returns the stored description text, which
                            // SetJournalPropertyValue writes from the parsed JournalType.
                            return item[JournalTypeDescProperty];
                    }
                    break;
                }
                default:
                    switch (fieldName) {
                        case "HasAttachments":
                            // True when the item has any attachment of any kind, while the
                            // Attachments getter exposes only by-value ones.
                            return item.Attachments.Count > 0;
                        case "LinkId":
                            // Only the first link counts; RDO collections start at index 1. Its
                            // EntryID is turned into a link ID by the profile's contact link
                            // settings. With no links, the case breaks out and returns null.
                            if (item.Links.Count > 0) {
                                string linkEntryId = item.Links.Item(1).EntryID;
                                return connector.Profile.ContactLinkSettings.GetLinkIdFromEntryId(linkEntryId);
                            }
                            break;
                        case "ToEmailAddresses":
                        case "CcEmailAddresses":
                        case "BccEmailAddresses": {
                            // Collects the addresses of recipients whose type matches the field,
                            // with To as 1, Cc as 2 and Bcc as 3 from GetRecipientType. Each
                            // address is followed by ';' and the last separator is dropped, so two
                            // To recipients with addresses A and B give "A;B". When no recipient
                            // matches, the result is null.
                            int recipientType = GetRecipientType(fieldName);
                            RDORecipients recipients = item.Recipients;
                            string addresses = null;
                            if (recipients != null && recipients.Count > 0) {
                                foreach (RDORecipient recipient in recipients) {
                                    if (recipient.Type == recipientType) {
                                        // string.Concat treats the initial null as empty, so the
                                        // first address needs no special case.
                                        addresses = string.Concat(addresses, recipient.Address, ";");
                                    }
                                }
                                if (addresses != null && addresses.EndsWith(";")) {
                                    addresses = addresses.Substring(0, addresses.Length - 1);
                                }
                            }
                            return addresses;
                        }
                        case "ToRecipientEmailAddress":
                            // Returns the address of the first recipient in the collection,
                            // whatever its type. When there are no recipients, the method returns
                            // null.
                            if (item != null) {
                                RDORecipients recipients = item.Recipients;
                                if (recipients != null && recipients.Count > 0) {
                                    return recipients[1].Address;
                                }
                            }
                            break;
                        case "RTFBodyCompressed":
                            // The compressed RTF comes back as an object array and is copied
                            // element by element into a byte array. Anything else, including a
                            // missing property, returns null.
                            object[] rtfCompressed = item[RtfCompressedProperty] as object[];
                            if (rtfCompressed != null) {
                                return rtfCompressed.Select(x => (byte)x).ToArray();
                            }
                            return null;
                        case "AlternateRecipientAllowed":
                            return item.AlternateRecipientAllowed;
                        case "AutoForwarded":
                            return item.AutoForwarded;
                        case "BCC":
                            return item.BCC;
                        case "BillingInformation":
                            return item.BillingInformation;
                        case "Body":
                            return item.Body;
                        case "BodyFormat":
                            return item.BodyFormat;
                        case "Categories":
                            return item.Categories;
                        case "CC":
                            return item.CC;
                        case "Companies":
                            return item.Companies;
                        case "ConversationIndex":
                            return item.ConversationIndex;
                        case "ConversationTopic":
                            return item.ConversationTopic;
                        case "CreationTime":
                            return item.CreationTime;
                        case "DeferredDeliveryTime":
                            return item.DeferredDeliveryTime;
                        case "DeleteAfterSubmit":
                            return item.DeleteAfterSubmit;
                        case "EntryID":
                            return item.EntryID;
                        case "ExpiryTime":
                            return item.ExpiryTime;
                        case "FlagDueBy":
                            return item.FlagDueBy;
                        case "FlagIcon":
                            return item.FlagIcon;
                        case "FlagRequest":
                            return item.FlagRequest;
                        case "FlagStatus":
                            return item.FlagStatus;
                        case "HidePaperClip":
                            return item.HidePaperClip;
                        case "HTMLBody":
                            return item.HTMLBody;
                        case "Importance":
                            return item.Importance;
                        case "InternetCodepage":
                            return item.InternetCodepage;
                        case "LastModificationTime":
                            return item.LastModificationTime;
                        case "LastModifierName":
                            // The last modifier name is read by tag through the indexer, not
                            // through a typed member.
                            return item[LastModifierNameProperty];
                        case "MessageClass":
                            return item.MessageClass;
                        case "Mileage":
                            return item.Mileage;
                        case "NoAging":
                            return item.NoAging;
                        case "OriginatorDeliveryReportRequested":
                            return item.OriginatorDeliveryReportRequested;
                        case "OutlookInternalVersion":
                            return item.OutlookInternalVersion;
                        case "OutlookVersion":
                            return item.OutlookVersion;
                        case "ReadReceiptRequested":
                            return item.ReadReceiptRequested;
                        case "ReceivedByEntryID":
                            return item.ReceivedByEntryID;
                        case "ReceivedByName":
                            return item.ReceivedByName;
                        case "ReceivedOnBehalfOfEntryID":
                            return item.ReceivedOnBehalfOfEntryID;
                        case "ReceivedOnBehalfOfName":
                            return item.ReceivedOnBehalfOfName;
                        case "ReceivedTime":
                            return item.ReceivedTime;
                        case "RecipientReassignmentProhibited":
                            return item.RecipientReassignmentProhibited;
                        case "ReminderOverrideDefault":
                            return item.ReminderOverrideDefault;
                        case "ReminderPlaySound":
                            return item.ReminderPlaySound;
                        case "ReminderSet":
                            return item.ReminderSet;
                        case "ReminderSoundFile":
                            return item.ReminderSoundFile;
                        case "ReminderTime":
                            return item.ReminderTime;
                        case "ReplyRecipientNames":
                            return item.ReplyRecipientNames;
                        case "RTFBody":
                            // RTFBody is the RDO text property, separate from the compressed RTF
                            // bytes read above.
                            return item.RTFBody;
                        case "SenderEmailAddress":
                            return item.SenderEmailAddress;
                        case "SenderEmailType":
                            return item.SenderEmailType;
                        case "SenderEntryID":
                            return item.SenderEntryID;
                        case "SenderName":
                            return item.SenderName;
                        case "Sensitivity":
                            return item.Sensitivity;
                        case "Sent":
                            return item.Sent;
                        case "SentOn":
                            return item.SentOn;
                        case "SentOnBehalfOfEmailAddress":
                            return item.SentOnBehalfOfEmailAddress;
                        case "SentOnBehalfOfEmailType":
                            return item.SentOnBehalfOfEmailType;
                        case "SentOnBehalfOfEntryID":
                            return item.SentOnBehalfOfEntryID;
                        case "SentOnBehalfOfName":
                            return item.SentOnBehalfOfName;
                        case "Size":
                            return item.Size;
                        case "Subject":
                            return item.Subject;
                        case "Submitted":
                            return item.Submitted;
                        case "To":
                            return item.To;
                        case "UnRead":
                            return item.UnRead;
                        case "VotingOptions":
                            return item.VotingOptions;
                    }
                    break;
            }
            // Reached when no case returned, including an unknown field name, a contact without a
            // matching picture, and an item without links.
            return null;
        }

        /// <summary>
        /// Sends the write to the per-type setter chosen the same way as in GetPropertyValue. Each
        /// setter ignores names it does not list, and none of them saves. Most conversions follow
        /// Convert semantics, so a null value becomes an empty string, 0 or false.
        /// </summary>
        public void SetPropertyValue(OutlookFieldProperties fieldProperties, object value) {
            string fieldName = fieldProperties.FieldName;
            int itemType = fieldProperties.ItemType;
            MapiHelpers.ModifyTypeIfNeeded(item.MessageClass, ref itemType);
            switch (itemType) {
                case (int)OutlookItemType.olContactItem:
                    SetContactPropertyValue(fieldName, value);
                    return;
                case (int)OutlookItemType.olAppointmentItem:
                    SetAppointmentPropertyValue(fieldName, value);
                    return;
                case (int)OutlookItemType.olTaskItem:
                    SetTaskPropertyValue(fieldName, value);
                    return;
                case (int)OutlookItemType.olNoteItem:
                    SetNotePropertyValue(fieldName, value);
                    return;
                case (int)OutlookItemType.olJournalItem:
                    SetJournalPropertyValue(fieldName, value);
                    return;
                default:
                    SetMailPropertyValue(fieldName, value);
                    return;
            }
        }

        /// <summary>
        /// Maps the three address-list fields to recipient types: 2 for Cc, 3 for Bcc, and 1 for To
        /// and any other name. GetPropertyValue and SetMailPropertyValue both use it, so reading
        /// and writing pick the same recipients.
        /// </summary>
        private static int GetRecipientType(string fieldName) {
            switch (fieldName) {
                case "CcEmailAddresses":
                    return 2;
                case "BccEmailAddresses":
                    return 3;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Turns a bitmap into a contact picture through a temporary JPEG file. GetTempFileName
        /// creates an empty file, which is deleted because only its name is reused with a .jpg
        /// extension. FileHelpers.CreateThumbnailBitmap writes the image there, AddPicture attaches
        /// the file, and the file is then removed.
        /// </summary>
        private void CreateContactPicture(Bitmap source) {
            string tempFile = Path.GetTempFileName();
            File.Delete(tempFile);
            string pictureFile = Path.ChangeExtension(tempFile, ".jpg");
            // The using block disposes the source bitmap once the thumbnail is written, so callers
            // must not use that bitmap afterwards.
            using (source) {
                OutlookSyncDb.Common.FileHelpers.CreateThumbnailBitmap(source, pictureFile);
            }
            ((RDOContactItem)item).AddPicture(pictureFile);
            File.Delete(pictureFile);
        }

        /// <summary>
        /// Writes one contact field and ignores names it does not list. Besides plain copies, it
        /// records address flags and the file-under replacement for Save, loads pictures, writes
        /// WebPage and BusinessHomePage as a pair, and puts a fixed date in place of null dates.
        /// </summary>
        private void SetContactPropertyValue(string fieldName, object value) {
            switch (fieldName) {
                case "RefId":
                    // Stored as text in the named property that GetPropertyValue reads back.
                    item[RefIdProperty] = Convert.ToString(value);
                    return;
                case "FileUnderIdReplacement":
                    // The value is kept for Save's FileAs composition and is also cast into
                    // FileUnderId, so the item carries it even when Save composes nothing.
                    fileUnderIdReplacement = Convert.ToInt32(value);
                    ((RDOContactItem)item).FileUnderId = (rdoFileUnderId)fileUnderIdReplacement;
                    return;
                case "ContactPicturePath":
                    // An empty path removes the picture instead. The path is stored only after the
                    // picture has been added. Any failure while loading or attaching, such as a
                    // missing file or an unreadable image, is logged as a picture-path warning and
                    // swallowed, so the remaining fields are still written.
                    try {
                        string picturePath = Convert.ToString(value);
                        if (!string.IsNullOrEmpty(picturePath)) {
                            CreateContactPicture(new Bitmap(picturePath));
                            item[ContactPicturePathProperty] = picturePath;
                        } else {
                            ((RDOContactItem)item).RemovePicture();
                        }
                    } catch (Exception ex) {
                        connector.Profile.LogWriter.WriteWithRef(OutlookSyncDb.Properties.Resources.ImportPictureError, ex, EventIdType.ContactPicturePathWarning);
                    }
                    return;
                case "ContactPicturePathEntry":
                    // Stores the path text without loading any picture, so the stored path and the
                    // attached picture can differ.
                    item[ContactPicturePathProperty] = Convert.ToString(value);
                    return;
                case "ContactPicture":
                    try {
                        // A null value removes the picture. Otherwise the bytes are copied into a
                        // memory stream and rewound for the Bitmap constructor. The stream stays
                        // open until CreateContactPicture has disposed the bitmap, because a
                        // Bitmap built from a stream needs that stream for its whole lifetime. A
                        // value that is not a byte array fails the cast and is logged like any
                        // other picture error.
                        if (value != null) {
                            using (var stream = new MemoryStream()) {
                                byte[] pictureData = (byte[])value;
                                stream.Write(pictureData, 0, pictureData.Length);
                                stream.Position = 0;
                                CreateContactPicture(new Bitmap(stream));
                            }
                        } else {
                            ((RDOContactItem)item).RemovePicture();
                        }
                    } catch (Exception ex) {
                        connector.Profile.LogWriter.WriteWithRef(OutlookSyncDb.Properties.Resources.ImportPictureError, ex, EventIdType.ContactPicturePathWarning);
                    }
                    return;
                case "Anniversary":
                    ((RDOContactItem)item).Anniversary = value != null ? Convert.ToDateTime(value) : new DateTime(4501, 1, 1);
                    return;
                case "AssistantName":
                    ((RDOContactItem)item).AssistantName = Convert.ToString(value);
                    return;
                case "AssistantTelephoneNumber":
                    ((RDOContactItem)item).AssistantTelephoneNumber = Convert.ToString(value);
                    return;
                case "Birthday":
                    ((RDOContactItem)item).Birthday = value != null ? Convert.ToDateTime(value) : new DateTime(4501, 1, 1);
                    return;
                case "Business2TelephoneNumber":
                    ((RDOContactItem)item).Business2TelephoneNumber = Convert.ToString(value);
                    return;
                case "BusinessAddress":
                    ((RDOContactItem)item).BusinessAddress = Convert.ToString(value);
                    // Marks the whole business address as given, so Save keeps this text instead
                    // of rebuilding it from the parts.
                    businessAddressIsSet = true;
                    return;
                case "BusinessAddressCity":
                    ((RDOContactItem)item).BusinessAddressCity = Convert.ToString(value);
                    // Any of the street, city, state, postal code or country parts marks the
                    // address for rebuilding in Save. The post office box case below does not set
                    // this flag.
                    businessAddressFieldIsSet = true;
                    return;
                case "BusinessAddressCountry":
                    ((RDOContactItem)item).BusinessAddressCountry = Convert.ToString(value);
                    businessAddressFieldIsSet = true;
                    return;
                case "BusinessAddressPostalCode":
                    ((RDOContactItem)item).BusinessAddressPostalCode = Convert.ToString(value);
                    businessAddressFieldIsSet = true;
                    return;
                case "BusinessAddressPostOfficeBox":
                    ((RDOContactItem)item).BusinessAddressPostOfficeBox = Convert.ToString(value);
                    return;
                case "BusinessAddressState":
                    ((RDOContactItem)item).BusinessAddressState = Convert.ToString(value);
                    businessAddressFieldIsSet = true;
                    return;
                case "BusinessAddressStreet":
                    ((RDOContactItem)item).BusinessAddressStreet = Convert.ToString(value);
                    businessAddressFieldIsSet = true;
                    return;
                case "BusinessFaxNumber":
                    ((RDOContactItem)item).BusinessFaxNumber = Convert.ToString(value);
                    return;
                case "BusinessHomePage":
                    ((RDOContactItem)item).BusinessHomePage = Convert.ToString(value);
                    ((RDOContactItem)item).WebPage = Convert.ToString(value);
                    // Business home page and web page are written together here, and the WebPage
                    // case does the same in reverse, so both hold the last value written through
                    // either name.
                    return;
                case "BusinessTelephoneNumber":
                    ((RDOContactItem)item).BusinessTelephoneNumber = Convert.ToString(value);
                    return;
                case "CallbackTelephoneNumber":
                    ((RDOContactItem)item).CallbackTelephoneNumber = Convert.ToString(value);
                    return;
                case "CarTelephoneNumber":
                    ((RDOContactItem)item).CarTelephoneNumber = Convert.ToString(value);
                    return;
                case "Children":
                    ((RDOContactItem)item).Children = Convert.ToString(value);
                    return;
                case "CompanyMainTelephoneNumber":
                    ((RDOContactItem)item).CompanyMainTelephoneNumber = Convert.ToString(value);
                    return;
                case "CompanyName":
                    ((RDOContactItem)item).CompanyName = Convert.ToString(value);
                    return;
                case "ComputerNetworkName":
                    ((RDOContactItem)item).ComputerNetworkName = Convert.ToString(value);
                    return;
                case "ContactAccount":
                    ((RDOContactItem)item).ContactAccount = Convert.ToString(value);
                    return;
                case "CustomerID":
                    ((RDOContactItem)item).CustomerID = Convert.ToString(value);
                    return;
                case "Department":
                    ((RDOContactItem)item).Department = Convert.ToString(value);
                    return;
                case "Email1Address":
                    ((RDOContactItem)item).Email1Address = Convert.ToString(value);
                    return;
                case "Email1AddressType":
                    ((RDOContactItem)item).Email1AddressType = Convert.ToString(value);
                    return;
                case "Email1DisplayName":
                    ((RDOContactItem)item).Email1DisplayName = Convert.ToString(value);
                    return;
                case "Email1EntryID":
                    ((RDOContactItem)item).Email1EntryID = Convert.ToString(value);
                    return;
                case "Email2Address":
                    ((RDOContactItem)item).Email2Address = Convert.ToString(value);
                    return;
                case "Email2AddressType":
                    ((RDOContactItem)item).Email2AddressType = Convert.ToString(value);
                    return;
                case "Email2DisplayName":
                    ((RDOContactItem)item).Email2DisplayName = Convert.ToString(value);
                    return;
                case "Email2EntryID":
                    ((RDOContactItem)item).Email2EntryID = Convert.ToString(value);
                    return;
                case "Email3Address":
                    ((RDOContactItem)item).Email3Address = Convert.ToString(value);
                    return;
                case "Email3AddressType":
                    ((RDOContactItem)item).Email3AddressType = Convert.ToString(value);
                    return;
                case "Email3DisplayName":
                    ((RDOContactItem)item).Email3DisplayName = Convert.ToString(value);
                    return;
                case "Email3EntryID":
                    ((RDOContactItem)item).Email3EntryID = Convert.ToString(value);
                    return;
                case "FileAs":
                    ((RDOContactItem)item).FileAs = Convert.ToString(value);
                    return;
                case "FileUnderId":
                    ((RDOContactItem)item).FileUnderId = (rdoFileUnderId)Convert.ToInt32(value);
                    return;
                case "FirstName":
                    ((RDOContactItem)item).FirstName = Convert.ToString(value);
                    firstName = Convert.ToString(value);
                    return;
                case "FTPSite":
                    ((RDOContactItem)item).FTPSite = Convert.ToString(value);
                    return;
                case "FullName":
                    ((RDOContactItem)item).FullName = Convert.ToString(value);
                    return;
                case "Gender":
                    ((RDOContactItem)item).Gender = (rdoGender)Convert.ToInt32(value);
                    return;
                case "GovernmentIDNumber":
                    ((RDOContactItem)item).GovernmentIDNumber = Convert.ToString(value);
                    return;
                case "Hobby":
                    ((RDOContactItem)item).Hobby = Convert.ToString(value);
                    return;
                case "Home2TelephoneNumber":
                    ((RDOContactItem)item).Home2TelephoneNumber = Convert.ToString(value);
                    return;
                case "HomeAddress":
                    ((RDOContactItem)item).HomeAddress = Convert.ToString(value);
                    // Same rule as for the business address: a whole home address written here is
                    // kept by Save.
                    homeAddressIsSet = true;
                    return;
                case "HomeAddressCity":
                    ((RDOContactItem)item).HomeAddressCity = Convert.ToString(value);
                    // Home address parts other than the post office box mark the home address for
                    // rebuilding.
                    homeAddressFieldIsSet = true;
                    return;
                case "HomeAddressCountry":
                    ((RDOContactItem)item).HomeAddressCountry = Convert.ToString(value);
                    homeAddressFieldIsSet = true;
                    return;
                case "HomeAddressPostalCode":
                    ((RDOContactItem)item).HomeAddressPostalCode = Convert.ToString(value);
                    homeAddressFieldIsSet = true;
                    return;
                case "HomeAddressPostOfficeBox":
                    ((RDOContactItem)item).HomeAddressPostOfficeBox = Convert.ToString(value);
                    return;
                case "HomeAddressState":
                    ((RDOContactItem)item).HomeAddressState = Convert.ToString(value);
                    homeAddressFieldIsSet = true;
                    return;
                case "HomeAddressStreet":
                    ((RDOContactItem)item).HomeAddressStreet = Convert.ToString(value);
                    homeAddressFieldIsSet = true;
                    return;
                case "HomeFaxNumber":
                    ((RDOContactItem)item).HomeFaxNumber = Convert.ToString(value);
                    return;
                case "HomeTelephoneNumber":
                    ((RDOContactItem)item).HomeTelephoneNumber = Convert.ToString(value);
                    return;
                case "IMAddress":
                    ((RDOContactItem)item).IMAddress = Convert.ToString(value);
                    return;
                case "Initials":
                    ((RDOContactItem)item).Initials = Convert.ToString(value);
                    return;
                case "InternetFreeBusyAddress":
                    ((RDOContactItem)item).InternetFreeBusyAddress = Convert.ToString(value);
                    return;
                case "ISDNNumber":
                    ((RDOContactItem)item).ISDNNumber = Convert.ToString(value);
                    return;
                case "JobTitle":
                    ((RDOContactItem)item).JobTitle = Convert.ToString(value);
                    return;
                case "Journal":
                    ((RDOContactItem)item).Journal = Convert.ToBoolean(value);
                    return;
                case "Language":
                    ((RDOContactItem)item).Language = Convert.ToString(value);
                    return;
                case "LastName":
                    ((RDOContactItem)item).LastName = Convert.ToString(value);
                    lastName = Convert.ToString(value);
                    return;
                case "MailingAddress":
                    ((RDOContactItem)item).MailingAddress = Convert.ToString(value);
                    // The mailing address sets its own flag, but Save rebuilds only the business,
                    // home and other addresses, and the mailing address parts set no flag.
                    mailingAddressIsSet = true;
                    return;
                case "MailingAddressCity":
                    ((RDOContactItem)item).MailingAddressCity = Convert.ToString(value);
                    return;
                case "MailingAddressCountry":
                    ((RDOContactItem)item).MailingAddressCountry = Convert.ToString(value);
                    return;
                case "MailingAddressPostalCode":
                    ((RDOContactItem)item).MailingAddressPostalCode = Convert.ToString(value);
                    return;
                case "MailingAddressPostOfficeBox":
                    ((RDOContactItem)item).MailingAddressPostOfficeBox = Convert.ToString(value);
                    return;
                case "MailingAddressState":
                    ((RDOContactItem)item).MailingAddressState = Convert.ToString(value);
                    return;
                case "MailingAddressStreet":
                    ((RDOContactItem)item).MailingAddressStreet = Convert.ToString(value);
                    return;
                case "ManagerName":
                    ((RDOContactItem)item).ManagerName = Convert.ToString(value);
                    return;
                case "MiddleName":
                    ((RDOContactItem)item).MiddleName = Convert.ToString(value);
                    return;
                case "MobileTelephoneNumber":
                    ((RDOContactItem)item).MobileTelephoneNumber = Convert.ToString(value);
                    return;
                case "NetMeetingAlias":
                    ((RDOContactItem)item).NetMeetingAlias = Convert.ToString(value);
                    return;
                case "NetMeetingServer":
                    ((RDOContactItem)item).NetMeetingServer = Convert.ToString(value);
                    return;
                case "NickName":
                    ((RDOContactItem)item).NickName = Convert.ToString(value);
                    return;
                case "OfficeLocation":
                    ((RDOContactItem)item).OfficeLocation = Convert.ToString(value);
                    return;
                case "OrganizationalIDNumber":
                    ((RDOContactItem)item).OrganizationalIDNumber = Convert.ToString(value);
                    return;
                case "OtherAddress":
                    ((RDOContactItem)item).OtherAddress = Convert.ToString(value);
                    // Same rule for the other address: a whole text written here is kept by Save.
                    otherAddressIsSet = true;
                    return;
                case "OtherAddressCity":
                    ((RDOContactItem)item).OtherAddressCity = Convert.ToString(value);
                    // Other address parts except the post office box mark it for rebuilding.
                    otherAddressFieldIsSet = true;
                    return;
                case "OtherAddressCountry":
                    ((RDOContactItem)item).OtherAddressCountry = Convert.ToString(value);
                    otherAddressFieldIsSet = true;
                    return;
                case "OtherAddressPostalCode":
                    ((RDOContactItem)item).OtherAddressPostalCode = Convert.ToString(value);
                    otherAddressFieldIsSet = true;
                    return;
                case "OtherAddressPostOfficeBox":
                    ((RDOContactItem)item).OtherAddressPostOfficeBox = Convert.ToString(value);
                    return;
                case "OtherAddressState":
                    ((RDOContactItem)item).OtherAddressState = Convert.ToString(value);
                    otherAddressFieldIsSet = true;
                    return;
                case "OtherAddressStreet":
                    ((RDOContactItem)item).OtherAddressStreet = Convert.ToString(value);
                    otherAddressFieldIsSet = true;
                    return;
                case "OtherFaxNumber":
                    ((RDOContactItem)item).OtherFaxNumber = Convert.ToString(value);
                    return;
                case "OtherTelephoneNumber":
                    ((RDOContactItem)item).OtherTelephoneNumber = Convert.ToString(value);
                    return;
                case "PagerNumber":
                    ((RDOContactItem)item).PagerNumber = Convert.ToString(value);
                    return;
                case "PersonalHomePage":
                    ((RDOContactItem)item).PersonalHomePage = Convert.ToString(value);
                    return;
                case "PrimaryTelephoneNumber":
                    ((RDOContactItem)item).PrimaryTelephoneNumber = Convert.ToString(value);
                    return;
                case "Profession":
                    ((RDOContactItem)item).Profession = Convert.ToString(value);
                    return;
                case "RadioTelephoneNumber":
                    ((RDOContactItem)item).RadioTelephoneNumber = Convert.ToString(value);
                    return;
                case "ReferredBy":
                    ((RDOContactItem)item).ReferredBy = Convert.ToString(value);
                    return;
                case "SelectedMailingAddress":
                    ((RDOContactItem)item).SelectedMailingAddress = (rdoMailingAddress)Convert.ToInt32(value);
                    return;
                case "Spouse":
                    ((RDOContactItem)item).Spouse = Convert.ToString(value);
                    return;
                case "Suffix":
                    ((RDOContactItem)item).Suffix = Convert.ToString(value);
                    return;
                case "TelexNumber":
                    ((RDOContactItem)item).TelexNumber = Convert.ToString(value);
                    return;
                case "Title":
                    ((RDOContactItem)item).Title = Convert.ToString(value);
                    return;
                case "TTYTDDTelephoneNumber":
                    ((RDOContactItem)item).TTYTDDTelephoneNumber = Convert.ToString(value);
                    return;
                case "User1":
                    ((RDOContactItem)item).User1 = Convert.ToString(value);
                    return;
                case "User2":
                    ((RDOContactItem)item).User2 = Convert.ToString(value);
                    return;
                case "User3":
                    ((RDOContactItem)item).User3 = Convert.ToString(value);
                    return;
                case "User4":
                    ((RDOContactItem)item).User4 = Convert.ToString(value);
                    return;
                case "WebPage":
                    ((RDOContactItem)item).WebPage = Convert.ToString(value);
                    ((RDOContactItem)item).BusinessHomePage = Convert.ToString(value);
                    return;
                case "YomiCompanyName":
                    ((RDOContactItem)item).YomiCompanyName = Convert.ToString(value);
                    return;
                case "YomiFirstName":
                    ((RDOContactItem)item).YomiFirstName = Convert.ToString(value);
                    return;
                case "YomiLastName":
                    ((RDOContactItem)item).YomiLastName = Convert.ToString(value);
                    return;
            }
        }

        /// <summary>
        /// Writes one appointment field and ignores names it does not list. Recurrence and reminder
        /// values in the scheduler formats go through the DevExpress converters. These take the
        /// item by ref and may change what this wrapper holds.
        /// </summary>
        private void SetAppointmentPropertyValue(string fieldName, object value) {
            switch (fieldName) {
                case "DevExpressBlobRecurrenceInfo":
                    // The blob is applied only when IsRecurring was written as true earlier on
                    // this object; otherwise the pattern is cleared. When both fields come from
                    // one record, IsRecurring must therefore be set first, or the recurring
                    // appointment is left without a pattern.
                    if (isRecurring) {
                        OutlookSyncDb.Data.DevExpressBlobConvert.SetRecurrencePatternFromBlob((byte[])value, ref item);
                        return;
                    }
                    ((RDOAppointmentItem)item).ClearRecurrencePattern();
                    return;
                case "DevExpressXmlRecurrenceInfo":
                    // The XML form does not look at isRecurring. The converter gets the text and
                    // the item by ref.
                    OutlookSyncDb.Data.DevExpressXmlConvert.SetRecurrencePatternFromXml(Convert.ToString(value), ref item);
                    return;
                case "DevExpressXmlReminder":
                    OutlookSyncDb.Data.DevExpressXmlConvert.SetReminderFromXml(Convert.ToString(value), ref item);
                    return;
                case "DevExpressBinSchedulerOptions":
                    ((RDOAppointmentItem)item).AllDayEvent = (Convert.ToInt32(value) & 1) == 1;
                    ((RDOAppointmentItem)item).ReminderSet = (Convert.ToInt32(value) & 4) == 4;
                    return;
                case "ApptColor":
                    // The colour is written by ID as an integer.
                    item[ApptColorProperty] = Convert.ToInt32(value);
                    return;
                case "AllDayEvent":
                    ((RDOAppointmentItem)item).AllDayEvent = Convert.ToBoolean(value);
                    return;
                case "BusyStatus":
                    ((RDOAppointmentItem)item).BusyStatus = (rdoBusyStatus)Convert.ToInt32(value);
                    return;
                case "Duration":
                    ((RDOAppointmentItem)item).Duration = Convert.ToInt32(value);
                    return;
                case "End":
                    ((RDOAppointmentItem)item).End = Convert.ToDateTime(value);
                    return;
                case "EndInEndTimeZone":
                    ((RDOAppointmentItem)item).EndInEndTimeZone = Convert.ToDateTime(value);
                    return;
                case "EndUTC":
                    ((RDOAppointmentItem)item).EndUTC = Convert.ToDateTime(value);
                    return;
                case "ForceUpdateToAllAttendees":
                    ((RDOAppointmentItem)item).ForceUpdateToAllAttendees = Convert.ToBoolean(value);
                    return;
                case "IsOnlineMeeting":
                    ((RDOAppointmentItem)item).IsOnlineMeeting = Convert.ToBoolean(value);
                    return;
                case "IsRecurring":
                    // Only remembered here. The item's recurrence changes only through the
                    // recurrence fields.
                    isRecurring = Convert.ToBoolean(value);
                    return;
                case "Location":
                    ((RDOAppointmentItem)item).Location = Convert.ToString(value);
                    return;
                case "MeetingStatus":
                    ((RDOAppointmentItem)item).MeetingStatus = (rdoMeetingStatus)Convert.ToInt32(value);
                    return;
                case "MeetingWorkspaceURL":
                    ((RDOAppointmentItem)item).MeetingWorkspaceURL = Convert.ToString(value);
                    return;
                case "NetMeetingAutoStart":
                    ((RDOAppointmentItem)item).NetMeetingAutoStart = Convert.ToBoolean(value);
                    return;
                case "NetMeetingDocPathName":
                    ((RDOAppointmentItem)item).NetMeetingDocPathName = Convert.ToString(value);
                    return;
                case "NetMeetingOrganizerAlias":
                    ((RDOAppointmentItem)item).NetMeetingOrganizerAlias = Convert.ToString(value);
                    return;
                case "NetMeetingServer":
                    ((RDOAppointmentItem)item).NetMeetingServer = Convert.ToString(value);
                    return;
                case "NetMeetingType":
                    ((RDOAppointmentItem)item).NetMeetingType = (rdoNetMeetingType)Convert.ToInt32(value);
                    return;
                case "NetShowURL":
                    ((RDOAppointmentItem)item).NetShowURL = Convert.ToString(value);
                    return;
                case "OptionalAttendees":
                    ((RDOAppointmentItem)item).OptionalAttendees = Convert.ToString(value);
                    return;
                case "ReminderMinutesBeforeStart":
                    ((RDOAppointmentItem)item).ReminderMinutesBeforeStart = Convert.ToInt32(value);
                    return;
                case "ReplyTime":
                    ((RDOAppointmentItem)item).ReplyTime = value != null ? Convert.ToDateTime(value) : new DateTime(4501, 1, 1);
                    return;
                case "RequiredAttendees":
                    ((RDOAppointmentItem)item).RequiredAttendees = Convert.ToString(value);
                    return;
                case "Resources":
                    ((RDOAppointmentItem)item).Resources = Convert.ToString(value);
                    return;
                case "ResponseRequested":
                    ((RDOAppointmentItem)item).ResponseRequested = Convert.ToBoolean(value);
                    return;
                case "SendAsICal":
                    ((RDOAppointmentItem)item).SendAsICal = Convert.ToBoolean(value);
                    return;
                case "Start":
                    ((RDOAppointmentItem)item).Start = Convert.ToDateTime(value);
                    return;
                case "StartInStartTimeZone":
                    ((RDOAppointmentItem)item).StartInStartTimeZone = Convert.ToDateTime(value);
                    return;
                case "StartUTC":
                    ((RDOAppointmentItem)item).StartUTC = Convert.ToDateTime(value);
                    return;
            }
        }

        /// <summary>
        /// Writes one task field and ignores names it does not list. Numbers are converted to int,
        /// and the status is cast to rdoTaskStatus.
        /// </summary>
        private void SetTaskPropertyValue(string fieldName, object value) {
            switch (fieldName) {
                case "ActualWork":
                    ((RDOTaskItem)item).ActualWork = Convert.ToInt32(value);
                    return;
                case "CardData":
                    ((RDOTaskItem)item).CardData = Convert.ToString(value);
                    return;
                case "Complete":
                    ((RDOTaskItem)item).Complete = Convert.ToBoolean(value);
                    return;
                case "DateCompleted":
                    ((RDOTaskItem)item).DateCompleted = value != null ? Convert.ToDateTime(value) : new DateTime(4501, 1, 1);
                    return;
                case "DueDate":
                    ((RDOTaskItem)item).DueDate = value != null ? Convert.ToDateTime(value) : new DateTime(4501, 1, 1);
                    return;
                case "Ordinal":
                    ((RDOTaskItem)item).Ordinal = Convert.ToInt32(value);
                    return;
                case "Owner":
                    ((RDOTaskItem)item).Owner = Convert.ToString(value);
                    return;
                case "PercentComplete":
                    ((RDOTaskItem)item).PercentComplete = Convert.ToInt32(value);
                    return;
                case "Role":
                    ((RDOTaskItem)item).Role = Convert.ToString(value);
                    return;
                case "SchedulePlusPriority":
                    ((RDOTaskItem)item).SchedulePlusPriority = Convert.ToString(value);
                    return;
                case "StartDate":
                    ((RDOTaskItem)item).StartDate = value != null ? Convert.ToDateTime(value) : new DateTime(4501, 1, 1);
                    return;
                case "Status":
                    ((RDOTaskItem)item).Status = (rdoTaskStatus)Convert.ToInt32(value);
                    return;
                case "StatusOnCompletionRecipients":
                    ((RDOTaskItem)item).StatusOnCompletionRecipients = Convert.ToString(value);
                    return;
                case "TeamTask":
                    ((RDOTaskItem)item).TeamTask = Convert.ToBoolean(value);
                    return;
                case "TotalWork":
                    ((RDOTaskItem)item).TotalWork = Convert.ToInt32(value);
                    return;
            }
        }

        /// <summary>
        /// Writes a note's colour and geometry as integers, with the colour cast to rdoNoteColor.
        /// </summary>
        private void SetNotePropertyValue(string fieldName, object value) {
            switch (fieldName) {
                case "Color":
                    ((RDONoteItem)item).Color = (rdoNoteColor)Convert.ToInt32(value);
                    return;
                case "Height":
                    ((RDONoteItem)item).Height = Convert.ToInt32(value);
                    return;
                case "Left":
                    ((RDONoteItem)item).Left = Convert.ToInt32(value);
                    return;
                case "Top":
                    ((RDONoteItem)item).Top = Convert.ToInt32(value);
                    return;
                case "Width":
                    ((RDONoteItem)item).Width = Convert.ToInt32(value);
                    return;
            }
        }

        /// <summary>
        /// Writes one journal field and ignores names it does not list. Type is the only case that
        /// touches more than one property.
        /// </summary>
        private void SetJournalPropertyValue(string fieldName, object value) {
            switch (fieldName) {
                case "DocPosted":
                    ((RDOJournalItem)item).DocPosted = Convert.ToBoolean(value);
                    return;
                case "DocPrinted":
                    ((RDOJournalItem)item).DocPrinted = Convert.ToBoolean(value);
                    return;
                case "DocRouted":
                    ((RDOJournalItem)item).DocRouted = Convert.ToBoolean(value);
                    return;
                case "DocSaved":
                    ((RDOJournalItem)item).DocSaved = Convert.ToBoolean(value);
                    return;
                case "Duration":
                    ((RDOJournalItem)item).Duration = Convert.ToInt32(value);
                    return;
                case "End":
                    ((RDOJournalItem)item).End = Convert.ToDateTime(value);
                    return;
                case "Start":
                    ((RDOJournalItem)item).Start = Convert.ToDateTime(value);
                    return;
                case "Type":
                    // The value text is parsed by JournalType. The description is always written.
                    // The type and the icon index are written only when the parse produced them;
                    // otherwise their stored values stay as they were.
                    var journalType = new JournalType(Convert.ToString(value));
                    item[JournalTypeDescProperty] = journalType.LogTypeDesc;
                    if (!string.IsNullOrEmpty(journalType.LogType)) {
                        item[JournalTypeProperty] = journalType.LogType;
                    }
                    if (journalType.IconIndex.HasValue) {
                        item[IconIndexProperty] = journalType.IconIndex.Value;
                    }
                    return;
            }
        }

        /// <summary>
        /// Writes one field of the general item: links, recipients, compressed RTF and the plain
        /// message properties. Names it does not list are ignored.
        /// </summary>
        private void SetMailPropertyValue(string fieldName, object value) {
            switch (fieldName) {
                case "LinkId":
                    if (value != null) {
                        // An unknown link ID ends the write silently and leaves the existing links
                        // unchanged.
                        var analysisItem = connector.Profile.ContactLinkSettings.GetAnalysisItemFromLinkId(value.ToString());
                        if (analysisItem == null) {
                            return;
                        }
                        var linkedProfile = analysisItem.LinkedContactProfile;
                        if (linkedProfile != null) {
                            // A new connector for the linked contact profile shares this
                            // connector's session, so the contact is looked up in the same MAPI
                            // session. If no item is found, or the item is not backed by an
                            // RdoItem, the write ends with the links unchanged.
                            IOutlookItem linkedItem = new RdoConnector(linkedProfile, connector.Session).GetOutlookItem(analysisItem);
                            if (linkedItem == null) {
                                return;
                            }
                            var linkedRdoItem = linkedItem.BaseItem as RdoItem;
                            if (linkedRdoItem == null) {
                                return;
                            }
                            // Existing links are cleared first so that the item carries exactly
                            // one link, the one GetPropertyValue reads back as the first.
                            item.Links.Clear();
                            item.Links.Add(linkedRdoItem.item);
                            return;
                        }
                        // A missing linked contact profile only logs a contact-link warning and
                        // leaves the links as they were.
                        connector.Profile.LogWriter.WriteWithRef(OutlookSyncDb.Properties.Resources.NoLinkedContactProfile, EventIdType.ContactLinkWarning, null);
                        return;
                    }
                    // A null link ID clears all links.
                    item.Links.Clear();
                    return;
                case "ToRecipientEmailAddress":
                    // Replaces the first recipient: it is removed when present, and the new
                    // address is added. The type of the added recipient is left to Recipients.Add.
                    if (item.Recipients.Count >= 1) {
                        item.Recipients.Remove(1);
                    }
                    item.Recipients.Add(Convert.ToString(value));
                    return;
                case "ToEmailAddresses":
                case "CcEmailAddresses":
                case "BccEmailAddresses": {
                    int recipientType = GetRecipientType(fieldName);
                    // Splitting on ';' and dropping empty entries turns "A;;B;" into A and B. Null
                    // or empty input gives no entries, which simply clears that recipient type.
                    string[] addresses = Convert.ToString(value).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    // Existing recipients of the field's type are removed while walking down from
                    // the last index, so each removal does not shift the ones still to be checked.
                    for (int index = item.Recipients.Count; index >= 1; index--) {
                        if (item.Recipients[index].Type == recipientType) {
                            item.Recipients.Remove(index);
                        }
                    }
                    foreach (string address in addresses) {
                        // Each address is added with itself as the display name and with the SMTP
                        // address type.
                        item.Recipients.AddEx(address, address, "SMTP", recipientType);
                    }
                    return;
                }
                case "RTFBodyCompressed":
                    // A value that is not a byte array writes null.
                    item[RtfCompressedProperty] = value as byte[];
                    return;
                case "AlternateRecipientAllowed":
                    item.AlternateRecipientAllowed = Convert.ToBoolean(value);
                    return;
                case "AutoForwarded":
                    item.AutoForwarded = Convert.ToBoolean(value);
                    return;
                case "BCC":
                    item.BCC = Convert.ToString(value);
                    return;
                case "BillingInformation":
                    item.BillingInformation = Convert.ToString(value);
                    return;
                case "Body":
                    item.Body = Convert.ToString(value);
                    return;
                case "BodyFormat":
                    item.BodyFormat = Convert.ToInt32(value);
                    return;
                case "Categories":
                    item.Categories = Convert.ToString(value);
                    return;
                case "MainCategory":
                    // MainCategory adds to the existing categories with ';' instead of replacing
                    // them, so "A" plus "B" gives "A;B". Each call appends, so writing the same
                    // value twice lists it twice.
                    if (string.IsNullOrEmpty(item.Categories)) {
                        item.Categories = Convert.ToString(value);
                        return;
                    }
                    item.Categories = string.Concat(item.Categories, ";", Convert.ToString(value));
                    return;
                case "CC":
                    item.CC = Convert.ToString(value);
                    return;
                case "Companies":
                    item.Companies = Convert.ToString(value);
                    return;
                case "ConversationIndex":
                    item.ConversationIndex = Convert.ToString(value);
                    return;
                case "DeferredDeliveryTime":
                    // Optional dates get the 4501 substitute when null. ReceivedTime and SentOn
                    // below have no substitute, and Convert.ToDateTime(null) gives
                    // DateTime.MinValue.
                    item.DeferredDeliveryTime = value != null ? Convert.ToDateTime(value) : new DateTime(4501, 1, 1);
                    return;
                case "DeleteAfterSubmit":
                    item.DeleteAfterSubmit = Convert.ToBoolean(value);
                    return;
                case "ExpiryTime":
                    item.ExpiryTime = value != null ? Convert.ToDateTime(value) : new DateTime(4501, 1, 1);
                    return;
                case "FlagDueBy":
                    item.FlagDueBy = value != null ? Convert.ToDateTime(value) : new DateTime(4501, 1, 1);
                    return;
                case "FlagIcon":
                    item.FlagIcon = Convert.ToInt32(value);
                    return;
                case "FlagRequest":
                    item.FlagRequest = Convert.ToString(value);
                    return;
                case "FlagStatus":
                    item.FlagStatus = Convert.ToInt32(value);
                    return;
                case "HidePaperClip":
                    item.HidePaperClip = Convert.ToBoolean(value);
                    return;
                case "HTMLBody":
                    item.HTMLBody = Convert.ToString(value);
                    return;
                case "Importance":
                    item.Importance = Convert.ToInt32(value);
                    return;
                case "InternetCodepage":
                    item.InternetCodepage = Convert.ToInt32(value);
                    return;
                case "MessageClass":
                    // Later calls pass the item's current class to ModifyTypeIfNeeded, so this
                    // write can change which branch later fields take on this wrapper.
                    item.MessageClass = Convert.ToString(value);
                    return;
                case "Mileage":
                    item.Mileage = Convert.ToString(value);
                    return;
                case "NoAging":
                    item.NoAging = Convert.ToBoolean(value);
                    return;
                case "OriginatorDeliveryReportRequested":
                    item.OriginatorDeliveryReportRequested = Convert.ToBoolean(value);
                    return;
                case "ReadReceiptRequested":
                    item.ReadReceiptRequested = Convert.ToBoolean(value);
                    return;
                case "ReceivedByEntryID":
                    item.ReceivedByEntryID = Convert.ToString(value);
                    return;
                case "ReceivedByName":
                    item.ReceivedByName = Convert.ToString(value);
                    return;
                case "ReceivedOnBehalfOfEntryID":
                    item.ReceivedOnBehalfOfEntryID = Convert.ToString(value);
                    return;
                case "ReceivedOnBehalfOfName":
                    item.ReceivedOnBehalfOfName = Convert.ToString(value);
                    return;
                case "ReceivedTime":
                    item.ReceivedTime = Convert.ToDateTime(value);
                    return;
                case "RecipientReassignmentProhibited":
                    item.RecipientReassignmentProhibited = Convert.ToBoolean(value);
                    return;
                case "ReminderOverrideDefault":
                    item.ReminderOverrideDefault = Convert.ToBoolean(value);
                    return;
                case "ReminderPlaySound":
                    item.ReminderPlaySound = Convert.ToBoolean(value);
                    return;
                case "ReminderSet":
                    item.ReminderSet = Convert.ToBoolean(value);
                    return;
                case "ReminderSoundFile":
                    item.ReminderSoundFile = Convert.ToString(value);
                    return;
                case "ReminderTime":
                    item.ReminderTime = value != null ? Convert.ToDateTime(value) : new DateTime(4501, 1, 1);
                    return;
                case "RTFBody":
                    // RTFBody is set as text, while RTFBodyCompressed writes the raw property
                    // bytes.
                    item.RTFBody = Convert.ToString(value);
                    return;
                case "SenderEmailAddress":
                    item.SenderEmailAddress = Convert.ToString(value);
                    return;
                case "SenderEmailType":
                    item.SenderEmailType = Convert.ToString(value);
                    return;
                case "SenderEntryID":
                    item.SenderEntryID = Convert.ToString(value);
                    return;
                case "SenderName":
                    item.SenderName = Convert.ToString(value);
                    return;
                case "Sensitivity":
                    item.Sensitivity = Convert.ToInt32(value);
                    return;
                case "SentOn":
                    item.SentOn = Convert.ToDateTime(value);
                    return;
                case "SentOnBehalfOfEmailAddress":
                    item.SentOnBehalfOfEmailAddress = Convert.ToString(value);
                    return;
                case "SentOnBehalfOfEmailType":
                    item.SentOnBehalfOfEmailType = Convert.ToString(value);
                    return;
                case "SentOnBehalfOfEntryID":
                    item.SentOnBehalfOfEntryID = Convert.ToString(value);
                    return;
                case "SentOnBehalfOfName":
                    item.SentOnBehalfOfName = Convert.ToString(value);
                    return;
                case "Subject":
                    item.Subject = Convert.ToString(value);
                    return;
                case "To":
                    item.To = Convert.ToString(value);
                    return;
                case "UnRead":
                    item.UnRead = Convert.ToBoolean(value);
                    return;
                case "VotingOptions":
                    item.VotingOptions = Convert.ToString(value);
                    return;
            }
        }
    }
}
