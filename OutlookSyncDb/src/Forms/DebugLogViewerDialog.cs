/*
 * Reads a debug log, a serialized list of DebugItem, and shows it in two grids: the items above
 * and the field hashes of the focused item below. Choosing a file in the combo box runs loadFile,
 * which calls applyFilter, which rebinds the items grid and then showFields. Changing the filter
 * text or the focused row reruns only the later steps. The combo box starts with the .debuglog
 * files of the profile folder, and the open button adds any other file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using TelteZa.Shared;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// Shows a profile's debug log (&lt;profile&gt;.debuglog beside the profile, written by the analysis at
    /// log level 3 and above): the hashed items, and for the selected item each field's value and hash.
    /// The logs of the profile folder are offered in a list; another file can be opened.
    /// </summary>
    public class DebugLogViewerDialog : XtraForm
    {
        private ComboBoxEdit fileComboBoxEdit;
        private SimpleButton openButton;
        private TextEdit filterTextEdit;
        private GridControl itemsGridControl;
        private GridView itemsGridView;
        private GridControl fieldsGridControl;
        private GridView fieldsGridView;
        private SplitContainer splitContainer;
        private PanelControl topPanel;
        /// <summary>
        /// The whole loaded list; the filter narrows only what is bound, never this list.
        /// </summary>
        private List<DebugItem> items = new List<DebugItem>();

        public DebugLogViewerDialog()
        {
            this.InitializeComponent();
            try
            {
                if (Directory.Exists(Profile.ProfileFolder))
                {
                    foreach (string file in Directory.GetFiles(Profile.ProfileFolder, "*.debuglog").OrderBy(x => x))
                    {
                        this.fileComboBoxEdit.Properties.Items.Add(file);
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Selecting the first file raises EditValueChanged, so it loads at once.
            if (this.fileComboBoxEdit.Properties.Items.Count > 0)
            {
                this.fileComboBoxEdit.SelectedIndex = 0;
            }
        }

        private void loadFile(string path)
        {
            try
            {
                // An empty path or a null result gives an empty list. On error the list is emptied
                // too, so the grids never keep showing the previous file.
                this.items = string.IsNullOrEmpty(path) ? new List<DebugItem>() : Serializer.Load<List<DebugItem>>(path) ?? new List<DebugItem>();
            }
            catch (Exception ex)
            {
                this.items = new List<DebugItem>();
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            this.applyFilter();
        }

        private void applyFilter()
        {
            string filter = this.filterTextEdit.Text?.Trim();
            // Case-insensitive substring match on Id, e.g. "ab" keeps "xABy"; items with no Id
            // never match a non-empty filter.
            this.itemsGridControl.DataSource = string.IsNullOrEmpty(filter)
                ? this.items
                : this.items.Where(x => x.Id?.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            this.showFields();
        }

        private void showFields()
        {
            // With no focused row the field grid is emptied rather than left showing the previous
            // item.
            this.fieldsGridControl.DataSource = (this.itemsGridView.GetFocusedRow() as DebugItem)?.HashCodeInfos ?? new List<DebugHashCodeInfo>();
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            var dialog = new XtraOpenFileDialog { Filter = "Debug log|*.debuglog|All files|*.*" };
            if (Directory.Exists(Profile.ProfileFolder))
            {
                dialog.InitialDirectory = Profile.ProfileFolder;
            }
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Only new paths are added, so the list holds no duplicates. Setting EditValue
                // loads the file through EditValueChanged, but choosing the file already shown
                // leaves the value unchanged and doesn't reload it.
                if (!this.fileComboBoxEdit.Properties.Items.Contains(dialog.FileName))
                {
                    this.fileComboBoxEdit.Properties.Items.Add(dialog.FileName);
                }
                this.fileComboBoxEdit.EditValue = dialog.FileName;
            }
        }

        private void InitializeComponent()
        {
            this.fileComboBoxEdit = new ComboBoxEdit();
            this.openButton = new SimpleButton();
            this.filterTextEdit = new TextEdit();
            this.itemsGridControl = new GridControl();
            this.itemsGridView = new GridView();
            this.fieldsGridControl = new GridControl();
            this.fieldsGridView = new GridView();
            this.splitContainer = new SplitContainer();
            this.topPanel = new PanelControl();
            this.SuspendLayout();
            var fileLabel = new LabelControl { Text = "Debug log", Location = new Point(8, 11) };
            this.fileComboBoxEdit.Location = new Point(90, 8);
            this.fileComboBoxEdit.Size = new Size(560, 22);
            this.fileComboBoxEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.fileComboBoxEdit.Name = "fileComboBoxEdit";
            this.fileComboBoxEdit.EditValueChanged += (sender, e) => this.loadFile(this.fileComboBoxEdit.EditValue as string);
            this.openButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.openButton.Location = new Point(660, 6);
            this.openButton.Size = new Size(120, 26);
            this.openButton.Name = "openButton";
            this.openButton.Text = "Open file...";
            this.openButton.Click += this.openButton_Click;
            var filterLabel = new LabelControl { Text = "Item ID", Location = new Point(8, 43) };
            this.filterTextEdit.Location = new Point(90, 40);
            this.filterTextEdit.Size = new Size(300, 22);
            this.filterTextEdit.Name = "filterTextEdit";
            this.filterTextEdit.EditValueChanged += (sender, e) => this.applyFilter();
            this.topPanel.Dock = DockStyle.Top;
            // sized before the editors and the splitter are placed: they keep their distances from a 790 x 560 form
            this.topPanel.Size = new Size(790, 70);
            this.topPanel.Controls.Add(fileLabel);
            this.topPanel.Controls.Add(this.fileComboBoxEdit);
            this.topPanel.Controls.Add(this.openButton);
            this.topPanel.Controls.Add(filterLabel);
            this.topPanel.Controls.Add(this.filterTextEdit);
            this.itemsGridView.OptionsBehavior.Editable = false;
            this.itemsGridView.OptionsView.ShowGroupPanel = false;
            this.itemsGridView.Columns.AddRange(new[]
            {
                new GridColumn { Name = "colLogDate", FieldName = "LogDate", Caption = "Logged", Visible = true },
                new GridColumn { Name = "colKind", FieldName = "Kind", Caption = "Side", Visible = true },
                new GridColumn { Name = "colId", FieldName = "Id", Caption = "Item ID", Visible = true },
                new GridColumn { Name = "colItemHash", FieldName = "ItemHash", Caption = "Item hash", Visible = true },
            });
            this.itemsGridView.FocusedRowChanged += (sender, e) => this.showFields();
            this.itemsGridControl.MainView = this.itemsGridView;
            this.itemsGridControl.Dock = DockStyle.Fill;
            this.itemsGridControl.Name = "itemsGridControl";
            this.fieldsGridView.OptionsBehavior.Editable = false;
            this.fieldsGridView.OptionsView.ShowGroupPanel = false;
            this.fieldsGridView.Columns.AddRange(new[]
            {
                new GridColumn { Name = "colField", FieldName = "Field", Caption = "Field", Visible = true },
                new GridColumn { Name = "colValue", FieldName = "Value", Caption = "Value", Visible = true },
                new GridColumn { Name = "colHashCode", FieldName = "HashCode", Caption = "Hash", Visible = true },
            });
            this.fieldsGridControl.MainView = this.fieldsGridView;
            this.fieldsGridControl.Dock = DockStyle.Fill;
            this.fieldsGridControl.Name = "fieldsGridControl";
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Size = new Size(790, 490);
            this.splitContainer.Panel1.Controls.Add(this.itemsGridControl);
            this.splitContainer.Panel2.Controls.Add(this.fieldsGridControl);
            this.splitContainer.SplitterDistance = 260;
            this.ClientSize = new Size(790, 560);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.topPanel);
            this.Name = "DebugLogViewerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Debug log";
            this.ResumeLayout(false);
        }
    }
}
