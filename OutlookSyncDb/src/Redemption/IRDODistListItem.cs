/*
 * Declares the COM distribution list item, extending the mail interface with a list name, the
 * member entries, and calls to add and remove members, delete and save. Each optional argument is
 * an object marshalled as a VARIANT.
 */
namespace Redemption
{
    using System.Reflection;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9995A36B-B5D7-4613-A6C7-3A245E74FFDF"), DefaultMember("Subject")]
    public interface IRDODistListItem : IRDOMail
    {
        /// <summary>
        /// Dispatch id 0 makes Subject the default value member, matching the DefaultMember
        /// attribute on this interface.
        /// </summary>
        [DispId(0)]
        string Subject { [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(10)]
        string BillingInformation { [DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(10)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x60040002)]
        string DLName { [DispId(0x60040002)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x60040002)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x60040005)]
        RDOAddressEntries Members { [DispId(0x60040005)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// DeleteFlags is optional; a C# caller that leaves it out passes a missing value.
        /// </summary>
        [DispId(55)]
        void Delete([In, Optional, MarshalAs(UnmanagedType.Struct)] object DeleteFlags);
        [DispId(0x6004000b)]
        void AddMemberEx([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Address, [In, MarshalAs(UnmanagedType.BStr)] string AddressType);
        [DispId(0x6004000e)]
        int RemoveMemberEx([In, MarshalAs(UnmanagedType.Struct)] object RecipientsAddressEntriesAddresses);
        [DispId(6)]
        void Save();
    }
}
