/*
 * Shows the event log entries whose stored profile data match one profile's Uid and one process
 * ID. They appear in a grid, newest first, with the focused entry's full message in a read-only
 * memo below. The constructor builds the controls and loads once. The Refresh button reloads the
 * whole list, and each focus change in the grid copies that row's message into the memo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using OutlookSyncDb.Log;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// The event log entries that one process wrote for one profile (LogWriter.WriteWithRef stores the
    /// profile's ID and the process ID with each entry): the entries of the profile's last run, newest
    /// first, with the selected entry's full text below.
    /// </summary>
    public class LogForActionForm : XtraForm
    {
        private readonly Profile profile;
        private readonly int processId;
        private GridControl logGridControl;
        private GridView logGridView;
        private MemoEdit messageMemoEdit;
        private SplitContainer splitContainer;
        private SimpleButton refreshButton;
        private SimpleButton closeButton;
        private PanelControl bottomPanel;

        public LogForActionForm(Profile profile, int processId)
        {
            this.profile = profile ?? throw new ArgumentNullException(nameof(profile));
            this.processId = processId;
            this.InitializeComponent();
            this.Text = $"{Resources.ShowFilteredLog}: {profile.ProfileName} (PID {processId})";
            this.loadEntries();
        }

        private void loadEntries()
        {
            Cursor previousCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var entries = new List<LogEntry>();
                using (var eventLog = new EventLog(SharedConstants.EventLogName))
                {
                    int count = eventLog.Entries.Count;
                    // Walks from the highest index down, so the grid lists the most recently
                    // written entries first.
                    for (int i = count - 1; i >= 0; i--)
                    {
                        LogEntry entry;
                        try
                        {
                            entry = new LogEntry(eventLog.Entries[i]);
                        }
                        catch (Exception)
                        {
                            // an entry without the profile data (written by LogWriter.Write) belongs to no profile
                            continue;
                        }
                        // Both the profile Uid and the process ID must match, so entries the same
                        // profile wrote in another run are left out.
                        if (entry.LogData != null && entry.LogData.Uid == this.profile.Uid && entry.LogData.Pid == this.processId)
                        {
                            entries.Add(entry);
                        }
                    }
                }
                this.logGridControl.DataSource = entries;
                // Fills the memo from the row focused after the rebind. With an empty list it
                // clears the memo, and the next step then puts the no-entries hint there.
                this.showFocusedMessage();
                if (entries.Count == 0)
                {
                    this.messageMemoEdit.Text = Resources.NoEventlogEntries;
                }
            }
            catch (Exception ex)
            {
                // A failure while opening or reading the log is only shown to the user. If it
                // happens before the rebind, the grid keeps its previous rows.
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Restored in finally, so the wait cursor does not stay after an error.
                Cursor.Current = previousCursor;
            }
        }

        private void showFocusedMessage()
        {
            this.messageMemoEdit.Text = (this.logGridView.GetFocusedRow() as LogEntry)?.Message ?? string.Empty;
        }

        private void InitializeComponent()
        {
            this.logGridControl = new GridControl();
            this.logGridView = new GridView();
            this.messageMemoEdit = new MemoEdit();
            this.splitContainer = new SplitContainer();
            this.refreshButton = new SimpleButton();
            this.closeButton = new SimpleButton();
            this.bottomPanel = new PanelControl();
            this.SuspendLayout();
            this.logGridView.OptionsBehavior.Editable = false;
            this.logGridView.OptionsView.ShowGroupPanel = false;
            this.logGridView.OptionsView.RowAutoHeight = false;
            this.logGridView.Columns.AddRange(new[]
            {
                new GridColumn { Name = "colDate", FieldName = "Date", Caption = "Date", Visible = true, Width = 130 },
                new GridColumn { Name = "colType", FieldName = "Type", Caption = "Type", Visible = true, Width = 80 },
                new GridColumn { Name = "colID", FieldName = "ID", Caption = "Event", Visible = true, Width = 60 },
                new GridColumn { Name = "colMessage", FieldName = "Message", Caption = "Message", Visible = true, Width = 500 },
            });
            this.logGridView.FocusedRowChanged += (sender, e) => this.showFocusedMessage();
            this.logGridControl.MainView = this.logGridView;
            this.logGridControl.Dock = DockStyle.Fill;
            this.logGridControl.Name = "logGridControl";
            this.messageMemoEdit.Dock = DockStyle.Fill;
            this.messageMemoEdit.Name = "messageMemoEdit";
            this.messageMemoEdit.Properties.ReadOnly = true;
            this.splitContainer.Dock = DockStyle.Fill;
            // sized before the splitter and the buttons are placed: they keep their distances from a 800 x 520 form
            this.splitContainer.Size = new Size(800, 480);
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.logGridControl);
            this.splitContainer.Panel2.Controls.Add(this.messageMemoEdit);
            this.splitContainer.SplitterDistance = 300;
            this.refreshButton.Location = new Point(8, 6);
            this.refreshButton.Size = new Size(100, 26);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Text = "Refresh";
            this.refreshButton.Click += (sender, e) => this.loadEntries();
            this.closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new Point(692, 6);
            this.closeButton.Size = new Size(100, 26);
            this.closeButton.Name = "closeButton";
            this.closeButton.Text = "Close";
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Size = new Size(800, 40);
            this.bottomPanel.Controls.Add(this.refreshButton);
            this.bottomPanel.Controls.Add(this.closeButton);
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(800, 520);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.bottomPanel);
            this.Name = "LogForActionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
