// Stand-in for DevExpress.XtraEditors.Repository, .Controls and .Mask (DevExpress WinForms): the editor settings
// ("repository items") and their collections, as 003 sets them. Each repository item can create the editor control it
// describes (used by the property grid, grid cells and bar edit items).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public string NullValuePrompt { get; set; }
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public bool UseReadOnlyAppearance { get; set; } = true;
        private event EventHandler EditValueChanged;

        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);

        /// <summary>Creates the editor control that these settings describe (its Properties are these settings).</summary>
        internal virtual BaseEdit CreateEditor() => new TextEdit(this as RepositoryItemTextEdit ?? new RepositoryItemTextEdit());

        /// <summary>Text shown for a value when no editor is open.</summary>
        internal virtual string GetDisplayText(object value) => value == null || value == DBNull.Value ? string.Empty : value.ToString();

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public char PasswordChar { get; set; }
        public bool UseSystemPasswordChar { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();
        public MaskSettings MaskSettings { get; } = new MaskSettings();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        private FormatInfo DisplayFormat { get; } = new FormatInfo();
        public event CancelEventHandler Validating;

        internal void RaiseValidating(object sender, CancelEventArgs e) => Validating?.Invoke(sender, e);

        internal override string GetDisplayText(object value)
        {
            if (PasswordChar != '\0' || UseSystemPasswordChar)
                return new string('*', base.GetDisplayText(value).Length);
            return DisplayFormat.Format(value);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons.Add(Buttons.DefaultButton = new EditorButton()); }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; } = TextEditStyles.Standard;
        public event ButtonPressedEventHandler ButtonClick;
        private event ButtonPressedEventHandler ButtonPressed;

        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonPressed?.Invoke(sender, e);
            ButtonClick?.Invoke(sender, e);
        }

        internal override BaseEdit CreateEditor() => new ButtonEdit(this);
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool ImmediatePopup { get; set; }
        internal override BaseEdit CreateEditor() => new ComboBoxEdit(this);
    }

    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        internal override BaseEdit CreateEditor() => new ImageComboBoxEdit(this);

        internal override string GetDisplayText(object value)
        {
            var item = Items.GetItem(value);
            return item != null ? item.ToString() : base.GetDisplayText(value);
        }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// This stub's SetFlags does nothing and the class has no item list to fill, while in
        /// DevExpress SetFlags creates one checked item for each flag value of the given
        /// enumeration.
        /// </summary>
        public void SetFlags(Type enumType) { }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; } = string.Empty;
        public string DisplayValueChecked { get; set; }
        public string DisplayValueGrayed { get; set; }
        public string DisplayValueUnchecked { get; set; }
        internal override BaseEdit CreateEditor() => new CheckEdit(this);

        internal override string GetDisplayText(object value)
        {
            if (value is bool b)
                return b ? DisplayValueChecked ?? "✔" : DisplayValueUnchecked ?? string.Empty;
            return DisplayValueGrayed ?? string.Empty;
        }
    }

    public class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
    {
        public string OnText { get; set; } = "On";
        public string OffText { get; set; } = "Off";
        internal override BaseEdit CreateEditor() => new ToggleSwitch(this);
        internal override string GetDisplayText(object value) => value is bool b && b ? OnText : OffText;
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public int LinesCount { get; set; }
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        internal override BaseEdit CreateEditor() => new MemoEdit(this);
    }

    public class RepositoryItemMemoExEdit : RepositoryItemButtonEdit
    {
        internal override BaseEdit CreateEditor() => new MemoExEdit(this);
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public BorderStyles BorderStyle { get; set; }
        internal override BaseEdit CreateEditor() => new HyperLinkEdit(this);
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        internal override BaseEdit CreateEditor() => new DateEdit(this);
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        internal override BaseEdit CreateEditor() => new TimeEdit(this);

        internal override string GetDisplayText(object value)
        {
            if (value is DateTime d)
                return d.ToString("T");
            if (value is TimeSpan t)
                return t.ToString();
            return base.GetDisplayText(value);
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal Increment { get; set; } = 1;
        public decimal MaxValue { get; set; }
        public decimal MinValue { get; set; }
        public bool IsFloatValue { get; set; } = true;
        internal override BaseEdit CreateEditor() => new SpinEdit(this);
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = string.Empty;
        public string ValueMember { get; set; } = string.Empty;
        public string NullText { get; set; } = string.Empty;
        public event EventHandler Popup;
        public event CancelEventHandler QueryPopUp;

        internal bool RaiseQueryPopUp(object sender)
        {
            var e = new CancelEventArgs();
            QueryPopUp?.Invoke(sender, e);
            if (!e.Cancel)
                Popup?.Invoke(sender, EventArgs.Empty);
            return !e.Cancel;
        }

        /// <summary>The rows of the data source (a BindingSource, an IListSource or any enumerable).</summary>
        internal IList GetRows()
        {
            object source = DataSource;
            if (source is IListSource listSource)
                return listSource.GetList();
            if (source is IList list)
                return list;
            if (source is IEnumerable enumerable)
                return enumerable.Cast<object>().ToList();
            return new object[0];
        }

        internal static object GetMember(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member))
                return row;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property != null ? property.GetValue(row) : row;
        }

        internal object GetValue(object row) => GetMember(row, ValueMember);

        internal override string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value)
                return NullText ?? string.Empty;
            foreach (object row in GetRows())
            {
                if (Equals(GetValue(row), value))
                    return Convert.ToString(GetMember(row, DisplayMember));
            }
            return Convert.ToString(GetMember(value, DisplayMember));
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        internal override BaseEdit CreateEditor() => new LookUpEdit(this);
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public XtraGrid.Views.Grid.GridView PopupView { get; set; }
        internal override BaseEdit CreateEditor() => new GridLookUpEdit(this);
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        internal override BaseEdit CreateEditor() => new ProgressBarControl(this);
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        internal override BaseEdit CreateEditor() => new MarqueeProgressBarControl(this);
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Delete, OK, Plus, Minus, Redo, Undo, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, DropDown, Search, Clear, Separator }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public class EditorButtonImageOptions
    {
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        /// <summary>
        /// Only kind, caption, width, enabled and visible are kept here; the image options,
        /// shortcut, appearances, tool tip, tag, super tip and anchor are dropped, whereas
        /// DevExpress stores them on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed,
            SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
            : this(kind)
        {
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
        }

        public ButtonPredefines Kind { get; set; }
        internal string Caption { get; set; } = string.Empty;
        internal int Width { get; set; } = -1;
        internal bool Enabled { get; set; } = true;
        internal bool Visible { get; set; } = true;
        public int Index => Collection?.IndexOf(this) ?? -1;
        internal EditorButtonCollection Collection { get; set; }

        /// <summary>What the button shows: its caption, or a sign for its kind.</summary>
        internal string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption))
                    return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo:
                    case ButtonPredefines.DropDown:
                    case ButtonPredefines.Down: return "▾";
                    case ButtonPredefines.Delete:
                    case ButtonPredefines.Close:
                    case ButtonPredefines.Clear: return "✕";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "−";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Search: return "🔍";
                    case ButtonPredefines.Up: return "▴";
                    case ButtonPredefines.Right: return "▸";
                    case ButtonPredefines.Left: return "◂";
                    default: return "…";
                }
            }
        }
    }

    public class EditorButtonCollection : DXCollection<EditorButton>
    {
        /// <summary>The button a new editor has; the designer's list of buttons takes its place.</summary>
        internal EditorButton DefaultButton;

        public new void AddRange(IEnumerable<EditorButton> range)
        {
            if (Count == 1 && this[0] == DefaultButton)
                Remove(DefaultButton);
            base.AddRange(range);
        }

        internal override void OnAdded(EditorButton item) => item.Collection = this;
        internal override void OnRemoved(EditorButton item) => item.Collection = null;
    }

    /// <summary>A list with AddRange and a change notification, the base of the stand-in's item collections.</summary>
    public class DXCollection<T> : IList<T>, IList
    {
        private readonly List<T> items = new List<T>();
        internal event EventHandler CollectionChanged;

        internal virtual void OnAdded(T item) { }
        internal virtual void OnRemoved(T item) { }
        private void Changed() => CollectionChanged?.Invoke(this, EventArgs.Empty);

        public T this[int index]
        {
            get => items[index];
            set { OnRemoved(items[index]); items[index] = value; OnAdded(value); Changed(); }
        }
        public int Count => items.Count;
        public bool IsReadOnly => false;
        public void Add(T item) { items.Add(item); OnAdded(item); Changed(); }
        internal void AddRange(IEnumerable<T> range)
        {
            foreach (T item in range)
            {
                items.Add(item);
                OnAdded(item);
            }
            Changed();
        }
        public void Clear()
        {
            foreach (T item in items)
                OnRemoved(item);
            items.Clear();
            Changed();
        }
        public bool Contains(T item) => items.Contains(item);
        public void CopyTo(T[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        public int IndexOf(T item) => items.IndexOf(item);
        public void Insert(int index, T item) { items.Insert(index, item); OnAdded(item); Changed(); }
        public bool Remove(T item)
        {
            bool removed = items.Remove(item);
            if (removed)
            {
                OnRemoved(item);
                Changed();
            }
            return removed;
        }
        public void RemoveAt(int index) => Remove(items[index]);
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
        object IList.this[int index] { get => items[index]; set => this[index] = (T)value; }
        bool IList.IsFixedSize => false;
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => this;
        int IList.Add(object value) { Add((T)value); return items.Count - 1; }
        bool IList.Contains(object value) => value is T t && items.Contains(t);
        int IList.IndexOf(object value) => value is T t ? items.IndexOf(t) : -1;
        void IList.Insert(int index, object value) => Insert(index, (T)value);
        void IList.Remove(object value) { if (value is T t) Remove(t); }
        void ICollection.CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
    }

    public class ComboBoxItemCollection : DXCollection<object>
    {
        public void AddRange(object[] range) => base.AddRange(range);
        public void AddRange(ICollection range) => base.AddRange(range.Cast<object>());
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        internal ImageComboBoxItem(string description, object value) { Description = description; Value = value; }
        public ImageComboBoxItem(string description, object value, int imageIndex) : this(description, value) { ImageIndex = imageIndex; }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() => Description ?? Convert.ToString(Value);
    }

    public class ImageComboBoxItemCollection : DXCollection<ImageComboBoxItem>
    {
        public void Add(string description, object value, int imageIndex) => Add(new ImageComboBoxItem(description, value, imageIndex));
        public void AddRange(ImageComboBoxItem[] range) => base.AddRange(range);
        public void AddEnum<T>() => AddEnum(typeof(T));
        public void AddEnum(Type enumType)
        {
            foreach (object value in Enum.GetValues(enumType))
                Add(new ImageComboBoxItem(value.ToString(), value));
        }

        internal ImageComboBoxItem GetItem(object value) => this.FirstOrDefault(i => Equals(i.Value, value));
    }

    public class CheckedListBoxItem
    {
        internal CheckedListBoxItem(object value) { Value = value; }
        internal CheckedListBoxItem(object value, string description) : this(value) { Description = description; }

        public object Value { get; set; }
        private string Description { get; set; }
        public CheckState CheckState
        {
            get => checkState;
            set { checkState = value; CheckStateChanged?.Invoke(this, EventArgs.Empty); }
        }
        private CheckState checkState;
        internal event EventHandler CheckStateChanged;
        public override string ToString() => Description ?? Convert.ToString(Value);
    }

    public class CheckedListBoxItemCollection : DXCollection<CheckedListBoxItem>
    {
        public void Add(object value) => Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value));
        public void AddRange(object[] values) => base.AddRange(values.Select(v => v as CheckedListBoxItem ?? new CheckedListBoxItem(v)));
    }

    public class LookUpColumnInfo
    {
        /// <summary>
        /// The constructor in this stub ignores every argument and keeps nothing, unlike
        /// DevExpress, where the field name, caption, width, format, visibility, alignment and sort
        /// settings become the column's properties.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible,
            HorzAlignment alignment, Data.ColumnSortOrder sortOrder, DefaultBoolean allowSort)
        {
        }
    }

    public class LookUpColumnInfoCollection : DXCollection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] range) => base.AddRange(range);
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        internal ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        internal OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        internal object EditValue { get; set; }
        internal bool Handled { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public string EditMask { get; set; } = string.Empty;
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
    }

    public class MaskSettings
    {
        private readonly Dictionary<string, string> settings = new Dictionary<string, string>();
        /// <summary>
        /// This stub only records the name and value pair and never reads it back, so no mask is
        /// applied, whereas in DevExpress these settings configure the editor's input mask.
        /// </summary>
        public void Set(string name, string value) => settings[name] = value;
    }
}
