/*
 * Handles the ribbon commands of the main form. Each click handler opens a dialog, starts an
 * external process, or changes profile files on disk and then reloads the profile and analyser
 * lists through initProfileAndAnalyserList. Commands that act on one profile first call
 * checkPassword, which passes the shared lastPassword field by reference so that one check can
 * read and replace the password for the next. Moving sync-state databases runs on
 * moveSyncStateBackgroundWorker, and state migration runs through Task.Run. While the move runs,
 * inWork is set so that closing the form asks before it cancels the batch workers. Each handler
 * catches its own errors and shows them in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Microsoft.Win32.TaskScheduler;
using OutlookSyncDb.CategoriesSync;
using OutlookSyncDb.Common;
using OutlookSyncDb.Licensing;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Forms;
using OutlookSyncDb.Tasks;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// Hauptformular der Anwendung.
    /// </summary>
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Blendet den Statusbarhinweis aus, ohne das die Statusbar
        /// deaktiviert wird.
        /// </summary>
        private void setDefaultStatusText()
        {
            statusTextBarStaticItem.Caption = string.Empty;
        }

        /// <summary>
        /// Turns the three-way result into a bool, and only Success lets the caller go on. Wrong
        /// warns the user before returning false, and Canceled returns false silently.
        /// </summary>
        private bool checkPassword(Profile profile)
        {
            // Passed by ref, so the profile's check can use the password entered earlier and store
            // a newly entered one in the field for later checks.
            CheckPasswordResult result = profile.CheckPassword(ref lastPassword);
            switch (result)
            {
                case CheckPasswordResult.Success:
                    return true;

                case CheckPasswordResult.Wrong:
                    XtraMessageBox.Show(Properties.Resources.PasswordNotValid, Properties.Resources.MsgBoxHint,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;

                case CheckPasswordResult.Canceled:
                    return false;
            }

            // Reached only for a result outside the three handled cases, which counts as a failed
            // check.
            return false;
        }

        private void closeBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
           // Close raises FormClosing, so a running analysis or sync still gets the confirmation
           // in MainForm_FormClosing.
           Close();
        }

        private void openCategoriesManagerBarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                CategoriesManagerForm categoriesManagerForm = new CategoriesManagerForm();
                categoriesManagerForm = new CategoriesManagerForm();
                categoriesManagerForm.Show();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void helpBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Any exception from opening the help file at Constants.HelpFilePath is shown in
                // the error box instead of leaving the handler.
                Help.ShowHelp(this, Constants.HelpFilePath);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void viewLogBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The form comes from LogForm.UniqueInstance, and Activate after Show brings it to the
            // front even if it was already open behind other windows.
            LogForm logForm = LogForm.UniqueInstance;
            logForm.Show();
            logForm.Activate();
        }

        private void languageBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only while an analysis or sync is marked as running does closing need confirmation;
            // when inWork is Inactive the form closes without a question.
            if (inWork != InWork.Inactive)
            {
                DialogResult dialogResult = XtraMessageBox.Show(
                    Properties.Resources.MainFormClosingQuestion,
                    Properties.Resources.MsgBoxQuestion,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Yes cancels every analyser and sync worker and lets the close go on. No sets
                // e.Cancel, so the form stays open and the work continues.
                if (dialogResult == DialogResult.Yes)
                {
                    // The null checks cover a batch worker that was never created.
                    if (this.analyserBatchWorker != null)
                    {
                        // Passes true here, while the cancel button handler passes false for the
                        // same call.
                        this.analyserBatchWorker.CancelAllAnalyzer(true);
                    }

                    if (this.syncBatchWorker != null)
                    {
                        this.syncBatchWorker.CancelAllSyncWorker(true);
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void optionsButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The path is captured before the dialog opens, so only a change to ProfilesPath
            // reloads the list. Other option changes cause no reload.
            string oldProfilesPath = AppSettings.Default.ProfilesPath;

            using (OptionsForm formOptions = new OptionsForm())
            {
                formOptions.ShowDialog();
            }

            if (oldProfilesPath != AppSettings.Default.ProfilesPath)
            {
                this.initProfileAndAnalyserList(false);
            }
        }

        private void openSqlMgnBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SqlManagerForm sqlManagerForm;
            // The SQL manager gets a preset connection only when a profile is selected, that
            // profile uses DbConnectionMethod.SQL and its password check passes. In every other
            // case it opens without one.
            if (currentSelection != null && currentSelection.Kind == SelectionKind.Profile)
            {
                Profile profile = getSelectedProfile();
                if (profile.DbConnectionMethod == DbConnectionMethod.SQL)
                {
                    // A failed or cancelled password check leaves the handler without opening any
                    // form.
                    if (!this.checkPassword(profile))
                    {
                        return;
                    }

                    // The resolved provider and the decrypted connection string are handed over,
                    // which is why the password check must come first.
                    sqlManagerForm = new SqlManagerForm(profile.DbConnection.DbProviderResolved, profile.DbConnection.ConnectionStringDecryptedResolved);
                }
                else
                {
                    sqlManagerForm = new SqlManagerForm();
                }
            }
            else
            {
                sqlManagerForm = new SqlManagerForm();
            }

            sqlManagerForm.Show();
        }

        private void systemTrayIcon_Click_Somehow(object sender, EventArgs e)
        {
            // Only a minimized window is restored. A normal or maximized window is left as it is.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
        }

        private void migrateStateDbBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Profile profile = this.getSelectedProfile();
            // Without a selected profile, only a hint is shown and nothing is moved.
            if (profile == null)
            {
                XtraMessageBox.Show(Properties.Resources.NoProfileSelected,
                    Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            DialogResult dlgResult = XtraMessageBox.Show(Properties.Resources.MigrageDbQuestion,
                Properties.Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlgResult == DialogResult.Yes)
            {
                List<Profile> list = new List<Profile>();
                // A parent profile takes its current children along, and the parent is added after
                // them. For example, parent P with children C1 and C2 gives the list C1, C2, P,
                // while a single or child profile gives a list of one.
                if (profile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                {
                    list.AddRange(profile.GetCurrentChildProfiles(this.allProfileList));
                    list.Add(profile);
                }
                else
                {
                    list.Add(profile);
                }

                splashScreenManager1.ShowWaitForm();

                // Buttons are disabled and inWork is set before the worker starts. Otherwise
                // closing the form during the move would not ask first, and the command could be
                // started a second time.
                this.setWorkDependentButtonsState(true);
                this.inWork = InWork.Sync;

                // The list is the worker's argument, and the DoWork handler below casts it back to
                // List<Profile>.
                moveSyncStateBackgroundWorker.RunWorkerAsync(list);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it must not touch controls. An exception thrown here
        /// reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void moveSyncStateBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<Profile> list = (List<Profile>)e.Argument;
            SyncStateDbMoveCountResult syncStateDbMoveCountResult = SyncStateMover.MoveSyncStateDbs(list);
            e.Result = syncStateDbMoveCountResult;
        }

        /// <summary>
        /// Runs on the UI thread and undoes in turn what the migrate handler set up: it closes the
        /// wait form, re-enables the buttons and sets inWork back to Inactive, even when the move
        /// failed.
        /// </summary>
        private void moveSyncStateBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The wait form is closed only if it is still visible.
            if (this.splashScreenManager1.IsSplashFormVisible)
            {
                this.splashScreenManager1.CloseWaitForm();
            }

            this.setWorkDependentButtonsState(false);
            this.inWork = InWork.Inactive;

            if (e.Error == null)
            {
                // e.Result is read only when Error is null, because reading Result after an error
                // rethrows that error.
                SyncStateDbMoveCountResult syncStateDbMoveCountResult = (SyncStateDbMoveCountResult)e.Result;
                XtraMessageBox.Show(syncStateDbMoveCountResult.ResultText, Properties.Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                XtraMessageBox.Show(e.Error.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void HelpWebPortalBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The URL text from the resources is handed to Process.Start, and a failure to
                // start it is shown in the error box.
                Process.Start(Properties.Resources.HelpportalUrl);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void quickSupportBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The support program is looked for next to the application's executable, not in
                // the current working directory.
                Process.Start(Path.Combine(Application.StartupPath, Constants.RemoteSupportExeFile));
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void websiteBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Process.Start(Properties.Resources.CompanyUrl);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void updatebarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // With an update-valid date from the license, the updater is run in check mode
                // with that date. Without one, the interactive check starts at once.
                if (LicenseInfo.UniqueInstance.UpdateValidDate != null)
                {
                    // In the format, \/ keeps the slash as a literal character instead of the
                    // culture's date separator. For example, day 5 of month 3 becomes 05/03
                    // followed by the four-digit year.
                    using (Process proc = Process.Start(Constants.UpdaterPath, $"/justcheck -licensendate {LicenseInfo.UniqueInstance.UpdateValidDate:dd\\/MM\\/yyyy}"))
                    {
                        // Waits up to 10000 ms, that is 10 seconds, for the check run before
                        // reading its exit code.
                        proc.WaitForExit(10000);
                        switch (proc.ExitCode)
                        {
                            // Each listed exit code shows its own resource message.
                            case -536870895:
                                XtraMessageBox.Show(Properties.Resources.NoUpdateAvailableMessage, Properties.Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;

                            case -536870872:
                                XtraMessageBox.Show(Properties.Resources.OnlyUpgradeAvailableMessage, Properties.Resources.MsgInfoHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;

                            // Exit code 0 starts a second updater run with /checknow. Its process
                            // handle is disposed at once, without waiting for that run.
                            case 0:
                                using (Process procForce = Process.Start(Constants.UpdaterPath, "/checknow"))
                                {

                                }

                                break;
                            default:
                                // Any exit code not listed is put into the warning text through
                                // the format string.
                                XtraMessageBox.Show(string.Format(Properties.Resources.NoUpdateAvailableErrorCode, proc.ExitCode), Properties.Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                        }
                    }
                }
                else
                {
                    // Starts the check and returns at once, without waiting or reading an exit
                    // code.
                    using (Process proc = Process.Start(Constants.UpdaterPath, "/checknow"))
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        private void buyBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Process.Start(Properties.Resources.ShopUrl);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void showNewLicenseDialogBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            LicenseInfo.UniqueInstance.ShowLicenseInstallForm();
            // Refreshes the form's description after the install dialog, since the license may
            // have changed.
            setFormDescription();
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            LicenseKindChooserDialog licenseKindChooserDialog = new LicenseKindChooserDialog();
            // Nothing happens unless the chooser closes with OK. LegacyLicenseFormat then chooses
            // between the legacy activation form and the install form.
            if (licenseKindChooserDialog.ShowDialog() == DialogResult.OK)
            {
                if (licenseKindChooserDialog.LegacyLicenseFormat)
                {
                    using (var activateLicenseForm = new ActivateLegacyLicenseForm())
                    {
                        activateLicenseForm.ShowDialog();
                    }
                }
                else
                {
                    LicenseInfo.UniqueInstance.ShowLicenseInstallForm();
                }

                // The description is refreshed after either dialog.
                setFormDescription();
            }
        }

        /// <summary>
        /// As an async void event handler it has no caller to pass exceptions to, so the try
        /// catches them all. The finally refreshes the description after success, failure or
        /// exception.
        /// </summary>
        private async void reauthenticateLicenseBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The await resumes on the UI thread, so the message boxes below run there.
                bool success = await LicenseInfo.UniqueInstance.ReauthenticateLicense();
                if (success)
                {
                    XtraMessageBox.Show(Properties.Resources.LicenseUpdated, Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    XtraMessageBox.Show(Properties.Resources.LicenseUpdateError, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(string.Format(Properties.Resources.LicenseUpdateErrorMessageText, ex.Message), Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                this.setFormDescription();
            }
        }

        private void showLicInfoBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (LicInfoForm licInfoForm = new LicInfoForm())
            {
                licInfoForm.ShowDialog();
            }
        }

        private void getLicenseFileBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var activateLicenseForm = new ActivateLegacyLicenseForm())
            {
                activateLicenseForm.ShowDialog();
            }
            setFormDescription();
        }

        /// <summary>
        /// Async void as well, so errors from the confirmation or the removal end in the catch
        /// below.
        /// </summary>
        private async void deleteLicBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                DialogResult dlgResult = XtraMessageBox.Show(Properties.Resources.DeleteLicenseQuestion,
                    Properties.Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.Yes)
                {
                    // The success message and the refresh follow only after the removal has
                    // finished without throwing.
                    await LicenseInfo.UniqueInstance.RemoveLicenseAsync();

                    XtraMessageBox.Show(Properties.Resources.DeleteLicenseSuccess, Properties.Resources.MsgBoxHint,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.setFormDescription();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError);
            }
        }

        private void openWindowsSchedTaskBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The TaskService is only needed to launch the system scheduler console, and it is
                // disposed right after.
                using (TaskService ts = new TaskService())
                {
                    ts.StartSystemTaskSchedulerManager();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void schedulerBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            showTaskConfigurationDialogInteractive(currentSelection);
        }

        private void showTaskConfigurationDialogInteractive(DisplayProfileSelection selection)
        {
            // Any evaluation restriction is shown before the task property sheet for the given
            // selection opens.
            LicenseInfo.UniqueInstance.ShowEvalRestrictionIfNeeded();
            ScheduledTaskHelpers.DisplayTaskPropertySheet(selection);
        }

        /// <summary>
        /// Cancels both kinds of batch work with false. A worker that is null is skipped.
        /// </summary>
        private void cancelSyncBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.analyserBatchWorker != null)
            {
                this.analyserBatchWorker.CancelAllAnalyzer(false);
            }

            if (this.syncBatchWorker != null)
            {
                this.syncBatchWorker.CancelAllSyncWorker(false);
            }
        }

        private void analyseBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.doAnalyse();
        }

        private void syncBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            doSync();
        }

        private void copySettingsToBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Profile selectedProfile = this.getSelectedProfile();

            // Copying needs exactly one selected profile, and group or all selections get the
            // warning instead.
            if (currentSelection != null && currentSelection.Kind == SelectionKind.Profile)
            {
                if (this.checkPassword(selectedProfile))
                {
                    // The dialog gets the source profile name and the names of every loaded
                    // profile to offer as targets.
                    CopySettingsForm copySettingsForm = new CopySettingsForm(currentSelection.ProfileName, this.allProfileList.Select(x => x.ProfileName));
                    copySettingsForm.ShowDialog();
                    // The list is reloaded only when the dialog reports that it copied something.
                    if (copySettingsForm.HasExecuted)
                    {
                        this.initProfileAndAnalyserList(false);
                    }
                }
            }
            else
            {
                XtraMessageBox.Show(Properties.Resources.YouMustSelectASingleProfileFirst,
                    Properties.Resources.MsgBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void deleteProfileBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.deleteProfileInteractive(this.getSelectedProfile());
        }

        #region DeleteProfile

        /// <summary>
        /// Checks the password, refuses an active child profile, asks for confirmation, then
        /// deletes the profile's files and reloads the list. Each refusal returns without changing
        /// anything.
        /// </summary>
        private void deleteProfileInteractive(Profile profile)
        {
            try
            {
                if (!this.checkPassword(profile))
                {
                    return;
                }

                // A child with IsDeactivated false is refused with its KeyValue in the message. A
                // deactivated child goes on to the confirmation like any other profile.
                if (profile.DynamicProfileSettings.Type == DynamicProfileType.Child && profile.DynamicProfileSettings.IsDeactivated == false)
                {
                    XtraMessageBox.Show(
                        string.Format(Properties.Resources.ChildCannotDeleted, profile.DynamicProfileSettings.KeyValue),
                        Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult dlgResult = XtraMessageBox.Show(
                    string.Format(Properties.Resources.DeleteProfileQuestion, profile.ProfileName),
                    Properties.Resources.MsgBoxQuestion,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.Yes)
                {
                    profile.DeleteFiles();
                    this.initProfileAndAnalyserList(false);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion DeleteProfile

        #region ShowDynamicControlTable

        /// <summary>
        /// Shows a parent profile's dynamic control data in a grid dialog once the password check
        /// passes.
        /// </summary>
        private void showDynamicControlTable(Profile profile)
        {
            try
            {
                if (!this.checkPassword(profile))
                {
                    return;
                }

                // The wait cursor covers only the building of the data table. It is reset before
                // the dialog opens, and the finally resets it again if building the table throws.
                Cursor.Current = Cursors.WaitCursor;

                DataTable dt = profile.DynamicProfileSettings.GetDynamicValuesDataTable();

                Cursor.Current = Cursors.Default;

                PreviewDataGridDialog dlg = new PreviewDataGridDialog(dt);
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion ShowDynamicControlTable

        #region ShowFilteredLog

        private void showFilteredLog(Profile profile)
        {
            try
            {
                // The process id of the profile's last sync result decides what happens. Null
                // means no run was recorded, so only a warning is shown.
                int? lastProcessId = profile.GetLastSyncResult().ProcessId;
                if (lastProcessId != null)
                {
                    LogForActionForm logForm = new LogForActionForm(profile, (int)lastProcessId);
                    logForm.ShowDialog();
                }
                else
                {
                    XtraMessageBox.Show(
                        Properties.Resources.NoEventlogEntries, Properties.Resources.MsgBoxWarning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
        }

        #endregion

        /// <summary>
        /// Asks first. On Yes it reads the profile list from disk again and lets the parent delete
        /// its deactivated children from that list, then reloads the tree.
        /// </summary>
        private void deleteOrphanChildProfilesInteractive(Profile profile)
        {
            try
            {
                DialogResult dlgResult = XtraMessageBox.Show(
                    string.Format(Properties.Resources.DeleteOrphanChildProfilesQuestion, profile.ProfileName),
                    Properties.Resources.MsgBoxQuestion,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.Yes)
                {
                    Cursor.Current = Cursors.WaitCursor; 
                    
                    // The list is loaded fresh here, not taken from allProfileList.
                    List<Profile> profileList = Profile.GetProfileList(true, false, true);
                    profile.DeleteDeactivatedChildProfiles(profileList);
                    this.initProfileAndAnalyserList(false);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // The cursor is reset whether the user answered No, the deletion finished, or it
                // threw.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns a Task so that callers can await it. It checks the password, asks, runs the
        /// migration off the UI thread under the wait form, and reloads the lists back on the UI
        /// thread.
        /// </summary>
        private async System.Threading.Tasks.Task migrateStateFromOtherProfileAsync(Profile profile)
        {
            try
            {
                if (!this.checkPassword(profile))
                {
                    return;
                }

                DialogResult dlgResult = XtraMessageBox.Show(
                    string.Format(Properties.Resources.MigrateStateFromOtherProfileQuestion, profile.ProfileName),
                    Properties.Resources.MsgBoxQuestion,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.Yes)
                {
                    this.splashScreenManager1.ShowWaitForm();

                    // An exception thrown inside Task.Run is rethrown at this await and handled by
                    // the catch below.
                    await System.Threading.Tasks.Task.Run(() =>
                    {
                        SyncStateMover.MigrateStateFromOtherProfile(profile);
                    });

                    this.initProfileAndAnalyserList(false);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // The finally closes the wait form after success, error or a declined question,
                // but only if it is showing.
                if (this.splashScreenManager1.IsSplashFormVisible)
                {
                    this.splashScreenManager1.CloseWaitForm();
                }
            }
        }

        #region Rename

        private void renameProfileBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            renameProfileInteractive(this.getSelectedProfile());
        }

        /// <summary>
        /// Renames a profile's file and its state files, then renames a parent's current children
        /// to match. It does nothing unless the password check passes and the name dialog closes
        /// with OK.
        /// </summary>
        private void renameProfileInteractive(Profile profile)
        {
            try
            {
                if (!this.checkPassword(profile))
                {
                    return;
                }

                EditNameForm editNameForm = new EditNameForm(Properties.Resources.RenameProfile, profile.ProfileName);
                if (editNameForm.ShowDialog() == DialogResult.OK)
                {
                    string newName = editNameForm.EditName;
                    string newFileName = Path.Combine(profile.ProfilePath, newName + ".SyncProfile");

                    // The comparison ignores case, so a new name that differs only in case, such
                    // as Contacts to contacts, renames nothing and shows no message.
                    if (string.Compare(newName, profile.ProfileName, true) != 0)
                    {
                        // An existing file with the new name blocks the rename and shows
                        // ProfilenamePresent instead.
                        if (!File.Exists(newFileName))
                        {
                            // Files are moved one after another. An exception in a later step
                            // leaves the earlier moves in place and is shown by the catch below.
                            File.Move(profile.ProfileFilePath, newFileName);

                            if (File.Exists(profile.SqlStateCeFilePath))
                            {
                                File.Move(profile.SqlStateCeFilePath, Path.Combine(profile.ProfilePath, newName + ".SyncState.sdf"));
                            }

                            if (File.Exists(profile.SqlStateSqliteFilePath))
                            {
                                File.Move(profile.SqlStateSqliteFilePath, Path.Combine(profile.ProfilePath, newName + ".State.db"));
                            }
                            
                            // The profile's file and state paths are read above, before
                            // ProfileName changes.
                            profile.ProfileName = newName;
                            profile.SaveToFile(false, false);

                            if (profile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                            {
                                List<Profile> childProfiles = profile.GetCurrentChildProfiles().ToList();
                                foreach (Profile childProfile in childProfiles)
                                {
                                    // Each child's new name is built from the parent's new name
                                    // plus the child's key value, data source key and folder
                                    // display name, so the child files follow the parent's rename.
                                    string newChildProfileName = Profile.GetChildName(
                                        profile.ProfileName, childProfile.DynamicProfileSettings.KeyValue,
                                        childProfile.DynamicProfileSettings.MultiDataSourceItemKey,
                                        childProfile.DynamicProfileSettings.OutlookFolderDisplayName);
                                    string newChildFileName = Path.Combine(childProfile.ProfilePath, newChildProfileName + ".SyncProfile");
                                    File.Move(childProfile.ProfileFilePath, newChildFileName);

                                    if (File.Exists(childProfile.SqlStateCeFilePath))
                                    {
                                        File.Move(childProfile.SqlStateCeFilePath, Path.Combine(childProfile.ProfilePath, newChildProfileName + ".SyncState.sdf"));
                                    }

                                    if (File.Exists(childProfile.SqlStateSqliteFilePath))
                                    {
                                        File.Move(childProfile.SqlStateSqliteFilePath, Path.Combine(childProfile.ProfilePath, newChildProfileName + ".State.db"));
                                    }

                                    childProfile.ProfileName = newChildProfileName;
                                    childProfile.SaveToFile(false, false);
                                }
                            }

                            // The lists are reloaded once, after the parent and all children have
                            // been renamed.
                            this.initProfileAndAnalyserList(false);
                        }
                        else
                        {
                            XtraMessageBox.Show(Properties.Resources.ProfilenamePresent, Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region DynControl

        private void showDynamicProfileCheckEdit_CheckStateChanged(object sender, EventArgs e)
        {
            // Only rebuilds the selection list; profiles are not reloaded here.
            this.fillSelectionList();
        }

        #endregion

        /// <summary>
        /// Imports a profile file. It can give it a new Uid, renews its dynamic settings, sets
        /// default sync-state database settings, clears StoreInfo and saves it.
        /// </summary>
        private static void saveProfileFromImport(string importFileName, bool generateNewGuid)
        {
            Profile profile = Profile.LoadProfileFromPath(importFileName);

            if (generateNewGuid)
            {
                // A new Guid replaces the Uid loaded from the import file.
                profile.Uid = Guid.NewGuid();
            }

            renewDynSettings(profile);
            profile.SetDefaultSyncStateDbSettings();
            profile.StoreInfo = null;
            profile.SaveToFile(true, false);
        }
    }
}
