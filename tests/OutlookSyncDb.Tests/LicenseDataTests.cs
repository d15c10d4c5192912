/*
 * Checks LicenseData by itself: feature bits, the version date limit, and the JSON form it is
 * written to and read from.
 */
using System;
using OutlookSyncDb.Shared;
using Xunit;

namespace OutlookSyncDb.Tests
{
    public class LicenseDataTests
    {
        [Fact]
        public void FeatureBitsAreSetAndTested()
        {
            var data = new LicenseData();
            Assert.False(data.HasAdditionalFeature(AdditionalFeatureFlag.ProfileUpdateFunction));
            data.SetAdditionalFeature(AdditionalFeatureFlag.ProfileUpdateFunction);
            Assert.True(data.HasAdditionalFeature(AdditionalFeatureFlag.ProfileUpdateFunction));
            // The None flag never tests as present, even after another flag has been set.
            Assert.False(data.HasAdditionalFeature(AdditionalFeatureFlag.None));
        }

        [Fact]
        public void VersionIsValidUpToTheAssuranceEnd()
        {
            var data = new LicenseData { VersionBaseDate = new DateTime(2020, 3, 1), SoftwareAssuranceYears = 2 };
            // Validity runs through the last day of the assurance period: 2020-03-01 plus 2 years
            // is 2022-03-01, which is still valid, and 2022-03-02 is not.
            Assert.True(data.IsValidForVersion(new DateTime(2022, 3, 1)));
            Assert.False(data.IsValidForVersion(new DateTime(2022, 3, 2)));
            // Invalid licence data fits no version, not even one dated long before any base date.
            Assert.False(LicenseData.GetInvalidLicenseData("reason").IsValidForVersion(new DateTime(2000, 1, 1)));
        }

        [Fact]
        public void JsonRoundTripKeepsEveryMember()
        {
            var data = new LicenseData { LicensedTo = "Example Ltd", Note = "note", MailboxCount = 25, Edition = LicenseData.EnterpriseEdition, VersionBaseDate = new DateTime(2021, 5, 4, 0, 0, 0, DateTimeKind.Utc), SoftwareAssuranceYears = 3, AdditionalFeatureFlags = 1 };
            var read = new LicenseData();
            read.ReadFromBaseJson(LicenseData.GetBaseJson(data));
            // Writing the read copy again must give the same JSON, so every member survived the
            // round trip.
            Assert.Equal(LicenseData.GetBaseJson(data), LicenseData.GetBaseJson(read));
            Assert.Equal("Example Ltd", read.LicensedTo);
            // The read date is turned back to UTC before comparing, since it may come back in
            // another DateTimeKind.
            Assert.Equal(data.VersionBaseDate, read.VersionBaseDate.ToUniversalTime());

            var unchanged = new LicenseData { Note = "kept" };
            // Malformed JSON throws and leaves the object's earlier values in place.
            Assert.ThrowsAny<Exception>(() => unchanged.ReadFromBaseJson("{ not json"));
            Assert.Equal("kept", unchanged.Note);
        }
    }
}
