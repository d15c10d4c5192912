// Stand-in for DevExpress.XtraVerticalGrid (DevExpress WinForms): PropertyGridControl shows SelectedObject's properties
// as rows (category rows with child rows, editor rows and multi-editor rows bound by FieldName), each with a caption and
// an editor made from its RowEdit, a DefaultEditors entry or the property's type. Edits are written back to the object
// (typed text when the editor is left, unless its Validating handlers refuse it) and raise CellValueChanging/CellValueChanged with the row; focusing an editor raises FocusedRowChanged. VGridControl
// shows the records of a DataTable or list side by side, one row per field.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>
    /// PropertyGridControl and VGridControl share VGridControlBase, which turns the row tree into
    /// Label and BaseEdit child controls on a scrolling panel. It rebuilds them through BeginInvoke
    /// once the handle exists, whenever a row, caption, size or data source changes. The subclasses
    /// supply the record count and read and write cells through PropertyDescriptors: the property
    /// grid resolves dotted field names against SelectedObject, and the vertical grid indexes an
    /// IList or IListSource. Editors come from RowEdit, DefaultEditors or the property type.
    /// Non-text editors write at once, while text editors write when left or on Enter. A failed
    /// write shows a message box and reloads every value.
    /// </summary>
    public enum PropertySort { NoSort, Alphabetical, Categorized }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowOnlyInEditor }

    /// <summary>
    /// In this stub, Alphabetical does not reorder anything: rows keep descriptor order inside
    /// their categories. DevExpress orders rows by name in that mode.
    /// </summary>
    public class PGridOptionsBehavior { public PropertySort PropertySort { get; set; } = PropertySort.Categorized; public bool Editable { get; set; } = true; }
    public class VGridOptionsBehavior { public bool Editable { get; set; } = true; }

    /// <summary>
    /// FixedLineWidth, AllowReadOnlyRowAppearance and MinRowAutoHeight are stored but never read
    /// here, while DevExpress uses them when drawing rows.
    /// </summary>
    public class VGridOptionsView
    {
        public int FixedLineWidth { get; set; }
        public DefaultBoolean AllowReadOnlyRowAppearance { get; set; }
        public int MinRowAutoHeight { get; set; }
        public bool ShowRootCategories { get; set; } = true;
    }

    public class PGridOptionsView : VGridOptionsView { }

    public class PropertyDescriptionControlAppearances
    {
        public AppearanceObject Description { get; } = new AppearanceObject();
    }

    /// <summary>Shows the caption and the description of the property grid's focused row.</summary>
    public class PropertyDescriptionControl : Label
    {
        private PropertyGridControl grid;

        public PropertyDescriptionControl() { AutoSize = false; }

        public object StyleController { get; set; }
        public PropertyDescriptionControlAppearances Appearance { get; } = new PropertyDescriptionControlAppearances();

        public PropertyGridControl PropertyGrid
        {
            get => grid;
            set
            {
                if (grid != null)
                    grid.FocusedRowChanged -= OnFocusedRowChanged;
                grid = value;
                if (grid != null)
                    grid.FocusedRowChanged += OnFocusedRowChanged;
            }
        }

        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e) => Refresh();

        public override void Refresh()
        {
            BaseRow row = grid?.FocusedRow;
            string description = row == null ? null : grid.GetDescription(row);
            Text = row == null ? string.Empty : string.IsNullOrEmpty(description) ? row.Properties.Caption : row.Properties.Caption + Environment.NewLine + description;
            base.Refresh();
        }
    }

    public abstract class VGridControlBase : UserControl, ISupportInitialize
    {
        private readonly Panel panel = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.Window };
        private readonly Dictionary<RowProperties, List<BaseEdit>> editors = new Dictionary<RowProperties, List<BaseEdit>>();
        private bool loading, rebuildPending;
        private BaseRow focusedRow;

        protected VGridControlBase()
        {
            Rows = new VGridRows(this, null);
            Controls.Add(panel);
            panel.Resize += (s, e) => RequestRebuild();
        }

        public VGridRows Rows { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public DefaultEditorCollection DefaultEditors { get; } = new DefaultEditorCollection();
        /// <summary>
        /// Rules added here are kept but never applied to any cell in this stub, unlike DevExpress,
        /// which changes the appearance of cells that match a rule.
        /// </summary>
        public StyleFormatConditions.VGridFormatRuleCollection FormatRules { get; } = new StyleFormatConditions.VGridFormatRuleCollection();
        public object MenuManager { get; set; }
        public int RecordWidth { get; set; } = 100;
        /// <summary>
        /// This stub uses RowHeaderWidth and RecordWidth only as a ratio, whereas DevExpress takes
        /// them as pixel widths. For example, a usable width of 400 with both at 100 gives a
        /// caption column of 400*100/200 = 200 pixels.
        /// </summary>
        public int RowHeaderWidth { get; set; } = 100;
        public int BandsInterval { get; set; }
        /// <summary>
        /// ShowButtonMode, BandsInterval and MenuManager are never read by this stub, while
        /// DevExpress uses them for editor buttons, band spacing and context menus.
        /// </summary>
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public bool AutoGenerateRows { get; set; } = true;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RecordObjectEventHandler RecordUpdated;

        public BaseRow FocusedRow
        {
            get => focusedRow;
            set
            {
                if (focusedRow == value)
                    return;
                BaseRow old = focusedRow;
                focusedRow = value;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(value, old));
            }
        }

        protected abstract int RecordCount { get; }
        protected abstract object GetCellValue(RowProperties properties, int record);
        protected abstract void SetCellValue(RowProperties properties, int record, object value);
        protected abstract PropertyDescriptor GetDescriptor(RowProperties properties);
        internal virtual string GetDescription(BaseRow row) => GetDescriptor(row.Properties)?.Description;

        internal object GetValue(RowProperties properties) => RecordCount > 0 ? GetCellValue(properties, 0) : null;

        internal void RequestRebuild()
        {
            if (rebuildPending)
                return;
            rebuildPending = true;
            if (IsHandleCreated)
                BeginInvoke((MethodInvoker)Rebuild);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            rebuildPending = true;
            Rebuild();
        }

        /// <summary>Creates the row lines (caption and editors) for the visible rows.</summary>
        public void Rebuild()
        {
            rebuildPending = false;
            if (IsDisposed)
                return;
            CloseEditor();
            panel.SuspendLayout();
            foreach (Control old in panel.Controls.Cast<Control>().ToList())
                old.Dispose();
            panel.Controls.Clear();
            editors.Clear();
            int y = 0;
            int width = Math.Max(100, panel.ClientSize.Width - SystemInformation.VerticalScrollBarWidth);
            int captionWidth = Math.Max(60, width * RowHeaderWidth / Math.Max(1, RowHeaderWidth + RecordWidth));
            foreach (BaseRow row in Rows)
                y = AddRow(row, 0, y, width, captionWidth, true);
            panel.ResumeLayout();
        }

        private int AddRow(BaseRow row, int level, int y, int width, int captionWidth, bool enabled)
        {
            if (!row.Visible)
                return y;
            enabled &= row.Enabled;
            int indent = level * 12;
            if (row is CategoryRow)
            {
                var header = new Label
                {
                    Text = (row.Expanded ? "▾ " : "▸ ") + row.Properties.Caption,
                    Font = new Font(Font, FontStyle.Bold),
                    BackColor = SystemColors.Control,
                    Bounds = new Rectangle(indent, y, width - indent, 22),
                    TextAlign = ContentAlignment.MiddleLeft,
                };
                header.Click += (s, e) => { row.Expanded = !row.Expanded; };
                panel.Controls.Add(header);
                y += 23;
            }
            else
            {
                var caption = new Label
                {
                    Text = row.Properties.Caption,
                    Bounds = new Rectangle(indent + 4, y, captionWidth - indent - 4, 22),
                    TextAlign = ContentAlignment.MiddleLeft,
                    AutoEllipsis = true,
                    Enabled = enabled,
                };
                caption.Click += (s, e) => FocusedRow = row;
                panel.Controls.Add(caption);
                var cells = row is MultiEditorRow multi ? multi.PropertiesCollection.Cast<RowProperties>().ToList() : new List<RowProperties> { row.Properties };
                int records = Math.Max(1, RecordCount);
                int cellWidth = (width - captionWidth) / Math.Max(1, cells.Count * records);
                int x = captionWidth;
                int height = 22;
                foreach (RowProperties properties in cells)
                {
                    var list = new List<BaseEdit>();
                    for (int record = 0; record < records; record++)
                    {
                        BaseEdit editor = CreateEditor(row, properties, record, enabled);
                        editor.Bounds = new Rectangle(x, y, cellWidth - 2, editor is MemoEdit ? 60 : 22);
                        height = Math.Max(height, editor.Height);
                        panel.Controls.Add(editor);
                        list.Add(editor);
                        x += cellWidth;
                    }
                    editors[properties] = list;
                }
                y += height + 1;
            }
            if (row.Expanded)
            {
                foreach (BaseRow child in row.ChildRows)
                    y = AddRow(child, level + 1, y, width, captionWidth, enabled);
            }
            return y;
        }

        private RepositoryItem EditorFor(RowProperties properties)
        {
            if (properties.RowEdit != null)
                return properties.RowEdit;
            PropertyDescriptor descriptor = GetDescriptor(properties);
            Type type = descriptor?.PropertyType;
            if (type == null)
                return new RepositoryItemTextEdit();
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            DefaultEditor defaultEditor = DefaultEditors.FirstOrDefault(d => d.EditingType == type || d.EditingType == plain);
            if (defaultEditor?.Edit != null)
                return defaultEditor.Edit;
            if (plain == typeof(bool))
                return new RepositoryItemCheckEdit();
            if (plain.IsEnum)
            {
                var combo = new RepositoryItemImageComboBox();
                combo.Items.AddEnum(plain);
                return combo;
            }
            if (plain == typeof(DateTime))
                return new RepositoryItemDateEdit();
            TypeConverter converter = descriptor.Converter;
            if (converter != null && converter.GetStandardValuesSupported() && converter.GetStandardValues() is ICollection values)
            {
                var combo = new RepositoryItemComboBox();
                combo.Items.AddRange(values);
                return combo;
            }
            return new RepositoryItemTextEdit();
        }

        private BaseEdit CreateEditor(BaseRow row, RowProperties properties, int record, bool enabled)
        {
            RepositoryItem item = EditorFor(properties);
            BaseEdit editor = item.CreateEditor();
            PropertyDescriptor descriptor = GetDescriptor(properties);
            bool readOnly = properties.ReadOnly || descriptor == null || descriptor.IsReadOnly || !IsEditable;
            loading = true;
            try
            {
                editor.EditValue = RecordCount > record ? GetCellValue(properties, record) : null;
            }
            catch (Exception) { }
            finally { loading = false; }
            editor.Enabled = enabled;
            if (readOnly)
                editor.ReadOnly = true;
            bool textual = editor is TextEdit && !(editor is ButtonEdit && ((ButtonEdit)editor).Properties.TextEditStyle != TextEditStyles.Standard);
            bool dirty = false;
            editor.EditValueChanged += (s, e) =>
            {
                if (loading || readOnly)
                    return;
                CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(row, record, editor.EditValue));
                if (textual)
                    dirty = true;
                else
                    Commit(row, properties, record, editor.EditValue);
            };
            Action commitText = () =>
            {
                var validating = new CancelEventArgs();
                if (dirty)
                    (editor.Properties as RepositoryItemTextEdit)?.RaiseValidating(editor, validating);
                // A value that the Validating handlers refused stays in the editor and is not written.
                if (dirty && !validating.Cancel)
                {
                    dirty = false;
                    Commit(row, properties, record, editor.EditValue);
                }
            };
            editor.Leave += (s, e) => commitText();
            editor.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) commitText(); };
            editor.Enter += (s, e) => FocusedRow = row;
            editor.Tag = commitText;
            return editor;
        }

        protected virtual bool IsEditable => true;

        private void Commit(BaseRow row, RowProperties properties, int record, object value)
        {
            try
            {
                SetCellValue(properties, record, value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                RefreshValues();
                return;
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row, record, value));
            RecordUpdated?.Invoke(this, new RecordObjectEventArgs(record, value));
        }

        /// <summary>Writes a pending text edit.</summary>
        public void CloseEditor()
        {
            foreach (BaseEdit editor in editors.Values.SelectMany(l => l))
                (editor.Tag as Action)?.Invoke();
        }

        /// <summary>
        /// This stub returns true even when a Validating handler refused the pending text and the
        /// value stayed unwritten, whereas DevExpress reports false when the value cannot be
        /// posted.
        /// </summary>
        public bool PostEditor()
        {
            CloseEditor();
            return true;
        }

        /// <summary>Reads every shown value again from the data.</summary>
        protected void RefreshValues()
        {
            loading = true;
            try
            {
                foreach (KeyValuePair<RowProperties, List<BaseEdit>> pair in editors)
                {
                    for (int record = 0; record < pair.Value.Count && record < RecordCount; record++)
                    {
                        try { pair.Value[record].EditValue = GetCellValue(pair.Key, record); }
                        catch (Exception) { }
                    }
                }
            }
            finally { loading = false; }
        }

        public override void Refresh()
        {
            RefreshValues();
            base.Refresh();
        }

        public void RefreshAllProperties()
        {
            if (IsHandleCreated)
                Rebuild();
        }

        public BaseRow GetRowByFieldName(string fieldName) => Rows.AllRows().FirstOrDefault(r => r.Properties.FieldName == fieldName);

        public virtual void BeginInit() { }
        public virtual void EndInit() => RequestRebuild();
    }

    public class PropertyGridControl : VGridControlBase
    {
        private object selectedObject;

        public PGridOptionsView OptionsView { get; } = new PGridOptionsView();
        public PGridOptionsBehavior OptionsBehavior { get; } = new PGridOptionsBehavior();
        protected override bool IsEditable => OptionsBehavior.Editable;

        public object SelectedObject
        {
            get => selectedObject;
            set
            {
                CloseEditor();
                selectedObject = value;
                if (Rows.Count == 0 && value != null && AutoGenerateRows)
                    RetrieveFields();
                RefreshAllProperties();
            }
        }

        protected override int RecordCount => selectedObject == null ? 0 : 1;

        /// <summary>Finds the property a field name designates; a dotted name walks nested objects.</summary>
        private bool Resolve(string fieldName, out object owner, out PropertyDescriptor descriptor)
        {
            owner = selectedObject;
            descriptor = null;
            if (owner == null || string.IsNullOrEmpty(fieldName))
                return false;
            string[] parts = fieldName.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                descriptor = TypeDescriptor.GetProperties(owner).Find(parts[i], true);
                if (descriptor == null)
                {
                    descriptor = TypeDescriptor.GetProperties(owner).Find(string.Join(".", parts.Skip(i)), true);
                    return descriptor != null;
                }
                if (i < parts.Length - 1)
                {
                    owner = descriptor.GetValue(owner);
                    if (owner == null)
                        return false;
                }
            }
            return true;
        }

        protected override PropertyDescriptor GetDescriptor(RowProperties properties) => Resolve(properties.FieldName, out _, out PropertyDescriptor d) ? d : null;

        protected override object GetCellValue(RowProperties properties, int record) =>
            Resolve(properties.FieldName, out object owner, out PropertyDescriptor descriptor) ? descriptor.GetValue(owner) : null;

        protected override void SetCellValue(RowProperties properties, int record, object value)
        {
            if (!Resolve(properties.FieldName, out object owner, out PropertyDescriptor descriptor) || descriptor.IsReadOnly)
                return;
            descriptor.SetValue(owner, ConvertTo(value, descriptor));
        }

        internal static object ConvertTo(object value, PropertyDescriptor descriptor)
        {
            Type type = descriptor.PropertyType;
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value == DBNull.Value || (value is string empty && empty.Length == 0 && plain != typeof(string)))
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (value is string text)
            {
                TypeConverter converter = descriptor.Converter ?? TypeDescriptor.GetConverter(plain);
                if (converter != null && converter.CanConvertFrom(typeof(string)))
                    return converter.ConvertFromString(text);
            }
            if (plain.IsEnum)
                return Enum.ToObject(plain, value);
            return Convert.ChangeType(value, plain);
        }

        /// <summary>Makes a row for every browsable property of the selected object, grouped by category.</summary>
        public void RetrieveFields()
        {
            Rows.Clear();
            if (selectedObject == null)
                return;
            var categories = new Dictionary<string, CategoryRow>();
            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(selectedObject).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable))
            {
                var row = new PGridEditorRow { Name = "row" + descriptor.Name };
                row.Properties.FieldName = descriptor.Name;
                row.Properties.Caption = descriptor.DisplayName;
                string category = descriptor.Category ?? "Misc";
                if (OptionsBehavior.PropertySort == PropertySort.NoSort && !OptionsView.ShowRootCategories)
                {
                    Rows.Add(row);
                    continue;
                }
                if (!categories.TryGetValue(category, out CategoryRow categoryRow))
                {
                    categoryRow = new CategoryRow(category);
                    categories[category] = categoryRow;
                    Rows.Add(categoryRow);
                }
                categoryRow.ChildRows.Add(row);
            }
            RefreshAllProperties();
        }
    }

    public class VGridControl : VGridControlBase
    {
        private object dataSource;

        public VGridOptionsView OptionsView { get; } = new VGridOptionsView();
        public VGridOptionsBehavior OptionsBehavior { get; } = new VGridOptionsBehavior();
        protected override bool IsEditable => OptionsBehavior.Editable;

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                if (AutoGenerateRows)
                {
                    Rows.Clear();
                    foreach (PropertyDescriptor descriptor in ListBindingHelper.GetListItemProperties(value))
                    {
                        var row = new EditorRow { Name = "row" + descriptor.Name };
                        row.Properties.FieldName = descriptor.Name;
                        row.Properties.Caption = descriptor.DisplayName;
                        Rows.Add(row);
                    }
                }
                RefreshAllProperties();
            }
        }

        private IList Records => dataSource is IListSource source ? source.GetList() : dataSource as IList ?? new object[0];
        protected override int RecordCount => Records.Count;

        protected override PropertyDescriptor GetDescriptor(RowProperties properties) =>
            ListBindingHelper.GetListItemProperties(dataSource).Find(properties.FieldName, true);

        protected override object GetCellValue(RowProperties properties, int record) => GetDescriptor(properties)?.GetValue(Records[record]);

        protected override void SetCellValue(RowProperties properties, int record, object value)
        {
            PropertyDescriptor descriptor = GetDescriptor(properties);
            if (descriptor != null && !descriptor.IsReadOnly)
                descriptor.SetValue(Records[record], PropertyGridControl.ConvertTo(value, descriptor) ?? (Records[record] is DataRowView ? DBNull.Value : null));
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        private string caption;
        internal RowProperties(BaseRow row) { Row = row; }
        internal RowProperties() { }

        public BaseRow Row { get; internal set; }
        public string FieldName { get; set; } = string.Empty;
        public RepositoryItem RowEdit { get; set; }
        public bool ReadOnly { get; set; }
        public string CustomizationCaption { get; set; }
        /// <summary>
        /// Format is never read here: shown text comes straight from the editor. DevExpress applies
        /// it to a cell's display text.
        /// </summary>
        public FormatInfo Format { get; } = new FormatInfo();

        public string Caption
        {
            get => caption ?? FieldName;
            set { caption = value; Row?.Grid?.RequestRebuild(); }
        }

        public object Value => Row?.Grid?.GetValue(this);
    }

    public class EditorRowProperties : RowProperties
    {
        internal EditorRowProperties(BaseRow row) : base(row) { }
    }

    public class CategoryRowProperties : RowProperties
    {
        internal CategoryRowProperties(BaseRow row) : base(row) { }
    }

    public class MultiEditorRowProperties : RowProperties
    {
        public MultiEditorRowProperties() { }
        public string Name { get; set; }
    }

    public class MultiEditorRowPropertiesCollection : IEnumerable<MultiEditorRowProperties>
    {
        private readonly List<MultiEditorRowProperties> list = new List<MultiEditorRowProperties>();
        private readonly MultiEditorRow row;
        internal MultiEditorRowPropertiesCollection(MultiEditorRow row) { this.row = row; }

        public int Count => list.Count;
        public MultiEditorRowProperties this[int index] => list[index];

        public void Add(MultiEditorRowProperties properties)
        {
            properties.Row = row;
            list.Add(properties);
            row.Grid?.RequestRebuild();
        }

        public void AddRange(MultiEditorRowProperties[] range)
        {
            foreach (MultiEditorRowProperties properties in range)
                Add(properties);
        }

        public IEnumerator<MultiEditorRowProperties> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public abstract class BaseRow : Component
    {
        private bool visible = true, enabled = true, expanded = true;
        private VGridControlBase grid;

        protected BaseRow() { ChildRows = new VGridRows(null, this); }

        public string Name { get; set; }
        public VGridRows ChildRows { get; }
        public abstract RowProperties Properties { get; }
        public BaseRow ParentRow { get; internal set; }
        public object Tag { get; set; }
        /// <summary>
        /// Neither appearance is applied to the labels or editors that Rebuild creates, unlike
        /// DevExpress, which styles the row header and cells with them.
        /// </summary>
        public AppearanceObjectEx AppearanceCell { get; } = new AppearanceObjectEx();
        public AppearanceObjectEx Appearance { get; } = new AppearanceObjectEx();

        public VGridControlBase Grid
        {
            get => grid ?? ParentRow?.Grid;
            internal set => grid = value;
        }

        public bool Visible
        {
            get => visible;
            set { if (visible != value) { visible = value; Grid?.RequestRebuild(); } }
        }

        public bool Enabled
        {
            get => enabled;
            set { if (enabled != value) { enabled = value; Grid?.RequestRebuild(); } }
        }

        public bool Expanded
        {
            get => expanded;
            set { if (expanded != value) { expanded = value; Grid?.RequestRebuild(); } }
        }

        public bool HasChildren => ChildRows.Count > 0;
    }

    public class EditorRow : BaseRow
    {
        private readonly EditorRowProperties properties;
        public EditorRow() { properties = new EditorRowProperties(this); }
        public EditorRow(string fieldName) : this() { properties.FieldName = fieldName; }
        public override RowProperties Properties => properties;
    }

    public class PGridEditorRow : EditorRow
    {
        public bool IsChildRowsLoaded { get; set; }
    }

    public class CategoryRow : BaseRow
    {
        private readonly CategoryRowProperties properties;
        public CategoryRow() { properties = new CategoryRowProperties(this); }
        public CategoryRow(string caption) : this() { properties.Caption = caption; }
        public override RowProperties Properties => properties;
    }

    public class MultiEditorRow : BaseRow
    {
        private readonly RowProperties empty;

        public MultiEditorRow()
        {
            PropertiesCollection = new MultiEditorRowPropertiesCollection(this);
            empty = new EditorRowProperties(this);
        }

        public MultiEditorRowPropertiesCollection PropertiesCollection { get; }
        public override RowProperties Properties => PropertiesCollection.Count > 0 ? PropertiesCollection[0] : empty;
    }

    public class VGridRows : IEnumerable<BaseRow>
    {
        private readonly List<BaseRow> list = new List<BaseRow>();
        private readonly VGridControlBase grid;
        private readonly BaseRow parent;
        internal VGridRows(VGridControlBase grid, BaseRow parent) { this.grid = grid; this.parent = parent; }

        public int Count => list.Count;
        public BaseRow this[int index] => list[index];
        public BaseRow this[string name] => AllRows().FirstOrDefault(r => r.Name == name);

        public void Add(BaseRow row)
        {
            row.ParentRow = parent;
            if (grid != null)
                row.Grid = grid;
            list.Add(row);
            (grid ?? parent?.Grid)?.RequestRebuild();
        }

        public void AddRange(BaseRow[] rows)
        {
            foreach (BaseRow row in rows)
                Add(row);
        }

        public void Remove(BaseRow row)
        {
            list.Remove(row);
            (grid ?? parent?.Grid)?.RequestRebuild();
        }

        public void Clear()
        {
            list.Clear();
            (grid ?? parent?.Grid)?.RequestRebuild();
        }

        public IEnumerable<BaseRow> AllRows()
        {
            foreach (BaseRow row in list)
            {
                yield return row;
                foreach (BaseRow child in row.ChildRows.AllRows())
                    yield return child;
            }
        }

        public IEnumerator<BaseRow> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class DefaultEditor
    {
        public DefaultEditor() { }
        public DefaultEditor(Type editingType, RepositoryItem edit) { EditingType = editingType; Edit = edit; }
        public Type EditingType { get; set; }
        public RepositoryItem Edit { get; set; }
    }

    public class DefaultEditorCollection : List<DefaultEditor>
    {
        public void AddRange(DefaultEditor[] editors) => base.AddRange(editors);
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(BaseRow row, int recordIndex, object value) { Row = row; RecordIndex = recordIndex; Value = value; }
        public BaseRow Row { get; }
        public int RecordIndex { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(BaseRow row, BaseRow oldRow) { Row = row; OldRow = oldRow; }
        public BaseRow Row { get; }
        public BaseRow OldRow { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class RecordObjectEventArgs : EventArgs
    {
        public RecordObjectEventArgs(int record, object value) { Record = record; Value = value; }
        public int Record { get; }
        public object Value { get; }
    }

    public delegate void RecordObjectEventHandler(object sender, RecordObjectEventArgs e);
}

namespace DevExpress.XtraVerticalGrid.StyleFormatConditions
{
    public class VGridFormatRule
    {
        public string Name { get; set; }
        public object Rule { get; set; }
        public BaseRow Row { get; set; }
    }

    public class VGridFormatRuleCollection : List<VGridFormatRule>
    {
    }
}
