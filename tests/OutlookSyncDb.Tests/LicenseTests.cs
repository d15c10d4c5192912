/*
 * Exercises the licence check end to end: the LicenseInfo singleton, licence files installed at
 * SharedConstants.LicensePath, the provider that verifies them, and a SyncWorker that refuses to
 * run without a valid licence. Fields snapshot the profiles path, the RDO and SharePoint store
 * variables, any installed licence and whether its folder existed. The constructor redirects the
 * profiles and stores into a temporary folder, and Dispose puts everything back. The "Program
 * state" collection keeps these tests from running in parallel with the other classes that share
 * this machine-wide state.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Infralution.Licensing.Forms;
using OutlookSyncDb.Common;
using OutlookSyncDb.Licensing;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.DbSharePoint;
using OutlookSyncDb.SynchronizeWorker;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The licence check: only a licence that the provider verifies opens the synchronization. The licence file lives
    /// at the machine-wide SharedConstants.LicensePath; what a test puts there it takes away again.
    /// </summary>
    [Collection("Program state")]
    public class LicenseTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "licence-" + Guid.NewGuid().ToString("N"));
        private readonly string profilesPath = AppSettings.Default.ProfilesPath;
        private readonly string rdoStore = Environment.GetEnvironmentVariable("RDO_STORE_DIR");
        private readonly string sharePointStore = Environment.GetEnvironmentVariable("SHAREPOINT_STORE_DIR");
        /// <summary>
        /// null means no licence was installed, and Dispose then deletes whatever the tests left at
        /// that path.
        /// </summary>
        private readonly byte[] installed = File.Exists(SharedConstants.LicensePath) ? File.ReadAllBytes(SharedConstants.LicensePath) : null;
        private readonly bool licenseFolderExisted = Directory.Exists(Path.GetDirectoryName(SharedConstants.LicensePath));

        public LicenseTests()
        {
            Directory.CreateDirectory(folder);
            AppSettings.Default.ProfilesPath = Path.Combine(folder, "profiles");
            Environment.SetEnvironmentVariable("RDO_STORE_DIR", Path.Combine(folder, "rdo"));
            Environment.SetEnvironmentVariable("SHAREPOINT_STORE_DIR", Path.Combine(folder, "sharepoint"));
        }

        public void Dispose()
        {
            AppSettings.Default.ProfilesPath = profilesPath;
            Environment.SetEnvironmentVariable("RDO_STORE_DIR", rdoStore);
            Environment.SetEnvironmentVariable("SHAREPOINT_STORE_DIR", sharePointStore);
            if (installed != null)
                File.WriteAllBytes(SharedConstants.LicensePath, installed);
            else if (File.Exists(SharedConstants.LicensePath))
                File.Delete(SharedConstants.LicensePath);
            // The licence folder is removed only if this test class created it.
            if (!licenseFolderExisted && Directory.Exists(Path.GetDirectoryName(SharedConstants.LicensePath)))
                Directory.Delete(Path.GetDirectoryName(SharedConstants.LicensePath));
            Directory.Delete(folder, true);
        }

        /// <summary>A licence file that carries the data of an enterprise licence, but no signature the provider accepts.</summary>
        private string writeEnterpriseLicenseFile(string name)
        {
            // The base date is today with five years of assurance, so the date limit is never the
            // reason for refusal; only the missing signature is.
            var data = new LicenseData { LicensedTo = "Example Ltd (" + name + ")", Edition = LicenseData.EnterpriseEdition, MailboxCount = 100, VersionBaseDate = DateTime.Today, SoftwareAssuranceYears = 5 };
            var file = Path.Combine(folder, name);
            File.WriteAllText(file, LicenseData.GetBaseJson(data));
            return file;
        }

        [Fact]
        public async Task WithoutALicenceTheStateNamesTheReasonAndSynchronizationIsRefused()
        {
            if (File.Exists(SharedConstants.LicensePath))
                File.Delete(SharedConstants.LicensePath);
            // The program's "remove licence" reads the licence (now: none) anew.
            await LicenseInfo.UniqueInstance.RemoveLicenseAsync();

            var info = LicenseInfo.UniqueInstance;
            // The out message is the text that the later synchronization refusal is built from.
            Assert.Equal(LicenseState.NotInstalled, info.GetState(out string message));
            Assert.Equal(Resources.LicenseNotInstalled, message);
            Assert.False(info.HasLicensedFeature(Features.PublicFolder));
            Assert.False(info.HasAdditionalFeature(AdditionalFeatureFlag.ProfileUpdateFunction));
            Assert.Null(info.UpdateValidDate);
            Assert.True(info.ShowEvalHint);

            // A contacts folder and an empty SharePoint list: the analysis runs, the synchronization is refused.
            Directory.CreateDirectory(Path.Combine(folder, "sharepoint", "sp.example.com"));
            // The SharePoint store is a folder per host holding one XML file per list; this list
            // has a single text field, Title.
            File.WriteAllText(Path.Combine(folder, "sharepoint", "sp.example.com", "Contacts.xml"), "<List Title=\"Contacts\"><Field StaticName=\"Title\" Title=\"Title\" Type=\"Text\" /></List>");
            var profile = new Profile { ProfileName = "Unlicensed", DbConnectionMethod = DbConnectionMethod.SharePoint };
            profile.RdoFolder.DefaultFolder = DefaultFolderType.Contacts;
            profile.InitStdFieldRelations();
            profile.DbSharePoint.WebFullUrl = "https://sp.example.com";
            profile.DbSharePoint.ListTitle = "Contacts";
            profile.DbSharePoint.Password = string.Empty;
            profile.PkProperties.PrimaryKeyField = new SharePointFieldProperties { Name = "ID" };
            profile.StdFieldRelations.Single(x => x.OutlookField.FieldName == "LastName").DbField = new SharePointFieldProperties { Name = "Title" };
            // Saved under the redirected profiles path.
            profile.SaveToFile(false);
            var analyzer = new Analyzer(profile);
            analyzer.Analyse();
            // Analysis succeeds without a licence; only Synchronize checks it, and its message
            // wraps the state message from GetState.
            var refused = Assert.Throws<LicenseInValidException>(() => new SyncWorker(analyzer).Synchronize());
            Assert.Equal(string.Format(Resources.LicenseNotValid, message), refused.Message);
        }

        [Fact]
        public async Task ALicenceFileThatCannotBeVerifiedIsRefusedAndThePreviousOneKept()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SharedConstants.LicensePath));
            var previous = File.ReadAllBytes(writeEnterpriseLicenseFile("previous.lic"));
            File.WriteAllBytes(SharedConstants.LicensePath, previous);
            try
            {
                var info = LicenseInfo.UniqueInstance;
                // The new file fails verification, and the message names the InvalidSignature
                // status.
                Assert.Equal(LicenseState.NotValid, info.InstallLicenseFile(writeEnterpriseLicenseFile("new.lic"), out string message));
                Assert.Equal(string.Format(Resources.LicenseStatusNotValid, AuthenticatedLicenseStatus.InvalidSignature), message);
                // The refused file is not copied, so the earlier licence stays byte for byte.
                Assert.Equal(previous, File.ReadAllBytes(SharedConstants.LicensePath));
                Assert.Equal(LicenseState.NotValid, info.GetState(out _));
                // The file's data say Enterprise, but unverified data grant no edition.
                Assert.False(info.IsEnterpriseEdition);

                // The licence server refuses to authenticate the licence again; the licence stays as it was.
                await Assert.ThrowsAsync<WebException>(() => info.ReauthenticateLicense());
                Assert.Equal(LicenseState.NotValid, info.GetState(out _));

                // With no licence in place, a refused file still does not land at LicensePath, and
                // the state falls back to NotInstalled.
                File.Delete(SharedConstants.LicensePath);
                Assert.Equal(LicenseState.NotValid, info.InstallLicenseFile(writeEnterpriseLicenseFile("new.lic"), out _));
                Assert.False(File.Exists(SharedConstants.LicensePath));
                Assert.Equal(LicenseState.NotInstalled, info.GetState(out _));
            }
            finally
            {
                // The finally block removes the licence and makes the singleton read again even if
                // an assertion failed.
                File.Delete(SharedConstants.LicensePath);
                await LicenseInfo.UniqueInstance.RemoveLicenseAsync();
            }
        }

        [Fact]
        public void OnlyTheEnterpriseEditionOfAVerifiedLicenceGivesFeatures()
        {
            // Enterprise is the only edition that maps to features; Standard and invalid data give
            // NoFeature.
            Assert.Equal(Features.Enterprise, new LicenseData { Edition = LicenseData.EnterpriseEdition }.GetFeatures());
            Assert.True(Features.Enterprise.HasFlag(Features.PublicFolder | Features.ForeignMailbox | Features.DynProfiles));
            Assert.Equal(Features.NoFeature, new LicenseData { Edition = LicenseData.StandardEdition }.GetFeatures());
            Assert.Equal(Features.NoFeature, LicenseData.GetInvalidLicenseData("reason").GetFeatures());

            // The data of a licence the provider has not verified are not taken: no edition, no features.
            var unverified = new AuthenticatedLicenseProvider(SharedConstants.LicenseParameters, writeEnterpriseLicenseFile("unverified.lic")).GetLicense();
            Assert.Null(unverified.GetAuthenticationData().Edition);
            Assert.Equal(Features.NoFeature, unverified.GetAuthenticationData().GetFeatures());
        }
    }
}
