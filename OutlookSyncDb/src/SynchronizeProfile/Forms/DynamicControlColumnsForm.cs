/*
 * Lists the placeholders that a dynamic profile offers (one #column# per column of its control
 * table); a child profile replaces each with the value of its row. The wizard shows this window
 * beside itself (modeless), so a placeholder can be copied into any setting: double-click or
 * "Copy" puts the selected one on the clipboard.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public class DynamicControlColumnsForm : XtraForm
    {
        private class PlaceholderRow
        {
            [DisplayName("Placeholder")]
            public string Placeholder { get; set; }
        }

        private readonly Profile profile;
        /// <summary>
        /// Bound to the grid once in the constructor; fillPlaceholders refills this same list, so
        /// the binding never has to be set again.
        /// </summary>
        private readonly BindingList<PlaceholderRow> rows = new BindingList<PlaceholderRow>();

        private LabelControl hintLabelControl;
        private GridControl placeholderGridControl;
        private GridView placeholderGridView;
        private SimpleButton refreshButton;
        private SimpleButton copyButton;
        private SimpleButton closeButton;

        public DynamicControlColumnsForm(Profile profile)
        {
            this.profile = profile;
            InitializeComponent();
            placeholderGridControl.DataSource = rows;
            fillPlaceholders();
        }

        /// <summary>
        /// Clears the list and adds one row per placeholder; if GetPlaceHolderList throws partway,
        /// rows added before the error stay, the message is shown, and the hint is still chosen
        /// from the row count.
        /// </summary>
        private void fillPlaceholders()
        {
            rows.Clear();
            try
            {
                foreach (string placeholder in profile.DynamicProfileSettings.GetPlaceHolderList())
                {
                    rows.Add(new PlaceholderRow { Placeholder = placeholder });
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // For example, when no placeholder is found, the hint shows the NoControlData text
            // instead of the double-click hint.
            hintLabelControl.Text = rows.Count > 0
                ? "Placeholders of the control table columns (double-click to copy):"
                : Properties.Resources.NoControlData;
            // Makes the grid redraw after the list was refilled.
            placeholderGridControl.RefreshDataSource();
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            // Resets first so the list is built anew, for example after the control table or its
            // select command changed.
            profile.DynamicProfileSettings.ResetResolveState();
            fillPlaceholders();
        }

        private void copyButton_Click(object sender, EventArgs e)
        {
            // GetFocusedRow gives null when the grid is empty, and Clipboard.SetText rejects null
            // or empty text, so both cases copy nothing; a double-click on the grid uses this
            // handler as well and copies the focused row.
            if (placeholderGridView.GetFocusedRow() is PlaceholderRow row && !string.IsNullOrEmpty(row.Placeholder))
            {
                Clipboard.SetText(row.Placeholder);
            }
        }

        private void InitializeComponent()
        {
            hintLabelControl = new LabelControl();
            placeholderGridControl = new GridControl();
            placeholderGridView = new GridView();
            refreshButton = new SimpleButton();
            copyButton = new SimpleButton();
            closeButton = new SimpleButton();
            ((ISupportInitialize)placeholderGridControl).BeginInit();
            ((ISupportInitialize)placeholderGridView).BeginInit();
            SuspendLayout();

            hintLabelControl.Location = new Point(12, 12);

            placeholderGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            placeholderGridControl.Location = new Point(12, 34);
            placeholderGridControl.Size = new Size(316, 300);
            placeholderGridControl.MainView = placeholderGridView;
            placeholderGridControl.DoubleClick += copyButton_Click;
            placeholderGridView.GridControl = placeholderGridControl;
            placeholderGridView.OptionsBehavior.Editable = false;
            placeholderGridView.OptionsView.ShowGroupPanel = false;

            refreshButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            refreshButton.Location = new Point(12, 344);
            refreshButton.Size = new Size(75, 25);
            refreshButton.Text = "Refresh";
            refreshButton.Click += refreshButton_Click;
            copyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            copyButton.Location = new Point(172, 344);
            copyButton.Size = new Size(75, 25);
            copyButton.Text = "Copy";
            copyButton.Click += copyButton_Click;
            closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeButton.Location = new Point(253, 344);
            closeButton.Size = new Size(75, 25);
            closeButton.Text = "Close";
            closeButton.Click += (s, e) => Close();

            CancelButton = closeButton;
            ClientSize = new Size(340, 381);
            Controls.Add(hintLabelControl);
            Controls.Add(placeholderGridControl);
            Controls.Add(refreshButton);
            Controls.Add(copyButton);
            Controls.Add(closeButton);
            MinimizeBox = false;
            Name = "DynamicControlColumnsForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Dynamic fields";
            ((ISupportInitialize)placeholderGridView).EndInit();
            ((ISupportInitialize)placeholderGridControl).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
