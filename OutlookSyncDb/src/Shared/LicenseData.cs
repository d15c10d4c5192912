using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;

namespace OutlookSyncDb.Shared
{
    /// <summary>
    /// Transportable object containing the information read from an authenticated license or annual subscription.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class LicenseData
    {
        /// <summary>
        /// Constant for LicenseData.Edition if the application is to be ran as standard edition.
        /// </summary>
        public const string StandardEdition = "Standard";
        /// <summary>
        /// Constant for LicenseData.Edition if the application is to be ran as enterprise edition.
        /// </summary>
        public const string EnterpriseEdition = "Enterprise";

        /// <summary>
        /// Constant for Annual Subscription Comment Field if it is a rent license with an end date
        /// </summary>
        public const string RentComment = "Miete";

        /// <summary>
        /// Constant for Annual Subscription Comment Field if the license will be extended after payment received
        /// </summary>
        public const string MaintenanceComment = "Wartungsvertrag";

        /// <summary>
        /// Name of customer (person, company) who is entitled to use the software. Read-only property from xml file.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public String LicensedTo { get; set; }

        /// <summary>
        /// Additional note to the owner of the license. Read-only property from xml file.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public String Note { get; set; }

        /// <summary>
        /// Number of mailboxes the user or client is allowed to sync at once.
        /// </summary>
        /// <remarks>To maintain compatibility do never remove existing Members but rename them, but never change member type. OutlookSync.client
        /// uses a similar structure to read the license, and the application might stop working if the memeber is missing, e.g. because it was renamed.</remarks>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Int16 MailboxCount { get; set; }

        /// <summary>
        /// Edition of the applicatio to be used.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Edition { get; set; }

        /// <summary>
        /// Date the software license is based on. The license is valid for all releases built on or before this day.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime VersionBaseDate { get; set; }

        /// <summary>
        /// Committed time frame (in years) for free software updates ("software assurance") for this license
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SoftwareAssuranceYears { get; set; }

        /// <summary>
        /// Single FLag-field that contains a bit for each extra feature
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AdditionalFeatureFlags { get; set; }

        /// <summary>
        /// Returns true, if a certain AdditionalFeaature is enabled for this license.
        /// </summary>
        /// <param name="additionalFeature"></param>
        /// <returns></returns>
        public bool HasAdditionalFeature(AdditionalFeatureFlag additionalFeature)
        {
            return (AdditionalFeatureFlags & (int)additionalFeature) > 0;
        }

        public void SetAdditionalFeature(AdditionalFeatureFlag additionalFeature)
        {
            AdditionalFeatureFlags |= (int)additionalFeature;
        }

        /// <summary>
        /// Returns true, if this instance is valid for the version valid on the given date.
        /// </summary>
        /// <param name="versionValidationDate"></param>
        /// <returns></returns>
        public bool IsValidForVersion(DateTime versionValidationDate)
        {
            bool result = (VersionBaseDate.AddYears(SoftwareAssuranceYears) >= versionValidationDate);
            return result;
        }

        /// <summary>
        /// Create an invalid LicenseData structure with a reason string as note.
        /// </summary>
        public static LicenseData GetInvalidLicenseData(string reason)
        {
            return new LicenseData() {VersionBaseDate = DateTime.MinValue, Note = reason};
        }

        /// <summary>
        /// Returns the license data as JSON text without the final signature block.
        /// </summary>
        /// <param name="licenseData"></param>
        public static String GetBaseJson(LicenseData licenseData)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                System.Runtime.Serialization.Json.DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(LicenseData));
                json.WriteObject(stream, licenseData);
                byte[] dataBytes = stream.ToArray();
                stream.Close();
                String result = Encoding.UTF8.GetString(dataBytes, 0, dataBytes.Length);
                return result;
            }
        }

        /// <summary>
        /// Create licensedata from base json
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        private static LicenseData getFromBaseJson(String json)
        {
            LicenseData result = new LicenseData();
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                result = new DataContractJsonSerializer(result.GetType()).ReadObject(stream) as LicenseData;
                stream.Close();
            }
            return result;
        }

        /// <summary>
        /// sets all object members to values read from JSON text
        /// </summary>
        /// <param name="JsonText"></param>
        public void ReadFromBaseJson(String JsonText)
        {
            LicenseData readData = getFromBaseJson(JsonText);
            this.LicensedTo = readData.LicensedTo;
            this.Note = readData.Note;
            this.MailboxCount = readData.MailboxCount;
            this.Edition = readData.Edition;
            this.VersionBaseDate = readData.VersionBaseDate;
            this.SoftwareAssuranceYears = readData.SoftwareAssuranceYears;
            this.AdditionalFeatureFlags = readData.AdditionalFeatureFlags;
        }
    }
}
