/*
 * Declares the COM item collection with a count, adding an item of optional type, getting the
 * first item, enumeration, access to the underlying MAPI table, and filtering.
 */
namespace Redemption
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("F8408EB8-6B65-4704-810C-29795E67C0DD"), DefaultMember("_Item")]
    public interface IRDOItems : IEnumerable
    {
        [DispId(1)]
        int Count { get; }
        [DispId(4)]
        RDOMail Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object Type);
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(5)]
        RDOMail GetFirst();
        [DispId(13)]
        MAPITable MAPITable { [DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The filter goes in as a BSTR and the result comes back as another RDOItems, so Count and
        /// enumeration can be used on it in turn.
        /// </summary>
        [DispId(0x60020010)]
        RDOItems Restrict([In, MarshalAs(UnmanagedType.BStr)] string Filter);
    }
}
