/*
 * Bit values kept in LicenseData.AdditionalFeatureFlags; each feature owns one bit.
 */
using System;

namespace OutlookSyncDb.Shared
{
  [Flags]
  public enum AdditionalFeatureFlag
  {
    None = 0,
    ProfileUpdateFunction = 1
  }
}
