/*
 * Copies chosen named parts of one profile file into other profile files. The constructor lists
 * the parts found in the source file and every other profile name. copyButton_Click then, for each
 * checked target, copies the checked parts, loads the result as a Profile and saves it again. A
 * failure for one target is collected and the loop goes on, so some targets can be updated while
 * others fail.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// Copies chosen parts of one profile's settings (connection, folders, field relations, filters,
    /// ...) to chosen other profiles. Each target keeps its name, ID and state; it is saved anew so that
    /// its check value fits. HasExecuted tells the main window to reload the profiles.
    /// </summary>
    public class CopySettingsForm : XtraForm
    {
        /// <summary>
        /// Only the name is kept; the file path is resolved again when copying.
        /// </summary>
        private readonly string sourceProfileName;
        private CheckedListBox partsCheckedListBox;
        private CheckedListBox profilesCheckedListBox;
        private SimpleButton copyButton;
        private SimpleButton closeButton;

        public CopySettingsForm(string profileName, IEnumerable<string> profileNames)
        {
            this.sourceProfileName = profileName;
            this.InitializeComponent();
            this.Text = $"Copy settings of \"{profileName}\"";
            try
            {
                // If the source file can't be read, the error is shown and the parts list stays
                // empty, so nothing can be copied.
                foreach (string part in ProfileXmlParts.GetPartNames(Profile.GetProfileFilePath(profileName)))
                {
                    this.partsCheckedListBox.Items.Add(part, false);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Null counts as no profiles. The source is dropped ignoring case, duplicates are
            // removed case-sensitively, and the rest is sorted.
            foreach (string name in (profileNames ?? Enumerable.Empty<string>())
                .Where(x => string.Compare(x, profileName, StringComparison.OrdinalIgnoreCase) != 0).Distinct().OrderBy(x => x))
            {
                this.profilesCheckedListBox.Items.Add(name, false);
            }
        }

        /// <summary>Whether settings were copied to at least one profile.</summary>
        public bool HasExecuted { get; private set; }

        private void copyButton_Click(object sender, EventArgs e)
        {
            var parts = this.partsCheckedListBox.CheckedItems.Cast<string>().ToList();
            var targets = this.profilesCheckedListBox.CheckedItems.Cast<string>().ToList();
            // Both lists need at least one checked entry.
            if (parts.Count == 0 || targets.Count == 0)
            {
                XtraMessageBox.Show("Choose the settings and the profiles to copy them to.", Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            Cursor previousCursor = Cursor.Current;
            var failed = new List<string>();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string sourcePath = Profile.GetProfileFilePath(this.sourceProfileName);
                foreach (string target in targets)
                {
                    try
                    {
                        string targetPath = Profile.GetProfileFilePath(target);
                        ProfileXmlParts.CopyParts(sourcePath, targetPath, parts);
                        // Loading and saving after the raw copy rewrites the target file through
                        // Profile, so its check value matches the new content.
                        Profile profile = Profile.LoadProfileFromPath(targetPath, true, false);
                        profile.SaveToFile(targetPath);
                        // Set on the first success and never cleared, so it stays true even when
                        // later targets fail.
                        this.HasExecuted = true;
                    }
                    catch (Exception ex)
                    {
                        failed.Add($"{target}: {ex.Message}");
                    }
                }
            }
            finally
            {
                Cursor.Current = previousCursor;
            }

            // With any failure the form stays open and lists each failed target with its message;
            // only a run without failures closes it with OK.
            if (failed.Count > 0)
            {
                XtraMessageBox.Show(string.Join(Environment.NewLine, failed), Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                XtraMessageBox.Show($"The settings were copied to {targets.Count} profile(s).", Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void InitializeComponent()
        {
            this.partsCheckedListBox = new CheckedListBox();
            this.profilesCheckedListBox = new CheckedListBox();
            this.copyButton = new SimpleButton();
            this.closeButton = new SimpleButton();
            this.SuspendLayout();
            var partsLabel = new LabelControl { Text = "Settings to copy", Location = new Point(12, 12) };
            this.partsCheckedListBox.Location = new Point(12, 32);
            this.partsCheckedListBox.Size = new Size(280, 340);
            this.partsCheckedListBox.CheckOnClick = true;
            this.partsCheckedListBox.IntegralHeight = false;
            this.partsCheckedListBox.Name = "partsCheckedListBox";
            var profilesLabel = new LabelControl { Text = "Copy to the profiles", Location = new Point(306, 12) };
            this.profilesCheckedListBox.Location = new Point(306, 32);
            this.profilesCheckedListBox.Size = new Size(280, 340);
            this.profilesCheckedListBox.CheckOnClick = true;
            this.profilesCheckedListBox.IntegralHeight = false;
            this.profilesCheckedListBox.Name = "profilesCheckedListBox";
            this.copyButton.Location = new Point(390, 384);
            this.copyButton.Size = new Size(95, 26);
            this.copyButton.Text = "Copy";
            this.copyButton.Click += this.copyButton_Click;
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new Point(491, 384);
            this.closeButton.Size = new Size(95, 26);
            this.closeButton.Text = "Close";
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(598, 422);
            this.Controls.AddRange(new Control[] { partsLabel, this.partsCheckedListBox, profilesLabel, this.profilesCheckedListBox, this.copyButton, this.closeButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopySettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
