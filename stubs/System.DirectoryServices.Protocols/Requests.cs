// Stand-in for System.DirectoryServices.Protocols: the requests the program sends (search, add, modify, delete,
// modify DN), each encoded as its LDAP v3 operation (RFC 4511), and the responses made of the server's answers.
using System.Collections.Generic;
using System.Linq;

namespace System.DirectoryServices.Protocols
{
    public enum SearchScope
    {
        Base = 0,
        OneLevel = 1,
        Subtree = 2,
    }

    public enum DirectoryAttributeOperation
    {
        Add = 0,
        Delete = 1,
        Replace = 2,
    }

    /// <summary>
    /// Lacks the SortControlMissing, OffsetRangeError and VirtualListViewError members of the
    /// library's ResultCode, so DirectoryResponse turns those codes from the server into unnamed
    /// numeric values.
    /// </summary>
    public enum ResultCode
    {
        Success = 0, OperationsError = 1, ProtocolError = 2, TimeLimitExceeded = 3, SizeLimitExceeded = 4, CompareFalse = 5,
        CompareTrue = 6, AuthMethodNotSupported = 7, StrongAuthRequired = 8, Referral = 10, AdminLimitExceeded = 11,
        UnavailableCriticalExtension = 12, ConfidentialityRequired = 13, SaslBindInProgress = 14, NoSuchAttribute = 16,
        UndefinedAttributeType = 17, InappropriateMatching = 18, ConstraintViolation = 19, AttributeOrValueExists = 20,
        InvalidAttributeSyntax = 21, NoSuchObject = 32, AliasProblem = 33, InvalidDNSyntax = 34, AliasDereferencingProblem = 36,
        InappropriateAuthentication = 48, InsufficientAccessRights = 50, Busy = 51, Unavailable = 52, UnwillingToPerform = 53,
        LoopDetect = 54, NamingViolation = 64, ObjectClassViolation = 65, NotAllowedOnNonLeaf = 66, NotAllowedOnRdn = 67,
        EntryAlreadyExists = 68, ObjectClassModificationsProhibited = 69, AffectsMultipleDsas = 71, Other = 80,
    }

    public abstract class DirectoryRequest
    {
        public DirectoryControlCollection Controls { get; } = new DirectoryControlCollection();

        internal abstract byte[] Encode();

        internal abstract DirectoryResponse CreateResponse(BerNode message);
    }

    public class SearchRequest : DirectoryRequest
    {
        private readonly string baseDn;
        private readonly string filter;
        private readonly SearchScope scope;
        private readonly string[] attributes;

        /// <summary>
        /// The library's SearchRequest also exposes DistinguishedName, Filter, Scope and Attributes
        /// as settable properties. Here they are fixed at construction, and a blank filter is
        /// replaced by "(objectClass=*)".
        /// </summary>
        public SearchRequest(string distinguishedName, string ldapFilter, SearchScope searchScope, params string[] attributeList)
        {
            baseDn = distinguishedName;
            filter = string.IsNullOrWhiteSpace(ldapFilter) ? "(objectClass=*)" : ldapFilter;
            scope = searchScope;
            attributes = attributeList ?? new string[0];
        }

        // base, scope, never dereference aliases, no size or time limit, types and values, filter, attributes
        internal override byte[] Encode() => Ber.Seq(0x63, Ber.Str(0x04, baseDn), Ber.Int(0x0A, (int)scope), Ber.Int(0x0A, 0), Ber.Int(0x02, 0),
            Ber.Int(0x02, 0), Ber.Bool(0x01, false), Ber.Filter(filter), Ber.Seq(0x30, attributes.Select(x => Ber.Str(0x04, x))));

        internal override DirectoryResponse CreateResponse(BerNode message) => new SearchResponse(message);
    }

    public class AddRequest : DirectoryRequest
    {
        private readonly string dn;

        public AddRequest(string distinguishedName, string objectClass)
        {
            dn = distinguishedName;
            Attributes.Add(new DirectoryAttribute("objectClass", objectClass));
        }

        public DirectoryAttributeCollection Attributes { get; } = new DirectoryAttributeCollection();

        internal override byte[] Encode() => Ber.Seq(0x68, Ber.Str(0x04, dn), Ber.Seq(0x30, Attributes.Select(x => x.Encode())));

        internal override DirectoryResponse CreateResponse(BerNode message) => new AddResponse(message);
    }

    public class ModifyRequest : DirectoryRequest
    {
        private readonly string dn;
        private readonly DirectoryAttributeOperation operation;
        private readonly DirectoryAttribute attribute;

        public ModifyRequest(string distinguishedName, DirectoryAttributeOperation operation, string attributeName, params object[] values)
        {
            dn = distinguishedName;
            this.operation = operation;
            attribute = new DirectoryAttribute(attributeName, values ?? new object[0]);
        }

        internal override byte[] Encode() => Ber.Seq(0x66, Ber.Str(0x04, dn), Ber.Seq(0x30, Ber.Seq(0x30, Ber.Int(0x0A, (int)operation), attribute.Encode())));

        internal override DirectoryResponse CreateResponse(BerNode message) => new ModifyResponse(message);
    }

    public class DeleteRequest : DirectoryRequest
    {
        private readonly string dn;

        public DeleteRequest(string distinguishedName)
        {
            dn = distinguishedName;
        }

        internal override byte[] Encode() => Ber.Str(0x4A, dn);

        internal override DirectoryResponse CreateResponse(BerNode message) => new DeleteResponse(message);
    }

    /// <summary>Renames an entry and/or moves it under a new parent; the old RDN's value is deleted.</summary>
    public class ModifyDNRequest : DirectoryRequest
    {
        private readonly string dn;
        private readonly string newParent;
        private readonly string newName;

        public ModifyDNRequest(string distinguishedName, string newParentDistinguishedName, string newName)
        {
            dn = distinguishedName;
            newParent = newParentDistinguishedName;
            this.newName = newName;
        }

        /// <summary>
        /// The library's ModifyDNRequest has a settable DeleteOldRdn property that defaults to
        /// true. This stub has no such property and always encodes true.
        /// </summary>
        internal override byte[] Encode() => Ber.Seq(0x6C, Ber.Str(0x04, dn), Ber.Str(0x04, newName), Ber.Bool(0x01, true), newParent == null ? null : Ber.Str(0x80, newParent));

        internal override DirectoryResponse CreateResponse(BerNode message) => new ModifyDNResponse(message);
    }

    public abstract class DirectoryResponse
    {
        /// <summary>
        /// The library's DirectoryResponse also carries Referral and RequestId. This stub reads
        /// only the result code, matched DN, error message and controls.
        /// </summary>
        internal DirectoryResponse(BerNode message)
        {
            var parts = message.Children;
            var result = parts[1].Children;
            ResultCode = (ResultCode)result[0].Integer;
            MatchedDN = result[1].Text;
            ErrorMessage = result[2].Text;
            Controls = parts.Count > 2 && parts[2].Tag == 0xA0 ? parts[2].Children.Select(DirectoryControl.Decode).ToArray() : new DirectoryControl[0];
        }

        public ResultCode ResultCode { get; }

        public string MatchedDN { get; }

        public string ErrorMessage { get; }

        public DirectoryControl[] Controls { get; }
    }

    public class SearchResponse : DirectoryResponse
    {
        internal SearchResponse(BerNode message) : base(message) { }

        public SearchResultEntryCollection Entries { get; internal set; }
    }

    public class AddResponse : DirectoryResponse
    {
        internal AddResponse(BerNode message) : base(message) { }
    }

    public class ModifyResponse : DirectoryResponse
    {
        internal ModifyResponse(BerNode message) : base(message) { }
    }

    public class DeleteResponse : DirectoryResponse
    {
        internal DeleteResponse(BerNode message) : base(message) { }
    }

    public class ModifyDNResponse : DirectoryResponse
    {
        internal ModifyDNResponse(BerNode message) : base(message) { }
    }

    public class SearchResultEntryCollection : System.Collections.ObjectModel.ReadOnlyCollection<SearchResultEntry>
    {
        internal SearchResultEntryCollection(IList<SearchResultEntry> entries) : base(entries) { }
    }
}
