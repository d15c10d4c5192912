/*
 * Handles the main window's profile commands and runs analysis and synchronization batches on
 * background threads. doAnalyse and doSync disable the work-dependent buttons, set inWork, attach
 * the form to the batch worker's progress and completion events and start the worker. The event
 * handlers pass each event to the UI thread with Invoke. There, progress updates the bar and
 * status text, and completion fills the result grid, re-enables the buttons and sets inWork back
 * to Inactive. The commands that add or change profile files finish by reloading the profile and
 * analyzer list through initProfileAndAnalyserList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Ribbon;
using OutlookSyncDb.Oem.Altatec;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Forms;
using OutlookSyncDb.SynchronizeWorker;
using Microsoft.EntityFrameworkCore;
using DevExpress.XtraEditors.DXErrorProvider;
using System.IO;
using System.IO.Compression;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.Forms
{
	public partial class MainForm : RibbonForm
	{
		/// <summary>
		/// Prepares a copied profile. A child loses its dynamic settings and the connection it took
		/// from the dynamic database. A parent gets its managed SQLite control database created if
		/// needed, since EnsureCreated leaves an existing database as it is.
		/// </summary>
		private static void renewDynSettings(Profile importProfile)
		{
			if (importProfile.DynamicProfileSettings.Type == DynamicProfileType.Child)
			{
				importProfile.DynamicProfileSettings = new DynamicSettings();
				importProfile.DbConnection.UseConnectionFromDynDb = false;
			}

			if (importProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
			{
				if (importProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSqlite) {
					using (var dynData = new DynDataDbContext(importProfile.DynamicProfileSettings.MgtDynDataConnectionString)) {
						dynData.Database.EnsureCreated();
					}
				} else if (importProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSharedSqlite) {
					using (var dynData = new DynDataDbContext(importProfile.DynamicProfileSettings.MgtSharedDynDataConnectionString)) {
						dynData.Database.EnsureCreated();
					}
				}
			}
		}

		private void importProfileBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			bool initProfiles = false;

			try
			{
				// When the Oem helper reports its installation, the user may use that import
				// dialog instead. Yes always ends the handler through the return, and the finally
				// block then reloads the list only if that dialog returned OK.
				if (AltatecHelpers.AltatecInstalled)
				{
					if (XtraMessageBox.Show(Resources.AltatecDialogQuestion, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.Yes)
					{
						var altatecDialog = new ImportProfileForm();
						if (altatecDialog.ShowDialog() == DialogResult.OK)
						{
							initProfiles = true;
						}

						return;
					}
				}

				// Accepts either a single .SyncProfile file or a zip archive holding any number of
				// them.
				var importProfileFileDialog = new XtraOpenFileDialog {Filter = $@"{Resources.SyncProfileZipArchive}|*.SyncProfile;*.zip"};
				if (importProfileFileDialog.ShowDialog() == DialogResult.OK)
				{
					var newUid = false;

					if (XtraMessageBox.Show(
							"Soll die UID für das importierte Profil neu generiert werden?\r\nDies ist z.B. notwendig, wenn Sie ein Profil mehrmals importieren.",
							Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						newUid = true;
					}

					// Set before importing, so the finally block reloads the list even if an
					// import throws part way, for example after the first profile of a zip was
					// already saved.
					initProfiles = true;

					if (importProfileFileDialog.FileName?.EndsWith(@".zip", StringComparison.OrdinalIgnoreCase) == true)
					{
                        // One temp file is reused for every matching entry: each entry is
                        // extracted over it, imported and deleted. The finally block removes the
                        // file if an import throws.
                        string filename = Path.GetTempFileName();
                        try
                        {
                        using (var archive = System.IO.Compression.ZipFile.OpenRead(importProfileFileDialog.FileName))
                        {
                            foreach (var entry in archive.Entries)
                            {
                                // Entries match by extension, ignoring case, and any other files
                                // are skipped. An archive without a match imports nothing but
                                // still reloads the list.
                                if (entry.FullName.EndsWith(@".SyncProfile", StringComparison.OrdinalIgnoreCase))
                                {
									entry.ExtractToFile(filename, true);
									saveProfileFromImport(filename, newUid);

									File.Delete(filename);
								}																
							}
						}
                        }
                        finally
                        {
                            File.Delete(filename);
                        }
					}
					else
					{
                        saveProfileFromImport(importProfileFileDialog.FileName, newUid);
                    }

                }
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (initProfiles)
				{
					initProfileAndAnalyserList(false);
				}
			}
		}

		private void exportProfileBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				var currentProfile = getSelectedProfile();
				if (!checkPassword(currentProfile)) return;
				var exportProfileFileDialog = new XtraSaveFileDialog { Filter = $@"{Resources.SyncProfile}|*.SyncProfile" };
				// Yes exports a template from a temporary copy that is stripped of identity and
				// connection data. No copies the profile file unchanged. Cancel matches no case
				// and does nothing.
				var templateYesNo = XtraMessageBox.Show(Resources.QuestionProfileAsTemplateSave, Resources.MsgBoxQuestion,
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				switch (templateYesNo)
				{
					case DialogResult.Yes:
						{
							// Create Temp File to workon and reload Profile
							var tempfile = Path.GetTempFileName();
							// Works on a copy, so the changes below never touch the profile file
							// on disk.
							File.Copy(currentProfile.ProfileFilePath, tempfile, true);
							var exportProfile = Profile.LoadProfileFromPath(tempfile);
							// new Uid...
							exportProfile.Uid = Guid.NewGuid();

							// Clear sensitive fields...
							foreach (var subst in exportProfile.EncryptedTextSubstitutions)
							{
								// Only the values are cleared, so the template keeps its
								// substitution entries but carries no stored encrypted text.
								subst.Value = null;
							}

							// Change folder params
							if (exportProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews)
							{
								// Ab version 12.1.9 wird der Folder immer in beiden Varianten ermittelt um support für verschiedene Outlook
								// bei Unterordner zu gewähren.

								// to Subfolder, EWS <= FolderRId call or WellKnowFolderName
								if (exportProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.FolderId)
								{
									// A folder given by ID is replaced by the well-known folder
									// derived from the default item type, because after this step
									// the template resolves its folder only by subfolder name.
									exportProfile.EwsFolder.WellKnowFolderName = DefaultFolderTypeHelpers.GetDefaultFolderType(exportProfile.EwsFolder.DefaultItemType);


								}
								exportProfile.EwsFolder.FolderMethod = FolderResolveMethodEws.SubFolder;
                                // Take current values for Outlook and ActiveSync support.
                                exportProfile.RdoFolder.SubFolderName = exportProfile.EwsFolder.SubFolderName;
                                // Mirrors the EWS folder settings onto the RDO side, so the
                                // template names the same folder for either connector.
                                exportProfile.RdoFolder.DefaultFolder = exportProfile.EwsFolder.WellKnowFolderName;
							}
							else if (exportProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Rdo)
							{
								// Ab version 12.1.9 wird der Folder immer in beiden Varianten ermittelt um support für verschiedene Outlook
								// bei Unterordner zu gewähren.

								// to Subfolder, RDO => FolderRId call or DefaultFolder
								if (exportProfile.RdoFolder.FolderMethod == FolderResolveMethod.FolderId)
								{
									exportProfile.RdoFolder.DefaultFolder = DefaultFolderTypeHelpers.GetDefaultFolderType(exportProfile.RdoFolder.DefaultItemType);
								}
								exportProfile.RdoFolder.FolderMethod = FolderResolveMethod.SubFolder;
								// Take current values for Outlook and ActiveSync support.
								exportProfile.EwsFolder.SubFolderName = exportProfile.RdoFolder.SubFolderName;
								// Same mirroring in the other direction, for an RDO profile.
								exportProfile.EwsFolder.WellKnowFolderName = exportProfile.RdoFolder.DefaultFolder;
							}

							// remove connection setting
							exportProfile.OutlookConnection = new OutlookSessionProperties();

							if (exportProfileFileDialog.ShowDialog() == DialogResult.OK)
							{
								// The profile name comes from the chosen file name: saving as
								// Contacts.SyncProfile gives the name Contacts.
								exportProfile.ProfileName = Path.GetFileNameWithoutExtension(exportProfileFileDialog.FileName);
								exportProfile.SaveToFile(exportProfileFileDialog.FileName);
							}
							File.Delete(tempfile);
							break;
						}
					case DialogResult.No:
						if (exportProfileFileDialog.ShowDialog() == DialogResult.OK)
						{
							File.Copy(currentProfile.ProfileFilePath, exportProfileFileDialog.FileName, true);
						}

						break;
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void duplicateProfileBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			bool initProfiles = false;

			try
			{
				var currentProfile = getSelectedProfile();
				if (!checkPassword(currentProfile)) return;
				var editNameForm = new EditNameForm(Resources.CopyProfile, string.Format(Resources.CopyOfProfileName, currentProfile.ProfileName));
				if (editNameForm.ShowDialog() == DialogResult.OK)
				{
					string newProfilename = editNameForm.EditName;
					var newProfileFilepath = Path.Combine(currentProfile.ProfilePath, newProfilename + @".SyncProfile");
					// An existing profile file of that name is never overwritten; the user is
					// warned instead.
					if (!File.Exists(newProfileFilepath))
					{
						// Only the profile file is copied. The hint tells the user that the sync
						// state does not come along.
						XtraMessageBox.Show(Resources.NoStateCopiedHint, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);


						File.Copy(currentProfile.ProfileFilePath, newProfileFilepath);
						initProfiles = true;
						var newProfile = Profile.LoadProfile(newProfilename);
						// The copy starts disabled and gets its own dynamic settings from
						// renewDynSettings before it is saved back.
						newProfile.Enabled = false;
						renewDynSettings(newProfile);
						newProfile.SaveToFile(false, true);
					}
					else
					{
						XtraMessageBox.Show(Resources.ProfilenamePresent, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (initProfiles)
				{

					initProfileAndAnalyserList(false);
				}
			}
		}


		private void createProfilBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var wizard = new ProfileWizard(groupNames);
            if (wizard.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The list is reloaded only after the new profile was saved without an
                    // exception.
                    wizard.EditProfile.SaveToFile(true, false);

                    initProfileAndAnalyserList(false);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

		private void showProfileWizard(Profile editProfile)
		{
			if (!checkPassword(editProfile)) return;

			var wizard = new ProfileWizard(editProfile, groupNames);
			if (wizard.ShowDialog(this) == DialogResult.OK)
			{
				var changedProfile = wizard.EditProfile;
				saveProfile(changedProfile);
				initProfileAndAnalyserList(false);
				setProfileSelectedDependentButtonsState();
			}

			// Depends only on StateHasReset, not on the dialog result, so a cancelled wizard that
			// reset the state still refreshes the tree.
			if (currentSelection != null && wizard.StateHasReset)
			{
				currentSelection.RefreshSyncState();
				selectionTreeList.RefreshDataSource();
			}
		}

		private void saveProfile(Profile changedProfile)
		{
			changedProfile.SaveToFile(false, false);

			// For a parent, the same in-memory object is then rewritten once per current child.
			// The child's name, Uid, key and folder values are put onto it and it is saved, so
			// each child file gets the parent's edited settings with its own identity. Afterwards
			// the object holds the last child's values, and with no children it stays the parent.
			if (changedProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
			{
				// Save child profile with current ProfileState file for the case the state was reset.

				Guid parentProfileUid = changedProfile.Uid;
				var profiles = changedProfile.GetCurrentChildProfiles();
				foreach (var profile in profiles)
				{
					changedProfile.ProfileName = profile.ProfileName;
					changedProfile.DynamicProfileSettings.KeyValue = profile.DynamicProfileSettings.KeyValue;
					changedProfile.DynamicProfileSettings.ParentUid = parentProfileUid;
					changedProfile.DynamicProfileSettings.Type = DynamicProfileType.Child;
					changedProfile.Uid = profile.Uid;
					changedProfile.DynamicProfileSettings.MultiDataSourceItemKey = profile.DynamicProfileSettings.MultiDataSourceItemKey;
					changedProfile.DynamicProfileSettings.OutlookFolderDisplayName = profile.DynamicProfileSettings.OutlookFolderDisplayName;
					changedProfile.DynamicProfileSettings.OutlookFolderId = profile.DynamicProfileSettings.OutlookFolderId;
					changedProfile.DynamicProfileSettings.OutlookParentFolderId = profile.DynamicProfileSettings.OutlookParentFolderId;
					changedProfile.SaveToFile(false, false);
				}
			}

			System.Threading.Thread.Sleep(500);
		}

		private void modifyProfileBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			editProfileInteractive(currentSelection.ProfileName);
		}

		private void editProfileInteractive(string profileName)
		{
			try
			{
				// Loaded anew from disk by name, so the wizard edits that loaded object rather
				// than the list's entry.
				var editProfile = Profile.LoadProfile(profileName);
				showProfileWizard(editProfile);
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void doAnalyse()
		{
			// Buttons are disabled and inWork set before the worker starts, so the form counts as
			// busy before any event can arrive.
			setWorkDependentButtonsState(true);
			inWork = InWork.Analyse;
			analyserBatchWorker = new AnalyseBatchWorker();
			analyserBatchWorker.ProcessChanged += analyser_ProcessChanged;
			analyserBatchWorker.AnalyseComplete += analyse_Complete;

			var analyserList = getSelectedAnalysers(true);

			// The main RDO session is prepared on the UI thread, before the background thread
			// starts, for just the profiles being analysed.
			RdoConnector.InitRdoMainSessionIfNeeded(analyserList.Select(x => x.AnalyseProfile));
			analyserBatchWorker.RunAsBackgroundThread(analyserList);
		}

		private void analyser_ProcessChanged(object sender, StateChangedEventArgs e)
		{
			try
			{
				// Invoke runs the update on the UI thread and waits for it. Any exception, such as
				// the one Invoke throws once the form is disposed, is discarded.
				var d = new ProcessChangedDelegate(analyserShowProcessChanged);
				Invoke(d, e);
			}
			catch (Exception)
			{
			}
		}

		private void analyserShowProcessChanged(StateChangedEventArgs e)
		{
			syncProgressBar.EditValue = e.PercentComplete;
			statusTextBarStaticItem.Caption = e.Description;
		}

		private void analyse_Complete(object sender, BatchWorkResultEventArgs analyseWorkResult)
		{
			try
			{
				var d = new WorkCompleteDelegate(analyseShowWorkComplete);
				Invoke(d, analyseWorkResult);
			}
			catch (Exception)
			{
			}
		}

		private void analyseShowWorkComplete(BatchWorkResultEventArgs batchWorkResult)
		{
			// Each WorkResult supplies its own display row, and the rows are sorted by profile
			// name.
			resultGridControl.DataSource =
				batchWorkResult.WorkResultList.Select(x => x.DisplayProperties).OrderBy(x => x.Profilename).ToArray();

			syncProgressBar.EditValue = 0;
			setDefaultStatusText();
			setWorkDependentButtonsState(false);
			inWork = InWork.Inactive;
		}

		private void doSync()
        {
            // Passes false to getSelectedAnalysers, where the analysis passes true.
            doSync(getSelectedAnalysers(false));
        }

		private void doSync(List<Analyzer> analysers)
		{
			setWorkDependentButtonsState(true);

			inWork = InWork.Sync;

			RdoConnector.InitRdoMainSessionIfNeeded(analysers.Select(x => x.AnalyseProfile));
			syncBatchWorker = new SynchronizeBatchWorker();
			syncBatchWorker.ProcessChanged += sync_ProcessChanged;
			syncBatchWorker.SyncComplete += sync_Complete;
			syncBatchWorker.RunAsBackgroundThread(analysers);
		}

		private void sync_ProcessChanged(object sender, StateChangedEventArgs e)
		{
			try
			{
				var d = new ProcessChangedDelegate(syncShowProcessChanged);
				Invoke(d, e);
			}
			catch (Exception)
			{
			}

		}

		private void syncShowProcessChanged(StateChangedEventArgs e)
		{
			syncProgressBar.EditValue = e.PercentComplete;

			string newCaption = e.Description;
			// Long descriptions are cut to 100 characters plus an ellipsis, so a 130-character
			// text shows its first 100 characters and "...". A null description passes through,
			// because the lifted comparison is false.
			if (newCaption?.Length > 100)
			{
				newCaption = newCaption.Substring(0, 100) + @"...";
			}

			statusTextBarStaticItem.Caption = newCaption;
		}

		private void sync_Complete(object sender, BatchWorkResultEventArgs e)
		{
			try
			{
				var d = new WorkCompleteDelegate(syncShowWorkComplete);
				Invoke(d, e);
			}
			catch (Exception)
			{
			}
		}

		private void syncShowWorkComplete(BatchWorkResultEventArgs batchWorkResult)
        {
			// A completion that arrives while inWork is Inactive is ignored, and the grid and
			// buttons stay as they are.
			if (inWork == InWork.Inactive) return;

			try
			{

			resultGridControl.DataSource = batchWorkResult.WorkResultList
				.Select(x => x.DisplayProperties)
				.OrderBy(x => x.Profilename)
				.ToArray();

			// Refreshes the selection itself when it can; otherwise it refreshes every entry of
			// the profile selection source.
			if (currentSelection.IsSyncStateRefreshable)
			{
				currentSelection.RefreshSyncState();
			}
			else
			{
				foreach (var item in profileSelectionBindingSource.DataSource as IEnumerable<DisplayProfileSelection>)
				{
					item.RefreshSyncState();
				}
			}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			// Runs after the try/catch, so the buttons, inWork and the status bar are reset even
			// when refreshing the sync state fails.
			setWorkDependentButtonsState(false);
			inWork = InWork.Inactive;
			syncProgressBar.EditValue = 0;
			setDefaultStatusText();

			selectionTreeList.RefreshDataSource();
		}

		private void treeList1_GetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
		{
			if (e.Node.GetValue("ImageIndex") != null)
			{
				// A node's ImageIndex value, when present, picks its state image; that value must
				// be an int for the cast to succeed.
				e.NodeImageIndex = (int)e.Node.GetValue("ImageIndex");
			}
		}

		private void profileSelectionBindingSource_CurrentChanged(object sender, EventArgs e)
		{
			try
			{
				setProfileSelectedDependentButtonsState();
				setFormDescription();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void selectionTreeList_Load(object sender, EventArgs e)
		{
			try
			{
				// Expands the root and each group directly beneath it; deeper nodes keep their
				// current state.
				var rootNode = selectionTreeList.Nodes.FirstNode;
				if (rootNode != null)
				{
					rootNode.Expanded = true;
					foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in selectionTreeList.Nodes.FirstNode.Nodes)
					{
						if ((SelectionKind)node.GetValue("Kind") == SelectionKind.Group)
						{
							node.Expanded = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void resetIcsStateButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				var profile = getSelectedProfile();
				if (profile == null)
				{
					XtraMessageBox.Show(Resources.NoProfileSelected, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else if (profile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
				{
					var res = XtraMessageBox.Show(Resources.QuestionDeleteChildICSState, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					// For a parent, ResetIcs runs only after confirmation, and no success message
					// follows.
					if (res == DialogResult.Yes) profile.ResetIcs();
				}
				else if (!string.IsNullOrEmpty(profile.GetIcsParameter(true)) && profile.SyncProperties.UseICS)
				{
					// Reached only for a profile that is not a parent, uses ICS and has a
					// non-empty result from GetIcsParameter(true). Otherwise the user is told
					// there is no ICS state.
					profile.ResetIcs();
					XtraMessageBox.Show(Resources.StatusMovedBackSuccessfully, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					XtraMessageBox.Show(Resources.NoIcsState, Resources.MsgBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void deleteErrorItemsButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			var currentCursor = Cursor.Current;
			try
			{
				var profile = getSelectedProfile();
				// Parent profiles are refused, so error items are deleted only for profiles that
				// are not parents.
				if (profile == null || profile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
				{
					XtraMessageBox.Show(Resources.NoValidProfile, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else if (profile.GetHasErrorItems())
				{
					Cursor.Current = Cursors.WaitCursor;
					profile.DeleteErrorItems();
					// The selection's sync state and the tree are refreshed, so the cleared error
					// items stop showing.
					currentSelection.RefreshSyncState();
					selectionTreeList.RefreshDataSource();
					XtraMessageBox.Show(Resources.ListCleaned, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);		
				}
				else
				{
					XtraMessageBox.Show(Resources.NoItemsToClean, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor.Current = currentCursor;
			}
		}

		private void refreshProfileListButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Reloads with the current check state of the dynamic-profiles item, whereas the other
			// commands here always pass false.
			initProfileAndAnalyserList(showDynamicProfileCheckItem.Checked);
		}
	}
}
