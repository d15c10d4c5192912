/*
 * Declares the COM subfolder collection, which adds a named folder with an optional type and can
 * be walked with foreach.
 */
namespace Redemption
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E7707B13-1256-4BB0-A1AB-A59F1B6EEF9C"), DefaultMember("_Item")]
    public interface IRDOFolders : IEnumerable
    {
        [DispId(4)]
        RDOFolder Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Type);
        /// <summary>
        /// Standard new-enumerator dispatch id; the custom marshaler turns the COM enumerator into
        /// an IEnumerator.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
