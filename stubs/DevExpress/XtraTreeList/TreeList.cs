// Stand-in for DevExpress.XtraTreeList (DevExpress WinForms): a TreeView bound to a list (BindingSource, IList) whose
// rows form a tree through KeyFieldName ("ID") and ParentFieldName; each node shows its first visible column's value,
// keeps its row for GetValue, follows the currency manager's position, asks GetStateImage for its image and raises
// PopupMenuShowing on right click. The layout (column visibility and expanded keys) goes to and from a stream as XML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum FilterMode { Default, Standard, Smart, Extended, ParentBranch, EntireBranch, Matches }
    public enum FilterPopupMode { Default, List, CheckedList, Excel, Date }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum HitInfoType { None, Empty, Cell, Button, StateImage, SelectImage, Column, ColumnEdge, Row, RowIndent }

    public class TreeListOptionsBehavior { public bool Editable { get; set; } = true; }

    public class TreeListOptionsCustomization
    {
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class TreeListOptionsFilter
    {
        public bool ExpandNodesOnFiltering { get; set; }
        public FilterMode FilterMode { get; set; }
    }

    public class TreeListOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; }
    public class TreeListOptionsView { public DrawFocusRectStyle FocusRectStyle { get; set; } }

    public class OptionsLayoutTreeList : OptionsLayoutBase
    {
        public DefaultBoolean StoreColumnsLayout { get; set; }
    }

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node, HitInfoType type) { Node = node; HitInfoType = type; }
        public TreeListNode Node { get; }
        public HitInfoType HitInfoType { get; }
        internal TreeListColumn Column { get; set; }
    }

    public class GetStateImageEventArgs : EventArgs
    {
        internal GetStateImageEventArgs(TreeListNode node, int index) { Node = node; NodeImageIndex = index; }
        public TreeListNode Node { get; }
        public int NodeImageIndex { get; set; }
    }

    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        /// <summary>
        /// The hit info argument is dropped, so these args expose no HitInfo as the library's do.
        /// Allow is internal, so a handler outside this assembly cannot hide the menu the way the
        /// library allows.
        /// </summary>
        internal PopupMenuShowingEventArgs(TreeListMenu menu, Point point, TreeListHitInfo hitInfo) { Menu = menu; Point = point; }
        public TreeListMenu Menu { get; }
        public Point Point { get; }
        internal bool Allow { get; set; } = true;
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    internal class FocusedNodeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Both nodes are discarded, so these args carry neither the old nor the new focused node,
        /// unlike the library's OldNode and Node.
        /// </summary>
        internal FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { }
    }

    internal delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class TreeList : TreeView, ISupportInitialize
    {
        private object dataSource;
        private CurrencyManager manager;
        private bool loaded, building;
        private readonly TreeListNodes nodes;
        private readonly HashSet<string> expandedKeys = new HashSet<string>();
        private object stateImageList;

        public TreeList()
        {
            nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            HideSelection = false;
            ShowNodeToolTips = true;
        }

        public new TreeListNodes Nodes => nodes;
        public TreeListColumnCollection Columns { get; }
        internal string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public string ImageIndexFieldName { get; set; } = string.Empty;
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        /// <summary>
        /// FixedLineWidth, HorzScrollStep and MinWidth are only stored and have no effect on this
        /// TreeView's layout.
        /// </summary>
        public int FixedLineWidth { get; set; }
        public int HorzScrollStep { get; set; }
        public int MinWidth { get; set; }
        public int TreeLevelWidth { get => Indent; set => Indent = Math.Max(value, 5); }
        public event GetStateImageEventHandler GetStateImage;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        /// <summary>
        /// FocusedNodeChanged is private here, so no outside code can subscribe to it, unlike the
        /// library's public event.
        /// </summary>
        private event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event EventHandler Load;

        public new object StateImageList
        {
            get => stateImageList;
            set
            {
                stateImageList = value;
                ImageList = value as ImageList ?? (value as SvgImageCollection)?.ToImageList();
            }
        }

        public object DataSource
        {
            get => dataSource;
            set
            {
                if (manager != null)
                {
                    manager.ListChanged -= OnListChanged;
                    manager.PositionChanged -= OnPositionChanged;
                }
                dataSource = value;
                manager = null;
                RefreshDataSource();
            }
        }

        /// <summary>
        /// FocusedNode is private here, while the library's TreeList exposes it publicly.
        /// </summary>
        private TreeListNode FocusedNode
        {
            get => SelectedNode?.Tag as TreeListNode;
            set => SelectedNode = value?.TreeNode;
        }

        private IList Rows
        {
            get
            {
                if (dataSource == null)
                    return new object[0];
                if (manager == null && BindingContext != null)
                {
                    try
                    {
                        manager = BindingContext[dataSource] as CurrencyManager;
                        if (manager != null)
                        {
                            manager.ListChanged += OnListChanged;
                            manager.PositionChanged += OnPositionChanged;
                        }
                    }
                    catch (Exception) { }
                }
                if (manager != null)
                    return manager.List;
                return dataSource is IListSource source ? source.GetList() : dataSource as IList ?? new object[0];
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (!building && (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted))
                RefreshDataSource();
            else if (!building && e.ListChangedType == ListChangedType.ItemChanged)
                RefreshTexts(nodes);
        }

        private void OnPositionChanged(object sender, EventArgs e)
        {
            if (building || manager == null || manager.Position < 0 || manager.Position >= manager.Count)
                return;
            object row = manager.Current;
            TreeListNode node = nodes.AllNodes().FirstOrDefault(n => ReferenceEquals(n.Row, row));
            if (node != null && SelectedNode != node.TreeNode)
                SelectedNode = node.TreeNode;
        }

        internal static object GetField(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field))
                return null;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(field, true);
            return property?.GetValue(row);
        }

        /// <summary>Rebuilds the nodes from the data source (keeping expanded nodes expanded).</summary>
        public void RefreshDataSource()
        {
            if (building)
                return;
            building = true;
            try
            {
                foreach (TreeListNode node in nodes.AllNodes().Where(n => n.Expanded))
                    expandedKeys.Add(Convert.ToString(node.Key));
                object selectedRow = FocusedNode?.Row;
                BeginUpdate();
                base.Nodes.Clear();
                nodes.Clear();
                var rows = Rows.Cast<object>().ToList();
                var keys = new HashSet<string>(rows.Select(r => Convert.ToString(GetField(r, KeyFieldName))));
                var byParent = rows.ToLookup(r =>
                {
                    string parent = Convert.ToString(GetField(r, ParentFieldName));
                    return string.IsNullOrEmpty(parent) || !keys.Contains(parent) ? null : parent;
                });
                var visited = new HashSet<object>();
                foreach (object row in byParent[null])
                    AddNode(nodes, null, row, byParent, visited);
                foreach (TreeListNode node in nodes.AllNodes())
                {
                    if (expandedKeys.Contains(Convert.ToString(node.Key)))
                        node.TreeNode.Expand();
                }
                TreeListNode reselect = nodes.AllNodes().FirstOrDefault(n => ReferenceEquals(n.Row, selectedRow));
                if (reselect != null)
                    SelectedNode = reselect.TreeNode;
                EndUpdate();
            }
            finally { building = false; }
        }

        private void AddNode(TreeListNodes target, TreeListNode parent, object row, ILookup<string, object> byParent, HashSet<object> visited)
        {
            if (!visited.Add(row))
                return;
            var node = new TreeListNode(this, parent, row);
            target.Add(node);
            (parent == null ? base.Nodes : parent.TreeNode.Nodes).Add(node.TreeNode);
            UpdateNode(node);
            string key = Convert.ToString(node.Key);
            if (!string.IsNullOrEmpty(key))
            {
                foreach (object child in byParent[key])
                    AddNode(node.Nodes, node, child, byParent, visited);
            }
        }

        private void UpdateNode(TreeListNode node)
        {
            TreeListColumn first = Columns.FirstOrDefault(c => c.Visible);
            node.TreeNode.Text = first != null ? first.Format.Format(node.GetValue(first.FieldName)) : Convert.ToString(node.Row);
            // The other visible columns go only into the node's tooltip as caption and value
            // lines, because a TreeView node has no cells. The library draws each of these columns
            // as a cell.
            node.TreeNode.ToolTipText = string.Join(Environment.NewLine, Columns.Where(c => c.Visible && c != first)
                .Select(c => $"{c.GetCaption()}: {(c.ColumnEdit != null ? c.ColumnEdit.GetDisplayText(node.GetValue(c.FieldName)) : c.Format.Format(node.GetValue(c.FieldName)))}"));
            int imageIndex = -1;
            if (!string.IsNullOrEmpty(ImageIndexFieldName) && node.GetValue(ImageIndexFieldName) is int fieldIndex)
                imageIndex = fieldIndex;
            var args = new GetStateImageEventArgs(node, imageIndex);
            GetStateImage?.Invoke(this, args);
            node.TreeNode.ImageIndex = args.NodeImageIndex;
            node.TreeNode.SelectedImageIndex = args.NodeImageIndex;
        }

        private void RefreshTexts(TreeListNodes list)
        {
            foreach (TreeListNode node in list)
            {
                UpdateNode(node);
                RefreshTexts(node.Nodes);
            }
        }

        internal void OnColumnsChanged()
        {
            if (!building)
                RefreshTexts(nodes);
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeNode treeNode = GetNodeAt(point);
            return treeNode?.Tag is TreeListNode node ? new TreeListHitInfo(node, HitInfoType.Cell) { Column = Columns.FirstOrDefault(c => c.Visible) } : new TreeListHitInfo(null, HitInfoType.Empty);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            var node = e.Node?.Tag as TreeListNode;
            if (!building && manager != null && node != null)
            {
                int index = manager.List.IndexOf(node.Row);
                if (index >= 0 && manager.Position != index)
                    manager.Position = index;
            }
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(null, node));
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            if (e.Node?.Tag is TreeListNode node)
                expandedKeys.Add(Convert.ToString(node.Key));
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            if (e.Node?.Tag is TreeListNode node)
                expandedKeys.Remove(Convert.ToString(node.Key));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right && GetNodeAt(e.Location) is TreeNode treeNode)
                SelectedNode = treeNode;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right)
                return;
            var menu = new TreeListMenu();
            var args = new PopupMenuShowingEventArgs(menu, e.Location, CalcHitInfo(e.Location));
            PopupMenuShowing?.Invoke(this, args);
            if (args.Allow)
                menu.Show(this, e.Location);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (manager == null && dataSource != null)
                RefreshDataSource();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && !loaded && IsHandleCreated)
            {
                loaded = true;
                if (nodes.Count == 0)
                    RefreshDataSource();
                Load?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// options is ignored. Every column's visibility and all expanded keys are always written,
        /// in this class's own XML rather than the library's layout format.
        /// </summary>
        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options)
        {
            foreach (TreeListNode node in nodes.AllNodes().Where(n => n.Expanded))
                expandedKeys.Add(Convert.ToString(node.Key));
            var root = new XElement("TreeListLayout",
                Columns.Select(c => new XElement("Column", new XAttribute("FieldName", c.FieldName ?? string.Empty), new XAttribute("Visible", c.Visible))),
                expandedKeys.Select(k => new XElement("Expanded", k)));
            var writer = new StreamWriter(stream);
            writer.Write(root.ToString());
            writer.Flush();
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            if (stream == null)
                return;
            XElement root;
            try { root = XElement.Parse(new StreamReader(stream).ReadToEnd()); }
            catch (Exception) { return; }
            if (root.Name != "TreeListLayout")
                return;
            foreach (XElement element in root.Elements("Column"))
            {
                TreeListColumn column = Columns.FirstOrDefault(c => c.FieldName == (string)element.Attribute("FieldName"));
                if (column != null)
                    column.Visible = (bool)element.Attribute("Visible");
            }
            foreach (XElement element in root.Elements("Expanded"))
                expandedKeys.Add(element.Value);
            RefreshDataSource();
        }

        /// <summary>
        /// BeginInit and EndInit do nothing here, so nodes are rebuilt as soon as DataSource is set
        /// rather than after initialization ends.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTreeList.Menu
{
    public class TreeListMenu : Utils.Menu.DXPopupMenu { }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal TreeListNode(TreeList owner, TreeListNode parent, object row)
        {
            TreeList = owner;
            Row = row;
            TreeNode = new TreeNode { Tag = this };
            Nodes = new TreeListNodes(owner, this);
        }

        private TreeList TreeList { get; }
        public TreeListNodes Nodes { get; }
        internal object Row { get; }
        internal TreeNode TreeNode { get; }
        internal object Key => TreeList.GetField(Row, TreeList.KeyFieldName);

        public bool Expanded
        {
            get => TreeNode.IsExpanded;
            set { if (value) TreeNode.Expand(); else TreeNode.Collapse(); }
        }

        public object GetValue(string fieldName) => TreeList.GetField(Row, fieldName);
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> list = new List<TreeListNode>();
        /// <summary>
        /// owner and parent are ignored, so a node collection keeps no link to its tree or parent
        /// node.
        /// </summary>
        internal TreeListNodes(TreeList owner, TreeListNode parent) { }

        internal int Count => list.Count;
        public TreeListNode FirstNode => list.FirstOrDefault();

        internal void Add(TreeListNode node) => list.Add(node);
        internal void Clear() => list.Clear();

        internal IEnumerable<TreeListNode> AllNodes()
        {
            foreach (TreeListNode node in list)
            {
                yield return node;
                foreach (TreeListNode child in node.Nodes.AllNodes())
                    yield return child;
            }
        }

        public IEnumerator<TreeListNode> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumnFilter
    {
        public FilterPopupMode FilterPopupMode { get; set; }
    }

    public class TreeListColumn : Component
    {
        private bool visible = true;
        public string Name { get; set; }
        public string FieldName { get; set; } = string.Empty;
        public string Caption { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
        internal TreeList TreeList { get; set; }

        /// <summary>
        /// Visible is internal here, unlike the library's public property, so code outside this
        /// assembly cannot hide a column.
        /// </summary>
        internal bool Visible
        {
            get => visible;
            set { visible = value; TreeList?.OnColumnsChanged(); }
        }

        internal string GetCaption() => string.IsNullOrEmpty(Caption) ? FieldName : Caption;
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> list = new List<TreeListColumn>();
        private readonly TreeList owner;
        internal TreeListColumnCollection(TreeList owner) { this.owner = owner; }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                column.TreeList = owner;
                list.Add(column);
            }
            owner.OnColumnsChanged();
        }

        public IEnumerator<TreeListColumn> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}
