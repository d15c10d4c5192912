// Stand-in for DevExpress.XtraGrid (DevExpress WinForms): a GridControl hosts a DataGridView that its GridView fills
// from the DataSource (DataTable, BindingSource, arrays, lists) with one column per GridColumn (FieldName, Caption,
// Visible, ColumnEdit). Rows are addressed by their index ("row handle"). Cells whose column has a ColumnEdit are edited
// in that editor (the view's ActiveEditor). The filter string understands [Field] Like 'x%' / = 'x' joined by And;
// the layout goes to and from a stream as the stand-in's own XML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// GridView turns its GridColumns into columns of the host DataGridView and tags each with its
    /// GridColumn, so handlers can find it by column index. It rebuilds those columns when a
    /// column's caption, visibility or width, the column list, the grid control or the data source
    /// changes. Editing uses either the DataGridView's own cell editing or a repository editor
    /// placed over the cell. When that editor closes, its value is written back through the row
    /// item's property descriptors. Several option classes and enums here only store values.
    /// </summary>
    public enum ColumnFilterMode { Value, DisplayText }
    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    public class StyleFormatCondition
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public GridColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public string Expression { get; set; }
    }

    public class StyleFormatConditionCollection : List<StyleFormatCondition>
    {
        public void AddRange(StyleFormatCondition[] conditions) => base.AddRange(conditions);
    }

    public class GridFormatRule
    {
        public string Name { get; set; }
        public object Rule { get; set; }
    }

    public class GridFormatRuleCollection : List<GridFormatRule>
    {
    }

    public class ViewRepositoryCollection : List<BaseView>
    {
        public void AddRange(BaseView[] views) => base.AddRange(views);
    }

    public class ControlNavigator
    {
        public ControlNavigatorButtons Buttons { get; } = new ControlNavigatorButtons();
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public AnchorStyles Anchor { get; set; }
        public ImageLayout BackgroundImageLayout { get; set; }
        public ImeMode ImeMode { get; set; }
        public Padding Margin { get; set; }
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public string ToolTip { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public string ToolTipTitle { get; set; }
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        private BaseView mainView;
        private object dataSource;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                RowHeadersWidth = 24,
                BackgroundColor = SystemColors.Window,
            };
            Controls.Add(Grid);
            Grid.KeyDown += (s, e) => OnKeyDown(e);
        }

        internal DataGridView Grid { get; }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        /// <summary>
        /// Only stored; no navigator is ever shown here, unlike DevExpress, which shows the
        /// embedded navigator when this is true.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }
        public object MenuManager { get; set; }
        public event KeyEventHandler EditorKeyDown;

        internal void RaiseEditorKeyDown(object sender, KeyEventArgs e) => EditorKeyDown?.Invoke(sender, e);

        public BaseView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                if (value != null && value.GridControl != this)
                    value.GridControl = this;
            }
        }

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                if (value is BindingSource bindingSource)
                {
                    // Ahead of the grid's own handler, which it adds when bound.
                    bindingSource.CurrencyManager.ListChanged -= keepPositionInList;
                    bindingSource.CurrencyManager.ListChanged += keepPositionInList;
                }
                Grid.DataSource = value is Type type ? new BindingSource { DataSource = type } : value;
                (mainView as GridView)?.OnDataSourceChanged();
            }
        }

        /// <summary>
        /// When a binding source gets a shorter list, Mono's grid re-reads the list position before the currency manager
        /// has moved it into the new list (and throws); a refresh of the manager moves it there first.
        /// </summary>
        private static void keepPositionInList(object sender, ListChangedEventArgs e)
        {
            var manager = (CurrencyManager)sender;
            if (e.ListChangedType != ListChangedType.ItemDeleted && manager.Count > 0 && manager.Position >= manager.Count)
                manager.Refresh();
        }

        public void RefreshDataSource()
        {
            if (dataSource is BindingSource bindingSource)
                bindingSource.ResetBindings(false);
            else if (Grid.DataSource != null && BindingContext != null)
            {
                var manager = BindingContext[Grid.DataSource] as CurrencyManager;
                manager?.Refresh();
            }
            (mainView as GridView)?.OnDataSourceChanged();
        }

        public void BeginInit() { }
        public void EndInit() => (mainView as GridView)?.BuildColumns();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool ReadOnly { get; set; }
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public bool ShowCaption { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    public class GridColumn : Component
    {
        private string caption;
        private bool visible = true;
        private int width = 75;

        public string Name { get; set; }
        public string FieldName { get; set; } = string.Empty;
        public int MinWidth { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObjectEx AppearanceCell { get; } = new AppearanceObjectEx();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public ColumnFilterMode FilterMode { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public ColumnGroupInterval GroupInterval { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        /// <summary>
        /// Only stored: column order and visibility come from the list order and Visible, unlike
        /// DevExpress, where setting VisibleIndex moves the column and -1 hides it.
        /// </summary>
        public int VisibleIndex { get; set; }
        internal GridView View { get; set; }

        public string Caption
        {
            get => caption;
            set { caption = value; View?.BuildColumns(); }
        }

        internal string GetCaption() => !string.IsNullOrEmpty(caption) ? caption : FieldName;

        public bool Visible
        {
            get => visible;
            set { visible = value; View?.BuildColumns(); }
        }

        public int Width
        {
            get => width;
            set { width = value; View?.BuildColumns(); }
        }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }

        internal int Count => columns.Count;

        public void AddRange(GridColumn[] range)
        {
            foreach (GridColumn column in range)
            {
                column.View = view;
                columns.Add(column);
            }
            view.BuildColumns();
        }

        public void Clear()
        {
            columns.Clear();
            view.BuildColumns();
        }

        public IEnumerator<GridColumn> GetEnumerator() => columns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => columns.GetEnumerator();
    }

    public class GridColumnSortInfo
    {
        /// <summary>
        /// Both arguments are dropped and no Column or SortOrder is kept, unlike DevExpress, whose
        /// sort info exposes them; entries in SortInfo never sort the rows here.
        /// </summary>
        public GridColumnSortInfo(GridColumn column, Data.ColumnSortOrder sortOrder) { }
    }

    public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
    {
        public void AddRange(GridColumnSortInfo[] infos) => base.AddRange(infos);
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowOnlyInEditor, ShowForFocusedCell }

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        public string Name { get; set; }

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                if (gridControl == value)
                    return;
                gridControl = value;
                if (value != null && value.MainView != this)
                    value.MainView = this;
                OnGridControlChanged();
            }
        }

        internal virtual void OnGridControlChanged() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Both handles are dropped, so handlers cannot read PrevFocusedRowHandle or
        /// FocusedRowHandle from the arguments as they can in DevExpress; they must ask the view
        /// for FocusedRowHandle instead.
        /// </summary>
        internal FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, RowFocus, CellFocus, RowFullFocus }

    public class GridOptionsView
    {
        /// <summary>
        /// ShowGroupPanel, ShowAutoFilterRow, EnableAppearanceEvenRow and ShowButtonMode are only
        /// stored; the view reads just RowAutoHeight, ColumnAutoWidth and ShowIndicator, so no
        /// group panel or auto filter row appears as it would in DevExpress.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        internal bool MultiSelect { get; set; }
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        internal bool ReadOnly { get; set; }
        public bool AutoExpandAllGroups { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridView : BaseView
    {
        private const int InvalidRowHandle = int.MinValue;
        private string filterString;
        private bool filterEnabled = true;
        private BaseEdit activeEditor;
        private int editorRow = -1, editorColumn = -1;
        private int lastFocusedRow = -1;
        private bool hooked;

        public GridView() { Columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        /// <summary>
        /// FormatConditions and FormatRules are kept but never applied to cells, unlike DevExpress,
        /// which paints cells that meet a condition with its appearance.
        /// </summary>
        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
        public GridFormatRuleCollection FormatRules { get; } = new GridFormatRuleCollection();
        public int DetailHeight { get; set; }
        public int FixedLineWidth { get; set; }
        public int LevelIndent { get; set; }
        public int PreviewIndent { get; set; }
        public int GroupCount { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public event KeyEventHandler KeyDown;
        public event CancelEventHandler ShowingEditor;
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        private DataGridView Grid => GridControl?.Grid;

        internal override void OnGridControlChanged()
        {
            hooked = false;
            BuildColumns();
        }

        private void Hook()
        {
            if (hooked || Grid == null)
                return;
            hooked = true;
            DataGridView grid = Grid;
            grid.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            grid.CellFormatting += OnCellFormatting;
            grid.CellBeginEdit += OnCellBeginEdit;
            grid.CellPainting += OnCellPainting;
            grid.CellMouseClick += OnCellMouseClick;
            grid.CurrentCellChanged += (s, e) =>
            {
                int row = FocusedRowHandle;
                if (row != lastFocusedRow)
                {
                    int previous = lastFocusedRow;
                    lastFocusedRow = row;
                    FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, row));
                }
            };
            grid.DataBindingComplete += (s, e) =>
            {
                ApplyFilter();
                ResizeRows();
            };
            grid.RowsAdded += (s, e) =>
            {
                if (OptionsView.RowAutoHeight)
                    for (int i = e.RowIndex; i < e.RowIndex + e.RowCount && i < grid.Rows.Count; i++)
                        grid.AutoResizeRow(i, DataGridViewAutoSizeRowMode.AllCells);
            };
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.Scroll += (s, e) => CloseEditor();
            grid.CellContentClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
                    grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
        }

        /// <summary>Rebuilds the DataGridView's columns from Columns.</summary>
        internal void BuildColumns()
        {
            DataGridView grid = Grid;
            if (grid == null)
                return;
            Hook();
            CloseEditor();
            grid.Columns.Clear();
            grid.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            grid.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            foreach (GridColumn column in Columns.Where(c => c.Visible))
            {
                DataGridViewColumn gridColumn = column.ColumnEdit is RepositoryItemCheckEdit
                    ? new DataGridViewCheckBoxColumn()
                    : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                gridColumn.Name = column.Name ?? column.FieldName;
                gridColumn.DataPropertyName = column.FieldName;
                gridColumn.HeaderText = column.GetCaption();
                gridColumn.Tag = column;
                gridColumn.Width = Math.Max(column.Width, column.MinWidth);
                gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
                gridColumn.ReadOnly = column.OptionsColumn.ReadOnly || !column.OptionsColumn.AllowEdit;
                gridColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                if (column.ColumnEdit is RepositoryItemMemoEdit)
                    gridColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                grid.Columns.Add(gridColumn);
            }
        }

        internal void OnDataSourceChanged()
        {
            if (Columns.Count == 0)
                PopulateColumns();
            else
                BuildColumns();
            ApplyFilter();
            ResizeRows();
        }

        /// <summary>Mono's grid sizes its rows to their text only when asked.</summary>
        private void ResizeRows()
        {
            if (OptionsView.RowAutoHeight)
                Grid?.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
        }

        private GridColumn ColumnAt(int index) => index >= 0 && Grid != null && index < Grid.Columns.Count ? Grid.Columns[index].Tag as GridColumn : null;

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null || e.RowIndex < 0)
                return;
            if (column.ColumnEdit != null && !(column.ColumnEdit is RepositoryItemCheckEdit))
            {
                e.Value = column.ColumnEdit.GetDisplayText(e.Value);
                e.FormattingApplied = true;
            }
            else if (column.DisplayFormat.FormatType != FormatType.None && e.Value != null)
            {
                e.Value = column.DisplayFormat.Format(e.Value);
                e.FormattingApplied = true;
            }
        }

        /// <summary>The editor of a column that shows buttons without a text box: its buttons are drawn in every cell.</summary>
        private static RepositoryItemButtonEdit ButtonsOf(GridColumn column) =>
            column?.ColumnEdit is RepositoryItemButtonEdit edit && edit.GetType() == typeof(RepositoryItemButtonEdit) && edit.TextEditStyle == XtraEditors.Controls.TextEditStyles.HideTextEditor ? edit : null;

        private static List<(XtraEditors.Controls.EditorButton Button, Rectangle Bounds)> ButtonBounds(RepositoryItemButtonEdit edit, Rectangle cell, Font font)
        {
            var result = new List<(XtraEditors.Controls.EditorButton, Rectangle)>();
            int right = cell.Right - 2;
            foreach (XtraEditors.Controls.EditorButton button in edit.Buttons.Where(b => b.Visible).Reverse())
            {
                int width = button.Width > 0 ? button.Width : Math.Max(24, TextRenderer.MeasureText(button.DisplayText, font).Width + 10);
                int height = Math.Min(cell.Height - 3, 24);
                result.Add((button, new Rectangle(right - width, cell.Top + (cell.Height - height) / 2, width, height)));
                right -= width + 1;
            }
            return result;
        }

        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            RepositoryItemButtonEdit edit = e.RowIndex >= 0 ? ButtonsOf(ColumnAt(e.ColumnIndex)) : null;
            if (edit == null)
                return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            foreach (var (button, bounds) in ButtonBounds(edit, e.CellBounds, Grid.Font))
            {
                ControlPaint.DrawButton(e.Graphics, bounds, button.Enabled ? ButtonState.Normal : ButtonState.Inactive);
                TextRenderer.DrawText(e.Graphics, button.DisplayText, Grid.Font, bounds, button.Enabled ? SystemColors.ControlText : SystemColors.GrayText);
            }
            e.Handled = true;
        }

        /// <summary>A click on a drawn button raises the editor's ButtonClick, as the editor's own button would.</summary>
        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            RepositoryItemButtonEdit edit = e.RowIndex >= 0 && e.Button == MouseButtons.Left ? ButtonsOf(ColumnAt(e.ColumnIndex)) : null;
            if (edit == null)
                return;
            Rectangle cell = Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            var point = new Point(cell.X + e.X, cell.Y + e.Y);
            var hit = ButtonBounds(edit, cell, Grid.Font).FirstOrDefault(b => b.Button.Enabled && b.Bounds.Contains(point));
            if (hit.Button != null)
                edit.RaiseButtonClick(GridControl, new XtraEditors.Controls.ButtonPressedEventArgs(hit.Button));
        }

        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            if (args.Cancel)
            {
                e.Cancel = true;
                return;
            }
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column?.ColumnEdit != null && !(column.ColumnEdit is RepositoryItemCheckEdit))
            {
                e.Cancel = true;
                OpenEditor(e.RowIndex, e.ColumnIndex, null);
            }
        }

        /// <summary>Opens the column's editor over the cell (the view's ActiveEditor).</summary>
        private void OpenEditor(int row, int columnIndex, KeyEventArgs key)
        {
            DataGridView grid = Grid;
            GridColumn column = ColumnAt(columnIndex);
            if (grid == null || column == null || row < 0)
                return;
            CloseEditor();
            BaseEdit editor = (column.ColumnEdit ?? new RepositoryItemTextEdit()).CreateEditor();
            editor.EditValue = GetRowCellValue(row, column);
            editor.Bounds = grid.GetCellDisplayRectangle(columnIndex, row, false);
            editor.KeyDown += (s, e) =>
            {
                GridControl.RaiseEditorKeyDown(this, e);
                if (e.KeyCode == Keys.Enter)
                    CloseEditor();
                else if (e.KeyCode == Keys.Escape)
                    HideEditor();
            };
            editor.Leave += (s, e) => CloseEditor();
            grid.Controls.Add(editor);
            activeEditor = editor;
            editorRow = row;
            editorColumn = columnIndex;
            editor.Focus();
            if (key != null)
                GridControl.RaiseEditorKeyDown(this, key);
        }

        public BaseEdit ActiveEditor => activeEditor;

        public void ShowEditorByKey(KeyEventArgs e)
        {
            if (Grid?.CurrentCell != null)
                OpenEditor(Grid.CurrentCell.RowIndex, Grid.CurrentCell.ColumnIndex, e);
        }

        /// <summary>Writes the active editor's value to the row and closes it.</summary>
        public void CloseEditor()
        {
            BaseEdit editor = activeEditor;
            if (editor == null)
            {
                if (Grid != null && Grid.IsCurrentCellInEditMode)
                    Grid.EndEdit();
                return;
            }
            activeEditor = null;
            GridColumn column = ColumnAt(editorColumn);
            if (column != null && editorRow >= 0)
                SetRowCellValue(editorRow, column, editor.EditValue);
            editor.Parent?.Controls.Remove(editor);
            editor.Dispose();
            Grid?.InvalidateRow(Math.Max(0, editorRow));
        }

        private void HideEditor()
        {
            if (activeEditor == null)
                return;
            BaseEdit editor = activeEditor;
            activeEditor = null;
            editor.Parent?.Controls.Remove(editor);
            editor.Dispose();
        }

        private object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null)
                return null;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(column.FieldName, true);
            return property?.GetValue(row);
        }

        private void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null)
                return;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(column.FieldName, true);
            if (property == null || property.IsReadOnly)
                return;
            try
            {
                if (value != null && value != DBNull.Value && !property.PropertyType.IsInstanceOfType(value))
                {
                    Type target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    TypeConverter converter = TypeDescriptor.GetConverter(target);
                    value = value is string s && converter.CanConvertFrom(typeof(string)) ? converter.ConvertFromString(s) : Convert.ChangeType(value, target);
                }
                if (value == DBNull.Value && !(row is DataRowView))
                    value = null;
                property.SetValue(row, value ?? (row is DataRowView ? DBNull.Value : null));
            }
            catch (Exception) { }
            RefreshRow(rowHandle);
        }

        public object GetRow(int rowHandle)
        {
            DataGridView grid = Grid;
            if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
                return null;
            return grid.Rows[rowHandle].DataBoundItem;
        }

        public object GetFocusedRow() => GetRow(FocusedRowHandle);

        public int FocusedRowHandle
        {
            get => Grid?.CurrentCell?.RowIndex ?? Grid?.CurrentRow?.Index ?? InvalidRowHandle;
            set
            {
                DataGridView grid = Grid;
                if (grid == null || value < 0 || value >= grid.Rows.Count)
                    return;
                int column = grid.CurrentCell?.ColumnIndex ?? grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible)?.Index ?? -1;
                if (column >= 0)
                    grid.CurrentCell = grid.Rows[value].Cells[column];
            }
        }

        public GridColumn FocusedColumn
        {
            get => ColumnAt(Grid?.CurrentCell?.ColumnIndex ?? -1);
            set
            {
                DataGridView grid = Grid;
                DataGridViewColumn gridColumn = grid?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == value);
                if (gridColumn != null && grid.CurrentCell != null)
                    grid.CurrentCell = grid.Rows[grid.CurrentCell.RowIndex].Cells[gridColumn.Index];
            }
        }

        public int[] GetSelectedRows()
        {
            DataGridView grid = Grid;
            if (grid == null)
                return new int[0];
            var rows = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).ToList();
            rows.AddRange(grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex));
            if (rows.Count == 0 && grid.CurrentCell != null)
                rows.Add(grid.CurrentCell.RowIndex);
            return rows.Where(r => r >= 0).Distinct().OrderBy(r => r).ToArray();
        }

        public void DeleteSelectedRows()
        {
            CloseEditor();
            DataGridView grid = Grid;
            if (grid == null)
                return;
            var items = GetSelectedRows().Select(GetRow).Where(r => r != null).ToList();
            object source = grid.DataSource;
            IList list = source is IListSource listSource ? listSource.GetList() : source as IList;
            foreach (object item in items)
            {
                if (item is DataRowView rowView)
                    rowView.Delete();
                else if (list != null && !list.IsFixedSize && !list.IsReadOnly)
                    list.Remove(item);
            }
            RefreshData();
        }

        public void RefreshRow(int rowHandle)
        {
            DataGridView grid = Grid;
            if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
                return;
            if (grid.DataSource is BindingSource bindingSource && rowHandle < bindingSource.Count)
                bindingSource.ResetItem(rowHandle);
            grid.InvalidateRow(rowHandle);
        }

        private void RefreshData() => GridControl?.RefreshDataSource();

        /// <summary>Makes one column for each property of the data source's items.</summary>
        public void PopulateColumns()
        {
            DataGridView grid = Grid;
            object source = grid?.DataSource;
            var added = new List<GridColumn>();
            if (source != null)
            {
                foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(source))
                {
                    if (property.PropertyType != typeof(string) && typeof(IList).IsAssignableFrom(property.PropertyType))
                        continue;
                    added.Add(new GridColumn { FieldName = property.Name, Name = "col" + property.Name, Caption = property.DisplayName });
                }
            }
            foreach (GridColumn column in Columns.ToList())
                column.View = null;
            Columns.Clear();
            Columns.AddRange(added.ToArray());
        }

        public string ActiveFilterString
        {
            get => filterString ?? string.Empty;
            set { filterString = value; filterEnabled = !string.IsNullOrEmpty(value); ApplyFilter(); }
        }

        public bool ActiveFilterEnabled
        {
            get => filterEnabled;
            set { filterEnabled = value; ApplyFilter(); }
        }

        /// <summary>Hides the rows that do not match the filter string.</summary>
        private void ApplyFilter()
        {
            DataGridView grid = Grid;
            if (grid == null || grid.Rows.Count == 0)
                return;
            var conditions = new List<Func<object, bool>>();
            if (filterEnabled && !string.IsNullOrWhiteSpace(filterString))
            {
                // Only [Field] Like, = or <> against a quoted value, joined by And, is understood;
                // any other part, such as one joined by Or, is skipped and so matches every row,
                // whereas DevExpress parses its full criteria language. Values are compared as
                // text, so [Qty] = '5' matches an int 5 but [Qty] = '5.0' does not.
                foreach (string part in Regex.Split(filterString, @"\s+And\s+", RegexOptions.IgnoreCase))
                {
                    Match match = Regex.Match(part.Trim().Trim('(', ')'), @"^\[(?<f>[^\]]+)\]\s*(?<op>Like|=|<>)\s*'(?<v>(?:[^']|'')*)'$", RegexOptions.IgnoreCase);
                    if (!match.Success)
                        continue;
                    string field = match.Groups["f"].Value, op = match.Groups["op"].Value.ToLowerInvariant();
                    string value = match.Groups["v"].Value.Replace("''", "'");
                    Regex like = new Regex("^" + Regex.Escape(value).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    conditions.Add(row =>
                    {
                        PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(field, true);
                        string text = Convert.ToString(property?.GetValue(row));
                        return op == "like" ? like.IsMatch(text) : op == "=" ? text == value : text != value;
                    });
                }
            }
            CurrencyManager manager = grid.BindingContext != null && grid.DataSource != null ? grid.BindingContext[grid.DataSource, grid.DataMember] as CurrencyManager : null;
            var show = grid.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem == null || conditions.All(c => c(r.DataBoundItem))).ToList();
            int firstShown = show.IndexOf(true);
            if (manager != null && firstShown >= 0 && manager.Position >= 0 && manager.Position < show.Count && !show[manager.Position])
                manager.Position = firstShown;
            for (int i = 0; i < show.Count; i++)
            {
                // the row at the currency manager's position cannot be hidden; it stays when nothing matches
                try { grid.Rows[i].Visible = show[i]; }
                catch (InvalidOperationException) { }
            }
        }

        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options)
        {
            DataGridView grid = Grid;
            var root = new XElement("GridLayout", new XAttribute("Filter", filterString ?? string.Empty));
            foreach (GridColumn column in Columns)
            {
                DataGridViewColumn gridColumn = grid?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
                root.Add(new XElement("Column",
                    new XAttribute("Name", column.Name ?? string.Empty),
                    new XAttribute("FieldName", column.FieldName ?? string.Empty),
                    new XAttribute("Visible", column.Visible),
                    new XAttribute("Width", gridColumn?.Width ?? column.Width),
                    new XAttribute("Index", gridColumn?.DisplayIndex ?? -1)));
            }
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
            if (root.Name != "GridLayout")
                return;
            var order = new Dictionary<GridColumn, int>();
            foreach (XElement element in root.Elements("Column"))
            {
                GridColumn column = Columns.FirstOrDefault(c => c.Name == (string)element.Attribute("Name") && c.FieldName == (string)element.Attribute("FieldName"));
                if (column == null)
                    continue;
                column.Visible = (bool)element.Attribute("Visible");
                column.Width = (int)element.Attribute("Width");
                order[column] = (int)element.Attribute("Index");
            }
            BuildColumns();
            DataGridView grid = Grid;
            if (grid != null)
            {
                foreach (DataGridViewColumn gridColumn in grid.Columns)
                {
                    if (gridColumn.Tag is GridColumn column && order.TryGetValue(column, out int index) && index >= 0 && index < grid.Columns.Count)
                        gridColumn.DisplayIndex = index;
                }
            }
            string filter = (string)root.Attribute("Filter");
            ActiveFilterString = string.IsNullOrEmpty(filter) ? null : filter;
        }
    }
}
