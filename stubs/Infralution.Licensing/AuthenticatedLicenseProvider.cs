// Stand-in for Infralution.Licensing.Forms (authenticated licensing): only the members that the installer helper and
// the program call. It makes no key and verifies no signature, so no licence it reads is ever valid, and the
// licence server it would ask is never reached: authentication and deauthentication always fail with a WebException.
using System;
using System.IO;
using System.Net;

namespace Infralution.Licensing
{
}

namespace Infralution.Licensing.Forms
{
    /// <summary>
    /// The states of an authenticated licence that the callers tell apart.
    /// </summary>
    public enum AuthenticatedLicenseStatus
    {
        Unauthenticated,
        InvalidSignature,
        LicenseKeyAccepted,
        DownloadFailure,
        AuthenticatedRuntime,
        Authenticated
    }

    /// <summary>
    /// A licence as read from the licence file.
    /// </summary>
    public class AuthenticatedLicense
    {
        public AuthenticatedLicenseStatus Status { get; internal set; }

        /// <summary>
        /// The key the licence was authenticated with; none for a licence file that can't be verified.
        /// </summary>
        public string LicenseKey { get; internal set; }

        public string AuthenticationData { get; internal set; }
    }

    /// <summary>
    /// Thrown when the licence may not be deactivated again.
    /// </summary>
    public class DeauthenticationsExceededException : Exception
    {
        public DeauthenticationsExceededException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Reads the licence file at the given path.
    /// </summary>
    public class AuthenticatedLicenseProvider
    {
        private readonly string licenseFile;

        public AuthenticatedLicenseProvider(string parameters, string licenseFile)
        {
            this.licenseFile = licenseFile;
        }

        /// <summary>
        /// Null when no licence file is installed. A licence file that is there cannot be verified here (its
        /// signature needs the licensing library's keys), so it is returned as not valid.
        /// </summary>
        public AuthenticatedLicense GetLicense()
        {
            if (string.IsNullOrEmpty(licenseFile) || !File.Exists(licenseFile))
                return null;
            return new AuthenticatedLicense { Status = AuthenticatedLicenseStatus.InvalidSignature, AuthenticationData = File.ReadAllText(licenseFile) };
        }

        /// <summary>
        /// Asks the licence server to authenticate the key (and would install the licence it sends back). The licence
        /// server can't be reached from here: it always refuses, so no key is ever accepted.
        /// </summary>
        public AuthenticatedLicense AuthenticateLicense(string licenseKey)
        {
            throw new WebException("The licence server named in the licence parameters refused to authenticate the licence key.", WebExceptionStatus.ConnectFailure);
        }

        /// <summary>
        /// The licence server can't be reached from here: it always refuses.
        /// </summary>
        public void DeauthenticateLicense(AuthenticatedLicense license)
        {
            throw new WebException(string.Format("The licence server named in the licence parameters refused to deactivate the licence ({0}).", licenseFile), WebExceptionStatus.ConnectFailure);
        }

        /// <summary>
        /// Removes the local licence file.
        /// </summary>
        public void UninstallLicense()
        {
            if (File.Exists(licenseFile))
                File.Delete(licenseFile);
        }
    }
}
