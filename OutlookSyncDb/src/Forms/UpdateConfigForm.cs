/*
 * Lists the part names of a profile as unchecked entries. On Save, it takes the checked names,
 * asks for a target file and writes a zip that holds a serialized ProfileUpdaterConfig followed by
 * an unchanged copy of the profile. The config names the profile only by file name and stores one
 * XPath per chosen part, which ProfileXmlParts resolves. The caller gets DialogResult.OK only once
 * the package is written; a failure shows a message box and leaves the form open.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile.ProfileUpdate;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// Writes a profile-update package (*.ProfileUpdate.zip) from a profile: the profile file and a
    /// Config.xml that names the chosen parts of it. ProfileUpdater.UpdateProfile puts those parts into
    /// another profile ("apply profile update" in the main window).
    /// </summary>
    public class UpdateConfigForm : XtraForm
    {
        private readonly string profileFilePath;
        private CheckedListBox partsCheckedListBox;
        private SimpleButton saveButton;
        private SimpleButton closeButton;

        public UpdateConfigForm(string profileFilePath)
        {
            // The null check comes before InitializeComponent, so a missing path throws before any
            // control is built.
            this.profileFilePath = profileFilePath ?? throw new ArgumentNullException(nameof(profileFilePath));
            this.InitializeComponent();
            this.Text = $"{Resources.ProfileUpdateConfig} - {Path.GetFileNameWithoutExtension(profileFilePath)}";
            try
            {
                // If reading the parts fails, the error is shown and the form still opens, keeping
                // whatever parts were added before the failure.
                foreach (string part in ProfileXmlParts.GetPartNames(profileFilePath))
                {
                    this.partsCheckedListBox.Items.Add(part, false);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>Writes the package with the given parts of the profile to the file.</summary>
        public void WritePackage(string packageFilePath, string[] partNames)
        {
            // ProfileFileName holds the bare file name, which is also used as the zip entry name
            // below, so the config and the profile entry name the same file.
            var config = new ProfileUpdaterConfig
            {
                ProfileFileName = Path.GetFileName(this.profileFilePath),
                NodeConfigList = partNames.Select(x => new NodeConfig { XPath = ProfileXmlParts.GetXPath(x) }).ToList(),
            };

            // FileMode.Create overwrites an existing package at the chosen path.
            using (var stream = new FileStream(packageFilePath, FileMode.Create, FileAccess.Write))
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                ZipArchiveEntry configEntry = archive.CreateEntry("Config.xml");
                // The entry stream is disposed before the next CreateEntry, because a ZipArchive
                // in Create mode can write to only one entry at a time.
                using (Stream entryStream = configEntry.Open())
                {
                    new System.Xml.Serialization.XmlSerializer(typeof(ProfileUpdaterConfig)).Serialize(entryStream, config);
                }
                ZipArchiveEntry profileEntry = archive.CreateEntry(config.ProfileFileName);
                using (Stream entryStream = profileEntry.Open())
                using (var profileStream = File.OpenRead(this.profileFilePath))
                {
                    profileStream.CopyTo(entryStream);
                }
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            string[] parts = this.partsCheckedListBox.CheckedItems.Cast<string>().ToArray();
            // With nothing checked, only a hint is shown and no save dialog opens.
            if (parts.Length == 0)
            {
                XtraMessageBox.Show("Choose the settings that the update brings.", Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            var dialog = new XtraSaveFileDialog
            {
                Filter = $"{Resources.ProfileUpdateConfig}|*.ProfileUpdate.zip",
                FileName = Path.GetFileNameWithoutExtension(this.profileFilePath) + ".ProfileUpdate.zip",
            };
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                string fileName = dialog.FileName;
                // The suffix check ignores case. For example, "Office" becomes
                // "Office.ProfileUpdate.zip" and "Office.zip" loses ".zip" and also becomes
                // "Office.ProfileUpdate.zip".
                if (!fileName.EndsWith(".ProfileUpdate.zip", StringComparison.OrdinalIgnoreCase))
                {
                    fileName = Path.ChangeExtension(fileName, null) + ".ProfileUpdate.zip";
                }
                this.WritePackage(fileName, parts);
                XtraMessageBox.Show($"The profile update was written to {fileName}.", Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // This runs only after WritePackage returns, so the caller sees OK only when the
                // package exists.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void InitializeComponent()
        {
            this.partsCheckedListBox = new CheckedListBox();
            this.saveButton = new SimpleButton();
            this.closeButton = new SimpleButton();
            this.SuspendLayout();
            var partsLabel = new LabelControl { Text = "Settings that the update brings", Location = new Point(12, 12) };
            this.partsCheckedListBox.Location = new Point(12, 32);
            this.partsCheckedListBox.Size = new Size(360, 340);
            this.partsCheckedListBox.CheckOnClick = true;
            this.partsCheckedListBox.IntegralHeight = false;
            this.partsCheckedListBox.Name = "partsCheckedListBox";
            this.saveButton.Location = new Point(176, 384);
            this.saveButton.Size = new Size(95, 26);
            this.saveButton.Text = "Save...";
            this.saveButton.Click += this.saveButton_Click;
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new Point(277, 384);
            this.closeButton.Size = new Size(95, 26);
            this.closeButton.Text = "Close";
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(384, 422);
            this.Controls.AddRange(new Control[] { partsLabel, this.partsCheckedListBox, this.saveButton, this.closeButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
