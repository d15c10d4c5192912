// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): e-mail messages, post items, contacts,
// contact groups and tasks.
using System;
using System.IO;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    /// <summary>
    /// Unlike Exchange, which delivers the message to its recipients, this stub only marks the item
    /// as submitted and sent, sets it read and stores it. An item that already exists is updated
    /// where it is, and destinationFolderId is then ignored.
    /// </summary>
    public class EmailMessage : Item
    {
        public EmailMessage(ExchangeService service) : base(service) { }

        internal override string Kind => "EmailMessage";

        public EmailAddressCollection ToRecipients => GetCollection<EmailAddressCollection>(EmailMessageSchema.ToRecipients);
        public EmailAddressCollection CcRecipients => GetCollection<EmailAddressCollection>(EmailMessageSchema.CcRecipients);
        public EmailAddressCollection BccRecipients => GetCollection<EmailAddressCollection>(EmailMessageSchema.BccRecipients);

        public EmailAddress From
        {
            get => GetValueOrDefault<EmailAddress>(EmailMessageSchema.From);
            set => SetValue(EmailMessageSchema.From, value);
        }

        public EmailAddress Sender
        {
            get => GetValueOrDefault<EmailAddress>(EmailMessageSchema.Sender);
            set => SetValue(EmailMessageSchema.Sender, value);
        }

        public string InternetMessageId
        {
            get => GetValueOrDefault<string>(EmailMessageSchema.InternetMessageId);
            set => SetValue(EmailMessageSchema.InternetMessageId, value);
        }

        public bool IsRead
        {
            get => GetValueOrDefault<bool>(EmailMessageSchema.IsRead);
            set => SetValue(EmailMessageSchema.IsRead, value);
        }

        public string References
        {
            get => GetValueOrDefault<string>(EmailMessageSchema.References);
            set => SetValue(EmailMessageSchema.References, value);
        }

        public override string DisplayTo => string.Join("; ", ToRecipients.Select(x => x.Name ?? x.Address));
        public override string DisplayCc => string.Join("; ", CcRecipients.Select(x => x.Name ?? x.Address));

        internal override void PrepareForSave(bool isNew)
        {
            if (isNew && InternetMessageId == null)
                InternetMessageId = "<" + MailboxStore.NewId() + "@ews-stand-in>";
        }

        public void SendAndSaveCopy(FolderId destinationFolderId)
        {
            SetValue(ItemSchema.IsSubmitted, true);
            SetValue(ItemSchema.DateTimeSent, DateTime.UtcNow);
            IsRead = true;
            if (IsNew)
                Save(destinationFolderId);
            else
                Update(ConflictResolutionMode.AutoResolve);
        }
    }

    public class PostItem : EmailMessage
    {
        public PostItem(ExchangeService service) : base(service) { }

        internal override string Kind => "PostItem";
        internal override string DefaultItemClass => "IPM.Post";
    }

    public class Contact : Item
    {
        public Contact(ExchangeService service) : base(service) { }

        internal override string Kind => "Contact";
        internal override string DefaultItemClass => "IPM.Contact";
        internal override WellKnownFolderName DefaultFolder => WellKnownFolderName.Contacts;

        public static new Contact Bind(ExchangeService service, ItemId id, PropertySet propertySet) => Bind<Contact>(service, id, propertySet);

        private string Get(PropertyDefinition definition) => GetValueOrDefault<string>(definition);

        /// <summary>
        /// DisplayName is internal here, while the Contact class of the EWS Managed API exposes it
        /// publicly. Callers outside this assembly cannot set it and get whatever PrepareForSave
        /// fills in when it is empty.
        /// </summary>
        internal string DisplayName { get => Get(ContactSchema.DisplayName); set => SetValue(ContactSchema.DisplayName, value); }
        public string FileAs { get => Get(ContactSchema.FileAs); set => SetValue(ContactSchema.FileAs, value); }
        public string GivenName { get => Get(ContactSchema.GivenName); set => SetValue(ContactSchema.GivenName, value); }
        public string MiddleName { get => Get(ContactSchema.MiddleName); set => SetValue(ContactSchema.MiddleName, value); }
        public string Surname { get => Get(ContactSchema.Surname); set => SetValue(ContactSchema.Surname, value); }
        public string Initials { get => Get(ContactSchema.Initials); set => SetValue(ContactSchema.Initials, value); }
        public string NickName { get => Get(ContactSchema.NickName); set => SetValue(ContactSchema.NickName, value); }
        public string CompanyName { get => Get(ContactSchema.CompanyName); set => SetValue(ContactSchema.CompanyName, value); }
        public string Department { get => Get(ContactSchema.Department); set => SetValue(ContactSchema.Department, value); }
        public string JobTitle { get => Get(ContactSchema.JobTitle); set => SetValue(ContactSchema.JobTitle, value); }
        public string OfficeLocation { get => Get(ContactSchema.OfficeLocation); set => SetValue(ContactSchema.OfficeLocation, value); }
        public string Profession { get => Get(ContactSchema.Profession); set => SetValue(ContactSchema.Profession, value); }
        public string AssistantName { get => Get(ContactSchema.AssistantName); set => SetValue(ContactSchema.AssistantName, value); }
        public string SpouseName { get => Get(ContactSchema.SpouseName); set => SetValue(ContactSchema.SpouseName, value); }

        public StringList Children
        {
            get => GetCollection<StringList>(ContactSchema.Children);
            set => SetValue(ContactSchema.Children, value);
        }

        public DateTime? Birthday
        {
            get => GetValueOrDefault<DateTime?>(ContactSchema.Birthday);
            set => SetValue(ContactSchema.Birthday, value);
        }

        public DateTime? WeddingAnniversary
        {
            get => GetValueOrDefault<DateTime?>(ContactSchema.WeddingAnniversary);
            set => SetValue(ContactSchema.WeddingAnniversary, value);
        }

        public FileAsMapping FileAsMapping
        {
            get => Bag.ContainsKey(ContactSchema.FileAsMapping.Key) ? GetValueOrDefault<FileAsMapping>(ContactSchema.FileAsMapping) : FileAsMapping.None;
            set => SetValue(ContactSchema.FileAsMapping, value);
        }

        public PhysicalAddressIndex? PostalAddressIndex
        {
            get => GetValueOrDefault<PhysicalAddressIndex?>(ContactSchema.PostalAddressIndex);
            set => SetValue(ContactSchema.PostalAddressIndex, value);
        }

        public CompleteName CompleteName => new CompleteName(this);

        public EmailAddressDictionary EmailAddresses => GetCollection<EmailAddressDictionary>(ContactSchema.EmailAddresses);
        public PhoneNumberDictionary PhoneNumbers => GetCollection<PhoneNumberDictionary>(ContactSchema.PhoneNumbers);
        public PhysicalAddressDictionary PhysicalAddresses => GetCollection<PhysicalAddressDictionary>(ContactSchema.PhysicalAddresses);

        public bool HasPicture => GetContactPictureAttachment() != null;

        public FileAttachment GetContactPictureAttachment() =>
            Bag.TryGetValue(ItemSchema.Attachments.Key, out var value) && value is AttachmentCollection attachments
                ? attachments.OfType<FileAttachment>().FirstOrDefault(x => x.IsContactPhoto)
                : null;

        /// <summary>
        /// The byte-array overload is private here, whereas the EWS Managed API offers it publicly.
        /// Only the file-name overload below is reachable, and there is no Stream overload.
        /// </summary>
        private void SetContactPicture(byte[] content)
        {
            RemoveContactPicture();
            var photo = FileAttachment.Create("ContactPicture.jpg", content);
            photo.ContentType = "image/jpeg";
            Attachments.AddContactPhoto(photo);
        }

        public void SetContactPicture(string fileName) => SetContactPicture(File.ReadAllBytes(fileName));

        public void RemoveContactPicture()
        {
            var photo = GetContactPictureAttachment();
            if (photo != null)
                Attachments.Remove(photo);
        }

        internal override object GetEffectiveValue(string key) => key == "HasPicture" ? HasPicture : base.GetEffectiveValue(key);

        internal override void PrepareForSave(bool isNew)
        {
            var name = string.Join(" ", new[] { GivenName, MiddleName, Surname }.Where(x => !string.IsNullOrEmpty(x)));
            if (string.IsNullOrEmpty(name))
                name = CompanyName ?? string.Empty;
            if (string.IsNullOrEmpty(DisplayName))
                DisplayName = name;
            if (string.IsNullOrEmpty(FileAs) || Bag.ContainsKey(ContactSchema.FileAsMapping.Key) && ChangedKeys().Contains(ContactSchema.FileAsMapping.Key))
            {
                switch (FileAsMapping)
                {
                    case FileAsMapping.LastCommaFirst:
                        FileAs = string.IsNullOrEmpty(Surname) || string.IsNullOrEmpty(GivenName) ? Surname ?? GivenName ?? name : Surname + ", " + GivenName;
                        break;
                    case FileAsMapping.FirstSpaceLast:
                        FileAs = name;
                        break;
                    case FileAsMapping.Company:
                        FileAs = CompanyName ?? name;
                        break;
                    default:
                        if (string.IsNullOrEmpty(FileAs))
                            FileAs = name;
                        break;
                }
            }
        }
    }

    public class ContactGroup : Item
    {
        public ContactGroup(ExchangeService service) : base(service) { }

        internal override string Kind => "ContactGroup";
        internal override string DefaultItemClass => "IPM.DistList";
        internal override WellKnownFolderName DefaultFolder => WellKnownFolderName.Contacts;

        public string DisplayName
        {
            get => GetValueOrDefault<string>(ContactGroupSchema.DisplayName);
            set => SetValue(ContactGroupSchema.DisplayName, value);
        }

        public GroupMemberCollection Members => GetCollection<GroupMemberCollection>(ContactGroupSchema.Members);
    }

    public class Task : Item
    {
        public Task(ExchangeService service) : base(service) { }

        internal override string Kind => "Task";
        internal override string DefaultItemClass => "IPM.Task";
        internal override WellKnownFolderName DefaultFolder => WellKnownFolderName.Tasks;

        public int? ActualWork { get => GetValueOrDefault<int?>(TaskSchema.ActualWork); set => SetValue(TaskSchema.ActualWork, value); }
        public int? TotalWork { get => GetValueOrDefault<int?>(TaskSchema.TotalWork); set => SetValue(TaskSchema.TotalWork, value); }
        public DateTime? CompleteDate { get => GetValueOrDefault<DateTime?>(TaskSchema.CompleteDate); set => SetValue(TaskSchema.CompleteDate, value); }
        public DateTime? StartDate { get => GetValueOrDefault<DateTime?>(TaskSchema.StartDate); set => SetValue(TaskSchema.StartDate, value); }
        public DateTime? DueDate { get => GetValueOrDefault<DateTime?>(TaskSchema.DueDate); set => SetValue(TaskSchema.DueDate, value); }
        public StringList Contacts { get => GetCollection<StringList>(TaskSchema.Contacts); set => SetValue(TaskSchema.Contacts, value); }
        public TaskDelegationState DelegationState => GetValueOrDefault<TaskDelegationState>(TaskSchema.DelegationState);
        public string Delegator => GetValueOrDefault<string>(TaskSchema.Delegator);
        /// <summary>
        /// This is always false in this stub, which stores no task recurrence. In Exchange it
        /// reports whether the task has a recurrence pattern.
        /// </summary>
        public bool IsRecurring => false;
        public bool IsTeamTask => GetValueOrDefault<bool>(TaskSchema.IsTeamTask);
        public string Owner => GetValueOrDefault<string>(TaskSchema.Owner) ?? Service.MailboxName;

        public double PercentComplete
        {
            get => GetValueOrDefault<double>(TaskSchema.PercentComplete);
            set
            {
                if (value < 0 || value > 100)
                    throw new ArgumentOutOfRangeException(nameof(value));
                SetValue(TaskSchema.PercentComplete, value);
            }
        }

        public TaskStatus Status
        {
            get => GetValueOrDefault<TaskStatus>(TaskSchema.Status);
            set => SetValue(TaskSchema.Status, value);
        }

        public bool IsComplete => Status == TaskStatus.Completed || PercentComplete >= 100;

        internal override object GetEffectiveValue(string key)
        {
            switch (key)
            {
                case "IsComplete": return IsComplete;
                case "Owner": return Owner;
                default: return base.GetEffectiveValue(key);
            }
        }

        internal override void PrepareForSave(bool isNew)
        {
            // The server keeps status, percentage and completion date consistent.
            if (ChangedKeys().Contains(TaskSchema.Status.Key) && Status == TaskStatus.Completed)
            {
                PercentComplete = 100;
                if (CompleteDate == null)
                    CompleteDate = DateTime.Now;
            }
            else if (ChangedKeys().Contains(TaskSchema.PercentComplete.Key) && PercentComplete >= 100)
            {
                Status = TaskStatus.Completed;
            }
        }
    }
}
