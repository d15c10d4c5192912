/*
 * Shows the Windows event log named by SharedConstants.EventLogName in a read-only grid, reading
 * entries newest first in blocks of 2000 and collecting profile names from profile start messages
 * for a filter combo box. The constructor binds the grid to entryList and loads the first block,
 * and the load-next button continues from nextIndex. Clearing the log empties both the list and
 * the name dictionary before reloading. Filtering sets a grid filter string on the Message column,
 * and UniqueInstance hands out one shared form, recreating it once disposed.
 */
using DevExpress.XtraEditors;
using OutlookSyncDb.Shared;
using OutlookSyncDb.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars.Ribbon;
using System.ComponentModel;

namespace OutlookSyncDb.Log {
    public partial class LogForm : RibbonForm {

        private EventLog eventLog = new EventLog(SharedConstants.EventLogName);
        private BindingList<LogEntry> entryList = new BindingList<LogEntry>();
        /// <summary>
        /// Maps a log data Uid to the profile name found in its start message; names are kept
        /// unique, so a second Uid with an already known name is not stored.
        /// </summary>
        private Dictionary<Guid, string> profileNames = new Dictionary<Guid, string>();
        private static LogForm instance = null;
        /// <summary>
        /// Index of the newest entry not yet read, set to lastIndex minus step after each read;
        /// once negative, a further read adds no older rows but still picks up new ones at the top.
        /// </summary>
        private int nextIndex;
        private const int step = 2000;

        public LogForm() {
            InitializeComponent();
            svgImageCollectionLarge.ImageSize = new Size(32, 32);
            svgImageCollectionSmall.ImageSize = new Size(16, 16);
            try {
                // Bind to control
                logEntryBindingSource.DataSource = entryList;
                // ImageIndex points into svgImageCollectionSmall, whose first three images are
                // info, warning and error, so these indices must follow that image order.
                typeImageComboBox.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem {
                    ImageIndex = 0, Value = EventLogEntryType.Information, Description = Resources.EventTypeInfo
                });
                typeImageComboBox.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem {
                    ImageIndex = 1, Value = EventLogEntryType.Warning, Description = Resources.EventTypeWarning
                });
                typeImageComboBox.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem {
                    ImageIndex = 2, Value = EventLogEntryType.Error, Description = Resources.EventTypeError
                });
                // Starts at the newest entry; with an empty log this is -1 and the read loop adds
                // nothing.
                readLogToBindingSource(eventLog.Entries.Count - 1);
                profileNamesComboBox.Items.Clear();
                profileNamesComboBox.Items.AddRange((from x in profileNames select x.Value).OrderBy(x => x).Select(x => x).ToArray());
            } catch (Exception e) {
                XtraMessageBox.Show(e.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public static LogForm UniqueInstance {
            get {
                // A closed form is disposed, so a new one is created instead of returning the dead
                // instance.
                if (instance == null || instance.IsDisposed) {
                    instance = new LogForm();
                }
                return instance;
            }
        }


        private void addProfileNameToList(LogEntry item) {
            Guid uid;
            if (item.LogData != null) {
                uid = item.LogData.Uid;
            } else {
                // Entries without LogData get a fresh random Guid, which is never already a key,
                // so their start message can still register a name.
                uid = Guid.NewGuid();
            }

            if (!profileNames.ContainsKey(uid)) {
                // look for start event message of profile
                if (item.Message.StartsWith(LogWriter.ProfileLogIdentifier + ":")) {
                    // extract profile name between the profile identifier and "," using RegEx
                    Match m = Regex.Match(item.Message, @"(?<=" + LogWriter.ProfileLogIdentifier + @": ).+(?=, .*$)", RegexOptions.Multiline);
                    if (m.Success) {
                        if (!profileNames.ContainsValue(m.Value)) {
                            profileNames.Add(uid, m.Value);
                        }
                    }
                }
            }
        }

        private void readLogToBindingSource(int lastIndex) {
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                // Reads at most step entries downward; lastIndex 4999 reads 4999 to 3000, while
                // lastIndex 1500 clamps firstIndex to -1 and reads 1500 to 0.
                int firstIndex = lastIndex - step;
                if (firstIndex < 0) {
                    firstIndex = -1;
                }
                for (int i = lastIndex; i > firstIndex; i--) {
                    // create log entry from event log entry
                    LogEntry entry = new LogEntry(eventLog.Entries[i]);
                    // insert at binding source
                    entryList.Add(entry);
                    addProfileNameToList(entry);
                }

                // The bound row count equals the entries read so far, so indices from currentCount
                // upward are entries written since then; inserting each at position 0 leaves the
                // newest on top.
                int currentCount = logEntryBindingSource.Count;
                int totalCount = eventLog.Entries.Count;
                // insert new rows at top
                if (firstIndex == -1 && totalCount > currentCount) {
                    for (int i = currentCount; i < totalCount; i++) {
                        LogEntry entry = new LogEntry(eventLog.Entries[i]);
                        entryList.Insert(0, entry);
                        addProfileNameToList(entry);
                    }
                }

                nextIndex = lastIndex - step;

                // update static text
                barStaticItem1.Caption = string.Format("Einträge {0} bis {1}", firstIndex + 2, totalCount);

                // update profile selection combo box
                profileNamesComboBox.Items.Clear();
                // Rebuilt after every read so names found in the newly read block appear, sorted
                // alphabetically.
                profileNamesComboBox.Items.AddRange((from x in profileNames select x.Value).OrderBy(x => x).Select(x => x).ToArray());

            } finally {
                Cursor.Current = previousCursor;
            }
        }

        private void loadNextEntriesButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            readLogToBindingSource(nextIndex);
        }

        private void clearLogButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            Cursor previousCursor = Cursor.Current;
            try {
                // clear log data
                EventLogTask.ClearLog();
                // Both collections are emptied before re-reading so stale rows and names do not
                // remain beside the reloaded entries.
                entryList.Clear();
                profileNames.Clear();
                // update grid ui
                readLogToBindingSource(eventLog.Entries.Count - 1);
            } catch (Exception exception) {
                XtraMessageBox.Show(exception.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            } finally {
                Cursor.Current = previousCursor;
            }
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            try {
                // Opens the Windows Event Viewer console.
                Process.Start("eventvwr.msc");
            } catch (Exception exception) {
                XtraMessageBox.Show(exception.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void filterProfileButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Brackets become the single-character wildcard and quotes are doubled so the criteria
            // literal stays closed; with no selection the profile is null and the pattern becomes
            // "<identifier>: ,%".
            string profile = (profileNamesEditItem.EditValue as string)?.Replace("[", "_").Replace("]", "_").Replace("'", "''");
            logGridView.ActiveFilterString = "[Message] Like '" + LogWriter.ProfileLogIdentifier + ": " + profile + ",%'";
        }

        private void disableFilterButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Clearing the text and disabling the filter together show all loaded rows again.
            logGridView.ActiveFilterString = null;
            logGridView.ActiveFilterEnabled = false;
        }
    }
}
