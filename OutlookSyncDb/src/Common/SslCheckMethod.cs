using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Common
{
  /// <summary> How the server certificate of an HTTPS connection is checked. </summary>
  [TypeConverter(typeof(LocalizedEnumConverter))]
  public enum SslCheckMethod
  {
    /// <summary> The normal check of the framework. </summary>
    Default,
    /// <summary> Valid certificates and self-signed ones. </summary>
    ValidOrSelfSigned,
    /// <summary> No check. </summary>
    NoCheck
  }
}
