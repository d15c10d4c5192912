/*
 * The duplicate search and clean-up of EWS folders: for each profile given (the profile itself or
 * the current children of a dynamic parent) EwsConnector.GetItemsToDelete lists the items that a
 * method selects (duplicates keeping the oldest or newest, duplicates not in the sync state,
 * corrupted items, the profile's items by category or by profile UID). The list shows one row per
 * group of found items; Delete moves every found item that is not the kept original to the
 * mailbox's Deleted Items.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Ews.DuplicateSearch;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public class DeleteEwsItemsDialog : XtraForm
    {
        /// <summary>
        /// One row of the result list: a group of found items of one profile.
        /// </summary>
        private class ResultRow
        {
            public ResultRow(DuplicateSearchResult result, DuplicateResultGroup group)
            {
                Result = result;
                Group = group;
            }

            [Browsable(false)]
            public DuplicateSearchResult Result { get; }

            [Browsable(false)]
            public DuplicateResultGroup Group { get; }

            [DisplayName("Profile")]
            public string ProfileName => Result.ProfileName;

            [DisplayName("Item")]
            public string Subject => Group.Subject;

            /// <summary>
            /// Items marked MustKeep are not counted. A group of three items with one kept original
            /// shows 2.
            /// </summary>
            [DisplayName("Items to delete")]
            public int Count => Group.Duplicates.Count(x => !x.MustKeep);
        }

        /// <summary>
        /// A search method with the text that its enum converter gives it.
        /// </summary>
        private class MethodItem
        {
            public MethodItem(RemoveEwsItemsMethod method)
            {
                Method = method;
            }

            public RemoveEwsItemsMethod Method { get; }

            public override string ToString()
            {
                // The combo box displays ToString, so each method appears with the text that the
                // enum's TypeConverter produces.
                return TypeDescriptor.GetConverter(typeof(RemoveEwsItemsMethod)).ConvertToString(Method);
            }
        }

        private readonly Profile[] profiles;
        /// <summary>
        /// results holds an entry for every profile searched, including profiles where nothing was
        /// found. rows holds only groups with something to delete. Both are cleared together before
        /// a search and after a delete.
        /// </summary>
        private readonly List<DuplicateSearchResult> results = new List<DuplicateSearchResult>();
        private readonly BindingList<ResultRow> rows = new BindingList<ResultRow>();

        private LabelControl profilesLabelControl;
        private LabelControl methodLabelControl;
        private ComboBoxEdit methodComboBoxEdit;
        private SimpleButton searchButton;
        private GridControl resultGridControl;
        private GridView resultGridView;
        private LabelControl summaryLabelControl;
        private SimpleButton deleteButton;
        private SimpleButton closeButton;

        public DeleteEwsItemsDialog(Profile[] profiles)
        {
            // A null array becomes empty, so a search then finds nothing.
            this.profiles = profiles ?? new Profile[0];
            InitializeComponent();
            foreach (RemoveEwsItemsMethod method in Enum.GetValues(typeof(RemoveEwsItemsMethod)))
            {
                methodComboBoxEdit.Properties.Items.Add(new MethodItem(method));
            }
            // The text editor is disabled in InitializeComponent, so only listed MethodItems can
            // be picked. The cast in searchButton_Click relies on this.
            methodComboBoxEdit.SelectedIndex = 0;
            profilesLabelControl.Text = "Profiles: " + string.Join(", ", this.profiles.Select(x => x.ProfileName));
            resultGridControl.DataSource = rows;
            updateSummary();
        }

        private void updateSummary()
        {
            // This counts the items that are not kept across all results, with a null
            // DuplicateGroups counting as 0. For example, two profiles with 2 and 1 deletable
            // items give "3 item(s) found in 2 profile(s)", and Delete is enabled.
            int count = results.Sum(x => x.DuplicateGroups?.Sum(g => g.Duplicates.Count(d => !d.MustKeep)) ?? 0);
            summaryLabelControl.Text = results.Count == 0
                ? "Choose a method and press Search."
                : string.Format("{0} item(s) found in {1} profile(s).", count, results.Count);
            deleteButton.Enabled = count > 0;
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            var method = ((MethodItem)methodComboBoxEdit.SelectedItem).Method;
            Cursor current = Cursor.Current;
            // Clearing before the search keeps rows from an earlier search from being shown or
            // deleted after a failed run.
            results.Clear();
            rows.Clear();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                foreach (Profile profile in profiles)
                {
                    var connector = new EwsConnector(profile);
                    // A null result from GetItemsToDelete is replaced by an empty list, so
                    // DuplicateGroups is not null for the loop below or for deleteButton_Click.
                    var result = new DuplicateSearchResult(profile, connector.GetItemsToDelete(method) ?? new List<DuplicateResultGroup>());
                    results.Add(result);
                    // A group in which every item must be kept gets no row.
                    foreach (var group in result.DuplicateGroups.Where(x => x.Duplicates.Any(d => !d.MustKeep)))
                    {
                        rows.Add(new ResultRow(result, group));
                    }
                }
            }
            catch (Exception ex)
            {
                // An error stops the loop. Profiles searched before it stay in results and can
                // still be deleted.
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = current;
                // Refreshing here, in finally, keeps the grid and the Delete button in line with
                // what was collected, even after an error.
                resultGridControl.RefreshDataSource();
                updateSummary();
            }
            // The hint appears only when at least one profile was searched and nothing is left to
            // delete. It is skipped when no profile was searched or the first one failed.
            if (results.Count > 0 && !deleteButton.Enabled)
            {
                XtraMessageBox.Show(Properties.Resources.NoItemsToClean, Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // The count in the question is computed the same way as in updateSummary.
            if (XtraMessageBox.Show(string.Format("Move {0} item(s) to Deleted Items?", results.Sum(x => x.DuplicateGroups.Sum(g => g.Duplicates.Count(d => !d.MustKeep)))),
                Properties.Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            Cursor current = Cursor.Current;
            int deleted = 0;
            var errors = new List<string>();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                foreach (var result in results.Where(x => x.ItemsCount > 0))
                {
                    var connector = new EwsConnector(result.Profile);
                    // Every item that is not kept is deleted, across all groups of the profile.
                    foreach (var item in result.DuplicateGroups.SelectMany(x => x.Duplicates).Where(x => !x.MustKeep))
                    {
                        try
                        {
                            // Each item is bound by its id with only the id property loaded, then
                            // moved to Deleted Items. A failure is recorded and the loop moves on
                            // to the next item.
                            Item.Bind(connector.Service, item.Id, PropertySet.IdOnly).Delete(DeleteMode.MoveToDeletedItems);
                            deleted++;
                        }
                        catch (Exception ex)
                        {
                            errors.Add(string.Format("{0}: {1}: {2}", result.ProfileName, item.Subject, ex.Message));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the per-item catch, such as creating a connector, end the run
                // for the remaining profiles.
                errors.Add(ex.Message);
            }
            finally
            {
                Cursor.Current = current;
            }

            // The results are cleared even after partial failures, so Delete stays disabled until
            // a new search.
            results.Clear();
            rows.Clear();
            resultGridControl.RefreshDataSource();
            updateSummary();
            if (errors.Count > 0)
            {
                // At most the first 20 errors are listed, after the number of items that were
                // deleted.
                XtraMessageBox.Show(string.Format("{0} item(s) deleted.\r\n{1}", deleted, string.Join("\r\n", errors.Take(20))),
                    Properties.Resources.MsgBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                XtraMessageBox.Show(Properties.Resources.ListCleaned + string.Format(" ({0} item(s) deleted.)", deleted),
                    Properties.Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void InitializeComponent()
        {
            profilesLabelControl = new LabelControl();
            methodLabelControl = new LabelControl();
            methodComboBoxEdit = new ComboBoxEdit();
            searchButton = new SimpleButton();
            resultGridControl = new GridControl();
            resultGridView = new GridView();
            summaryLabelControl = new LabelControl();
            deleteButton = new SimpleButton();
            closeButton = new SimpleButton();
            ((ISupportInitialize)resultGridControl).BeginInit();
            ((ISupportInitialize)resultGridView).BeginInit();
            SuspendLayout();

            profilesLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
            profilesLabelControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            profilesLabelControl.Location = new Point(12, 12);
            profilesLabelControl.Size = new Size(576, 18);

            methodLabelControl.Location = new Point(12, 41);
            methodLabelControl.Text = "Search for:";
            methodComboBoxEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            methodComboBoxEdit.Location = new Point(90, 38);
            methodComboBoxEdit.Size = new Size(372, 22);
            methodComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            searchButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            searchButton.Location = new Point(468, 36);
            searchButton.Size = new Size(120, 25);
            searchButton.Text = "Search";
            searchButton.Click += searchButton_Click;

            resultGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            resultGridControl.Location = new Point(12, 70);
            resultGridControl.Size = new Size(576, 280);
            resultGridControl.MainView = resultGridView;
            resultGridView.GridControl = resultGridControl;
            resultGridView.OptionsBehavior.Editable = false;
            resultGridView.OptionsView.ShowGroupPanel = false;

            summaryLabelControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            summaryLabelControl.Location = new Point(12, 366);

            deleteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            deleteButton.Location = new Point(432, 360);
            deleteButton.Size = new Size(75, 25);
            deleteButton.Text = "Delete";
            deleteButton.Click += deleteButton_Click;
            closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new Point(513, 360);
            closeButton.Size = new Size(75, 25);
            closeButton.Text = "Close";

            CancelButton = closeButton;
            ClientSize = new Size(600, 397);
            Controls.Add(profilesLabelControl);
            Controls.Add(methodLabelControl);
            Controls.Add(methodComboBoxEdit);
            Controls.Add(searchButton);
            Controls.Add(resultGridControl);
            Controls.Add(summaryLabelControl);
            Controls.Add(deleteButton);
            Controls.Add(closeButton);
            MinimizeBox = false;
            Name = "DeleteEwsItemsDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Find and delete Exchange items";
            ((ISupportInitialize)resultGridView).EndInit();
            ((ISupportInitialize)resultGridControl).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
