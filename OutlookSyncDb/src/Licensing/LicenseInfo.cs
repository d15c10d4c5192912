using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Infralution.Licensing.Forms;
using OutlookSyncDb.Common;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Licensing
{
    /// <summary>
    /// State of the installed licence.
    /// </summary>
    public enum LicenseState
    {
        /// <summary>
        /// A verified licence that covers this version.
        /// </summary>
        Valid,
        /// <summary>
        /// An evaluation licence. The licence data carries no evaluation mark, so GetState never returns it: an
        /// evaluation licence is read like any other licence.
        /// </summary>
        Evaluation,
        /// <summary>
        /// No licence file is installed.
        /// </summary>
        NotInstalled,
        /// <summary>
        /// The licence can't be read or verified.
        /// </summary>
        NotValid,
        /// <summary>
        /// The licence is verified, but its software assurance ended before this version was built.
        /// </summary>
        VersionNotCovered
    }

    /// <summary>
    /// Licensed features; the enterprise edition holds all of them.
    /// </summary>
    [Flags]
    public enum Features
    {
        NoFeature = 0,
        PublicFolder = 1,
        ForeignMailbox = 2,
        DynProfiles = 4,
        Enterprise = PublicFolder | ForeignMailbox | DynProfiles
    }

    /// <summary>
    /// Thrown when the licence does not allow a synchronization.
    /// </summary>
    public class LicenseInValidException : Exception
    {
        public LicenseInValidException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The program's view of the installed licence, read through the licence provider. Only a licence that the
    /// provider verifies gives a state of Valid; nothing else (no setting, date or start option) does.
    /// </summary>
    public sealed class LicenseInfo
    {
        private static readonly object instanceLock = new object();
        private static LicenseInfo uniqueInstance;

        private readonly object installLock = new object();
        private readonly AuthenticatedLicenseProvider licenseProvider = new AuthenticatedLicenseProvider(SharedConstants.LicenseParameters, SharedConstants.LicensePath);

        /// <summary>
        /// The licence as last read, replaced as a whole so that worker threads always see a consistent pair.
        /// </summary>
        private volatile ReadLicense current;

        private LicenseInfo()
        {
            current = readLicense();
        }

        public static LicenseInfo UniqueInstance
        {
            get
            {
                lock (instanceLock)
                {
                    return uniqueInstance ??= new LicenseInfo();
                }
            }
        }

        /// <summary>
        /// A licence read from the licence file together with its data, or the reason it could not be read.
        /// </summary>
        private sealed class ReadLicense
        {
            public AuthenticatedLicense License;
            public LicenseData Data;
            public string ReadError;
        }

        private ReadLicense readLicense()
        {
            try
            {
                AuthenticatedLicense license = licenseProvider.GetLicense();
                return new ReadLicense { License = license, Data = license.GetAuthenticationData() };
            }
            catch (Exception ex)
            {
                return new ReadLicense { Data = LicenseData.GetInvalidLicenseData(Resources.LicenseReadingError), ReadError = Resources.LicenseReadingError + " " + ex.Message };
            }
        }

        /// <summary>
        /// The date of this program's build, which the licence's software assurance must cover.
        /// </summary>
        private static DateTime versionDate
        {
            get
            {
                string location = Assembly.GetExecutingAssembly().Location;
                // without the file the build date is unknown: take today, the latest date a build can have
                return !string.IsNullOrEmpty(location) && File.Exists(location) ? File.GetLastWriteTime(location).Date : DateTime.Today;
            }
        }

        private static DateTime getSubscriptionValidDate(LicenseData data)
        {
            return data.VersionBaseDate.AddYears(data.SoftwareAssuranceYears);
        }

        private static LicenseState getState(ReadLicense read, out string message)
        {
            if (read.ReadError != null)
            {
                message = read.ReadError;
                return LicenseState.NotValid;
            }
            if (read.License == null)
            {
                message = Resources.LicenseNotInstalled;
                return LicenseState.NotInstalled;
            }
            if (read.Data.Edition == null)
            {
                // the provider did not verify the licence, or its data could not be read
                message = string.IsNullOrEmpty(read.Data.Note) ? string.Format(Resources.LicenseStatusNotValid, read.License.Status) : read.Data.Note;
                return LicenseState.NotValid;
            }
            if (!read.Data.IsValidForVersion(versionDate))
            {
                message = string.Format(Resources.LicenseVersionNotCovered, getSubscriptionValidDate(read.Data));
                return LicenseState.VersionNotCovered;
            }
            message = string.Empty;
            return LicenseState.Valid;
        }

        private static bool isAccepted(LicenseState state)
        {
            return state == LicenseState.Valid || state == LicenseState.Evaluation;
        }

        public string Edition => current.Data.Edition;

        public string LicensedTo => current.Data.LicensedTo;

        public string LicenseKey => current.License?.LicenseKey;

        /// <summary>
        /// The licence's note, or why the licence is not valid.
        /// </summary>
        public string Note
        {
            get
            {
                ReadLicense read = current;
                return getState(read, out string message) == LicenseState.Valid ? read.Data.Note : message;
            }
        }

        public short MailboxCount => current.Data.MailboxCount;

        public DateTime SubscriptionValidDate => getSubscriptionValidDate(current.Data);

        public bool HasSoftwareAssurance
        {
            get
            {
                ReadLicense read = current;
                return getState(read, out _) == LicenseState.Valid && read.Data.SoftwareAssuranceYears > 0 && getSubscriptionValidDate(read.Data) >= DateTime.Today;
            }
        }

        /// <summary>
        /// Handed to the updater; none while no valid licence is installed.
        /// </summary>
        public DateTime? UpdateValidDate
        {
            get
            {
                ReadLicense read = current;
                return getState(read, out _) == LicenseState.Valid ? getSubscriptionValidDate(read.Data) : (DateTime?)null;
            }
        }

        public bool ShowEvalHint => GetState(out _) != LicenseState.Valid;

        public bool IsEnterpriseEdition => HasLicensedFeature(Features.Enterprise);

        /// <summary>
        /// Set by DetectNotEnoughLicenses when the profiles use more mailboxes than the licence covers.
        /// </summary>
        public bool HasNotEnoughLicenses { get; private set; }

        public LicenseState GetState(out string message)
        {
            return getState(current, out message);
        }

        public bool HasLicensedFeature(Features feature)
        {
            ReadLicense read = current;
            return isAccepted(getState(read, out _)) && (read.Data.GetFeatures() & feature) == feature;
        }

        public bool HasAdditionalFeature(AdditionalFeatureFlag additionalFeature)
        {
            ReadLicense read = current;
            return isAccepted(getState(read, out _)) && read.Data.HasAdditionalFeature(additionalFeature);
        }

        /// <summary>
        /// Counts the mailboxes that the enabled profiles synchronize (each distinct store the analysis recorded in
        /// Profile.StoreInfo) against the licensed number.
        /// </summary>
        public void DetectNotEnoughLicenses(List<Profile> profiles)
        {
            int mailboxes = profiles.Where(p => p.Enabled && !string.IsNullOrEmpty(p.StoreInfo?.StoreId)).Select(p => p.StoreInfo.StoreId).Distinct(StringComparer.OrdinalIgnoreCase).Count();
            HasNotEnoughLicenses = mailboxes > MailboxCount;
        }

        public void ShowLicenseInstallForm()
        {
            using (var form = new LicenseInstallForm(this))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Copies a licence file to the licence folder and reads it back through the licence provider. A licence that
        /// the provider does not accept is refused: the licence installed before is put back.
        /// </summary>
        internal LicenseState InstallLicenseFile(string fileName, out string message)
        {
            lock (installLock)
            {
                string target = SharedConstants.LicensePath;
                byte[] previous = File.Exists(target) ? File.ReadAllBytes(target) : null;
                if (!string.Equals(Path.GetFullPath(fileName), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(fileName, target, true);
                }
                LicenseState state = getState(readLicense(), out message);
                if (!isAccepted(state))
                {
                    if (previous != null)
                        File.WriteAllBytes(target, previous);
                    else
                        File.Delete(target);
                }
                current = readLicense();
                return state;
            }
        }

        /// <summary>
        /// Has the licence server authenticate a licence key (or exchange a legacy licence for a current one) and
        /// reads the licence it installs. Throws what the licence server answers on refusal.
        /// </summary>
        internal LicenseState AuthenticateLicenseKey(string licenseKey, out string message)
        {
            lock (installLock)
            {
                try
                {
                    licenseProvider.AuthenticateLicense(licenseKey);
                }
                finally
                {
                    current = readLicense();
                }
                return GetState(out message);
            }
        }

        /// <summary>
        /// Asks the licence server to authenticate the installed licence again.
        /// </summary>
        public async Task<bool> ReauthenticateLicense()
        {
            ReadLicense read = current;
            if (read.License == null)
                return false;
            await Task.Run(() => AuthenticateLicenseKey(read.License.LicenseKey, out _));
            return GetState(out _) == LicenseState.Valid;
        }

        /// <summary>
        /// Removes the licence from this computer. A licence that was authenticated holds an activation on the
        /// licence server, which is given back first; if the server refuses, its error is thrown and the licence stays.
        /// </summary>
        public async Task RemoveLicenseAsync()
        {
            ReadLicense read = current;
            if (read.License != null && holdsActivation(read.License.Status))
            {
                await Task.Run(() => licenseProvider.DeauthenticateLicense(read.License));
            }
            lock (installLock)
            {
                licenseProvider.UninstallLicense();
                current = readLicense();
            }
        }

        private static bool holdsActivation(AuthenticatedLicenseStatus status)
        {
            return status == AuthenticatedLicenseStatus.LicenseKeyAccepted || status == AuthenticatedLicenseStatus.DownloadFailure ||
                status == AuthenticatedLicenseStatus.AuthenticatedRuntime || status == AuthenticatedLicenseStatus.Authenticated;
        }

        /// <summary>
        /// Tells a user without a valid licence that the evaluation is restricted.
        /// </summary>
        public void ShowEvalRestrictionIfNeeded()
        {
            if (Constants.RestrictEvaluation && ShowEvalHint)
            {
                XtraMessageBox.Show(string.Format(Resources.EvalRestrictionHint, Constants.EvaluationLicenseUrl), Constants.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
