/*
 * Declares the COM category collection, read by index through its default member and extended by
 * adding a named category with an optional color and shortcut key.
 */
namespace Redemption
{
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("82F2CCFF-A39C-44E5-B789-A257DDFD72A5")]
    public interface IRDOCategories : IEnumerable
    {
        /// <summary>
        /// Dispatch id 0 makes this the default value member, and IndexerName exposes the C#
        /// indexer under the name _Item.
        /// </summary>
        [IndexerName("_Item")]
        [DispId(0)]
        RDOCategory this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020005)]
        RDOCategory Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Color, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ShortcutKey);
    }
}
