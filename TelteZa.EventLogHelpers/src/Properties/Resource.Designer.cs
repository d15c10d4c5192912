namespace TelteZa.EventLogHelpers.Properties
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
          resourceMan = new ResourceManager("TelteZa.EventLogHelpers.Properties.Resource", typeof(Resource).Assembly);
        return resourceMan;
      }
    }

    internal static CultureInfo Culture
    {
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    internal static string MsgCaptionError
    {
      get { return ResourceManager.GetString("MsgCaptionError", resourceCulture); }
    }
  }
}
