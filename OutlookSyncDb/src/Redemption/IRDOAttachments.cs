/*
 * Declares the COM attachment collection of an item, with a count, adding from a source with
 * optional type, position and display name, clearing, and enumeration for foreach.
 */
namespace Redemption
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9ED8DA28-908D-4DA3-B7AC-8DF8587A9DD0"), DefaultMember("_Item")]
    public interface IRDOAttachments : IEnumerable
    {
        [DispId(80)]
        int Count { get; }
        [DispId(0x65)]
        RDOAttachment Add([In, MarshalAs(UnmanagedType.Struct)] object Source, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Type, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Position, [In, Optional, MarshalAs(UnmanagedType.Struct)] object DisplayName);
        /// <summary>
        /// Dispatch id -4 is the standard new-enumerator member; the custom marshaler wraps the
        /// returned COM enumerator as an IEnumerator, and new hides the inherited IEnumerable
        /// member.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(3)]
        void Clear();
    }
}
