// Stand-in for DevExpress (WinForms): namespaces that 003 imports with `using` but uses nothing from. Each holds one
// public marker type (hidden from IntelliSense) so that the namespace exists in the assembly.

namespace DevExpress.Data.Extensions
{
    /// <summary>
    /// NamespaceMarker has no counterpart in DevExpress, where this namespace holds real types;
    /// each marker here only makes its namespace exist so that a using directive for it compiles.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.Data.Filtering
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.Data.Filtering.Helpers
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.Utils.Controls
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.Utils.Extensions
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.Utils.Frames
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.Utils.Serializing
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.Xpo
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraBars.Docking
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraBars.Docking.Helpers
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraBars.Docking2010.Customization
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraBars.Frames
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraDataLayout
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraDialogs
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraEditors.Drawing
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraEditors.Filtering
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraEditors.Scrolling
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraGrid.Filter
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraGrid.Views
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraLayout.Customization
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraTab
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraRichEdit.Commands
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}

namespace DevExpress.XtraScheduler.iCalendar.Components
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class NamespaceMarker { }
}
