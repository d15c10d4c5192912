namespace InstallerHelpers.Properties
{
  using System.Globalization;
  using System.Resources;

  /// <summary>
  /// Strongly typed access to the strings of Resource.resx.
  /// </summary>
  internal class Resource
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal static ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
          resourceMan = new ResourceManager("InstallerHelpers.Properties.Resource", typeof(Resource).Assembly);
        return resourceMan;
      }
    }

    internal static CultureInfo Culture
    {
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    internal static string MsgCaptionQuestion
    {
      get { return ResourceManager.GetString("MsgCaptionQuestion", resourceCulture); }
    }

    internal static string MsgCapitionError
    {
      get { return ResourceManager.GetString("MsgCapitionError", resourceCulture); }
    }

    internal static string RemoveLicenseQuestion
    {
      get { return ResourceManager.GetString("RemoveLicenseQuestion", resourceCulture); }
    }

    internal static string ErrorDeactivateLicenseMaxCount
    {
      get { return ResourceManager.GetString("ErrorDeactivateLicenseMaxCount", resourceCulture); }
    }

    internal static string ErrorDeactivateLicenseNoConnection
    {
      get { return ResourceManager.GetString("ErrorDeactivateLicenseNoConnection", resourceCulture); }
    }

    internal static string ErrorDeactivateLicenseRetryQuestion
    {
      get { return ResourceManager.GetString("ErrorDeactivateLicenseRetryQuestion", resourceCulture); }
    }

    internal static string ErrorRemovingLicense
    {
      get { return ResourceManager.GetString("ErrorRemovingLicense", resourceCulture); }
    }
  }
}
