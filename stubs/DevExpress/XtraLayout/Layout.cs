// Stand-in for DevExpress.XtraLayout (DevExpress WinForms): LayoutControl places each item's control with its caption
// at the item's designed Location/Size inside its group (items without a size are stacked one under another), scaled to
// the control's client size. Rows whose items are all hidden (Visibility = Never) collapse; bordered groups are drawn as
// group boxes and tabbed groups as tab controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInRuntime, OnlyInCustomization }
}

namespace DevExpress.XtraLayout
{
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, AutoSizeInLayoutControl }
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public class OptionsCustomizationForm
    {
        public Rectangle? DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; } = 5;
    }

    public class OptionsView
    {
        public bool UseDefaultDragAndDropRendering { get; set; }
    }

    public class LayoutGroupItemCollection : IEnumerable<BaseLayoutItem>
    {
        private readonly List<BaseLayoutItem> items = new List<BaseLayoutItem>();
        private readonly LayoutGroup owner;
        internal LayoutGroupItemCollection(LayoutGroup owner) { this.owner = owner; }

        public int Count => items.Count;
        public BaseLayoutItem this[int index] => items[index];
        public void Add(BaseLayoutItem item)
        {
            items.Add(item);
            item.Parent = owner;
            owner.RequestLayout();
        }
        public void AddRange(BaseLayoutItem[] range)
        {
            foreach (BaseLayoutItem item in range)
                Add(item);
        }
        public void Remove(BaseLayoutItem item)
        {
            if (items.Remove(item))
                owner.RequestLayout();
        }
        public void Clear() => items.Clear();
        public IEnumerator<BaseLayoutItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class TabbedGroupsCollection : LayoutGroupItemCollection
    {
        internal TabbedGroupsCollection(LayoutGroup owner) : base(owner) { }
    }

    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        private LayoutVisibility visibility = LayoutVisibility.Always;
        private bool enabled = true;
        private string text = string.Empty;
        private bool textVisible = true;

        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        /// <summary>
        /// MinSize, MaxSize and SizeConstraintsType are stored but never read by this stub's
        /// layout, unlike DevExpress, which applies MinSize and MaxSize as size limits when
        /// SizeConstraintsType is Custom.
        /// </summary>
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public Size TextSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        /// <summary>
        /// AllowHotTrack is stored but has no effect in this stub, unlike DevExpress, where it
        /// highlights the item under the mouse pointer.
        /// </summary>
        public bool AllowHotTrack { get; set; }
        public string CustomizationFormText { get; set; }
        public LayoutGroup Parent { get; internal set; }
        public object Tag { get; set; }

        public string Text
        {
            get => text;
            set { text = value ?? string.Empty; RequestLayout(); }
        }

        public bool TextVisible
        {
            get => textVisible;
            set { textVisible = value; RequestLayout(); }
        }

        public LayoutVisibility Visibility
        {
            get => visibility;
            set { visibility = value; RequestLayout(); }
        }

        public bool Visible => visibility != LayoutVisibility.Never && visibility != LayoutVisibility.OnlyInCustomization;

        public bool Enabled
        {
            get => enabled;
            set { enabled = value; RequestLayout(); }
        }

        internal virtual LayoutControl Owner => Parent?.Owner;

        internal void RequestLayout() => Owner?.PerformLayout();

        /// <summary>Height once hidden rows inside are collapsed (design units).</summary>
        internal virtual int EffectiveHeight => Visible ? Size.Height : 0;

        internal abstract void Place(LayoutControl owner, Rectangle design, bool visible, bool enabled);

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;
        private Label caption;
        private bool hiddenByLayout;

        public Control Control
        {
            get => control;
            set { control = value; RequestLayout(); }
        }

        public Locations TextLocation { get; set; } = Locations.Default;
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public bool AllowHtmlStringInCaption { get; set; }

        internal override void Place(LayoutControl owner, Rectangle design, bool visible, bool enabled)
        {
            visible &= Visible;
            Rectangle r = owner.Scale(design);
            r.Inflate(-2, -2);
            bool showCaption = visible && TextVisible && (TextSize.Width > 0 || !string.IsNullOrEmpty(Text)) && !(control is CheckBox) && !(control is XtraEditors.CheckEdit);
            if (showCaption)
            {
                if (caption == null)
                {
                    // In this stub each caption is a separate Label control added to the
                    // LayoutControl, whereas DevExpress paints the item text itself without a
                    // child control.
                    caption = new Label { AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft };
                    owner.Controls.Add(caption);
                    owner.ZOrderChanged = true;
                }
                // This stub strips HTML tags and shows the plain text, unlike DevExpress, which
                // renders its supported HTML formatting tags in the caption when
                // AllowHtmlStringInCaption is set.
                caption.Text = AllowHtmlStringInCaption ? System.Text.RegularExpressions.Regex.Replace(Text, "<[^>]*>", string.Empty) : Text;
                caption.Enabled = enabled && Enabled;
                int textWidth = TextAlignMode != TextAlignModeItem.CustomSize && TextSize.Width <= 0
                    ? TextRenderer.MeasureText(caption.Text, caption.Font).Width : Math.Max(TextSize.Width, 0);
                int textHeight = Math.Max(TextSize.Height, caption.Font.Height + 2);
                Rectangle label, rest;
                switch (TextLocation)
                {
                    case Locations.Top:
                        label = new Rectangle(r.X, r.Y, r.Width, textHeight);
                        rest = Rectangle.FromLTRB(r.X, r.Y + textHeight + 2, r.Right, r.Bottom);
                        break;
                    case Locations.Bottom:
                        label = new Rectangle(r.X, r.Bottom - textHeight, r.Width, textHeight);
                        rest = Rectangle.FromLTRB(r.X, r.Y, r.Right, r.Bottom - textHeight - 2);
                        break;
                    case Locations.Right:
                        label = new Rectangle(r.Right - textWidth, r.Y, textWidth, Math.Min(r.Height, 22));
                        rest = Rectangle.FromLTRB(r.X, r.Y, r.Right - textWidth - TextToControlDistance, r.Bottom);
                        break;
                    default:
                        label = new Rectangle(r.X, r.Y, textWidth, Math.Min(r.Height, 22));
                        rest = Rectangle.FromLTRB(r.X + textWidth + TextToControlDistance, r.Y, r.Right, r.Bottom);
                        break;
                }
                caption.Bounds = label;
                caption.Visible = true;
                r = rest;
            }
            else if (caption != null)
                caption.Visible = false;

            if (control == null)
                return;
            if (control.Parent == null)
            {
                owner.Controls.Add(control);
                owner.ZOrderChanged = true;
            }
            if (visible)
            {
                int height = r.Height;
                // single-line editors, buttons and labels keep their designed height; grids and memos take the scaled one
                bool fixedHeight = (control is XtraEditors.BaseEdit && !(control is XtraEditors.MemoEdit)) || control is ButtonBase || control is Label;
                if (fixedHeight)
                    height = Math.Min(r.Height, Math.Max(design.Height - 4, 20));
                control.Bounds = new Rectangle(r.X, r.Y, Math.Max(r.Width, 1), Math.Max(height, 1));
                if (hiddenByLayout)
                {
                    control.Visible = true;
                    hiddenByLayout = false;
                }
                control.Enabled = enabled && Enabled;
            }
            else if (control.Visible)
            {
                control.Visible = false;
                hiddenByLayout = true;
            }
        }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem() { TextVisible = false; }
        internal override void Place(LayoutControl owner, Rectangle design, bool visible, bool enabled) { }
    }

    /// <summary>
    /// In this stub a splitter is only an empty space that reserves its area, unlike DevExpress,
    /// where a SplitterItem can be dragged at runtime to resize the items beside it.
    /// </summary>
    public class SplitterItem : EmptySpaceItem { }

    public class SimpleSeparator : BaseLayoutItem
    {
        private Label line;

        internal override void Place(LayoutControl owner, Rectangle design, bool visible, bool enabled)
        {
            if (line == null)
            {
                line = new Label { BorderStyle = BorderStyle.Fixed3D, AutoSize = false };
                owner.Controls.Add(line);
                owner.ZOrderChanged = true;
            }
            Rectangle r = owner.Scale(design);
            bool vertical = design.Height > design.Width;
            line.Bounds = vertical ? new Rectangle(r.X + r.Width / 2, r.Y, 2, r.Height) : new Rectangle(r.X, r.Y + r.Height / 2, r.Width, 2);
            line.Visible = visible && Visible;
        }
    }

    /// <summary>Common part of groups: children placed at their locations, with hidden rows collapsed.</summary>
    public abstract class LayoutGroup : BaseLayoutItem
    {
        internal LayoutControl OwnerControl { get; set; }
        internal override LayoutControl Owner => OwnerControl ?? base.Owner;

        internal abstract IEnumerable<BaseLayoutItem> Children { get; }

        /// <summary>Gives every child a location and size when the designer set none (stacked one under another).</summary>
        internal void EnsureGeometry(int width)
        {
            if (Size.IsEmpty)
                Size = new Size(width, 0);
            var children = Children.ToList();
            if (children.Any(c => c.Size.IsEmpty))
            {
                int y = 0;
                foreach (BaseLayoutItem child in children)
                {
                    int height = child.Size.Height > 0 ? child.Size.Height : child is LayoutControlItem item && item.Control != null ? Math.Max(item.Control.Height, 24) + 4 : 26;
                    child.Location = new Point(0, y);
                    child.Size = new Size(Size.Width, height);
                    y += height;
                }
                if (Size.Height < y)
                    Size = new Size(Size.Width, y + 20);
            }
            foreach (LayoutGroup group in children.OfType<LayoutGroup>())
                group.EnsureGeometry(Size.Width);
        }

        /// <summary>Removable vertical intervals (design units, relative to the content origin): covered only by hidden parts.</summary>
        internal List<KeyValuePair<int, int>> RemovedBands(IEnumerable<BaseLayoutItem> children)
        {
            var list = children.ToList();
            var bounds = new SortedSet<int>();
            foreach (BaseLayoutItem c in list)
            {
                bounds.Add(c.Location.Y);
                bounds.Add(c.Location.Y + c.Size.Height);
                bounds.Add(c.Location.Y + Math.Min(c.EffectiveHeight, c.Size.Height));
            }
            var bands = new List<KeyValuePair<int, int>>();
            int? previous = null;
            foreach (int b in bounds)
            {
                if (previous.HasValue)
                {
                    int a = previous.Value;
                    bool removable = list.Where(c => c.Location.Y <= a && c.Location.Y + c.Size.Height >= b)
                        .All(c => c.Location.Y + Math.Min(c.EffectiveHeight, c.Size.Height) <= a);
                    if (removable)
                        bands.Add(new KeyValuePair<int, int>(a, b));
                }
                previous = b;
            }
            return bands;
        }

        internal static int Shift(List<KeyValuePair<int, int>> bands, int y) => bands.Where(b => b.Value <= y).Sum(b => b.Value - b.Key);

        internal Point ContentOffset(IEnumerable<BaseLayoutItem> children, bool bordered)
        {
            var list = children.ToList();
            if (list.Count == 0)
                return Point.Empty;
            int contentWidth = list.Max(c => c.Location.X + c.Size.Width);
            int contentHeight = list.Max(c => c.Location.Y + c.Size.Height);
            int x = Math.Max(0, (Size.Width - contentWidth) / 2);
            int y = bordered ? Math.Max(18, Size.Height - contentHeight - x) : Math.Max(0, Math.Min(x, Size.Height - contentHeight));
            return new Point(x, y);
        }

        internal void PlaceChildren(LayoutControl owner, IEnumerable<BaseLayoutItem> children, Point origin, bool visible, bool enabled)
        {
            var list = children.ToList();
            var bands = RemovedBands(list);
            foreach (BaseLayoutItem child in list)
            {
                int y = child.Location.Y - Shift(bands, child.Location.Y);
                int height = child.Visible ? Math.Min(child.EffectiveHeight, child.Size.Height) : 0;
                child.Place(owner, new Rectangle(origin.X + child.Location.X, origin.Y + y, child.Size.Width, height), visible, enabled);
            }
        }

        internal int CollapsedHeight(IEnumerable<BaseLayoutItem> children) => Size.Height - RemovedBands(children).Sum(b => b.Value - b.Key);
    }

    public class LayoutControlGroup : LayoutGroup
    {
        private GroupBox box;

        public LayoutControlGroup() { Items = new LayoutGroupItemCollection(this); }

        public LayoutGroupItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public event EventHandler Shown;

        internal void RaiseShown() => Shown?.Invoke(this, EventArgs.Empty);
        internal override IEnumerable<BaseLayoutItem> Children => Items;
        internal bool IsTabPage => Parent is TabbedControlGroup;
        internal bool Bordered => GroupBordersVisible && !IsTabPage && OwnerControl == null;

        internal override int EffectiveHeight => Visible ? CollapsedHeight(Items) : 0;

        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem { Text = text, Control = control };
            Items.Add(item);
            return item;
        }

        internal override void Place(LayoutControl owner, Rectangle design, bool visible, bool enabled)
        {
            visible &= Visible;
            enabled &= Enabled;
            if (Bordered)
            {
                if (box == null)
                {
                    box = new GroupBox { Tag = this };
                    owner.Controls.Add(box);
                    owner.ZOrderChanged = true;
                }
                box.Text = Text;
                box.Bounds = owner.Scale(design);
                box.Visible = visible;
            }
            Point offset = ContentOffset(Items, Bordered);
            PlaceChildren(owner, Items, new Point(design.X + offset.X, design.Y + offset.Y), visible, enabled);
        }
    }

    public class LayoutTabPageChangingEventArgs : EventArgs
    {
        public LayoutTabPageChangingEventArgs(LayoutGroup prevPage, LayoutGroup page) { PrevPage = prevPage; Page = page; }
        public LayoutGroup PrevPage { get; }
        public LayoutGroup Page { get; }
        public bool Cancel { get; set; }
    }

    public delegate void LayoutTabPageChangingEventHandler(object sender, LayoutTabPageChangingEventArgs e);

    public class LayoutTabPageChangedEventArgs : EventArgs
    {
        public LayoutTabPageChangedEventArgs(LayoutGroup prevPage, LayoutGroup page) { PrevPage = prevPage; Page = page; }
        public LayoutGroup PrevPage { get; }
        public LayoutGroup Page { get; }
    }

    public delegate void LayoutTabPageChangedEventHandler(object sender, LayoutTabPageChangedEventArgs e);

    public class TabbedControlGroup : LayoutGroup
    {
        private TabControl tabs;
        private LayoutControlGroup selected;
        private bool syncing;

        public TabbedControlGroup() { TabPages = new TabbedGroupsCollection(this); }

        public TabbedGroupsCollection TabPages { get; }
        public event LayoutTabPageChangingEventHandler SelectedPageChanging;
        public event LayoutTabPageChangedEventHandler SelectedPageChanged;
        internal override IEnumerable<BaseLayoutItem> Children => TabPages;

        public LayoutControlGroup SelectedTabPage
        {
            get => selected != null && selected.Visible ? selected : TabPages.OfType<LayoutControlGroup>().FirstOrDefault(p => p.Visible);
            set
            {
                LayoutControlGroup previous = SelectedTabPage;
                if (value == selected)
                    return;
                selected = value;
                RequestLayout();
                if (previous != value && value != null)
                {
                    SelectedPageChanged?.Invoke(this, new LayoutTabPageChangedEventArgs(previous, value));
                    value.RaiseShown();
                }
            }
        }

        public int SelectedTabPageIndex
        {
            get => TabPages.ToList().IndexOf(SelectedTabPage);
            set => SelectedTabPage = TabPages[value] as LayoutControlGroup;
        }

        internal override int EffectiveHeight => Visible ? Size.Height : 0;

        internal override void Place(LayoutControl owner, Rectangle design, bool visible, bool enabled)
        {
            visible &= Visible;
            enabled &= Enabled;
            if (tabs == null)
            {
                tabs = new TabControl { Tag = this };
                owner.Controls.Add(tabs);
                owner.ZOrderChanged = true;
                tabs.Selecting += (s, e) =>
                {
                    if (syncing || e.TabPage == null)
                        return;
                    var page = (LayoutControlGroup)e.TabPage.Tag;
                    var args = new LayoutTabPageChangingEventArgs(SelectedTabPage, page);
                    SelectedPageChanging?.Invoke(this, args);
                    e.Cancel = args.Cancel;
                };
                tabs.Selected += (s, e) =>
                {
                    if (!syncing && e.TabPage != null)
                        SelectedTabPage = (LayoutControlGroup)e.TabPage.Tag;
                };
            }
            var pages = TabPages.OfType<LayoutControlGroup>().Where(p => p.Visible).ToList();
            syncing = true;
            try
            {
                if (tabs.TabPages.Count != pages.Count || pages.Where((p, i) => tabs.TabPages[i].Tag != p).Any())
                {
                    tabs.TabPages.Clear();
                    foreach (LayoutControlGroup page in pages)
                        tabs.TabPages.Add(new TabPage(string.IsNullOrEmpty(page.Text) ? page.Name : page.Text) { Tag = page });
                }
                for (int i = 0; i < pages.Count; i++)
                    tabs.TabPages[i].Text = string.IsNullOrEmpty(pages[i].Text) ? pages[i].Name : pages[i].Text;
                int index = pages.IndexOf(SelectedTabPage);
                if (index >= 0 && tabs.SelectedIndex != index)
                    tabs.SelectedIndex = index;
            }
            finally { syncing = false; }
            tabs.Bounds = owner.Scale(design);
            tabs.Visible = visible;
            tabs.Enabled = enabled;
            Point offset = ContentOffset(TabPages, true);
            foreach (LayoutControlGroup page in TabPages.OfType<LayoutControlGroup>())
            {
                bool pageVisible = visible && page == SelectedTabPage;
                page.Place(owner, new Rectangle(design.X + offset.X + page.Location.X, design.Y + offset.Y + page.Location.Y, page.Size.Width, page.Size.Height), pageVisible, enabled);
            }
        }
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        private LayoutControlGroup root;
        private float scaleX = 1, scaleY = 1;
        private bool arranging;

        public LayoutControl() { AutoScroll = false; }

        public LayoutControlGroup Root
        {
            get => root;
            set
            {
                root = value;
                if (root != null)
                {
                    root.OwnerControl = this;
                    root.Parent = null;
                }
                PerformLayout();
            }
        }

        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public OptionsView OptionsView { get; } = new OptionsView();
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        /// <summary>
        /// AllowCustomization is stored but unused in this stub, unlike DevExpress, where it
        /// decides whether end users can open the customization form and rearrange the layout at
        /// runtime.
        /// </summary>
        public bool AllowCustomization { get; set; }

        /// <summary>
        /// This stub stretches every designed rectangle by the ratio of client size to design size,
        /// so items shrink and grow proportionally, unlike DevExpress, which does not scale a
        /// layout this way and instead sizes items within their constraints.
        /// </summary>
        internal Rectangle Scale(Rectangle design) =>
            Rectangle.FromLTRB((int)(design.Left * scaleX), (int)(design.Top * scaleY), (int)(design.Right * scaleX), (int)(design.Bottom * scaleY));

        public void BeginUpdate() => SuspendLayout();
        public void EndUpdate() => ResumeLayout(true);

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Arrange();
        }

        /// <summary>Places every item of the root group.</summary>
        public void Arrange()
        {
            if (root == null || arranging || ClientSize.Width <= 0 || ClientSize.Height <= 0)
                return;
            arranging = true;
            try
            {
                root.EnsureGeometry(ClientSize.Width);
                int designWidth = Math.Max(1, root.Size.Width);
                int designHeight = Math.Max(1, root.CollapsedHeight(root.Items));
                scaleX = ClientSize.Width / (float)designWidth;
                scaleY = ClientSize.Height / (float)designHeight;
                root.Place(this, new Rectangle(0, 0, designWidth, designHeight), true, true);
                if (ZOrderChanged)
                {
                    // group boxes and tabs go behind the items' controls and captions, outer ones behind inner ones
                    ZOrderChanged = false;
                    foreach (Control frame in Controls.Cast<Control>().Where(c => c.Tag is LayoutGroup).OrderByDescending(c => Depth((LayoutGroup)c.Tag)).ToList())
                        frame.SendToBack();
                }
            }
            finally { arranging = false; }
        }

        internal bool ZOrderChanged { get; set; }

        private static int Depth(BaseLayoutItem item) => item.Parent == null ? 0 : 1 + Depth(item.Parent);

        public void BeginInit() { }
        public void EndInit() => PerformLayout();
    }
}
