using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using OutlookSyncDb.Common;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Forms;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The profile wizard as a user goes through it: the pages it shows follow the kind of profile chosen.
    /// </summary>
    [Collection("Program state")]
    public class WizardTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));
        private readonly string profilesPath = AppSettings.Default.ProfilesPath;

        public WizardTests()
        {
            AppSettings.Default.ProfilesPath = folder;
        }

        public void Dispose()
        {
            AppSettings.Default.ProfilesPath = profilesPath;
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private static IEnumerable<Control> descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(descendants(child)));
        }

        [Fact]
        public void ACategoriesOnlyProfileSkipsTheDatabasePages()
        {
            using (var wizard = new ProfileWizard(new[] { "Nightly" }))
            {
                wizard.Show();
                Application.DoEvents();
                WizardControl pages = descendants(wizard).OfType<WizardControl>().Single();
                string next() { pages.SelectNextPage(); return pages.SelectedPage.Name; }
                string back() { pages.SelectPrevPage(); return pages.SelectedPage.Name; }
                // The user picks the sync direction in the common settings' grid.
                void direction(SyncDirection value) =>
                    descendants(pages.SelectedPage).OfType<ImageComboBoxEdit>().Single(x => x.EditValue is SyncDirection).EditValue = value;

                while (pages.SelectedPage.Name != "commonSettingsWizardPage")
                    Assert.True(pages.SelectNextPage(), pages.SelectedPage.Name);
                direction(SyncDirection.OnlyCategoriesSync);
                // The Outlook connection page shows its folder tab at the first Next; database, fields, key, updating and
                // attachments have nothing to ask for categories, both ways.
                Assert.Equal(new[] { "outlookConnectionWizardPage", "outlookConnectionWizardPage", "completionWizardPage1" }, new[] { next(), next(), next() });
                Assert.Equal(new[] { "outlookConnectionWizardPage", "outlookConnectionWizardPage", "commonSettingsWizardPage" }, new[] { back(), back(), back() });

                direction(SyncDirection.Both);
                Assert.Equal(new[] { "outlookConnectionWizardPage", "outlookConnectionWizardPage", "dbConnectionWizardPage" }, new[] { next(), next(), next() });
            }
        }
    }
}
