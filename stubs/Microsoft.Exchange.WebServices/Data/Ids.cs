// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): ids, credentials and impersonation.
using System;
using System.Net;

namespace Microsoft.Exchange.WebServices.Data
{
    public abstract class ServiceId
    {
        internal ServiceId() { }

        internal ServiceId(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        public string UniqueId { get; set; }
        public string ChangeKey { get; set; }

        public override string ToString() => UniqueId;

        public override bool Equals(object obj) => obj is ServiceId other && GetType() == other.GetType() && string.Equals(UniqueId, other.UniqueId) && UniqueId != null;
        public override int GetHashCode() => UniqueId?.GetHashCode() ?? 0;
    }

    public class ItemId : ServiceId
    {
        public ItemId(string uniqueId) : base(uniqueId) { }
    }

    public class FolderId : ServiceId
    {
        public FolderId(string uniqueId) : base(uniqueId) { }

        public FolderId(WellKnownFolderName folderName)
        {
            FolderName = folderName;
        }

        public FolderId(WellKnownFolderName folderName, Mailbox mailbox)
        {
            FolderName = folderName;
            Mailbox = mailbox;
        }

        internal WellKnownFolderName? FolderName { get; }
        internal Mailbox Mailbox { get; }

        public static implicit operator FolderId(WellKnownFolderName folderName) => new FolderId(folderName);

        public override string ToString() => UniqueId ?? (FolderName + (Mailbox != null ? " (" + Mailbox.Address + ")" : string.Empty));

        public override bool Equals(object obj)
        {
            if (obj is FolderId other && FolderName != null)
                return other.FolderName == FolderName && string.Equals(Mailbox?.Address, other.Mailbox?.Address, StringComparison.OrdinalIgnoreCase);
            return base.Equals(obj);
        }

        public override int GetHashCode() => FolderName != null ? FolderName.GetHashCode() : base.GetHashCode();
    }

    public class Mailbox
    {
        /// <summary>
        /// In this stub, a Mailbox can be made only through the implicit conversion from a string,
        /// and Address is internal. The library's Mailbox has public constructors and a public
        /// Address.
        /// </summary>
        private Mailbox(string smtpAddress) { Address = smtpAddress; }

        internal string Address { get; set; }

        public static implicit operator Mailbox(string smtpAddress) => new Mailbox(smtpAddress);

        public override string ToString() => Address;
    }

    public class AlternateId : AlternateIdBase
    {
        public AlternateId() { }

        internal AlternateId(IdFormat format, string id, string mailbox)
        {
            Format = format;
            UniqueId = id;
            Mailbox = mailbox;
        }

        public IdFormat Format { get; set; }
        public string UniqueId { get; set; }
        public string Mailbox { get; set; }
    }

    public class ImpersonatedUserId
    {
        /// <summary>
        /// The id type is dropped here. The library's ImpersonatedUserId keeps it in an IdType
        /// property.
        /// </summary>
        public ImpersonatedUserId(ConnectingIdType idType, string id)
        {
            Id = id;
        }

        internal string Id { get; set; }
    }

    /// <summary>Base of the credential kinds; the stand-in's store has no accounts, so all are accepted as given.</summary>
    public abstract class ExchangeCredentials
    {
        /// <summary>The account name the credentials name, used to pick the mailbox when nothing else names one.</summary>
        internal abstract string AccountName { get; }
    }

    public class WebCredentials : ExchangeCredentials
    {
        public WebCredentials(string username, string password) : this(new NetworkCredential(username, password)) { }

        public WebCredentials(string username, string password, string domain) : this(new NetworkCredential(username, password, domain)) { }

        internal WebCredentials(ICredentials credentials)
        {
            Credentials = credentials;
        }

        private ICredentials Credentials { get; }

        internal override string AccountName => (Credentials as NetworkCredential)?.UserName;
    }

    public class OAuthCredentials : ExchangeCredentials
    {
        public OAuthCredentials(string token)
        {
            Token = token;
        }

        internal string Token { get; }

        internal override string AccountName => null;
    }
}
