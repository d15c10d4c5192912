/*
 * Declares the COM address book interface whose ResolveName turns a name into an RDOAddressEntry,
 * on top of the inherited _MAPIProp members.
 */
namespace Redemption
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("3F5393D1-F833-4224-822E-68B3674F30C1")]
    public interface IRDOAddressBook : _MAPIProp
    {
        [DispId(7)]
        RDOAddressEntry ResolveName([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ShowDialog, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ParentWnd);
    }
}
