/*
 * Lets the user edit the category groups held in AppSettings.Default.CategoriesSyncProperties and
 * each group's categories, then write them back to the settings file. The group list drives the
 * form: selecting a group calls showCategories, which refills the name box, the grid and the
 * button states from that group's list. Each add, edit, remove or rename sets the changed flag and
 * redraws. The filling flag is raised while the code itself refills the group list or the name
 * box, so their change events don't loop back into selection handling or renaming. On closing with
 * unsaved changes the user can save, discard by reloading the settings, or stay.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using OutlookSyncDb.CategoriesSync;
using OutlookSyncDb.Common;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// Edits the category groups that profiles synchronize as Outlook colour categories: on the left
    /// the groups (their names can be changed), on the right the categories of the chosen group, added,
    /// edited and removed through AddOrEditCategoryForm. Save writes CategoriesSyncSettings.xml.
    /// </summary>
    public class CategoriesManagerForm : XtraForm
    {
        /// <summary>
        /// Renames change these groups directly, and nothing reaches the file until save runs.
        /// </summary>
        private CategoriesSyncProperties properties;
        private ListBox groupListBox;
        private TextEdit groupNameTextEdit;
        private GridControl categoriesGridControl;
        private GridView categoriesGridView;
        private SimpleButton addButton;
        private SimpleButton editButton;
        private SimpleButton deleteButton;
        private SimpleButton saveButton;
        private SimpleButton closeButton;
        /// <summary>
        /// Set by every add, edit, remove and rename and cleared only by a successful save;
        /// OnFormClosing asks the user only while it is set.
        /// </summary>
        private bool changed;
        /// <summary>
        /// True while the code itself changes the group list or the name box, so
        /// SelectedIndexChanged and the rename handler skip their work.
        /// </summary>
        private bool filling;

        public CategoriesManagerForm()
        {
            this.InitializeComponent();
            this.properties = AppSettings.Default.CategoriesSyncProperties;
            this.fillGroups(0);
        }

        private CategoryGroup selectedGroup => this.groupListBox.SelectedItem as CategoryGroup;

        /// <summary>
        /// Looked up through the selected group's Index; null when no group is selected.
        /// </summary>
        private CategoriesSyncList selectedList =>
            this.selectedGroup == null ? null : CategoriesSyncProperties.GetCategoryListFromIndex(this.selectedGroup.Index);

        /// <summary>
        /// Reloads the groups sorted by Index, then selects selectIndex clamped to the list: with 3
        /// groups, 5 selects index 2 and -1 selects 0. That selection, made after filling is
        /// cleared, raises SelectedIndexChanged and so shows the categories; with no groups nothing
        /// is selected.
        /// </summary>
        private void fillGroups(int selectIndex)
        {
            this.filling = true;
            this.groupListBox.Items.Clear();
            this.groupListBox.Items.AddRange(this.properties.CategoryGroups.OrderBy(x => x.Index).Cast<object>().ToArray());
            this.filling = false;
            if (this.groupListBox.Items.Count > 0)
            {
                this.groupListBox.SelectedIndex = Math.Max(0, Math.Min(selectIndex, this.groupListBox.Items.Count - 1));
            }
        }

        private void showCategories()
        {
            // The name box is filled under filling so the rename handler doesn't treat it as a
            // user edit.
            this.filling = true;
            this.groupNameTextEdit.Text = this.selectedGroup?.Name ?? string.Empty;
            this.filling = false;
            // The grid is bound to a ToList copy, so it is rebound after every change instead of
            // following the list.
            this.categoriesGridControl.DataSource = this.selectedList?.ToList();
            bool hasGroup = this.selectedGroup != null;
            this.addButton.Enabled = hasGroup;
            // Edit and Remove need at least one category, while Add needs only a group; Count > 0
            // is false when the list is null.
            this.editButton.Enabled = hasGroup && this.selectedList?.Count > 0;
            this.deleteButton.Enabled = this.editButton.Enabled;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            using (var form = new AddOrEditCategoryForm())
            {
                // Only OK with a category changes the list; Cancel leaves everything untouched.
                if (form.ShowDialog(this) == DialogResult.OK && form.Category != null)
                {
                    this.selectedList.AddOrModify(form.Category);
                    this.changed = true;
                    this.showCategories();
                }
            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            // Also reached by double-clicking the grid; with no focused row it does nothing.
            if (!(this.categoriesGridView.GetFocusedRow() is Category category))
            {
                return;
            }
            using (var form = new AddOrEditCategoryForm(category))
            {
                if (form.ShowDialog(this) == DialogResult.OK && form.Category != null)
                {
                    this.selectedList.AddOrModify(form.Category, category.Name);
                    this.changed = true;
                    this.showCategories();
                }
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (this.categoriesGridView.GetFocusedRow() is Category category)
            {
                this.selectedList.Remove(category);
                this.changed = true;
                this.showCategories();
            }
        }

        private void groupNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Skips changes made by the code and blank names, so a group never gets an empty name
            // here; any other keystroke renames the group at once.
            if (this.filling || this.selectedGroup == null || string.IsNullOrWhiteSpace(this.groupNameTextEdit.Text))
            {
                return;
            }
            this.selectedGroup.Name = this.groupNameTextEdit.Text;
            this.changed = true;
            int index = this.groupListBox.SelectedIndex;
            this.filling = true;
            // Putting the same object back into its slot makes the ListBox show the new name;
            // filling stops any SelectedIndexChanged this raises from refilling the name box while
            // the user types.
            this.groupListBox.Items[index] = this.selectedGroup;
            this.filling = false;
        }

        /// <summary>
        /// Writes the whole properties object to the settings file; on failure it shows the error
        /// and returns false, leaving changed set so closing still asks.
        /// </summary>
        private bool save()
        {
            try
            {
                TelteZa.Shared.Serializer.Save(this.properties, AppSettings.CategoriesSyncSettingsFilePath);
                this.changed = false;
                return true;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this.changed)
            {
                // Yes closes only if saving succeeds, No reloads the settings to drop the edits,
                // and Cancel or dismissing the box keeps the form open.
                switch (XtraMessageBox.Show("Save the changed categories?", Resources.MsgBoxQuestion, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        e.Cancel = !this.save();
                        break;
                    case DialogResult.No:
                        // back to what the file holds
                        AppSettings.Default.Reload();
                        break;
                    default:
                        e.Cancel = true;
                        break;
                }
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.groupListBox = new ListBox();
            this.groupNameTextEdit = new TextEdit();
            this.categoriesGridControl = new GridControl();
            this.categoriesGridView = new GridView();
            this.addButton = new SimpleButton();
            this.editButton = new SimpleButton();
            this.deleteButton = new SimpleButton();
            this.saveButton = new SimpleButton();
            this.closeButton = new SimpleButton();
            this.SuspendLayout();
            var groupsLabel = new LabelControl { Text = "Category groups", Location = new Point(12, 12) };
            this.groupListBox.Location = new Point(12, 32);
            this.groupListBox.Size = new Size(220, 380);
            this.groupListBox.IntegralHeight = false;
            this.groupListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupListBox.Name = "groupListBox";
            this.groupListBox.SelectedIndexChanged += (sender, e) => { if (!this.filling) this.showCategories(); };
            var nameLabel = new LabelControl { Text = "Group name", Location = new Point(250, 12) };
            this.groupNameTextEdit.Location = new Point(340, 9);
            this.groupNameTextEdit.Size = new Size(300, 22);
            this.groupNameTextEdit.Name = "groupNameTextEdit";
            this.groupNameTextEdit.EditValueChanged += this.groupNameTextEdit_EditValueChanged;
            this.categoriesGridView.OptionsBehavior.Editable = false;
            this.categoriesGridView.OptionsView.ShowGroupPanel = false;
            this.categoriesGridView.Columns.AddRange(new[]
            {
                new GridColumn { Name = "colName", FieldName = "Name", Caption = "Category", Visible = true },
                new GridColumn { Name = "colColorNumber", FieldName = "ColorNumber", Caption = "Colour", Visible = true },
                new GridColumn { Name = "colKeyboardShortcut", FieldName = "KeyboardShortcut", Caption = "Shortcut", Visible = true },
            });
            this.categoriesGridControl.MainView = this.categoriesGridView;
            this.categoriesGridControl.Location = new Point(250, 40);
            this.categoriesGridControl.Size = new Size(390, 372);
            this.categoriesGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.categoriesGridControl.Name = "categoriesGridControl";
            this.categoriesGridControl.DoubleClick += this.editButton_Click;
            SimpleButton[] sideButtons = { this.addButton, this.editButton, this.deleteButton };
            string[] sideCaptions = { "Add...", "Edit...", "Remove" };
            EventHandler[] sideHandlers = { this.addButton_Click, this.editButton_Click, this.deleteButton_Click };
            for (int i = 0; i < sideButtons.Length; i++)
            {
                sideButtons[i].Text = sideCaptions[i];
                sideButtons[i].Location = new Point(650, 40 + i * 32);
                sideButtons[i].Size = new Size(100, 26);
                sideButtons[i].Anchor = AnchorStyles.Top | AnchorStyles.Right;
                sideButtons[i].Click += sideHandlers[i];
            }
            this.saveButton.Text = "Save";
            this.saveButton.Location = new Point(544, 424);
            this.saveButton.Size = new Size(100, 26);
            this.saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.saveButton.Click += (sender, e) => this.save();
            this.closeButton.Text = "Close";
            this.closeButton.Location = new Point(650, 424);
            this.closeButton.Size = new Size(100, 26);
            this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.closeButton.Click += (sender, e) => this.Close();
            this.ClientSize = new Size(762, 462);
            this.Controls.AddRange(new Control[]
            {
                groupsLabel, this.groupListBox, nameLabel, this.groupNameTextEdit, this.categoriesGridControl,
                this.addButton, this.editButton, this.deleteButton, this.saveButton, this.closeButton,
            });
            this.Name = "CategoriesManagerForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Categories";
            this.ResumeLayout(false);
        }
    }
}
