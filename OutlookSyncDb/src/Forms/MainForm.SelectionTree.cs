/*
 * Builds the context menu of the profile selection tree and handles the remaining ribbon and grid
 * actions of the main form. The menu is rebuilt on each right-click from the clicked node's Kind
 * and DisplayName. Each profile item keeps its target in the DXMenuItem Tag, and its handler reads
 * the target back and calls the matching interactive method of the form. The exclusive-mode switch
 * takes a file lock, then offers to stop the running service and to close other running instances
 * of the program. On Unix those instances are found by the command lines under /proc. Other
 * handlers open the update, analysis-result and log dialogs and reload the profile lists after
 * files change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.ProfileUpdate;
using OutlookSyncDb.Properties;
using System.ServiceProcess;
using DevExpress.XtraEditors.Repository;

namespace OutlookSyncDb.Forms
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void selectionTreeList_PopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {
            try
            {
                // The hit test at the menu point decides which items are added. The menu is built
                // fresh for every right-click, and any exception ends in the error box.
                TreeListHitInfo hitInfo = (sender as TreeList).CalcHitInfo(e.Point);
                if (hitInfo.Node != null)
                {
                    // Kind and DisplayName are read from the node's bound columns by name. The
                    // display name of a profile node is used as the profile name to look up in
                    // allProfileList.
                    SelectionKind kind = (SelectionKind)hitInfo.Node.GetValue("Kind");
                    String selectedProfileName = hitInfo.Node.GetValue("DisplayName") as String;
                    // Find returns null when no loaded profile has that name.
                    var selectedProfile = allProfileList.Find(x => x.ProfileName == selectedProfileName);

                    if (kind == SelectionKind.Profile)
                    {
                        var menuItem1 = new DevExpress.Utils.Menu.DXMenuItem(
                            Resources.TreeViewContextMenuEditProfil,
                            new EventHandler((x, y) =>
                            {
                                // This item's Tag holds the profile name as a string, because
                                // editProfileInteractive takes a name. The other profile items
                                // carry the Profile itself.
                                var currentSelectedProfName = (x as DXMenuItem)?.Tag as String;
                                editProfileInteractive(currentSelectedProfName);
                            }),
                            svgImageCollectionSmall.GetImage(15, new Size(16, 16))
                        );
                        menuItem1.Tag = selectedProfileName;
                        // BeginGroup draws a separator above this item.
                        menuItem1.BeginGroup = true;
                        e.Menu.Items.Add(menuItem1);
                        var menuItem2 = new DevExpress.Utils.Menu.DXMenuItem(
                            Resources.TreeViewContextMenuRenameProfile,
                            new EventHandler((x, y) =>
                            {
                                var currentSelectedProf = (x as DXMenuItem)?.Tag as Profile;
                                renameProfileInteractive(currentSelectedProf);
                            }),
                            svgImageCollectionSmall.GetImage(31, new Size(16, 16))
                        );
                        menuItem2.Tag = selectedProfile;
                        e.Menu.Items.Add(menuItem2);
                        var menuItem3 = new DevExpress.Utils.Menu.DXMenuItem(
                            Resources.TreeViewContextMenuDeleteProfile,
                            new EventHandler((x, y) =>
                            {
                                var currentSelectedProf = (x as DXMenuItem)?.Tag as Profile;
                                deleteProfileInteractive(currentSelectedProf);
                            }),
                            svgImageCollectionSmall.GetImage(13, new Size(16, 16))
                        );
                        menuItem3.Tag = selectedProfile;
                        e.Menu.Items.Add(menuItem3);
                        var menuItem4 = new DevExpress.Utils.Menu.DXMenuItem(
                            Resources.TreeViewContextMenuMigrateStateFromOtherProfile,
                            new EventHandler(async (sender1, e1) =>
                            {
                                var profile = (sender1 as DXMenuItem)?.Tag as Profile;
                                await migrateStateFromOtherProfileAsync(profile);
                            }),
                            svgImageCollectionSmall.GetImage(36, new Size(16, 16))
                        );
                        menuItem4.Tag = selectedProfile;
                        e.Menu.Items.Add(menuItem4);
                        // The filtered log is offered only for single and child profiles, which
                        // matches the ribbon button that rejects parent profiles.
                        if (selectedProfile.DynamicProfileSettings.Type == DynamicProfileType.Single || selectedProfile.DynamicProfileSettings.Type == DynamicProfileType.Child)
                        {
                            var menuItem5 = new DevExpress.Utils.Menu.DXMenuItem(
                                Resources.ShowFilteredLog,
                                new EventHandler((x, y) =>
                                {
                                    var currentSelectedProf = (x as DXMenuItem)?.Tag as Profile;
                                    showFilteredLog(currentSelectedProf);
                                }),
                                svgImageCollectionSmall.GetImage(39, new Size(16, 16))
                            );
                            menuItem5.Tag = selectedProfile;
                            e.Menu.Items.Add(menuItem5);
                        }
                        // Parent profiles get two more items, orphan-child deletion and then the
                        // control table, in that order.
                        if (selectedProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                        {
                            var menuItem6 = new DevExpress.Utils.Menu.DXMenuItem(
                                Resources.TreeViewContextMenuDeleteOrphanChildProfiles,
                                new EventHandler((x, y) =>
                                {
                                    var currentSelectedProf = (x as DXMenuItem)?.Tag as Profile;
                                    deleteOrphanChildProfilesInteractive(currentSelectedProf);
                                }),
                                svgImageCollectionSmall.GetImage(35, new Size(16, 16))
                            );
                            menuItem6.Tag = selectedProfile;
                            e.Menu.Items.Add(menuItem6);
                        }
                        if (selectedProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                        {
                            var menuItem7 = new DevExpress.Utils.Menu.DXMenuItem(
                                Resources.TreeViewContextMenuShowControlTable,
                                new EventHandler((x, y) =>
                                {
                                    var profile = (x as DXMenuItem)?.Tag as Profile;
                                    showDynamicControlTable(profile);
                                }),
                                svgImageCollectionSmall.GetImage(37, new Size(16, 16))
                            );
                            menuItem7.Tag = selectedProfile;
                            e.Menu.Items.Add(menuItem7);
                        }
                    }

                    // Scheduling is offered for the all, group and profile nodes.
                    if (kind == SelectionKind.All || kind == SelectionKind.Group || kind == SelectionKind.Profile)
                    {
                        var menuItem1 = new DevExpress.Utils.Menu.DXMenuItem(
                            Resources.TreeViewContextMenuScheduleTask,
                            new EventHandler(onShowTaskConfigurationMenuItemClick),
                            svgImageCollectionSmall.GetImage(30, new Size(16, 16))
                        );
                        // The Tag is the DisplayProfileSelection whose ID matches the node's ID
                        // column, taken from the binding source's data, and the click handler
                        // reads it from there. If the data source is not such a sequence, the Tag
                        // is null. If no element matches, First throws and the catch below shows
                        // the error.
                        menuItem1.Tag = (profileSelectionBindingSource.DataSource as IEnumerable<DisplayProfileSelection>)?.First(x => x.ID == (String)hitInfo.Node.GetValue("ID"));
                        menuItem1.BeginGroup = true;
                        e.Menu.Items.Add(menuItem1);
                    }
                }

                // Clicks on empty space or on any node get the general items. Clicks on other
                // parts of the tree get none of them.
                if (hitInfo.HitInfoType == HitInfoType.Empty || hitInfo.Node != null)
                {
                    String displayContent;
                    // The caption names the opposite of the current state: hide while dynamic
                    // profiles are shown, show while they are hidden.
                    if (showDynamicProfileCheckItem.Checked)
                    {
                        displayContent = Resources.TreeViewContextMenuHideDynProfiles;
                    }
                    else
                    {
                        displayContent = Resources.TreeViewContextMenuShowDynProfiles;
                    }
                    var menuItem1 = new DevExpress.Utils.Menu.DXMenuItem(
                        displayContent,
                        new EventHandler((x, y) =>
                        {
                            // The click only flips the check item; nothing is refreshed directly
                            // here.
                            showDynamicProfileCheckItem.Checked = !showDynamicProfileCheckItem.Checked;
                        }),
                        svgImageCollectionSmall.GetImage(12, new Size(16, 16))
                    );
                    menuItem1.BeginGroup = true;
                    e.Menu.Items.Add(menuItem1);
                    var menuItem2 = new DevExpress.Utils.Menu.DXMenuItem(
                        Resources.TreeViewContextMenuRefreshProfiles,
                        new EventHandler((x, y) => {
                            // The refresh passes the current show-dynamic state to
                            // initProfileAndAnalyserList.
                            initProfileAndAnalyserList(showDynamicProfileCheckItem.Checked);
                        }),
                        svgImageCollectionSmall.GetImage(28, new Size(16, 16))
                    );
                    e.Menu.Items.Add(menuItem2);
                }

            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void selectionTreeList_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // EventArgs carries no point, so the current mouse position is converted to tree
                // coordinates for the hit test.
                TreeListHitInfo hitInfo = (sender as TreeList).CalcHitInfo((sender as TreeList).PointToClient(Control.MousePosition));
                // Only a double-click on a profile node opens the editor; other nodes and empty
                // space are ignored.
                if (hitInfo.Node != null && (SelectionKind)hitInfo.Node.GetValue("Kind") == SelectionKind.Profile)
                {
                    String profileName = hitInfo.Node.GetValue("DisplayName") as String;
                    this.editProfileInteractive(profileName);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void showDynamicProfileCheckItem_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Turning the option on asks whether to reload. Yes reloads with true, and No only
            // refills the list. Turning it off always only refills.
            if (showDynamicProfileCheckItem.Checked)
            {
                if (XtraMessageBox.Show(Resources.RefreshSelectionListQuestion, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.initProfileAndAnalyserList(true);
                }
                else
                {
                    fillSelectionList();
                }
            }
            else
            {
                fillSelectionList();
            }
        }

        private void showMasterConfigFormBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var selectedProfile = this.getSelectedProfile();
                if (selectedProfile != null)
                {
                    // Dispose is called after ShowDialog because a form shown modally is not
                    // disposed when it closes.
                    UpdateConfigForm updateConfigForm = new UpdateConfigForm(selectedProfile.ProfileFilePath);
                    updateConfigForm.ShowDialog();
                    updateConfigForm.Dispose();
                }
                else
                {
                    XtraMessageBox.Show(Resources.NoProfileSelected, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void applyProfilUpdateBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var selectedProfile = this.getSelectedProfile();
                if (selectedProfile != null)
                {
                    XtraOpenFileDialog openFileDialog = new XtraOpenFileDialog();
                    // The filter lists only files ending in .ProfileUpdate.zip.
                    openFileDialog.Filter = $"{Resources.ProfileUpdateConfig}|*.ProfileUpdate.zip";
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The update package is applied to the profile file first. The profile is
                        // then loaded back from that same path, so the save below writes what the
                        // updater left there.
                        ProfileUpdater.UpdateProfile(openFileDialog.FileName, selectedProfile.ProfileFilePath);
                        var updatedProfile = Profile.LoadProfileFromPath(selectedProfile.ProfileFilePath, true, false);
                        this.saveProfile(updatedProfile);
                        XtraMessageBox.Show(Resources.ProfilesUpdated, Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The lists are reloaded and the selection-dependent buttons refreshed, so
                        // the tree and the ribbon show the updated profile.
                        this.initProfileAndAnalyserList(false);
                        this.setProfileSelectedDependentButtonsState();
                    }
                }
                else
                {
                    XtraMessageBox.Show(Resources.NoProfileSelected, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SingleModeToggleSwitch_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                // A lock object is created on every toggle and is used both to acquire and to
                // release.
                SingleModeFileLock singleModeFileLock = SingleModeFileLock.Create();
                if (singleModeToggleSwitch.Checked)
                {
                    // If the lock cannot be taken, the switch is turned back off, the caption is
                    // cleared and the handler returns. No service or process is touched then.
                    if (singleModeFileLock.TryAcquireLock())
                    {
                        singleModeStatusStaticItem.Caption = Resources.ExclusiveModeActivated;
                        checkExclusiveModeBarButtonItem.Visibility = BarItemVisibility.Never;
                        ServiceController serviceController = null;
                        try
                        {
                            // The service is matched by name, ignoring case. The first match is
                            // taken, or null when there is none.
                            serviceController = ServiceController.GetServices().Where(x => String.Compare(x.ServiceName, Constants.ServiceName, ignoreCase: true) == 0).FirstOrDefault();
                        }
                        catch (NotImplementedException)
                        {
                            // Mono can't list the services; the service is taken as not found.
                        }
                        // Only a running service leads to the question. If stopping fails, the
                        // error description is shown, but exclusive mode stays on.
                        if (serviceController != null && serviceController.Status == ServiceControllerStatus.Running)
                        {
                            if (XtraMessageBox.Show(Resources.CloseServiceQuestion, Resources.CloseServiceQuestionCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                try
                                {
                                    // ServiceController.Stop sends the stop request and returns
                                    // without waiting for the service to reach Stopped.
                                    serviceController.Stop();
                                }
                                catch (Exception ex)
                                {
                                    XtraMessageBox.Show(String.Format(Resources.ServiceCannotClosedMessage, Log.LogWriter.GetErrorDescription(ex)), Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                        // Other instances are processes named like this assembly's file without
                        // its extension, leaving out the current process id. For example, App.exe
                        // gives the name App.
                        Process[] processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location)).Where(x => x.Id != Process.GetCurrentProcess().Id).ToArray();
                        if (processes.Length == 0 && Environment.OSVersion.Platform == PlatformID.Unix)
                        {
                            // Mono names the other instances after itself ("mono-sgen"): they are found by the program file on their command line.
                            string program = Path.GetFileName(Assembly.GetExecutingAssembly().Location);
                            processes = Process.GetProcesses().Where(x => x.Id != Process.GetCurrentProcess().Id && runsProgram(x, program)).ToArray();
                        }
                        // accessDenied records whether closing any instance threw. The loop still
                        // tries every remaining process.
                        bool accessDenied = false;
                        if (processes.Count() > 0)
                        {
                            if (XtraMessageBox.Show(Resources.OtherInstancesActiveQuestion, Resources.OtherInstancesQuestionCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                foreach (var process in processes)
                                {
                                    try
                                    {
                                        // CloseMainWindow asks the process to close its main
                                        // window. When it returns false, for example when there is
                                        // no main window, the process is killed instead.
                                        if (!process.CloseMainWindow())
                                        {
                                            process.Kill();
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        accessDenied = true;
                                    }
                                }
                                // One error message covers every instance that could not be closed
                                // or killed.
                                if (accessDenied)
                                {
                                    XtraMessageBox.Show(Resources.NotAllInstancesClosedError, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show(Resources.ExclusiveModeAlreadyRunning, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // The switch is reset so that it does not show exclusive mode while the
                        // lock is not held.
                        this.singleModeToggleSwitch.Checked = false;
                        this.singleModeStatusStaticItem.Caption = String.Empty;
                        checkExclusiveModeBarButtonItem.Visibility = BarItemVisibility.Never;
                        return;
                    }
                }
                else
                {
                    // Turning the switch off releases the lock and clears the status caption.
                    singleModeFileLock.ReleaseLock();
                    this.singleModeStatusStaticItem.Caption = String.Empty;
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Whether a process runs the given program file (by its command line under /proc); one that has ended runs none.
        /// </summary>
        private static bool runsProgram(Process process, string program)
        {
            try
            {
                // /proc/<pid>/cmdline holds the arguments separated by NUL characters, and each is
                // reduced to its file name and compared ignoring case. For example, mono,
                // /opt/app/App.exe and an empty trailing part give App.exe, which matches the
                // program App.exe.
                return File.ReadAllText($"/proc/{process.Id}/cmdline").Split('\0').Any(x => string.Equals(Path.GetFileName(x), program, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception)
            {
                // A process that has ended, a missing /proc entry or a refused read all give
                // false.
                return false;
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Applies the stored layout visibility when the form loads.
            this.setVisibilityFromSettings();
        }

        private void showDetailsButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The details button acts on the first selected row of the result grid.
            int selectedRow = this.resultGridView.GetSelectedRows().FirstOrDefault();
            if (selectedRow >= 0)
            {
                DisplayWorkResultProperties displayWorkResultProperties = this.resultGridView.GetRow(selectedRow) as DisplayWorkResultProperties;
                // Button 0 opens the analysis result. Any other button opens the log for the row's
                // profile.
                if (e.Button.Index == 0)
                {
                    // There is no analysis data to show for a cancelled, failed or invalid run, or
                    // for a direction that only syncs contact groups or categories. In those cases
                    // only a hint is shown.
                    if (displayWorkResultProperties.WorkResult.Cancelled || displayWorkResultProperties.WorkResult.Error != null ||
                        displayWorkResultProperties.WorkResult.AnalyseResultInvalid || displayWorkResultProperties.Analyzer.AnalyseProfile.SyncProperties.Direction == SyncDirection.OnlyContactGroupsSync ||
                        displayWorkResultProperties.Analyzer.AnalyseProfile.SyncProperties.Direction == SyncDirection.OnlyCategoriesSync)
                    {
                        XtraMessageBox.Show(Resources.NoAnalyseData, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        AnalyseResultDialog analyseResultDialog = new AnalyseResultDialog(displayWorkResultProperties.Analyzer);
                        analyseResultDialog.ShowDialog();
                        analyseResultDialog.Dispose();
                    }
                }
                else
                {
                    // The log is filtered by the row's profile together with the id of the current
                    // process.
                    LogForActionForm currentLogActionForm = new LogForActionForm(displayWorkResultProperties.Analyzer.AnalyseProfile, Process.GetCurrentProcess().Id);
                    currentLogActionForm.ShowDialog();
                    currentLogActionForm.Dispose();
                }
            }

        }

        private void resetLayoutBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.resetVisibility();
        }

        private void showFilteredLogButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedProfile = this.getSelectedProfile();
            // Parent profiles are rejected here, as in the tree menu, which offers the filtered
            // log only for single and child profiles.
            if (selectedProfile != null && selectedProfile.DynamicProfileSettings.Type != DynamicProfileType.Parent)
            {
                this.showFilteredLog(selectedProfile);
            }
            else
            {
                XtraMessageBox.Show(Resources.NoValidProfile, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Async void; the awaited migration shows its own errors.
        /// </summary>
        private async void copyStatusFromOtherProfileButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedProfile = this.getSelectedProfile();
            if (selectedProfile != null)
            {
                await this.migrateStateFromOtherProfileAsync(selectedProfile);
            }
            else
            {
                XtraMessageBox.Show(Resources.NoValidProfile, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void showControlDataButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedProfile = this.getSelectedProfile();
            // Only a parent profile has a control table; anything else gets the NoValidProfile
            // hint.
            if (selectedProfile != null && selectedProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
            {
                this.showDynamicControlTable(selectedProfile);
            }
            else
            {
                XtraMessageBox.Show(Resources.NoValidProfile, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void deleteOrphanProfilesButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedProfile = this.getSelectedProfile();
            // Orphan deletion also applies only to parent profiles.
            if (selectedProfile != null && selectedProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
            {
                this.deleteOrphanChildProfilesInteractive(selectedProfile);
            }
            else
            {
                XtraMessageBox.Show(Resources.NoValidProfile, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when Dispose is called with disposing set
            // to true. The base class then releases the form's own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
