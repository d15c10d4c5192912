// Stand-in for DevExpress.Utils, DevExpress.Data and DevExpress.LookAndFeel (DevExpress WinForms): appearance and
// option holders, enums, SVG image collections, menu items and skin calls, only as far as 003 uses them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum WordWrap { Default, NoWrap, Wrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum Locations { Default, Top, Left, Right, Bottom }
    public enum ToolTipAnchor { Default, Object, Cursor }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }

    public class AppearanceObject
    {
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public FontStyle FontStyleDelta { get; set; }

        /// <summary>Copies what the appearance sets onto a WinForms control.</summary>
        internal void ApplyTo(Control control)
        {
            if (control == null)
                return;
            if (Font != null)
                control.Font = Font;
            else if (FontStyleDelta != FontStyle.Regular)
                control.Font = new Font(control.Font, control.Font.Style | FontStyleDelta);
            if (!ForeColor.IsEmpty)
                control.ForeColor = ForeColor;
            if (!BackColor.IsEmpty && BackColor.A == 255)
                control.BackColor = BackColor;
        }
    }

    public class AppearanceObjectEx : AppearanceObject { }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class FormatInfo
    {
        public string FormatString { get; set; } = string.Empty;
        public FormatType FormatType { get; set; }

        internal string Format(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable f)
                return f.ToString(FormatString, null);
            return value.ToString();
        }
    }

    public class KeyShortcut
    {
        /// <summary>
        /// The key is ignored and not kept, unlike the DevExpress KeyShortcut, which stores the key
        /// it is given.
        /// </summary>
        public KeyShortcut(Keys key) { }
    }

    public class SuperToolTip { }

    /// <summary>Images by index; the SVG data of the designer's .resx is not available, so each image is a blank placeholder
    /// unless an SvgImage carries a bitmap.</summary>
    public class SvgImageCollection : Component, ISupportInitialize
    {
        private readonly List<KeyValuePair<string, Svg.SvgImage>> images = new List<KeyValuePair<string, Svg.SvgImage>>();

        public SvgImageCollection(IContainer container) { container?.Add(this); }

        public Size ImageSize { get; set; } = new Size(16, 16);

        public void Add(string name, Svg.SvgImage image) => images.Add(new KeyValuePair<string, Svg.SvgImage>(name, image));

        public Image GetImage(int index, Size size)
        {
            Svg.SvgImage svg = index >= 0 && index < images.Count ? images[index].Value : null;
            if (svg?.Image != null)
                return new Bitmap(svg.Image, size);
            return new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
        }

        /// <summary>An ImageList with the collection's images, for WinForms controls.</summary>
        internal ImageList ToImageList()
        {
            var list = new ImageList { ImageSize = ImageSize };
            for (int i = 0; i < images.Count; i++)
                list.Images.Add(images[i].Key ?? i.ToString(), GetImage(i, ImageSize));
            return list;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class OptionsColumnLayout
    {
        public bool StoreLayout { get; set; } = true;
    }

    public class OptionsLayoutBase { }

    public class OptionsLayoutGrid : OptionsLayoutBase
    {
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
    }
}

namespace DevExpress.Utils.Svg
{
    public class SvgImage
    {
        internal Image Image { get; set; }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        private DXMenuItem(string caption) { Caption = caption; }
        private DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }

        internal string Caption { get; set; }
        internal Image Image { get; set; }
        public object Tag { get; set; }
        public bool BeginGroup { get; set; }
        internal bool Enabled { get; set; } = true;
        internal bool Visible { get; set; } = true;
        /// <summary>
        /// Private here, so a handler can only be passed in through the constructor; the DevExpress
        /// DXMenuItem has a public Click event.
        /// </summary>
        private event EventHandler Click;

        internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class DXMenuItemCollection : IEnumerable<DXMenuItem>
    {
        private readonly List<DXMenuItem> items = new List<DXMenuItem>();
        internal int Count => items.Count;
        public void Add(DXMenuItem item) => items.Add(item);
        public IEnumerator<DXMenuItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class DXPopupMenu
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        /// <summary>Shows the items as a context menu at a point of a control.</summary>
        internal void Show(Control owner, Point location)
        {
            if (Items.Count == 0 || owner == null)
                return;
            var strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                if (!item.Visible)
                    continue;
                if (item.BeginGroup && strip.Items.Count > 0)
                    strip.Items.Add(new ToolStripSeparator());
                DXMenuItem captured = item;
                var menuItem = new ToolStripMenuItem(item.Caption, item.Image, (s, e) => captured.PerformClick()) { Enabled = item.Enabled };
                strip.Items.Add(menuItem);
            }
            strip.Show(owner, location);
        }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public bool UseDefaultLookAndFeel { get; set; } = true;

        /// <summary>Skins are not drawn by the stand-in; the name is kept.</summary>
        public void SetSkinStyle(string skinName) { }
    }

    public static class DXSkinColors
    {
        public static class ForeColors
        {
            /// <summary>
            /// A fixed colour in this stub; in DevExpress this value comes from the active skin.
            /// </summary>
            public static Color Critical => Color.Firebrick;
        }
    }
}
