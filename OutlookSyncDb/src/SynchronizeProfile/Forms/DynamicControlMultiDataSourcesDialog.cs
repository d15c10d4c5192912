/*
 * Edits a list of database connections, each under a key: the data sources of a dynamic profile
 * of kind MultiDataSource (a child profile picks its connection by key), or the program-wide
 * list that "linked DB connection" profiles refer to (Options). The list is edited in place;
 * the connection itself is chosen with PickDbConnectionDialog.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelteZa.SharedDb;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public class DynamicControlMultiDataSourcesDialog : XtraForm
    {
        /// <summary>
        /// The caller's list, edited in place: add and remove go through itemsBindingSource into
        /// it, so the caller sees the changes without a result object; for a null argument a new
        /// list is used that the caller never sees.
        /// </summary>
        private readonly List<MultiDataSourceItem> items;
        private readonly BindingSource itemsBindingSource = new BindingSource();

        private GridControl itemsGridControl;
        private GridView itemsGridView;
        private GridColumn keyValueGridColumn;
        private GridColumn connectionGridColumn;
        private SimpleButton addButton;
        private SimpleButton editConnectionButton;
        private SimpleButton removeButton;
        private SimpleButton closeButton;

        public DynamicControlMultiDataSourcesDialog(List<MultiDataSourceItem> items)
        {
            this.items = items ?? new List<MultiDataSourceItem>();
            InitializeComponent();
            itemsBindingSource.DataSource = this.items;
            itemsGridControl.DataSource = itemsBindingSource;
        }

        /// <summary>
        /// Null when no row is focused, for example in an empty grid.
        /// </summary>
        private MultiDataSourceItem focusedItem
        {
            get { return itemsGridView.GetFocusedRow() as MultiDataSourceItem; }
        }

        /// <summary>
        /// Returns true only when the user confirms the connection dialog; provider and connection
        /// string are changed only then, so Cancel leaves the item as it was.
        /// </summary>
        private static bool pickConnection(MultiDataSourceItem item)
        {
            string connectionString = null;
            try
            {
                connectionString = item.ConnectionString;
            }
            catch (Exception)
            {
                // an unreadable connection string is chosen anew
            }
            // Without a readable connection string the dialog opens for a new connection;
            // otherwise it opens on the item's current provider and string.
            var dialog = string.IsNullOrEmpty(connectionString)
                ? new PickDbConnectionDialog(true)
                : new PickDbConnectionDialog(item.DatabaseProvider, connectionString);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            item.DatabaseProvider = dialog.DbProvider;
            item.ConnectionString = dialog.ConnString;
            return true;
        }

        /// <summary>
        /// The connection is picked first, so Cancel adds nothing; the key then starts at Count + 1
        /// and counts up until unused, e.g. keys Source1 and Source3 give Count 2, Source3 is
        /// taken, so the new key is Source4.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            var item = new MultiDataSourceItem();
            if (!pickConnection(item))
            {
                return;
            }
            int number = items.Count + 1;
            while (items.Any(x => x.KeyValue == "Source" + number))
            {
                number++;
            }
            item.KeyValue = "Source" + number;
            // Added through the binding source so the grid shows the new row; setting Position
            // focuses it.
            itemsBindingSource.Add(item);
            itemsBindingSource.Position = itemsBindingSource.IndexOf(item);
        }

        private void editConnectionButton_Click(object sender, EventArgs e)
        {
            var item = focusedItem;
            if (item != null && pickConnection(item))
            {
                // Makes the grid read the row again so the Connection column shows the new display
                // text.
                itemsBindingSource.ResetItem(itemsBindingSource.IndexOf(item));
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            var item = focusedItem;
            if (item != null)
            {
                itemsBindingSource.Remove(item);
            }
        }

        /// <summary>
        /// Runs on every way of closing, the Close button and the window's close box alike, so the
        /// dialog stays open while a key is empty or used twice.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Commits a key still being typed in the grid, so the check sees it.
            itemsGridView.CloseEditor();
            // Null keys are grouped with empty ones; the first group that has an empty key or more
            // than one member stops closing, e.g. keys "A", "A" name "A" in the message.
            var duplicate = items.GroupBy(x => x.KeyValue ?? string.Empty).FirstOrDefault(x => x.Count() > 1 || x.Key.Length == 0);
            if (duplicate != null)
            {
                XtraMessageBox.Show(duplicate.Key.Length == 0
                        ? "Every data source needs a key."
                        : string.Format("The key \"{0}\" is used more than once.", duplicate.Key),
                    Properties.Resources.MsgBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            itemsGridControl = new GridControl();
            itemsGridView = new GridView();
            keyValueGridColumn = new GridColumn();
            connectionGridColumn = new GridColumn();
            addButton = new SimpleButton();
            editConnectionButton = new SimpleButton();
            removeButton = new SimpleButton();
            closeButton = new SimpleButton();
            ((ISupportInitialize)itemsGridControl).BeginInit();
            ((ISupportInitialize)itemsGridView).BeginInit();
            SuspendLayout();

            keyValueGridColumn.Caption = "Key";
            keyValueGridColumn.FieldName = nameof(MultiDataSourceItem.KeyValue);
            keyValueGridColumn.Visible = true;
            keyValueGridColumn.VisibleIndex = 0;
            keyValueGridColumn.Width = 120;
            connectionGridColumn.Caption = "Connection";
            connectionGridColumn.FieldName = nameof(MultiDataSourceItem.DatabaseConnectionDisplaytext);
            connectionGridColumn.OptionsColumn.AllowEdit = false;
            connectionGridColumn.Visible = true;
            connectionGridColumn.VisibleIndex = 1;
            connectionGridColumn.Width = 400;
            itemsGridView.Columns.AddRange(new[] { keyValueGridColumn, connectionGridColumn });
            itemsGridView.GridControl = itemsGridControl;
            itemsGridView.OptionsView.ShowGroupPanel = false;

            itemsGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            itemsGridControl.Location = new Point(12, 12);
            itemsGridControl.Size = new Size(576, 300);
            itemsGridControl.MainView = itemsGridView;

            addButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            addButton.Location = new Point(12, 322);
            addButton.Size = new Size(90, 25);
            addButton.Text = "Add ...";
            addButton.Click += addButton_Click;
            editConnectionButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            editConnectionButton.Location = new Point(108, 322);
            editConnectionButton.Size = new Size(120, 25);
            editConnectionButton.Text = "Connection ...";
            editConnectionButton.Click += editConnectionButton_Click;
            removeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            removeButton.Location = new Point(234, 322);
            removeButton.Size = new Size(90, 25);
            removeButton.Text = "Remove";
            removeButton.Click += removeButton_Click;
            closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeButton.DialogResult = DialogResult.OK;
            closeButton.Location = new Point(513, 322);
            closeButton.Size = new Size(75, 25);
            closeButton.Text = "Close";

            AcceptButton = closeButton;
            ClientSize = new Size(600, 359);
            Controls.Add(itemsGridControl);
            Controls.Add(addButton);
            Controls.Add(editConnectionButton);
            Controls.Add(removeButton);
            Controls.Add(closeButton);
            MinimizeBox = false;
            Name = "DynamicControlMultiDataSourcesDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Data sources";
            ((ISupportInitialize)itemsGridView).EndInit();
            ((ISupportInitialize)itemsGridControl).EndInit();
            ResumeLayout(false);
        }
    }
}
