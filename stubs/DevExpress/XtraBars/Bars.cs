// Stand-in for DevExpress.XtraBars and DevExpress.XtraBars.Ribbon (DevExpress WinForms): bar items shown as WinForms
// tool-strip items. A RibbonControl is a strip of page tabs (with the application menu, page-header and quick-access
// items) above a tool strip with the selected page's groups; the status bar is a StatusStrip; popup menus are context
// menus. Clicking an item raises ItemClick with the item; Caption, Enabled, Visibility and Checked are kept in sync.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }

    public class ItemClickEventArgs : EventArgs
    {
        /// <summary>
        /// Both arguments are dropped, unlike the DevExpress ItemClickEventArgs, which exposes them
        /// as Item and Link; handlers here get no way to tell which item was clicked from the args.
        /// </summary>
        internal ItemClickEventArgs(BarItem item, BarItemLink link) { }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemImageOptions
    {
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public int DisabledImageIndex { get; set; } = -1;
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
    }

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    public class BarItem : Component, ISupportInitialize
    {
        private string caption = string.Empty;
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private string hint;
        internal event EventHandler Changed;

        public int Id { get; set; }
        public string Name { get; set; }
        public Guid CategoryGuid { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get => caption;
            set { caption = value ?? string.Empty; OnChanged(); }
        }

        public bool Enabled
        {
            get => enabled;
            set { enabled = value; OnChanged(); }
        }

        public BarItemVisibility Visibility
        {
            get => visibility;
            set { visibility = value; OnChanged(); }
        }

        public string Hint
        {
            get => hint;
            set { hint = value; OnChanged(); }
        }

        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        internal virtual void OnItemClick(BarItemLink link) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));

        /// <summary>Creates the tool-strip item that shows this bar item (kept in sync with it).</summary>
        internal virtual ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += (s, e) => OnItemClick(link);
            return item;
        }

        internal virtual void UpdateToolStripItem(ToolStripItem item)
        {
            // a hosted editor keeps its own text
            if (!(item is ToolStripControlHost))
                item.Text = string.IsNullOrEmpty(Caption) && !(this is BarStaticItem) ? Name : Caption;
            item.Enabled = Enabled;
            item.Visible = Visibility != BarItemVisibility.Never && Visibility != BarItemVisibility.OnlyInCustomizing;
            item.ToolTipText = Hint;
            if (Alignment == BarItemLinkAlignment.Right)
                item.Alignment = ToolStripItemAlignment.Right;
        }

        internal ToolStripItem Bind(BarItemLink link, bool inMenu)
        {
            ToolStripItem item = CreateToolStripItem(link, inMenu);
            UpdateToolStripItem(item);
            EventHandler handler = null;
            handler = (s, e) =>
            {
                if (item.IsDisposed)
                    Changed -= handler;
                else
                    UpdateToolStripItem(item);
            };
            Changed += handler;
            return item;
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarStaticItem : BarItem
    {
        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            var label = new ToolStripLabel();
            label.Click += (s, e) => OnItemClick(link);
            return label;
        }
    }

    public class BarCheckItem : BarItem, IBindableComponent
    {
        private bool isChecked;
        private ControlBindingsCollection dataBindings;
        private BindingContext bindingContext;

        public event ItemClickEventHandler CheckedChanged;
        public event EventHandler BindableCheckedChanged;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                OnChanged();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
                BindableCheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [Bindable(true)]
        public bool BindableChecked
        {
            get => Checked;
            set => Checked = value;
        }

        internal override void OnItemClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnItemClick(link);
        }

        internal override void UpdateToolStripItem(ToolStripItem item)
        {
            base.UpdateToolStripItem(item);
            if (item is ToolStripMenuItem menuItem)
                menuItem.Checked = Checked;
            else if (item is ToolStripButton button)
                button.Checked = Checked;
        }

        public ControlBindingsCollection DataBindings => dataBindings ?? (dataBindings = new ControlBindingsCollection(this));

        public BindingContext BindingContext
        {
            get => bindingContext ?? (bindingContext = new BindingContext());
            set => bindingContext = value;
        }
    }

    public class BarToggleSwitchItem : BarCheckItem { }

    public class BarSubItem : BarItem
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            item.DropDownOpening += (s, e) =>
            {
                item.DropDownItems.Clear();
                ItemLinks.AddTo(item.DropDownItems, true);
            };
            item.DropDownItems.Add(new ToolStripMenuItem("…"));
            return item;
        }
    }

    public class BarEditItem : BarItem
    {
        private object editValue;
        public RepositoryItem Edit { get; set; }
        /// <summary>
        /// Private and fixed at 100 in this stub; the DevExpress BarEditItem has a public, settable
        /// EditWidth.
        /// </summary>
        private int EditWidth { get; set; } = 100;
        /// <summary>
        /// Private in this stub, so nothing outside can subscribe to it; the DevExpress BarEditItem
        /// exposes EditValueChanged as a public event.
        /// </summary>
        private event EventHandler EditValueChanged;

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                OnChanged();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            if (Edit is RepositoryItemProgressBar)
                return new ToolStripProgressBar();
            XtraEditors.BaseEdit editor = (Edit ?? new RepositoryItemTextEdit()).CreateEditor();
            editor.Width = EditWidth;
            editor.EditValue = EditValue;
            editor.EditValueChanged += (s, e) => EditValue = editor.EditValue;
            return new ToolStripControlHost(editor);
        }

        internal override void UpdateToolStripItem(ToolStripItem item)
        {
            base.UpdateToolStripItem(item);
            if (item is ToolStripProgressBar bar)
            {
                int value = EditValue == null ? 0 : Convert.ToInt32(EditValue);
                bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
                bar.Text = string.Empty;
            }
            else if (item is ToolStripControlHost host && host.Control is XtraEditors.BaseEdit editor)
            {
                // (not host.Text: a host's text is its editor's, and would clear the value)
                editor.EditValue = EditValue;
            }
        }
    }

    public class RibbonGalleryBarItem : BarItem { }

    public class RibbonExpandCollapseItem : BarItem
    {
        internal RibbonExpandCollapseItem() { Visibility = BarItemVisibility.Never; }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        internal BarItem Item { get; }
        internal bool BeginGroup { get; set; }
        internal bool Visible { get; set; } = true;
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();
        internal event EventHandler Changed;

        internal int Count => links.Count;

        public BarItemLink Add(BarItem item) => Add(item, false);

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            links.Add(link);
            Changed?.Invoke(this, EventArgs.Empty);
            return link;
        }

        internal void Clear()
        {
            links.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal void AddTo(ToolStripItemCollection target, bool inMenu)
        {
            foreach (BarItemLink link in links)
            {
                if (!link.Visible)
                    continue;
                if (link.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                target.Add(link.Item.Bind(link, inMenu));
            }
        }

        public IEnumerator<BarItemLink> GetEnumerator() => links.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => links.GetEnumerator();
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        internal BarItem Item { get; }
        internal bool BeginGroup { get; }
    }

    public class LinksInfo
    {
        private readonly BarItemLinkCollection links;
        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos)
                links.Add(info.Item, info.BeginGroup);
        }
    }

    public class BarManagerItems : List<BarItem>
    {
    }

    public class BarDockControls : List<BarDockControl>
    {
    }

    public class BarDockControl : Control
    {
        public BarDockControl() { Size = Size.Empty; }
        public BarManager Manager { get; set; }
    }

    /// <summary>
    /// Unlike the DevExpress BarManager, which shows its bars in dock controls on its Form, this
    /// one draws nothing and keeps only the items, repository items and dock controls it is given.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) { container?.Add(this); }

        public BarDockControls DockControls { get; } = new BarDockControls();
        public Control Form { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public BarManagerItems Items { get; } = new BarManagerItems();
        public int MaxItemId { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        private PopupMenu() { ItemLinks = new BarItemLinkCollection(); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }

        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }

        internal void ShowPopup(Control owner, Point location)
        {
            var strip = new ContextMenuStrip();
            ItemLinks.AddTo(strip.Items, true);
            strip.Show(owner, location);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019, Office2022, MacOffice, OfficeUniversal, TabletOffice }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    public class RibbonPageGroup : Component
    {
        private bool visible = true;
        public RibbonPageGroup() { }

        public string Name { get; set; }
        public string Text { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public DefaultBoolean CaptionButtonVisible { get; set; }
        public bool ShowCaptionButton { get; set; }
        internal event EventHandler Changed;

        public bool Visible
        {
            get => visible;
            set { visible = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
    }

    public class RibbonPage : Component
    {
        public RibbonPage() { }
        public string Name { get; set; }
        public string Text { get; set; }
        internal bool Visible { get; set; } = true;
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
    }

    public class RibbonPageCollection : List<RibbonPage>
    {
    }

    public class RibbonBarItems : List<BarItem>
    {
    }

    public class RibbonEmptyAreaImageOptions
    {
        public Padding ImagePadding { get; set; }
    }

    /// <summary>The quick-access toolbar; its layout (the captions of its items, one a line) goes to and from a stream.</summary>
    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
        internal BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public void SaveLayoutToStream(Stream stream)
        {
            var writer = new StreamWriter(stream, new UTF8Encoding(false));
            writer.WriteLine("QuickAccessToolbar");
            foreach (BarItemLink link in ItemLinks)
                writer.WriteLine(link.Item.Name);
            writer.Flush();
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            if (stream == null)
                return;
            var reader = new StreamReader(stream);
            if (reader.ReadLine() != "QuickAccessToolbar")
                return;
            var names = new List<string>();
            string line;
            while ((line = reader.ReadLine()) != null)
                names.Add(line);
            var byName = ItemLinks.ToList();
            ItemLinks.Clear();
            foreach (string name in names)
            {
                BarItemLink link = byName.FirstOrDefault(l => l.Item.Name == name);
                if (link != null)
                    ItemLinks.Add(link.Item, link.BeginGroup);
            }
        }
    }

    public class ApplicationMenu : Component, ISupportInitialize
    {
        public ApplicationMenu(IContainer container) { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }
        public DefaultBoolean ShowNavigationHeader { get; set; }
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly ToolStrip headerStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };
        private readonly ToolStrip pageStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(16, 16), LayoutStyle = ToolStripLayoutStyle.Flow };
        private RibbonPage selectedPage;
        private bool built;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Controls.Add(pageStrip);
            Controls.Add(headerStrip);
            Height = 54;
            ExpandCollapseItem = new RibbonExpandCollapseItem();
            PageHeaderItemLinks.Changed += (s, e) => Rebuild();
            Toolbar.ItemLinks.Changed += (s, e) => Rebuild();
            pageStrip.LayoutCompleted += (s, e) => FitHeight();
        }

        /// <summary>The page's groups flow onto as many rows as the width needs: the strip and the ribbon grow to hold them.</summary>
        private void FitHeight()
        {
            int bottom = pageStrip.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Bounds.Bottom + i.Margin.Bottom).DefaultIfEmpty(0).Max();
            int height = Math.Max(bottom + pageStrip.Padding.Bottom, 25);
            if (pageStrip.Height != height)
                pageStrip.Height = height;
            if (built && Height != headerStrip.Height + height)
                Height = headerStrip.Height + height;
        }

        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public RibbonBarItems Items { get; } = new RibbonBarItems();
        public RibbonExpandCollapseItem ExpandCollapseItem { get; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public BarItemLinkCollection QuickToolbarItemLinks => Toolbar.ItemLinks;
        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();
        public int OptionsMenuMinWidth { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public object ApplicationButtonDropDownControl { get; set; }
        public RibbonEmptyAreaImageOptions EmptyAreaImageOptions { get; } = new RibbonEmptyAreaImageOptions();
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public bool ShowQatLocationSelector { get; set; }
        public bool AllowCustomization { get; set; }
        public BarEditItem SearchEditItem { get; } = new BarEditItem();
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }

        private RibbonPage SelectedPage
        {
            get => selectedPage ?? Pages.FirstOrDefault(p => p.Visible);
            set { selectedPage = value; Rebuild(); }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!built)
                Rebuild();
        }

        /// <summary>Rebuilds the page tabs and the selected page's tool strip.</summary>
        private void Rebuild()
        {
            built = true;
            headerStrip.SuspendLayout();
            pageStrip.SuspendLayout();
            foreach (ToolStripItem old in headerStrip.Items.Cast<ToolStripItem>().Concat(pageStrip.Items.Cast<ToolStripItem>()).ToList())
                old.Dispose();
            headerStrip.Items.Clear();
            pageStrip.Items.Clear();

            if (ApplicationButtonDropDownControl is ApplicationMenu appMenu && ShowApplicationButton != DefaultBoolean.False)
            {
                var menuButton = new ToolStripDropDownButton("☰") { ShowDropDownArrow = false };
                menuButton.DropDownOpening += (s, e) =>
                {
                    menuButton.DropDownItems.Clear();
                    appMenu.ItemLinks.AddTo(menuButton.DropDownItems, true);
                };
                menuButton.DropDownItems.Add(new ToolStripMenuItem("…"));
                headerStrip.Items.Add(menuButton);
            }
            if (Toolbar.ItemLinks.Count > 0)
            {
                Toolbar.ItemLinks.AddTo(headerStrip.Items, false);
                headerStrip.Items.Add(new ToolStripSeparator());
            }
            RibbonPage current = SelectedPage;
            foreach (RibbonPage page in Pages.Where(p => p.Visible))
            {
                RibbonPage captured = page;
                var tab = new ToolStripButton(string.IsNullOrEmpty(page.Text) ? page.Name : page.Text) { Checked = page == current, CheckOnClick = false };
                tab.Click += (s, e) => SelectedPage = captured;
                headerStrip.Items.Add(tab);
            }
            foreach (BarItemLink link in PageHeaderItemLinks)
            {
                ToolStripItem item = link.Item.Bind(link, false);
                item.Alignment = ToolStripItemAlignment.Right;
                headerStrip.Items.Add(item);
            }
            if (current != null)
            {
                foreach (RibbonPageGroup group in current.Groups)
                {
                    if (!group.Visible)
                        continue;
                    if (pageStrip.Items.Count > 0)
                        pageStrip.Items.Add(new ToolStripSeparator());
                    group.Changed -= OnGroupChanged;
                    group.Changed += OnGroupChanged;
                    group.ItemLinks.AddTo(pageStrip.Items, false);
                }
            }
            headerStrip.ResumeLayout();
            pageStrip.ResumeLayout();
            Height = headerStrip.Height + pageStrip.Height;
        }

        private void OnGroupChanged(object sender, EventArgs e) => Rebuild();

        public void BeginInit() { }
        public void EndInit() => Rebuild();
    }

    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar()
        {
            ItemLinks.Changed += (s, e) => Rebuild();
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }

        private void Rebuild()
        {
            foreach (ToolStripItem old in Items.Cast<ToolStripItem>().ToList())
                old.Dispose();
            Items.Clear();
            var left = ItemLinks.Where(l => l.Item.Alignment != BarItemLinkAlignment.Right).ToList();
            var right = ItemLinks.Where(l => l.Item.Alignment == BarItemLinkAlignment.Right).ToList();
            foreach (BarItemLink link in left)
                Items.Add(link.Item.Bind(link, false));
            Items.Add(new ToolStripStatusLabel { Spring = true });
            foreach (BarItemLink link in right)
                Items.Add(link.Item.Bind(link, false));
        }
    }

    public class RibbonForm : Form
    {
        private RibbonControl ribbon;

        public RibbonForm() { IconOptions = new XtraEditors.FormIconOptions(this); }

        public XtraEditors.FormIconOptions IconOptions { get; }
        public RibbonStatusBar StatusBar { get; set; }

        public RibbonControl Ribbon
        {
            get => ribbon;
            set
            {
                ribbon = value;
                if (ribbon != null && ribbon.Parent == null)
                    Controls.Add(ribbon);
            }
        }
    }
}
