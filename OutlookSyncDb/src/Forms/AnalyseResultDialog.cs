/*
 * Shows the outcome of an Analyzer run in two panes. The constructor turns each of the analyzer's
 * fourteen result lists into a captioned KindEntry of ResultRows, in a fixed order, and fills the
 * left list box with them. Selecting an entry binds its rows to the grid on the right, and the
 * values button is enabled only when that entry has rows. The button, or a double click on the
 * grid, opens ItemPairDialog for the focused row, passing the same analyzer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using OutlookSyncDb.Log;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeAnalysis;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// The differences that an analysis found: on the left the kinds (new, changed, deleted items and
    /// occurrences, for the database and for Outlook) with their counts, on the right the items of the
    /// chosen kind. "Show values" (or a double click) opens the item pair with its values on both sides.
    /// </summary>
    public class AnalyseResultDialog : XtraForm
    {
        /// <summary>
        /// Kept so it can be handed to ItemPairDialog together with each item.
        /// </summary>
        private readonly Analyzer analyzer;
        /// <summary>
        /// Holds one entry per add call, in the order the constructor adds them, and serves as the
        /// item source of the list box.
        /// </summary>
        private readonly List<KindEntry> kinds = new List<KindEntry>();
        private ListBox kindListBox;
        private GridControl itemsGridControl;
        private GridView itemsGridView;
        private SimpleButton showValuesButton;
        private SimpleButton closeButton;
        private PanelControl bottomPanel;
        private SplitContainer splitContainer;

        /// <summary>One row of the item grid.</summary>
        public class ResultRow
        {
            public ResultRow(DisplayAnalyseItem item)
            {
                Item = item;
            }

            public DisplayAnalyseItem Item { get; }

            public string OutlookId
            {
                // Any exception from reading ExchangeId becomes null, so the cell shows empty and
                // the rest of the grid still binds.
                get { try { return Item.ExchangeId; } catch (Exception) { return null; } }
            }

            public string DatabaseKey
            {
                get { try { return Item.DbPrimaryKey; } catch (Exception) { return null; } }
            }
        }

        private class KindEntry
        {
            public string Caption;
            public List<ResultRow> Rows;
            /// <summary>
            /// This is the text the list box shows, for example "New items for Outlook (3)".
            /// </summary>
            public override string ToString() => $"{Caption} ({Rows.Count})";
        }

        public AnalyseResultDialog(Analyzer analyzer)
        {
            this.analyzer = analyzer ?? throw new ArgumentNullException(nameof(analyzer));
            this.InitializeComponent();
            // If AnalyseProfile is null, the ?. leaves the title as "Analysis result - ".
            this.Text = $"Analysis result - {analyzer.AnalyseProfile?.ProfileName}";

            // Each list is wrapped with the display type of its kind, while the deleted-occurrence
            // and reset lists below use the constructor without a type. If a list is null, the ?.
            // gives null and add turns it into an empty entry, so the kind still shows with a
            // count of 0.
            this.add("New items for the database", analyzer.NewItemsForDbList?.Select(x => new DisplayAnalyseItem(x, DisplayItemType.NewForDb)));
            this.add("Changed items for the database", analyzer.ChangesForDbList?.Select(x => new DisplayAnalyseItem(x, DisplayItemType.ChangeForDb)));
            this.add("Items to delete in the database", analyzer.DeletionsForDbList?.Select(x => new DisplayAnalyseItem(x, DisplayItemType.DeleteForDb)));
            this.add("Deletions in the database suppressed", analyzer.SuppressedDeletionsForDbList?.Select(x => new DisplayAnalyseItem(x, DisplayItemType.DeleteForDb)));
            this.add("New items for Outlook", analyzer.NewItemsForOutlookList?.Select(x => new DisplayAnalyseItem(x, DisplayItemType.NewForOutlook)));
            this.add("Changed items for Outlook", analyzer.ChangesForOutlookList?.Select(x => new DisplayAnalyseItem(x, DisplayItemType.ChangeForOutlook)));
            this.add("Items to delete in Outlook", analyzer.DeletionsForOutlookList?.Select(x => new DisplayAnalyseItem(x, DisplayItemType.DeleteForOutlook)));
            this.add("New changed occurrences for the database", analyzer.NewModifiedOccurrencesForDb?.Select(x => new DisplayAnalyseItem(x, DisplayItemType.NewModifiedOccurrenceForDb)));
            this.add("Changed occurrences for the database", analyzer.ChangedModifiedOccurrencesForDb?.Select(x => new DisplayAnalyseItem(x, DisplayItemType.ChangedModifiedOccurrenceForDb)));
            this.add("New deleted occurrences for the database", analyzer.NewDeletedOccurrencesForDb?.Select(x => new DisplayAnalyseItem(x)));
            this.add("Occurrences to delete in the database", analyzer.DeletedOccurrencesForDb?.Select(x => new DisplayAnalyseItem(x)));
            this.add("Changed occurrences for Outlook", analyzer.ModifiedOccurrencesForOutlook?.Select(x => new DisplayAnalyseItem(x, DisplayItemType.ModifiedOccurrenceForOutlook)));
            this.add("Occurrences to delete in Outlook", analyzer.NewDeletedOccurrencesForOutlook?.Select(x => new DisplayAnalyseItem(x, DisplayItemType.DeletedOccurrenceForOutlook)));
            this.add("Recurrences to reset in Outlook", analyzer.ToResetRecurrencesForOutlook?.Select(x => new DisplayAnalyseItem(x)));

            // Filling the items does not change the selection; the selection set below raises
            // SelectedIndexChanged, and that first fills the grid.
            this.kindListBox.Items.AddRange(this.kinds.ToArray());
            // The first kind with rows is preferred; if every kind is empty, the first kind is
            // selected so the grid still gets an empty source.
            var first = this.kinds.FirstOrDefault(x => x.Rows.Count > 0) ?? this.kinds.FirstOrDefault();
            if (first != null)
            {
                this.kindListBox.SelectedItem = first;
            }
        }

        private void add(string caption, IEnumerable<DisplayAnalyseItem> items)
        {
            // ToList runs the lazy Select at once, so each count and its rows are fixed when the
            // dialog opens, and the grid rebinds the same ResultRow objects on every selection.
            this.kinds.Add(new KindEntry { Caption = caption, Rows = (items ?? Enumerable.Empty<DisplayAnalyseItem>()).Select(x => new ResultRow(x)).ToList() });
        }

        private void kindListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var kind = this.kindListBox.SelectedItem as KindEntry;
            // When the selection is cleared, an empty list is bound instead of null.
            this.itemsGridControl.DataSource = kind?.Rows ?? new List<ResultRow>();
            this.showValuesButton.Enabled = kind != null && kind.Rows.Count > 0;
        }

        private void showValues()
        {
            // Nothing happens when no row is focused, for example after a double click on an empty
            // grid.
            if (this.itemsGridView.GetFocusedRow() is ResultRow row)
            {
                try
                {
                    using (var dialog = new ItemPairDialog(row.Item, this.analyzer))
                    {
                        dialog.ShowDialog(this);
                    }
                }
                catch (Exception ex)
                {
                    // An error while opening or showing the pair dialog appears as a message box
                    // and does not reach the caller.
                    XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// The grid columns bind by FieldName to the ResultRow properties OutlookId and
        /// DatabaseKey. The Fill split container is added before the Bottom panel, so the panel
        /// docks first and the split container fills only the space above it.
        /// </summary>
        private void InitializeComponent()
        {
            this.kindListBox = new ListBox();
            this.itemsGridControl = new GridControl();
            this.itemsGridView = new GridView();
            this.showValuesButton = new SimpleButton();
            this.closeButton = new SimpleButton();
            this.bottomPanel = new PanelControl();
            this.splitContainer = new SplitContainer();
            this.SuspendLayout();
            this.kindListBox.Dock = DockStyle.Fill;
            this.kindListBox.IntegralHeight = false;
            this.kindListBox.Name = "kindListBox";
            this.kindListBox.SelectedIndexChanged += this.kindListBox_SelectedIndexChanged;
            this.itemsGridView.OptionsBehavior.Editable = false;
            this.itemsGridView.OptionsView.ShowGroupPanel = false;
            this.itemsGridView.Columns.AddRange(new[]
            {
                new GridColumn { Name = "colOutlookId", FieldName = "OutlookId", Caption = "Outlook item", Visible = true, Width = 380 },
                new GridColumn { Name = "colDatabaseKey", FieldName = "DatabaseKey", Caption = "Database key", Visible = true, Width = 160 },
            });
            this.itemsGridControl.MainView = this.itemsGridView;
            this.itemsGridControl.Dock = DockStyle.Fill;
            this.itemsGridControl.Name = "itemsGridControl";
            this.itemsGridControl.DoubleClick += (sender, e) => this.showValues();
            this.splitContainer.Dock = DockStyle.Fill;
            // sized before the splitter and the buttons are placed: they keep their distances from a 880 x 500 form
            this.splitContainer.Size = new Size(880, 460);
            this.splitContainer.FixedPanel = FixedPanel.Panel1;
            this.splitContainer.Panel1.Controls.Add(this.kindListBox);
            this.splitContainer.Panel2.Controls.Add(this.itemsGridControl);
            this.splitContainer.SplitterDistance = 280;
            this.showValuesButton.Location = new Point(8, 6);
            this.showValuesButton.Size = new Size(120, 26);
            this.showValuesButton.Name = "showValuesButton";
            this.showValuesButton.Text = "Show values...";
            this.showValuesButton.Click += (sender, e) => this.showValues();
            this.closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new Point(772, 6);
            this.closeButton.Size = new Size(100, 26);
            this.closeButton.Name = "closeButton";
            this.closeButton.Text = "Close";
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Size = new Size(880, 40);
            this.bottomPanel.Controls.Add(this.showValuesButton);
            this.bottomPanel.Controls.Add(this.closeButton);
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(880, 500);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.bottomPanel);
            this.Name = "AnalyseResultDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
