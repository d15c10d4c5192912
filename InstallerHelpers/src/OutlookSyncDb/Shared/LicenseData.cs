/*
 * Licence details carried as JSON: holder, note, mailbox count, edition, a base date with
 * software-assurance years, and a feature bit field. GetBaseJson writes an instance to a UTF-8
 * string with DataContractJsonSerializer. ReadFromBaseJson parses such a string and copies every
 * member onto an existing instance. Helpers test and set feature bits and check whether the
 * assurance period covers a given version date.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace OutlookSyncDb.Shared
{
  [DataContract()]
  public class LicenseData
  {
    [DataMember()]
    public string LicensedTo { get; set; }

    [DataMember()]
    public string Note { get; set; }

    [DataMember()]
    public short MailboxCount { get; set; }

    [DataMember()]
    public string Edition { get; set; }

    [DataMember()]
    public DateTime VersionBaseDate { get; set; }

    [DataMember()]
    public int SoftwareAssuranceYears { get; set; }

    [DataMember()]
    public int AdditionalFeatureFlags { get; set; }

    /// <summary>
    /// Bitwise AND against the stored field: with flags 1, ProfileUpdateFunction (1) gives 1 &gt;
    /// 0, so true; asking for None always gives 0, so false.
    /// </summary>
    public bool HasAdditionalFeature(AdditionalFeatureFlag additionalFeature) => (AdditionalFeatureFlags & (int)additionalFeature) > 0;

    public void SetAdditionalFeature(AdditionalFeatureFlag additionalFeature)
    {
      // OR only adds bits; nothing here clears one.
      AdditionalFeatureFlags |= (int)additionalFeature;
    }

    /// <summary>
    /// The assurance end is the base date plus SoftwareAssuranceYears, and the comparison includes
    /// it: with 2 years, a version date exactly two years after the base passes, one day later
    /// fails.
    /// </summary>
    public bool IsValidForVersion(DateTime versionValidationDate) => VersionBaseDate.AddYears(SoftwareAssuranceYears) >= versionValidationDate;

    /// <summary>
    /// new DateTime() is DateTime.MinValue, so with zero assurance years IsValidForVersion passes
    /// only for that same minimum date; the reason is kept in Note and every other member stays at
    /// its default.
    /// </summary>
    public static LicenseData GetInvalidLicenseData(string reason) => new LicenseData()
      {
        VersionBaseDate = new DateTime(),
        Note = reason,
      };

    public static string GetBaseJson(LicenseData licenseData)
    {
      using (var stream = new MemoryStream())
      {
        var serializer = new DataContractJsonSerializer(typeof(LicenseData));
        serializer.WriteObject(stream, licenseData);
        byte[] json = stream.ToArray();
        stream.Close();
        return Encoding.UTF8.GetString(json, 0, json.Length);
      }
    }

    private static LicenseData getFromBaseJson(string json)
    {
      LicenseData licenseData = new LicenseData();
      using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
      {
        DataContractJsonSerializer serializer = new DataContractJsonSerializer(licenseData.GetType());
        // The instance created above only supplies the type and is replaced by the parsed object.
        licenseData = serializer.ReadObject(ms) as LicenseData;
        ms.Close();
      }
      return licenseData;
    }

    /// <summary>
    /// The JSON is parsed completely before any member is assigned, so a parse exception leaves
    /// this instance unchanged.
    /// </summary>
    public void ReadFromBaseJson(string JsonText)
    {
      var licenseData = getFromBaseJson(JsonText);
      LicensedTo = licenseData.LicensedTo;
      Note = licenseData.Note;
      MailboxCount = licenseData.MailboxCount;
      Edition = licenseData.Edition;
      VersionBaseDate = licenseData.VersionBaseDate;
      SoftwareAssuranceYears = licenseData.SoftwareAssuranceYears;
      AdditionalFeatureFlags = licenseData.AdditionalFeatureFlags;
    }

    /// <summary>
    /// Expected values for Edition.
    /// </summary>
    public const string StandardEdition = "Standard";
    public const string EnterpriseEdition = "Enterprise";
  }
}
