// Stand-in for the editors of DevExpress.XtraEditors (DevExpress WinForms): each editor is a Control that hosts a plain
// WinForms control (TextBox, ComboBox, CheckBox, ...) and exposes EditValue/Text/Properties as 003 uses them. EditValue
// can be data-bound ("EditValue" bindings are written back when the inner control is validated).
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public abstract class BaseEdit : Control, ISupportInitialize
    {
        private readonly RepositoryItem properties;
        private object editValue;
        private bool showing;

        internal BaseEdit(RepositoryItem properties)
        {
            this.properties = properties;
            Size = new Size(150, 22);
        }

        internal RepositoryItem Properties => properties;
        public object StyleController { get; set; }
        public object MenuManager { get; set; }
        internal bool ReadOnly
        {
            get => properties.ReadOnly;
            set { properties.ReadOnly = value; ApplyProperties(); }
        }

        public event EventHandler EditValueChanged;

        [Bindable(true)]
        public virtual object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                showing = true;
                try { ShowValue(value); }
                finally { showing = false; }
                OnEditValueChanged();
            }
        }

        public override string Text
        {
            get => properties.GetDisplayText(EditValue);
            set => EditValue = value;
        }

        /// <summary>Called by a subclass when the user changed the value in the hosted control.</summary>
        internal void SetValueFromControl(object value)
        {
            if (showing || Equals(editValue, value))
                return;
            editValue = value;
            OnEditValueChanged();
        }

        private void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this);
            OnTextChanged(EventArgs.Empty);
        }

        internal abstract void ShowValue(object value);
        internal virtual void ApplyProperties() { }
        internal virtual Control InnerControl => null;

        internal void Host(Control inner)
        {
            inner.Dock = DockStyle.Fill;
            Controls.Add(inner);
            // Mono gives a docked multi-line text box its single-line height when its handle is made
            inner.HandleCreated += (s, e) => BeginInvoke((Action)PerformLayout);
            inner.Validated += (s, e) => WriteBindings();
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.Enter += (s, e) => OnEnter(e);
            inner.Leave += (s, e) => OnLeave(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
        }

        /// <summary>Writes the value to the data source of each binding of this editor.</summary>
        private void WriteBindings()
        {
            foreach (Binding binding in DataBindings)
            {
                try { binding.WriteValue(); }
                catch (Exception) { }
            }
        }

        /// <summary>Clears the selection and puts the caret at the start; the value stays.</summary>
        public void Reset() => (InnerControl as TextBoxBase)?.Select(0, 0);

        public void SelectAll() => (InnerControl as TextBoxBase)?.SelectAll();

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            InnerControl?.Focus();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ApplyProperties();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ApplyProperties();
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() => ApplyProperties();
    }

    public class TextEdit : BaseEdit
    {
        internal readonly TextBox textBox = new TextBox();

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        internal TextEdit(RepositoryItemTextEdit properties) : base(properties)
        {
            Host(textBox);
            textBox.TextChanged += (s, e) => SetValueFromControl(textBox.Text);
            textBox.Validating += (s, e) => Properties.RaiseValidating(this, e);
        }

        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        internal override Control InnerControl => textBox;

        public override string Text
        {
            get => textBox.Text;
            set => EditValue = value;
        }

        internal override void ShowValue(object value)
        {
            textBox.Text = value == null || value == DBNull.Value ? string.Empty
                : Properties.EditFormat.FormatType != Utils.FormatType.None ? Properties.EditFormat.Format(value) : value.ToString();
        }

        internal override void ApplyProperties()
        {
            textBox.PasswordChar = Properties.PasswordChar;
            textBox.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
            textBox.ReadOnly = Properties.ReadOnly;
            Properties.Appearance.ApplyTo(textBox);
        }
    }

    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };

        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }

        internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
            Controls.Add(buttonPanel);
            properties.Buttons.CollectionChanged += (s, e) => ApplyProperties();
            ApplyProperties();
        }

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonClick;
        private event ButtonPressedEventHandler ButtonPressed;

        private void PerformClick(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonPressed?.Invoke(this, e);
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (buttonPanel == null)
                return;
            textBox.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
            textBox.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
            buttonPanel.Controls.Clear();
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                if (!editorButton.Visible)
                    continue;
                EditorButton captured = editorButton;
                var button = new Button
                {
                    Text = editorButton.DisplayText,
                    Enabled = editorButton.Enabled && Enabled,
                    Width = editorButton.Width > 0 ? editorButton.Width : Math.Max(24, TextRenderer.MeasureText(editorButton.DisplayText, Font).Width + 10),
                    Height = 22,
                    Margin = Padding.Empty,
                    Tag = editorButton,
                };
                button.Click += (s, e) => PerformClick(captured);
                buttonPanel.Controls.Add(button);
            }
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : this(new RepositoryItemMemoEdit()) { }

        internal MemoEdit(RepositoryItemMemoEdit properties) : base(properties)
        {
            textBox.Multiline = true;
            textBox.AcceptsReturn = true;
            Size = new Size(150, 60);
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            textBox.ScrollBars = Properties.ScrollBars;
            textBox.WordWrap = Properties.WordWrap;
        }
    }

    /// <summary>A text box whose button opens a larger multi-line editor.</summary>
    internal class MemoExEdit : ButtonEdit
    {
        internal MemoExEdit(RepositoryItemMemoExEdit properties) : base(properties)
        {
            ButtonClick += (s, e) =>
            {
                using (var form = new Form { Text = string.Empty, Size = new Size(500, 350), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
                {
                    var box = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = Text, ReadOnly = properties.ReadOnly };
                    var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                    form.Controls.Add(box);
                    form.Controls.Add(ok);
                    form.AcceptButton = null;
                    if (form.ShowDialog(FindForm()) == DialogResult.OK && !properties.ReadOnly)
                        EditValue = box.Text;
                }
            };
        }
    }

    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit() : this(new RepositoryItemHyperLinkEdit()) { }

        internal HyperLinkEdit(RepositoryItemHyperLinkEdit properties) : base(properties)
        {
            properties.Buttons.Clear();
            properties.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) { Caption = "↗" });
            textBox.ForeColor = Color.Blue;
            ButtonClick += (s, e) => ShowLink();
        }

        public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)base.Properties;
        public event OpenLinkEventHandler OpenLink;

        private void ShowLink()
        {
            var e = new OpenLinkEventArgs(EditValue);
            OpenLink?.Invoke(this, e);
            string target = Convert.ToString(e.EditValue);
            if (!e.Handled && !string.IsNullOrWhiteSpace(target))
            {
                try { Process.Start(target); }
                catch (Exception) { }
            }
        }
    }

    /// <summary>Common part of the editors that host a ComboBox.</summary>
    public abstract class ComboHostEdit : BaseEdit
    {
        internal readonly ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, IntegralHeight = false };
        internal bool filling;

        internal ComboHostEdit(RepositoryItem properties) : base(properties)
        {
            Host(comboBox);
            comboBox.SelectedIndexChanged += (s, e) =>
            {
                if (filling)
                    return;
                SetValueFromControl(ValueOfSelection());
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            };
            comboBox.DropDown += (s, e) => OnDropDown();
        }

        internal override Control InnerControl => comboBox;
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public int SelectedIndex
        {
            get => comboBox.SelectedIndex;
            set => comboBox.SelectedIndex = value;
        }

        public object SelectedItem
        {
            get => comboBox.SelectedItem;
            set => comboBox.SelectedItem = value;
        }

        internal abstract object ValueOfSelection();
        internal virtual void OnDropDown() { }

        internal void Fill(IEnumerable items)
        {
            filling = true;
            try
            {
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                foreach (object item in items)
                    comboBox.Items.Add(item);
                comboBox.EndUpdate();
                ShowValue(EditValue);
            }
            finally { filling = false; }
        }

        internal override void ApplyProperties()
        {
            comboBox.Enabled = Enabled && !Properties.ReadOnly;
            Properties.Appearance.ApplyTo(comboBox);
        }
    }

    public class ComboBoxEdit : ComboHostEdit
    {
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }

        internal ComboBoxEdit(RepositoryItemComboBox properties) : base(properties)
        {
            properties.Items.CollectionChanged += (s, e) => Fill(Properties.Items);
            comboBox.TextChanged += (s, e) =>
            {
                if (!filling && comboBox.DropDownStyle == ComboBoxStyle.DropDown && comboBox.SelectedIndex < 0)
                    SetValueFromControl(comboBox.Text);
            };
            Fill(properties.Items);
        }

        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

        public override string Text
        {
            get => comboBox.Text;
            set => EditValue = value;
        }

        internal override object ValueOfSelection() => comboBox.SelectedItem;

        internal override void ShowValue(object value)
        {
            int index = -1;
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (Equals(comboBox.Items[i], value) || (value is string s && Convert.ToString(comboBox.Items[i]) == s))
                {
                    index = i;
                    break;
                }
            }
            bool wasFilling = filling;
            filling = true;
            try
            {
                comboBox.SelectedIndex = index;
                if (index < 0 && comboBox.DropDownStyle == ComboBoxStyle.DropDown)
                    comboBox.Text = Convert.ToString(value);
            }
            finally { filling = wasFilling; }
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            ComboBoxStyle style = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (comboBox.DropDownStyle != style)
            {
                comboBox.DropDownStyle = style;
                ShowValue(EditValue);
            }
            comboBox.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
        }
    }

    public class ImageComboBoxEdit : ComboHostEdit
    {
        public ImageComboBoxEdit() : this(new RepositoryItemImageComboBox()) { }

        internal ImageComboBoxEdit(RepositoryItemImageComboBox properties) : base(properties)
        {
            properties.Items.CollectionChanged += (s, e) => Fill(Properties.Items);
            Fill(properties.Items);
        }

        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
        public new ImageComboBoxItem SelectedItem
        {
            get => comboBox.SelectedItem as ImageComboBoxItem;
            set => comboBox.SelectedItem = value;
        }

        internal override object ValueOfSelection() => (comboBox.SelectedItem as ImageComboBoxItem)?.Value;

        internal override void ShowValue(object value)
        {
            bool wasFilling = filling;
            filling = true;
            try { comboBox.SelectedItem = Properties.Items.GetItem(value); }
            finally { filling = wasFilling; }
        }
    }

    public abstract class LookUpEditBase : ComboHostEdit
    {
        internal LookUpEditBase(RepositoryItemLookUpEditBase properties) : base(properties)
        {
            comboBox.Format += (s, e) => e.Value = Convert.ToString(RepositoryItemLookUpEditBase.GetMember(e.ListItem, Properties.DisplayMember));
        }

        internal new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;

        internal override object ValueOfSelection() => comboBox.SelectedItem == null ? null : Properties.GetValue(comboBox.SelectedItem);

        internal override void OnDropDown()
        {
            if (Properties.RaiseQueryPopUp(this))
                Fill(Properties.GetRows());
        }

        internal override void ShowValue(object value)
        {
            bool wasFilling = filling;
            filling = true;
            try
            {
                IList rows = Properties.GetRows();
                if (comboBox.Items.Count != rows.Count)
                {
                    comboBox.Items.Clear();
                    foreach (object row in rows)
                        comboBox.Items.Add(row);
                }
                int index = -1;
                for (int i = 0; i < comboBox.Items.Count; i++)
                {
                    if (Equals(Properties.GetValue(comboBox.Items[i]), value))
                    {
                        index = i;
                        break;
                    }
                }
                if (index < 0 && value != null && value != DBNull.Value)
                {
                    comboBox.Items.Add(value);
                    index = comboBox.Items.Count - 1;
                }
                comboBox.SelectedIndex = index;
            }
            finally { filling = wasFilling; }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowValue(EditValue);
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        public LookUpEdit() : this(new RepositoryItemLookUpEdit()) { }
        internal LookUpEdit(RepositoryItemLookUpEdit properties) : base(properties) { }
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
    }

    public class GridLookUpEdit : LookUpEditBase
    {
        public GridLookUpEdit() : this(new RepositoryItemGridLookUpEdit()) { }
        internal GridLookUpEdit(RepositoryItemGridLookUpEdit properties) : base(properties) { }
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
    }

    public class CheckEdit : BaseEdit
    {
        internal readonly CheckBox checkBox = new CheckBox { AutoSize = false };

        public CheckEdit() : this(new RepositoryItemCheckEdit()) { }

        internal CheckEdit(RepositoryItemCheckEdit properties) : base(properties)
        {
            Host(checkBox);
            base.EditValue = false;
            checkBox.CheckedChanged += (s, e) =>
            {
                SetValueFromControl(checkBox.Checked);
                OnCheckedChanged(EventArgs.Empty);
            };
        }

        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        internal override Control InnerControl => checkBox;
        public event EventHandler CheckedChanged;

        internal virtual void OnCheckedChanged(EventArgs e) => CheckedChanged?.Invoke(this, e);

        [Bindable(true)]
        public bool Checked
        {
            get => checkBox.Checked;
            set => EditValue = value;
        }

        public override object EditValue
        {
            get => base.EditValue;
            set => base.EditValue = value is bool ? value : value == null || value == DBNull.Value ? (object)false : Convert.ToBoolean(value);
        }

        public override string Text
        {
            get => Properties.Caption;
            set { Properties.Caption = value; ApplyProperties(); }
        }

        internal override void ShowValue(object value)
        {
            bool newValue = value is bool b && b;
            if (checkBox.Checked != newValue)
            {
                checkBox.Checked = newValue;
                OnCheckedChanged(EventArgs.Empty);
            }
        }

        internal override void ApplyProperties()
        {
            checkBox.Text = Properties.Caption;
            checkBox.Enabled = Enabled && !Properties.ReadOnly;
            Properties.Appearance.ApplyTo(checkBox);
        }
    }

    public class ToggleSwitch : CheckEdit
    {
        public ToggleSwitch() : this(new RepositoryItemToggleSwitch()) { }
        /// <summary>
        /// The switch is drawn as a push-button-style check box whose caption changes between
        /// OnText and OffText. DevExpress ToggleSwitch draws a sliding switch.
        /// </summary>
        internal ToggleSwitch(RepositoryItemToggleSwitch properties) : base(properties) { checkBox.Appearance = Appearance.Button; }
        public new RepositoryItemToggleSwitch Properties => (RepositoryItemToggleSwitch)base.Properties;

        internal override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            checkBox.Text = Checked ? Properties.OnText : Properties.OffText;
        }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            checkBox.Text = Checked ? Properties.OnText : Properties.OffText;
        }
    }

    public class SpinEdit : BaseEdit
    {
        private readonly NumericUpDown upDown = new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue };

        public SpinEdit() : this(new RepositoryItemSpinEdit()) { }

        internal SpinEdit(RepositoryItemSpinEdit properties) : base(properties)
        {
            Host(upDown);
            base.EditValue = 0m;
            upDown.ValueChanged += (s, e) => SetValueFromControl(upDown.Value);
        }

        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        internal override Control InnerControl => upDown;

        public decimal Value
        {
            get => upDown.Value;
            set => EditValue = value;
        }

        internal override void ShowValue(object value)
        {
            decimal number = value == null || value == DBNull.Value ? 0m : Convert.ToDecimal(value);
            upDown.Value = Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, number));
        }

        internal override void ApplyProperties()
        {
            if (Properties.MaxValue > Properties.MinValue)
            {
                upDown.Minimum = Properties.MinValue;
                upDown.Maximum = Properties.MaxValue;
            }
            upDown.Increment = Properties.Increment;
            // The number of decimals shown is fixed at two for float values and zero otherwise.
            // DevExpress SpinEdit takes its display from the editor's format and mask settings
            // instead.
            upDown.DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
            upDown.ReadOnly = Properties.ReadOnly;
        }
    }

    internal class DateEdit : BaseEdit
    {
        /// <summary>
        /// The editor is a plain DateTimePicker in short-date format. Unchecking its box gives a
        /// null EditValue. DevExpress DateEdit instead opens a calendar drop-down and follows its
        /// own display format and mask.
        /// </summary>
        internal readonly DateTimePicker picker = new DateTimePicker { ShowCheckBox = true, Format = DateTimePickerFormat.Short };

        internal DateEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
            Host(picker);
            picker.ValueChanged += (s, e) => SetValueFromControl(picker.Checked ? (object)picker.Value : null);
        }

        internal override Control InnerControl => picker;

        internal override void ShowValue(object value)
        {
            if (value is DateTime d && d >= picker.MinDate && d <= picker.MaxDate)
            {
                picker.Value = d;
                picker.Checked = true;
            }
            else
                picker.Checked = false;
        }

        internal override void ApplyProperties() => picker.Enabled = Enabled && !Properties.ReadOnly;
    }

    internal class TimeEdit : DateEdit
    {
        internal TimeEdit(RepositoryItemTimeEdit properties) : base(properties)
        {
            picker.Format = DateTimePickerFormat.Time;
            picker.ShowUpDown = true;
        }
    }

    public class ProgressBarControl : BaseEdit
    {
        internal readonly ProgressBar bar = new ProgressBar();

        internal ProgressBarControl(RepositoryItem properties) : base(properties) { Host(bar); }

        internal override void ShowValue(object value)
        {
            int number = value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, number));
        }
    }

    public class MarqueeProgressBarControl : ProgressBarControl
    {
        public MarqueeProgressBarControl() : this(new RepositoryItemMarqueeProgressBar()) { }
        internal MarqueeProgressBarControl(RepositoryItemMarqueeProgressBar properties) : base(properties) { bar.Style = ProgressBarStyle.Marquee; }
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;
        internal override void ShowValue(object value) { }
    }

    public class CheckedListBoxControl : Control, ISupportInitialize
    {
        private readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private bool filling;
        private object dataSource;

        public CheckedListBoxControl()
        {
            Controls.Add(list);
            Items.CollectionChanged += (s, e) => Fill();
            list.ItemCheck += (s, e) =>
            {
                if (!filling && e.Index >= 0 && e.Index < Items.Count)
                {
                    filling = true;
                    try { Items[e.Index].CheckState = e.NewValue; }
                    finally { filling = false; }
                }
            };
        }

        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public IEnumerable CheckedItems => Items.Where(i => i.CheckState == CheckState.Checked).ToList();
        public object StyleController { get; set; }
        public bool CheckOnClick { get => list.CheckOnClick; set => list.CheckOnClick = value; }
        public bool MultiColumn { get => list.MultiColumn; set => list.MultiColumn = value; }
        /// <summary>
        /// Both multi-selection modes become SelectionMode.One, because the hosted WinForms
        /// CheckedListBox does not accept them. DevExpress CheckedListBoxControl does allow
        /// selecting several items.
        /// </summary>
        public SelectionMode SelectionMode { get => list.SelectionMode; set => list.SelectionMode = value == SelectionMode.None ? SelectionMode.None : SelectionMode.One; }
        /// <summary>
        /// DisplayMember is private here and never set, so items made from a DataSource get a null
        /// description. In DevExpress, DisplayMember is public and names the field to show.
        /// </summary>
        private string DisplayMember { get; set; }

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                Items.Clear();
                IEnumerable rows = value is IListSource source ? source.GetList() : value as IEnumerable;
                if (rows != null)
                    Items.AddRange(rows.Cast<object>().Select(r => new CheckedListBoxItem(r, string.IsNullOrEmpty(DisplayMember) ? null
                        : Convert.ToString(Repository.RepositoryItemLookUpEditBase.GetMember(r, DisplayMember)))).ToArray());
            }
        }

        private void Fill()
        {
            filling = true;
            try
            {
                list.BeginUpdate();
                list.Items.Clear();
                foreach (CheckedListBoxItem item in Items)
                {
                    CheckedListBoxItem captured = item;
                    int index = list.Items.Add(item, item.CheckState);
                    item.CheckStateChanged -= OnItemCheckStateChanged;
                    item.CheckStateChanged += OnItemCheckStateChanged;
                }
                list.EndUpdate();
            }
            finally { filling = false; }
        }

        private void OnItemCheckStateChanged(object sender, EventArgs e)
        {
            if (filling)
                return;
            int index = Items.IndexOf((CheckedListBoxItem)sender);
            if (index >= 0 && index < list.Items.Count)
            {
                filling = true;
                try { list.SetItemCheckState(index, ((CheckedListBoxItem)sender).CheckState); }
                finally { filling = false; }
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// An empty control in this stub. It has no items, EditValue or selection, unlike the
    /// DevExpress RadioGroup, which shows a set of radio buttons bound to an EditValue.
    /// </summary>
    public class RadioGroup : Control { }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum DropDownArrowStyle { Default, Show, SplitButton, Hide }
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }
    public enum FormatCondition { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    public class FormatConditionRuleValue
    {
        public FormatCondition Condition { get; set; }
    }

    public class LabelControl : Label
    {
        private string rawText = string.Empty;
        private bool allowHtmlString;
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl() { AutoSize = true; }

        public Utils.AppearanceObject Appearance { get; } = new Utils.AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public object StyleController { get; set; }

        public bool AllowHtmlString
        {
            get => allowHtmlString;
            set { allowHtmlString = value; Text = rawText; }
        }

        public new LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set
            {
                autoSizeMode = value;
                AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical;
            }
        }

        public override string Text
        {
            get => rawText;
            set
            {
                rawText = value ?? string.Empty;
                // With AllowHtmlString on, tags are only stripped and the plain text is shown.
                // DevExpress LabelControl instead renders its supported formatting tags (bold,
                // color and so on).
                base.Text = allowHtmlString ? System.Text.RegularExpressions.Regex.Replace(rawText, "<[^>]*>", string.Empty) : rawText;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Appearance.ApplyTo(this);
        }
    }

    public class SimpleButtonImageOptions
    {
        public int ImageIndex { get; set; } = -1;
        public object ImageList { get; set; }
        public ImageLocation Location { get; set; }
        public Size SvgImageSize { get; set; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
        internal Image Image { get; set; }
    }

    public class SimpleButton : Button
    {
        private static readonly ToolTip fullText = new ToolTip();

        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public Utils.AppearanceObject Appearance { get; } = new Utils.AppearanceObject();
        public object StyleController { get; set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Appearance.ApplyTo(this);
            if (ImageOptions.Image != null)
                Image = ImageOptions.Image;
        }

        /// <summary>Icon buttons have no icons here: their text, cut to the button's width, shows whole as a tool tip.</summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            fullText.SetToolTip(this, TextRenderer.MeasureText(Text, Font).Width > Width - 8 ? Text : null);
        }
    }

    public class DropDownButton : SimpleButton
    {
        private int lastMouseX;
        public object DropDownControl { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public object MenuManager { get; set; }

        public DropDownButton() { TextAlign = ContentAlignment.MiddleLeft; }

        public override string Text
        {
            get => base.Text;
            set => base.Text = value;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            lastMouseX = mevent.X;
            base.OnMouseDown(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            var menu = DropDownControl as XtraBars.PopupMenu;
            // A click in the rightmost 20 pixels counts as a click on the arrow and opens the
            // PopupMenu. The drop-down opens only when DropDownControl is a PopupMenu; any other
            // control set there gets a normal Click.
            if (menu != null && lastMouseX > Width - 20)
                menu.ShowPopup(this, new Point(0, Height));
            else
                base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (DropDownControl != null)
                TextRenderer.DrawText(pevent.Graphics, "▾", Font, new Rectangle(Width - 18, 0, 16, Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        // Mono leaves docked children unplaced when the group was hidden while its form laid out
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
                PerformLayout();
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XtraUserControl : UserControl { }

    public class FormIconOptions
    {
        private readonly Form form;
        internal FormIconOptions(Form form) { this.form = form; }
        public bool ShowIcon { get => form.ShowIcon; set => form.ShowIcon = value; }
        public Icon Icon { get => form.Icon; set => form.Icon = value; }
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); }
        public FormIconOptions IconOptions { get; }
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Each overload shows the standard WinForms MessageBox. DevExpress XtraMessageBox shows
        /// its own skinned dialog.
        /// </summary>
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    }

    public class XtraOpenFileDialog : Component
    {
        public string FileName { get; set; } = string.Empty;
        public string Filter { get; set; } = string.Empty;
        /// <summary>
        /// FilterIndex, DefaultExt, CheckFileExists, Multiselect and RestoreDirectory are private
        /// in this stub, so callers cannot change them, and ShowDialog(owner) cannot be called from
        /// outside. DevExpress exposes these as public members, as it does in XtraSaveFileDialog
        /// and XtraFolderBrowserDialog.
        /// </summary>
        private int FilterIndex { get; set; } = 1;
        public string Title { get; set; } = string.Empty;
        public string InitialDirectory { get; set; } = string.Empty;
        private string DefaultExt { get; set; } = string.Empty;
        private bool CheckFileExists { get; set; } = true;
        private bool Multiselect { get; set; }
        private bool RestoreDirectory { get; set; }

        public DialogResult ShowDialog() => ShowDialog(null);

        private DialogResult ShowDialog(IWin32Window owner)
        {
            using (var dialog = new OpenFileDialog { FileName = FileName, Filter = Filter, FilterIndex = FilterIndex, Title = Title, InitialDirectory = InitialDirectory, DefaultExt = DefaultExt, CheckFileExists = CheckFileExists, Multiselect = Multiselect, RestoreDirectory = RestoreDirectory })
            {
                DialogResult result = owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    FileName = dialog.FileName;
                    FilterIndex = dialog.FilterIndex;
                }
                return result;
            }
        }
    }

    public class XtraSaveFileDialog : Component
    {
        public string FileName { get; set; } = string.Empty;
        public string Filter { get; set; } = string.Empty;
        private int FilterIndex { get; set; } = 1;
        private string Title { get; set; } = string.Empty;
        private string InitialDirectory { get; set; } = string.Empty;
        private string DefaultExt { get; set; } = string.Empty;
        private bool OverwritePrompt { get; set; } = true;
        private bool RestoreDirectory { get; set; }

        public DialogResult ShowDialog() => ShowDialog(null);

        private DialogResult ShowDialog(IWin32Window owner)
        {
            using (var dialog = new SaveFileDialog { FileName = FileName, Filter = Filter, FilterIndex = FilterIndex, Title = Title, InitialDirectory = InitialDirectory, DefaultExt = DefaultExt, OverwritePrompt = OverwritePrompt, RestoreDirectory = RestoreDirectory })
            {
                DialogResult result = owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    FileName = dialog.FileName;
                    FilterIndex = dialog.FilterIndex;
                }
                return result;
            }
        }
    }

    public class XtraFolderBrowserDialog : Component
    {
        public string SelectedPath { get; set; } = string.Empty;
        private string Description { get; set; } = string.Empty;
        private string Title { get; set; } = string.Empty;
        private bool ShowNewFolderButton { get; set; } = true;

        public DialogResult ShowDialog() => ShowDialog(null);

        private DialogResult ShowDialog(IWin32Window owner)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = SelectedPath, Description = string.IsNullOrEmpty(Description) ? Title : Description, ShowNewFolderButton = ShowNewFolderButton })
            {
                DialogResult result = owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
                if (result == DialogResult.OK)
                    SelectedPath = dialog.SelectedPath;
                return result;
            }
        }
    }

    public class NavigatorButton
    {
        public bool Visible { get; set; } = true;
        public string Hint { get; set; }
    }

    public class NavigatorButtonsBase
    {
        public NavigatorButton First { get; } = new NavigatorButton();
        public NavigatorButton PrevPage { get; } = new NavigatorButton();
        public NavigatorButton Prev { get; } = new NavigatorButton();
        public NavigatorButton Next { get; } = new NavigatorButton();
        public NavigatorButton NextPage { get; } = new NavigatorButton();
        public NavigatorButton Last { get; } = new NavigatorButton();
        public NavigatorButton Append { get; } = new NavigatorButton();
    }

    public class DataNavigatorButtons : NavigatorButtonsBase { }
    public class ControlNavigatorButtons : NavigatorButtonsBase { }

    /// <summary>Navigation buttons over a BindingSource (first, previous, next, last).</summary>
    public class DataNavigator : Control, ISupportInitialize
    {
        private readonly BindingNavigator navigator = new BindingNavigator(true) { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };

        public DataNavigator()
        {
            Controls.Add(navigator);
            Size = new Size(240, 24);
        }

        /// <summary>
        /// The Visible and Hint settings of these buttons are never read. The BindingNavigator
        /// always shows its standard items, whereas DevExpress DataNavigator hides or relabels its
        /// buttons from them.
        /// </summary>
        public DataNavigatorButtons Buttons { get; } = new DataNavigatorButtons();
        public object StyleController { get; set; }

        public object DataSource
        {
            get => navigator.BindingSource;
            // Only a BindingSource is accepted. Any other data source, such as a DataTable, sets a
            // null BindingSource and leaves the navigator unbound, while DevExpress DataNavigator
            // accepts any list data source.
            set => navigator.BindingSource = value as BindingSource;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
