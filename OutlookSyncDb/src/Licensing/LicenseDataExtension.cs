/*
 * Extension methods that read license details out of an authenticated license and map them to a
 * feature set. GetAuthenticationData parses the license's authentication JSON into a LicenseData,
 * but only for four accepted statuses; a null license or unreadable JSON gives invalid data whose
 * Note holds the reading-error text. GetFeatures then looks only at the Edition string of that
 * data.
 */
using System;
using OutlookSyncDb.Shared;
using Infralution.Licensing.Forms;

namespace OutlookSyncDb.Licensing
{
    internal static class LicenseDataExtension
    {
        /// <summary>
        /// Gets LicenseData that are stored in the JSON in AuthenticationData of AuthenticatedLicense
        /// </summary>
        /// <param name="authenticatedLicense"></param>
        /// <returns></returns>
        internal static LicenseData GetAuthenticationData(this AuthenticatedLicense authenticatedLicense)
        {
            // Returned unchanged for any status outside the four below, so its Note stays null and
            // VersionBaseDate stays DateTime.MinValue.
            LicenseData result = new LicenseData();
            if (authenticatedLicense == null)
            {
                return LicenseData.GetInvalidLicenseData(Properties.Resources.LicenseReadingError);
            }
            // DownloadFailure counts as accepted, so stored authentication data is still read when
            // the server could not be reached.
            if ((authenticatedLicense.Status == AuthenticatedLicenseStatus.LicenseKeyAccepted) ||
                (authenticatedLicense.Status == AuthenticatedLicenseStatus.DownloadFailure) ||
                (authenticatedLicense.Status == AuthenticatedLicenseStatus.AuthenticatedRuntime) ||
                (authenticatedLicense.Status == AuthenticatedLicenseStatus.Authenticated))
            {
                try
                {
                    result.ReadFromBaseJson(authenticatedLicense.AuthenticationData);
                } catch (Exception)
                {
                    // Any parse failure, including null or malformed JSON, ends here instead of
                    // being passed to the caller.
                    result = LicenseData.GetInvalidLicenseData(Properties.Resources.LicenseReadingError);
                }
            }
            return result;
        }

        /// <summary>
        /// Get Features object based on the edition of the authenticated license
        /// </summary>
        /// <param name="licenseData"></param>
        /// <returns></returns>
        public static Features GetFeatures(this LicenseData licenseData)
        {
            // Exact, case-sensitive match: "Standard", null or any other text all give NoFeature.
            // licenseData must not be null, because Edition is read without a check.
            if (licenseData.Edition == LicenseData.EnterpriseEdition)
            {
                return Features.Enterprise;
            }
            else
            {
                return Features.NoFeature;
            }
        }
    }
}
